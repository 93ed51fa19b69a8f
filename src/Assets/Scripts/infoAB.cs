/*
 * Shows draw results and checks tickets against the server. results copies symbol sprites and time
 * labels from mainLogicATwo into parallel UI arrays. scanfunc starts a coroutine that requests the
 * ticket details and splits the NARRATION reply at commas. It picks a status sprite and text from
 * the first part and shows the animation and info text, which gifDone later hides. youWin is set
 * only for a winning ticket and is reset only in Start.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using TMPro;

public class infoAB : MonoBehaviour
{
    public GameObject anim;

    public Image winImage;

    public Sprite invalid;
    public Sprite counter;
    public Sprite lost;
    public Sprite deleted;
    public Sprite notDeclared;
    public Sprite alreadyClaimed;

    public Image[] image;
    public Sprite[] imageRef;
    public TextMeshProUGUI[] texts;
    public bool youWin;
    public TMP_InputField scanNum;
    public TextMeshProUGUI scanText;
    public GameObject ticketInfoText;
    public mainLogicATwo wheelRot;
    void Start()
    {
        youWin = false;
    }


    public void gifDone()
    {
        anim.gameObject.SetActive(false);
        ticketInfoText.SetActive(false);
    }

    public void results()
    {
        for (int a = 0; a < image.Length; a++)
        {
            // Each splitArray entry must parse as an int index into imageRef. splitArray and
            // timetexts are read at the same index as image and texts, so both need at least
            // image.Length entries.
            image[a].sprite = imageRef[int.Parse(wheelRot.splitArray[a])];
            texts[a].text = wheelRot.timetexts[a];
        }
    }

    public void scanfunc(string ticket)
    {
        // A ticket of zero or one character sends no request.
        if (ticket.Length > 1)
        {
            StartCoroutine(scanAPI(ticket));
        }
    }

    IEnumerator scanAPI(string ticket)
    {
        scanObj summary = new scanObj();

        // Both parameters are URL-escaped in the request, while the Debug.Log line shows them raw.
        UnityWebRequest www = UnityWebRequest.Get(loginID.serverUrl + "Get_TICKETDETAILS?username=" + UnityWebRequest.EscapeURL(loginID.logedId) + "&TICKETNUMBER=" + UnityWebRequest.EscapeURL(ticket));
        Debug.Log(loginID.serverUrl + "Get_TICKETDETAILS?username=" + loginID.logedId + "&TICKETNUMBER=" + ticket);

        yield return www.SendWebRequest();

        Debug.Log(www.downloadHandler.text);
        // On a network or HTTP error the coroutine stops and the UI is left unchanged.
        if (www.error != null)
        {
            Debug.Log("Error" + www.error);
            yield break;
        }
        summary = JsonUtility.FromJson<scanObj>(www.downloadHandler.text);

        // Only the first result row is read. NARRATION holds a status, and for some statuses a
        // second part after a comma. For example, "YOU WIN,7" gives winNum {"YOU WIN","7"} and the
        // sprite imageRef[7].
        string[] winNum = summary.Get_TICKETDETAILS_Result[0].NARRATION.Split(char.Parse(","));
        anim.SetActive(true);
        ticketInfoText.SetActive(true);
        scanText.text = winNum[0];
        // The ALREADY CLAIMED and YOU WIN branches read winNum[1], so their narration needs a part
        // after the comma. A status matching no branch keeps the previous winImage sprite and
        // shows the status text as it is.
        if (winNum[0] == "ALREADY CLAIMED")
        {
            winImage.sprite = alreadyClaimed;
            scanText.text = winNum[0] + " " + winNum[1];
        }
        else if (winNum[0] == "YOU WIN")
        {
            winImage.sprite = imageRef[int.Parse(winNum[1])];
            youWin = true;
            scanText.text = "Win Points : " + summary.Get_TICKETDETAILS_Result[0].WINAMOUNT.ToString("f0");
        }
        else if (winNum[0] == "YOU LOSE")
        {
            winImage.sprite = lost;
        }
        else if (winNum[0] == "DELETED")
        {
            winImage.sprite = deleted;
        }
        else if (winNum[0] == "INVALID TICKET")
        {
            winImage.sprite = invalid;
        }
        else if (winNum[0] == "RESULT NOT DECLARED")
        {
            winImage.sprite = notDeclared;
        }
        else if (winNum[0] == "INVALID COUNTER")
        {
            winImage.sprite = counter;
        }
        Debug.Log(summary.Get_TICKETDETAILS_Result[0].NARRATION);
    }

    [Serializable]
    public class scanclass
    {
        public float WINAMOUNT;
        public string STATUS;
        public string NARRATION;
    }

    [Serializable]
    public class scanObj
    {
        public scanclass[] Get_TICKETDETAILS_Result;
    }
}
