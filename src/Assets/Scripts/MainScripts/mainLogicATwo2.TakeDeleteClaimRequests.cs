/*
 * Coroutines for collecting winnings, deleting the last ticket, claiming a scanned ticket, plus a
 * one-second delay that sets `corouOver`. Collecting resumes the countdown that `winCheck` froze
 * and refetches the draw info for the next round. Deleting credits the balance the server returns
 * and renames the printed file.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public partial class mainLogicATwo2 : MonoBehaviour
{
    //api functions
    IEnumerator takebuttonAPI()
    {
        UnityWebRequest www = UnityWebRequest.Get(loginID.serverUrl + "gettakepoints?PlayerID=" + loginID.logedId + "&amount=" + remMoney.ToString());
        UnityEngine.Debug.Log(loginID.serverUrl + "TakeAmount?PlayerID=" + loginID.logedId + "&amount=" + remMoney.ToString());
        yield return www.SendWebRequest();
        UnityEngine.Debug.Log(www.downloadHandler.text);
        if (www.error != null)
        {
            UnityEngine.Debug.Log("Error" + www.error);
            SceneManager.LoadScene(sceneBuildIndex: 9);
        }
        else
        {
            takeMoneyAnim.Play("New State");
            UnityEngine.Debug.Log("multiple?");
            // Any stake still on the board is refunded before the next round starts.
            cancelBetOpti();
            disableGlow();
            nextRound = true;
            result.text = ("0");
            previousbetButton.interactable = true;
            timeBool = true;
            oneTime = false;
            betMoneyTarget = 0;
            tickSound.Play();
            touchDisable.SetActive(false);
            submitBet = false;
            StartCoroutine(lastfiveAPI());
            // With under 10 seconds left after collecting, the board stays locked.
            if (timer < 10)
            {
                touchDisable.SetActive(true);
            }
        }
        // The previous-bet button is shown after both the success and the error path.
        previousbetButton.gameObject.SetActive(true);
    }


    IEnumerator cancelBetAPI()
    {
        var cancelBetVal = new cancelbetarray();
        // The number of the last generated ticket is sent as `drawid`.
        UnityWebRequest www = UnityWebRequest.Get(loginID.serverUrl + "Fun_delete_last_ticket/?retailerid=" + loginID.logedId + "&drawid=" + ticketNumprint);
        UnityEngine.Debug.Log(loginID.serverUrl + "Fun_delete_last_ticket/?retailerid=" + loginID.logedId + "&drawid=" + ticketNumprint);
        yield return www.SendWebRequest();
        UnityEngine.Debug.Log(www.downloadHandler.text);

        if (www.error != null)
        {
            // A delete error only logs; the board and the balance are left as they were.
            UnityEngine.Debug.Log("Error" + www.error);
        }
        else
        {
            cancelBetVal = JsonUtility.FromJson<cancelbetarray>(www.downloadHandler.text);
            // Drops the last four characters of the path and renames the file. For example,
            // "t/123.pdf" becomes "t/123  deleted.pdf". The source file must exist for the move to
            // succeed.
            string firstPart = Print.path.Substring(0, Print.path.Length - 4);
            System.IO.File.Move(Print.path, firstPart + "  deleted.pdf");
            kickStart.mainMoney = cancelBetVal.api_result[0].Balance;
            mainMoneyText.text = (kickStart.mainMoney).ToString("f0");
            touchDisable.SetActive(false);
            deleteButton.interactable = false;
            submitBet = false;
            cancelbetClear();
        }
    }

    public void claimPointsFunc()
    {
        // The flag is cleared as soon as the request starts, so a second press before the reply
        // does not claim again.
        if (abinfo.youWin == true)
        {
            UnityEngine.Debug.Log("Ran");
            StartCoroutine(claimPointsApi());
            abinfo.youWin = false;
        }
        else
        {
            abinfo.scanNum.text = "";
        }
    }

    IEnumerator claimPointsApi()
    {
        var claimPointsHolder = new claimpointsArray();

        UnityEngine.Debug.Log(loginID.serverUrl + "Get_ClaimDetails/?username=" + loginID.logedId + "&TICKETNUMBER=" + ticketNumfield.text);
        UnityWebRequest www = UnityWebRequest.Get(loginID.serverUrl + "Get_ClaimDetails/?username=" + loginID.logedId + "&TICKETNUMBER=" + ticketNumfield.text);
        yield return www.SendWebRequest();
        if (www.error != null)
        {
            UnityEngine.Debug.Log("Error" + www.error);
            SceneManager.LoadScene(sceneBuildIndex: 9);
            yield break;
        }
        claimPointsHolder = JsonUtility.FromJson<claimpointsArray>(www.downloadHandler.text);
        UnityEngine.Debug.Log(www.downloadHandler.text);
        kickStart.mainMoney = claimPointsHolder.Get_ClaimDetails_Result[0].BALANCE_POINTS;
        mainMoneyText.text = kickStart.mainMoney.ToString();
        // Clears the scanned number once the new balance is shown.
        abinfo.scanNum.text = "";

    }

    IEnumerator extraRotation()
    {
        // Sets `corouOver` one second after `stopRotateFunc` starts this coroutine.
        yield return new WaitForSeconds(1);
        corouOver = true;
    }
}
