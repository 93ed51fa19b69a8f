/*
 * Shows the draw's result strings and checks a ticket against the server. results copies the
 * mainLogicATwo3.splitArray entries into the texts labels by index. scanfunc starts a coroutine
 * that fetches the ticket details and shows the first comma-separated part of NARRATION. For a win
 * it shows the win amount instead and sets youWin, which only Start resets.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using TMPro;

public class infoAB3 : MonoBehaviour
{
    public TextMeshProUGUI[] texts;
    public bool youWin;
    public TMP_InputField scanNum;
    public TextMeshProUGUI scanText;
    public mainLogicATwo3 wheelRot;
    void Start()
    {
        youWin = false;
    }

    public void results()
    {
        for (int a = 0; a < texts.Length; a++)
        {
            // splitArray needs at least texts.Length entries.
            texts[a].text = wheelRot.splitArray[a];
        }
    }

    public void scanfunc(string ticket)
    {
        // Every call sends a request, even with an empty ticket. Calls can overlap, and each one
        // updates scanText when its reply arrives.
        StartCoroutine(scanAPI(ticket));
    }

    IEnumerator scanAPI(string ticket)
    {
        scanObj summary = new scanObj();

        UnityWebRequest www;


        www = UnityWebRequest.Get(loginID.serverUrl + "Get_TICKETDETAILS?username=" + UnityWebRequest.EscapeURL(loginID.logedId) + "&TICKETNUMBER=" + UnityWebRequest.EscapeURL(ticket));
        Debug.Log(loginID.serverUrl + "Get_TICKETDETAILS?username=" + loginID.logedId + "&TICKETNUMBER=" + ticket);

        yield return www.SendWebRequest();

        Debug.Log(www.downloadHandler.text);

        // An error ends the coroutine and leaves scanText as it was.
        if (www.error != null)
        {
            Debug.Log("Error" + www.error);

            yield break;
        }
        else
        {
            summary = JsonUtility.FromJson<scanObj>(www.downloadHandler.text);
            // Only the first row is used. Any status other than YOU WIN is shown as the bare first
            // part, so "ALREADY CLAIMED,Claimed on ..." shows just ALREADY CLAIMED.
            string[] narrationParts = summary.Get_TICKETDETAILS_Result[0].NARRATION.Split(char.Parse(","));
            scanText.text = narrationParts[0];
            if (narrationParts[0] == "YOU WIN")
            {
                youWin = true;
                scanText.text = "YOU WIN  Win Points : " + summary.Get_TICKETDETAILS_Result[0].WINAMOUNT.ToString("f0");
            }
            Debug.Log(summary.Get_TICKETDETAILS_Result[0].NARRATION);
        }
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
