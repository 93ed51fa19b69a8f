/*
 * Coroutines that call the draw server: balance, current draw info with the last results, and a
 * two-step ticket save. In the save, `ticketInfAPI` fetches a new ticket number, then starts
 * `sendInfoAPI` to post the bet under it. `lastfiveAPI` sets `timer`, `resultNum`, `remMoney` and
 * the draw id and time that `sendInfoAPI` posts, so a save relies on a prior successful fetch. On
 * a request error most of these load scene 9.
 */
using System;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class mainLogicATwo2 : MonoBehaviour
{
    IEnumerator balanceAPI()
    {
        balanceclassArray balance = new balanceclassArray();

        UnityWebRequest www = UnityWebRequest.Get(loginID.serverUrl + "GetSP_GET_POINT_BALANCE/?username=" + loginID.logedId);
        UnityEngine.Debug.Log(loginID.serverUrl + "GetSP_GET_POINT_BALANCE/?username=" + loginID.logedId);
        // The request is abandoned after 4 seconds, which then surfaces as an error and the scene
        // change.
        www.timeout = 4;
        yield return www.SendWebRequest();
        UnityEngine.Debug.Log(www.downloadHandler.text);
        {
            if (www.error != null)
            {
                UnityEngine.Debug.Log("Error" + www.error);

                SceneManager.LoadScene(sceneBuildIndex: 9);
            }
            else
            {
                balance = JsonUtility.FromJson<balanceclassArray>(www.downloadHandler.text);
                // Only the first row is read, and its balance replaces the local balance outright.
                kickStart.mainMoney = balance.api_result[0].BALANCE_POINTS;
                UnityEngine.Debug.Log(kickStart.mainMoney);
                mainMoneyText.text = (kickStart.mainMoney).ToString("f0");
            }
        }
    }

    public IEnumerator lastfiveAPI()
    {
        lastfiveObj lastFive = new lastfiveObj();

        UnityWebRequest www = UnityWebRequest.Get(loginID.serverUrl + "Fun_sp_last5result/?PlayerID=" + loginID.logedId);
        UnityEngine.Debug.Log(loginID.serverUrl + "Fun_sp_last5result/?PlayerID=" + loginID.logedId);
        www.timeout = 4;
        yield return www.SendWebRequest();

        if (www.error != null)
        {
            UnityEngine.Debug.Log("Error" + www.error);

            SceneManager.LoadScene(sceneBuildIndex: 9);
        }
        else
        {
            lastFive = JsonUtility.FromJson<lastfiveObj>(www.downloadHandler.text);
            UnityEngine.Debug.Log(www.downloadHandler.text);
            mainMoneyText.text = (kickStart.mainMoney).ToString("f0");
            // `dateValue5` is the draw time that `wheelFix` compares by minute.
            dateValue5 = DateTime.Parse(lastFive.api_result[0].CURRENTDRAWTIME);
            nextDrawText.text = dateValue5.ToString("h:mm");
            currentdrawid = lastFive.api_result[0].CURRENTDRAWID;
            drawidText = lastFive.api_result[0].DrawID;

            drawtimetext = lastFive.api_result[0].drawtime;
            resultNum = int.Parse(lastFive.api_result[0].RESULT);

            remMoney = Mathf.Round(lastFive.api_result[0].winner);


            // `splitArray` and `timetexts` must each have at least as many slots as rows returned.
            for (int i = 0; i < lastFive.api_result.Length; i++)
            {
                splitArray[i] = lastFive.api_result[i].RESULT;
            }

            for (int i = 0; i < lastFive.api_result.Length; i++)
            {
                timetexts[i] = lastFive.api_result[i].drawtime1;
            }

            datevalue2 = DateTime.Parse(lastFive.api_result[0].ServerTime);

            DateTime datevalue = DateTime.Parse(lastFive.api_result[0].CURRENTDRAWTIME);
            datetime3 = lastFive.api_result[0].CURRENTDRAWTIME;

            UnityEngine.Debug.Log(remMoney);
            // The countdown is measured against the server's clock instead of the device's. For
            // example, a draw at 10:15:00 with a server time of 10:12:30 gives 150 seconds.
            timer = (datevalue - datevalue2).TotalSeconds;
            racemain.winner = resultNum;
            // `resultNum` indexes `horsespeedRef`, so it must be a valid index there and in
            // `resultIm` and `glowImage`.
            racemain.horsespeedOne = racemain.horsespeedRef[resultNum];
            disableAll.SetActive(false);
            // On the first response after `Start`, results are shown at once. The coroutine then
            // exits before `localRoundCount` is set.
            if (firstFrame == true)
            {
                abinfo.results();
                firstFrame = false;
                yield break;
            }
            else
            {
                if (perfectRound == false)
                {
                    UnityEngine.Debug.Log(perfectRound);

                }
            }

            // Stores the server minute for the repeat check in `wheelFix`.
            localRoundCount = datevalue2.Minute;
        }
    }

    IEnumerator ticketInfAPI(string numberData, string sellingAmountData, string setnameData)
    {
        ticketNumarray generatedTicket = new ticketNumarray();

        UnityWebRequest www = UnityWebRequest.Get(loginID.serverUrl + "SaveTicket_Generatenew2/?username=" + loginID.logedId + "&usercode=" + loginID.logedId);
        UnityEngine.Debug.Log(loginID.serverUrl + "SaveTicket_Generatenew2/?username=" + loginID.logedId + "&usercode=" + loginID.logedId);
        yield return www.SendWebRequest();
        {
            if (www.error != null)
            {
                UnityEngine.Debug.Log("Error" + www.error);

                SceneManager.LoadScene(sceneBuildIndex: 9);
            }
            else
            {
                generatedTicket = JsonUtility.FromJson<ticketNumarray>(www.downloadHandler.text);
                ticketNumprint = generatedTicket.SaveTicket_Generatenew2_result[0].Ticket_Number;
                // Used by `scanAuto` to decide when a typed ticket number is complete.
                ticketNumLength = ticketNumprint.Length;
                UnityEngine.Debug.Log(www.downloadHandler.text);
                UnityEngine.Debug.Log(generatedTicket.SaveTicket_Generatenew2_result[0].Ticket_Number);


                // The ticket number passes straight into the save request; the board strings built
                // by `showList` travel unchanged.
                StartCoroutine(sendInfoAPI(numberData, generatedTicket.SaveTicket_Generatenew2_result[0].Ticket_Number, sellingAmountData, setnameData));
            }
        }
    }


    IEnumerator sendInfoAPI(string numberData, string ticketNumber, string sellingAmountData, string setnameData)
    {
        resultsInfo saveResult = new resultsInfo();
        WWWForm mform = new WWWForm();

        // Draw time and draw id come from the last `lastfiveAPI` response. `totalqty` and
        // `totalpoints` both carry the full stake, and `number` and `numbers1` carry the same cell
        // list.
        mform.AddField("drawtime", datetime3);
        mform.AddField("drawid", currentdrawid);
        mform.AddField("retailerid", loginID.logedId);
        mform.AddField("ticketnumber", ticketNumber);
        mform.AddField("totalqty", betMoneyTarget.ToString());
        mform.AddField("totalpoints", betMoneyTarget.ToString());
        mform.AddField("number", numberData);
        mform.AddField("qty", sellingAmountData);
        mform.AddField("point", setnameData);

        mform.AddField("numbers1", numberData);
        mform.AddField("setnames", setnameData);
        mform.AddField("IMEIno", imeii);

        UnityEngine.Debug.Log(betMoneyTarget);
        UnityEngine.Debug.Log(sellingAmountData);


        UnityWebRequest www = UnityWebRequest.Post(loginID.serverUrl + "SaveTicket_advance10/", mform);

        yield return www.SendWebRequest();
        UnityEngine.Debug.Log(www.downloadHandler.text);
        {
            if (www.error != null)
            {
                UnityEngine.Debug.Log("Error" + www.error);
                SceneManager.LoadScene(sceneBuildIndex: 9);
            }
            else
            {
                saveResult = JsonUtility.FromJson<resultsInfo>(www.downloadHandler.text);
                if (www.error != null)
                {
                    UnityEngine.Debug.Log("Error" + www.error);
                    loginID.networkError = "Slow Connection Detected";
                    SceneManager.LoadScene(sceneBuildIndex: 0);
                }
                else
                {
                    // Any status other than "False" counts as accepted. In that case the ticket is
                    // printed, `oneTime` is cleared so the lock-down can run again, and the board
                    // is cleared without a refund. That is correct because the stake is now on the
                    // ticket.
                    if (saveResult.api_result[0].Status != "False")
                    {
                        Print.GenerateFile();
                        oneTime = false;
                        lastTransaction.text = ticketNumber;
                        saveBet.interactable = true;
                        deleteButton.interactable = true;
                        instructions.text = " Your Bet has been Accepted";
                        cancelbetClear();
                        UnityEngine.Debug.Log(saveResult.api_result[0].Balance);
                    }
                    else
                    {
                        // On rejection the stake stays on the board and submitting is re-enabled
                        // so the player can retry.
                        saveBet.interactable = true;
                        lastTransaction.text = "Ticket Not Saved";
                    }
                    // Touch is unlocked only with more than 12 seconds left. Below 15 seconds
                    // `Update` locks it again on every frame anyway.
                    if (timer > 12)
                    {
                        touchDisable.SetActive(false);
                    }
                }
            }
        }
    }
}
