/*
 * Looks up a scanned number on the server and shows its outcome as an animation with an outcome
 * image, a label sprite and optional info text. It also fills the result images from the wheel
 * script's split array. scanfunc starts the scanAPI coroutine, which sends a GET request, parses
 * the JSON and branches on the first comma-separated part of NARRATION. gifDone later hides the
 * animation and the info text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using TMPro;

public class infoAB2 : MonoBehaviour
{
    public GameObject anim;

    public Image winImage, textIm;

    public Sprite invalid;
    public Sprite counter;
    public Sprite lost;
    public Sprite deleted;
    public Sprite winIm;
    public Sprite notDeclared;
    public Sprite alreadyClaimed;

    public Sprite losetext;
    public Sprite invalidtext;
    public Sprite lostText;
    public Sprite winImtext;
    public Sprite notDecText;
    public Sprite alreadyText;
    public Sprite deleteText;

    /// <summary>
    /// Filled by results; imageRef is indexed by numbers parsed from wheelRot.splitArray.
    /// </summary>
    public Image[] image;
    public Sprite[] imageRef;
    public TextMeshProUGUI[] texts;
    /// <summary>
    /// Set true only in the "YOU WIN" branch; only Start sets it back to false.
    /// </summary>
    public bool youWin;
    public TMP_InputField scanNum;
    public TextMeshProUGUI scanText;
    public GameObject ticketInfoText;
    private int imageNum;
    public mainLogicATwo2 wheelRot;
    int k;
    void Start()
    {
        youWin = false;
    }


    /// <summary>
    /// Hides what scanAPI showed but leaves youWin and the sprites unchanged.
    /// </summary>
    public void gifDone()
    {
        anim.gameObject.SetActive(false);
        ticketInfoText.SetActive(false);
    }

    public void results()
    {
        // splitArray needs at least image.Length entries, each an integer string; for example "3"
        // makes image[a] use imageRef[3], and a non-numeric entry makes int.Parse throw.
        for (int a = 0; a < image.Length; a++)
        {


            image[a].sprite = imageRef[int.Parse(wheelRot.splitArray[a])];
        }
    }

    Color color = new Color(255, 255, 255, 1);

    public void scanfunc()
    {
        // Empty or one-character input starts no request.
        if (scanNum.text.Length > 1)
        {
            StartCoroutine(scanAPI());
        }
    }

    IEnumerator scanAPI()
    {
        scanObj summary = new scanObj();

        UnityWebRequest www;


        // The username and number are URL-escaped so that special characters keep the query
        // intact; the log line below prints them unescaped.
        www = UnityWebRequest.Get(loginID.serverUrl + "Get_TICKETDETAILS?username=" + UnityWebRequest.EscapeURL(loginID.logedId) + "&TICKETNUMBER=" + UnityWebRequest.EscapeURL(scanNum.text));
        Debug.Log(loginID.serverUrl + "Get_TICKETDETAILS?username=" + loginID.logedId + "&TICKETNUMBER=" + scanNum.text);

        yield return www.SendWebRequest();

        Debug.Log(www.downloadHandler.text);


        // On a request error the coroutine only logs and stops, so the display is left unchanged.
        if (www.error != null)
        {
            Debug.Log("Error" + www.error);

            yield break;
        }
        else
        {
            summary = JsonUtility.FromJson<scanObj>(www.downloadHandler.text);

            // Only the first result entry is read. For example, "ALREADY CLAIMED,detail" splits
            // into ["ALREADY CLAIMED","detail"], and the second part becomes scanText.
            string[] winNum = summary.Get_TICKETDETAILS_Result[0].NARRATION.Split(char.Parse(","));
            // The animation is turned on before branching, so a narration matching no branch still
            // shows it with the previous sprites.
            anim.SetActive(true);
            if (winNum[0] == "ALREADY CLAIMED")
            {

                winImage.sprite = alreadyClaimed;
                Debug.Log(summary.Get_TICKETDETAILS_Result[0].NARRATION);
                textIm.sprite = alreadyText;
                ticketInfoText.SetActive(true);
                scanText.text = winNum[1];
            }
            else if (winNum[0] == "YOU WIN")
            {
                // The second part indexes racemain.ims; for example, "YOU WIN,4" shows ims[4].
                winImage.sprite = wheelRot.racemain.ims[int.Parse(winNum[1])];
                textIm.sprite = winImtext;
                youWin = true;
                Debug.Log(summary.Get_TICKETDETAILS_Result[0].NARRATION);
                ticketInfoText.SetActive(true);
                // "f0" prints no decimals; for example, 150.75 shows as "151".
                scanText.text ="Win Points : "+ summary.Get_TICKETDETAILS_Result[0].WINAMOUNT.ToString("f0");
            }
            else if (winNum[0] == "YOU LOSE")
            {
                textIm.sprite = lostText;
                winImage.sprite = lost;
                Debug.Log(summary.Get_TICKETDETAILS_Result[0].NARRATION);
                ticketInfoText.SetActive(false);
            }
            else if (winNum[0] == "DELETED")
            {
                textIm.sprite = deleteText;
                winImage.sprite = deleted;
                ticketInfoText.SetActive(false);
                Debug.Log(summary.Get_TICKETDETAILS_Result[0].NARRATION);
            }
            else if (winNum[0] == "INVALID TICKET")
            {
                winImage.sprite = invalid;
                textIm.sprite = invalidtext;
                ticketInfoText.SetActive(false);
                Debug.Log(summary.Get_TICKETDETAILS_Result[0].NARRATION);
            }
            else if (winNum[0] == "RESULT NOT DECLARED")
            {
                textIm.sprite = notDecText;
                winImage.sprite = notDeclared;
                ticketInfoText.SetActive(false);
                Debug.Log(summary.Get_TICKETDETAILS_Result[0].NARRATION);
            }
            else if (winNum[0] == "INVALID COUNTER")
            {
                // Reuses the invalid-ticket label with the counter image.
                textIm.sprite = invalidtext;
                winImage.sprite = counter;
                ticketInfoText.SetActive(false);
                Debug.Log(summary.Get_TICKETDETAILS_Result[0].NARRATION);
            }
        }
    }

    /// <summary>
    /// JsonUtility fills these fields by exact name match with the JSON keys; STATUS is not read
    /// here.
    /// </summary>
    [Serializable]
    public class scanclass
    {
        public float WINAMOUNT;
        public string STATUS;
        public string NARRATION;
    }

    /// <summary>
    /// Wraps the result array because JsonUtility expects an object, not a bare array, at the top
    /// level.
    /// </summary>
    [Serializable]
    public class scanObj
    {
        public scanclass[] Get_TICKETDETAILS_Result;
    }
}
