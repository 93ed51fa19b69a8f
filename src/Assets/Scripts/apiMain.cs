/*
 * Runs the draw cycle for the thousand, future and hockey games: it counts down to the next draw,
 * fetches the balance and the last results, saves the current bets as tickets and cancels the last
 * saved tickets. Start picks the game name from sceneNum, and then balanceAPI and lastfiveAPI fill
 * in the balance, next draw, results and the real timer. saveBet starts advanceEnum, which saves
 * one ticket per draw time and per set with bets, one request chain at a time, waiting on the
 * shared taskdone flag. The saved ticket numbers go to PlayerPrefs under gameName + "advBet",
 * where deleteTicketAdvance reads them back. A request error while fetching or saving loads scene
 * 9.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public class apiMain : MonoBehaviour
{
    public thousandmainLogic TmainLogic;
    public cardGameAdvance advancebet;
    public double timer;
    public bool timeBool, multipleTickets;
    public TextMeshProUGUI[] resultText;
    public List<string> results = new List<string>();
    public List<string> ticketNums = new List<string>();
    public List<int> notSavedInt = new List<int>();
    public TextMeshProUGUI timetext, nextDrawTime, lastTransaction;
    public string datetime3, currentdrawid, imeii, gameName;
    private bool taskdone, oneTime;
    public void Start()
    {
        imeii = SystemInfo.deviceUniqueIdentifier;
        if (TmainLogic.sceneNum == 3)
        {
            gameName = "hockey";
        }
        else if (TmainLogic.sceneNum == 1)
        {
            gameName = "thousand";
        }
        else
        {
            gameName = "future";
        }
        // Delete is enabled only when more than three characters of ticket numbers are stored from
        // an earlier save; an empty stored list keeps it off.
        TmainLogic.deleteButton.interactable = PlayerPrefs.GetString(gameName + "advBet").Length > 3;
        // Base URL that every request here appends its endpoint and query to.
        loginID.serverUrl = "http://thousand-api.example/Home/";
        // A 15-minute placeholder until lastfiveAPI replaces it with the seconds left by the
        // server clock.
        timer = 900;
        StartCoroutine(balanceAPI());
        StartCoroutine(lastfiveAPI());
    }
    void Update()
    {
        // timeBool freezes the countdown once the draw is past the late cutoff. For example, timer
        // 75.4 shows as "01:15".
        if (!timeBool)
        {
            timer -= Time.deltaTime;
            TimeSpan tims = TimeSpan.FromSeconds(timer);
            timetext.text = tims.Minutes.ToString("00") + ":" + tims.Seconds.ToString("00");
        }
        // Runs once per cycle, under 10 seconds before the draw: it blocks input and clears bets
        // that are still unsaved. lastfiveAPI resets oneTime and unblocks input.
        if (timer < 10 && oneTime == false)
        {
            oneTime = true;
            TmainLogic.touchDisable.SetActive(true);
            if (TmainLogic.saveButton.interactable == true)
            {
                TmainLogic.clearFunc();
            }
        }
        // At the draw, the timer is reset to the placeholder and both fetches run again;
        // lastfiveAPI then sets the true remaining time.
        if (timer < 0)
        {
            timer = 900;
            StartCoroutine(lastfiveAPI());
            StartCoroutine(balanceAPI());
        }
    }
    IEnumerator balanceAPI()
    {
        using UnityWebRequest www = UnityWebRequest.Get(loginID.serverUrl + "GetSP_GET_POINT_BALANCE/?username=" + loginID.logedId);
        // Four-second timeout; any error, including a timeout, leaves the scene.
        www.timeout = 4;
        yield return www.SendWebRequest();
        if (www.error != null)
        {
            Debug.Log("Error" + www.error);
            SceneManager.LoadScene(9);
        }
        else
        {
            mainLogicATwo.balanceclassArray balanceResult = JsonUtility.FromJson<mainLogicATwo.balanceclassArray>(www.downloadHandler.text);
            // Only the first record's balance is used.
            TmainLogic.mainMoney = balanceResult.api_result[0].BALANCE_POINTS;
            TmainLogic.mainmoneyText.text = TmainLogic.mainMoney.ToString();
        }
    }
    public IEnumerator lastfiveAPI()
    {
        using UnityWebRequest www = UnityWebRequest.Get(loginID.serverUrl + "Fun_sp_last5result_Mobile/?RETAILERID=" + loginID.logedId + "&game=" + gameName);
        www.timeout = 4;
        yield return www.SendWebRequest();
        if (www.error != null)
        {
            Debug.Log("Error" + www.error);
            SceneManager.LoadScene(9);
        }
        else
        {
            mainLogicATwo.lastfiveObj resultLast = JsonUtility.FromJson<mainLogicATwo.lastfiveObj>(www.downloadHandler.text);
            DateTime drawTime = DateTime.Parse(resultLast.api_result[0].CURRENTDRAWTIME);
            TmainLogic.nextDrawTime = drawTime.ToString("h:mm");
            nextDrawTime.text = TmainLogic.nextDrawTime;
            currentdrawid = resultLast.api_result[0].CURRENTDRAWID;
            datetime3 = resultLast.api_result[0].CURRENTDRAWTIME;
            // RESULT holds one comma-separated value per set, and each gets a letter prefix:
            // "123,456" becomes "A123" and "B456".
            string[] groupResults = resultLast.api_result[0].RESULT.Split(',');
            results.Clear();
            for (int i = 0; i < groupResults.Length; i++)
            {
                results.Add((char)('A' + i) + groupResults[i]);
            }
            // All texts are blanked first, so texts from a longer earlier result list don't stay.
            for (int i = 0; i < resultText.Length; i++)
            {
                resultText[i].text = "";
            }
            for (int i = 0; i < results.Count; i++)
            {
                // The thousand scene keeps only results whose second character matches
                // initialsSeries, and appends each to the text indexed by its third character. For
                // example, "A512" with series "5" goes to resultText[1].
                if (TmainLogic.sceneNum != 1)
                {
                    resultText[i].text = results[i];
                }
                else if (results[i][1].ToString() == TmainLogic.initialsSeries)
                {
                    resultText[int.Parse(results[i][2].ToString())].text += results[i];
                }
            }
            DateTime serverTime = DateTime.Parse(resultLast.api_result[0].ServerTime);
            // The countdown is the draw time minus the server's time, so the device clock doesn't
            // shift it.
            timer = (drawTime - serverTime).TotalSeconds;
            oneTime = false;
            TmainLogic.touchDisable.SetActive(false);
            // A draw time after 21:45 fixes the timer at 300, stops the countdown and disables
            // saving.
            if (TimeSpan.Parse(drawTime.ToString("HH:mm")) > TimeSpan.Parse("21:45"))
            {
                timer = 300;
                timeBool = true;
                TmainLogic.saveButton.interactable = false;
            }
        }
    }
    public void saveBet()
    {
        // More than 11 seconds must remain, since the clear at under 10 seconds would wipe the
        // board mid-save. Save and touch stay off until advanceEnum finishes.
        if (timer > 11 && TmainLogic.betMoney > 0)
        {
            TmainLogic.saveButton.interactable = false;
            TmainLogic.touchDisable.SetActive(true);
            StartCoroutine(advanceEnum());
        }
    }
    IEnumerator advanceEnum()
    {
        // Chosen advance times are normalised to "HH:mm". With none chosen, the current draw time
        // string from lastfiveAPI is used as received.
        List<string> times = new List<string>();
        foreach (string selected in advancebet.selectedTimes)
        {
            times.Add(DateTime.Parse(selected).ToString("HH:mm"));
        }
        if (times.Count == 0)
        {
            times.Add(datetime3);
        }
        ticketNums.Clear();
        notSavedInt.Clear();
        int savedGroup = 0;
        // Each set h with bets, for each draw time, runs ticketInfAPI and then sendInfoAPI,
        // yielding frames until sendInfoAPI sets taskdone. This keeps requests sequential and
        // ticketNums in save order.
        for (int d = 0; d < times.Count; d++)
        {
            for (int h = 0; h < TmainLogic.betvalue.Length; h++)
            {
                if (TmainLogic.betvalue[h].Count > 0)
                {
                    taskdone = false;
                    StartCoroutine(ticketInfAPI(times[d], h));
                    while (taskdone == false)
                    {
                        yield return null;
                    }
                    // savedGroup ends as the last set index that never failed at any time; it only
                    // matters for the single-ticket print.
                    if (!notSavedInt.Contains(h))
                    {
                        savedGroup = h;
                    }
                }
            }
        }
        // One ticket prints with its set and that set's total quantity. Several tickets print as a
        // "first#last" range with set and amount passed as 0.
        if (ticketNums.Count == 1)
        {
            multipleTickets = false;
            TmainLogic.printObj.GenerateFile(ticketNums[0], times[0], savedGroup, TmainLogic.betvalue[savedGroup].Values.Sum());
        }
        else if (ticketNums.Count > 1)
        {
            multipleTickets = true;
            TmainLogic.printObj.GenerateFile(ticketNums[0] + "#" + ticketNums[ticketNums.Count - 1], times[0], 0, 0);
        }
        // The stored list is overwritten on each save, so delete acts only on the latest save's
        // tickets; with no tickets saved it stores an empty string.
        PlayerPrefs.SetString(gameName + "advBet", string.Join(",", ticketNums));
        TmainLogic.deleteButton.interactable = ticketNums.Count > 0;
        TmainLogic.cancelbetClear();
        TmainLogic.clearFunc();
        TmainLogic.saveButton.interactable = true;
        TmainLogic.touchDisable.SetActive(false);
    }
    IEnumerator ticketInfAPI(string drawtime, int h)
    {
        using UnityWebRequest www = UnityWebRequest.Get(loginID.serverUrl + "SaveTicket_Generatenew2/?username=" + loginID.logedId + "&usercode=" + loginID.logedId + "&game=" + gameName);
        yield return www.SendWebRequest();
        if (www.error != null)
        {
            Debug.Log("Error" + www.error);
            SceneManager.LoadScene(9);
        }
        else
        {
            mainLogicATwo.ticketNumarray ticketNumResult = JsonUtility.FromJson<mainLogicATwo.ticketNumarray>(www.downloadHandler.text);
            StartCoroutine(sendInfoAPI(drawtime, ticketNumResult.SaveTicket_Generatenew2_result[0].Ticket_Number, h));
        }
    }
    IEnumerator sendInfoAPI(string drawtime, string ticketNumber, int h)
    {
        // Points per unit are 2 for thousand and future, 10 for hockey, or 1 while hockey's motor
        // panel is active. For example, a bet of 5 on "123" at rate 10 sends qty "5," and point
        // "50,".
        int rate = 2;
        if (TmainLogic.sceneNum == 3)
        {
            rate = TmainLogic.motor.activeInHierarchy ? 1 : 10;
        }
        string nums = "", quantities = "", points = "", set = "";
        int qty = 0;
        // Builds parallel comma-terminated lists with one item per bet entry. The set letter comes
        // from h and is repeated for each entry.
        foreach (KeyValuePair<string, int> entry in TmainLogic.betvalue[h])
        {
            nums += entry.Key + ",";
            quantities += entry.Value + ",";
            points += (entry.Value * rate) + ",";
            set += (char)('A' + h) + ",";
            qty += entry.Value;
        }
        WWWForm form = new WWWForm();
        form.AddField("drawtime", drawtime);
        form.AddField("drawid", currentdrawid);
        form.AddField("retailerid", loginID.logedId);
        form.AddField("ticketnumber", ticketNumber);
        form.AddField("totalqty", qty.ToString());
        form.AddField("totalpoints", (qty * rate).ToString());
        form.AddField("number", nums);
        form.AddField("qty", quantities);
        form.AddField("point", points);
        form.AddField("numbers1", nums);
        form.AddField("setnames", set);
        form.AddField("game", gameName);
        form.AddField("IMEIno", imeii);
        using UnityWebRequest www = UnityWebRequest.Post(loginID.serverUrl + "SaveTicket_advance10/", form);
        yield return www.SendWebRequest();
        Debug.Log(www.downloadHandler.text);
        if (www.error != null)
        {
            Debug.Log("Error" + www.error);
            SceneManager.LoadScene(9);
        }
        else
        {
            mainLogicATwo.resultsInfo sendInfoResult = JsonUtility.FromJson<mainLogicATwo.resultsInfo>(www.downloadHandler.text);
            // Any Status other than "False" counts as saved, and the balance is taken from the
            // response. On "False" the set index is recorded so advanceEnum won't pick it for
            // printing.
            if (sendInfoResult.api_result[0].Status != "False")
            {
                ticketNums.Add(ticketNumber);
                lastTransaction.text = ticketNumber;
                TmainLogic.ticketNumprint = ticketNumber;
                TmainLogic.mainMoney = sendInfoResult.api_result[0].Balance;
                TmainLogic.mainmoneyText.text = TmainLogic.mainMoney.ToString();
            }
            else
            {
                notSavedInt.Add(h);
                lastTransaction.text = "Ticket Not Saved";
            }
            // advanceEnum resumes only once this is set.
            taskdone = true;
        }
    }
    public void deleteticket()
    {
        // The newest PDF by creation time in this game's print history folder is the file renamed
        // after a delete.
        DirectoryInfo info = new DirectoryInfo(Application.dataPath + "/printHistory/" + gameName + "/");
        FileInfo[] files = info.GetFiles("*.pdf").OrderByDescending(p => p.CreationTime).ToArray();
        TmainLogic.printObj.path = files[0].DirectoryName + "/" + files[0].Name;
        TmainLogic.touchDisable.SetActive(true);
        StartCoroutine(deleteTicketAdvance());
    }
    IEnumerator deleteTicketAdvance()
    {
        // Each stored ticket number is sent, in turn, as the drawid parameter of the delete
        // request.
        string[] deleteTicketArray = PlayerPrefs.GetString(gameName + "advBet").Split(',');
        int deleted = 0;
        List<string> left = new List<string>();
        for (int i = 0; i < deleteTicketArray.Length; i++)
        {
            using UnityWebRequest www = UnityWebRequest.Get(loginID.serverUrl + "Fun_delete_last_ticket/?retailerid=" + loginID.logedId + "&drawid=" + deleteTicketArray[i] + "&game=" + gameName);
            yield return www.SendWebRequest();
            Debug.Log(www.downloadHandler.text);
            mainLogicATwo.cancelbetarray cancelbetResult = www.error != null ? null : JsonUtility.FromJson<mainLogicATwo.cancelbetarray>(www.downloadHandler.text);
            // A failed request keeps the ticket for a later retry. A reply whose Message contains
            // "over" is neither counted nor kept.
            if (www.error != null)
            {
                Debug.Log("Error" + www.error);
                left.Add(deleteTicketArray[i]);
            }
            else if (!cancelbetResult.api_result[0].Message.Contains("over"))
            {
                deleted++;
                TmainLogic.mainMoney = cancelbetResult.api_result[0].Balance;
                TmainLogic.mainmoneyText.text = TmainLogic.mainMoney.ToString();
            }
        }
        if (deleted > 0)
        {
            // Cuts the 4-character ".pdf" and renames the file, so "h/123.pdf" becomes "h/123
            // deleted.pdf".
            string fileNameOnly = TmainLogic.printObj.path.Substring(0, TmainLogic.printObj.path.Length - 4);
            File.Move(TmainLogic.printObj.path, fileNameOnly + "  deleted.pdf");
            lastTransaction.text = "Ticket Deleted";
        }
        // Only tickets whose request failed stay stored, and Delete stays enabled while any
        // remain.
        PlayerPrefs.SetString(gameName + "advBet", string.Join(",", left));
        TmainLogic.deleteButton.interactable = left.Count > 0;
        TmainLogic.touchDisable.SetActive(false);
    }
}
