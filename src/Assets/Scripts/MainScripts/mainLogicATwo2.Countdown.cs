/*
 * Runs the per-frame countdown: subtracts frame time from `timer`, draws it as mm:ss and a fill,
 * and maps keys 1 and 3 to submit and cancel. Below 15 seconds it locks the board once per round,
 * guarded by `oneTime`, and refunds any unsubmitted stake. Below zero it switches to the race
 * scene and refetches draw data and balance. `showList` builds the per-cell strings that start the
 * two-step ticket save in `ticketInfAPI`.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
using UnityEngine.Networking;

public partial class mainLogicATwo2 : MonoBehaviour
{
    void stopRotateFunc()
    {
        UnityEngine.Debug.Log("funcRan");
        // `extraRotation` sets `corouOver` one second after this call, while the speed fields are
        // set now.
        StartCoroutine(extraRotation());
        speed = 30;
        afterRotate = 7;
        endRotate = 2;
        resetOpti = true;
        rotate = false;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            // Submitting needs more than 11 seconds left and `saveBet` enabled. `showList`
            // disables `saveBet` while a save is in flight, so repeated key presses cannot send
            // twice.
            if (timer > 11)
            {
                if (saveBet.interactable == true)
                {
                    showList();
                }
            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            if (saveBet.interactable == true)
            {
                if (timer > 11)
                {
                    cancelBetOpti();
                }
            }
        }
        if (timeBool == true)
        {
            timer -= Time.deltaTime;
            fillImage.fillAmount = (float)timer / maxTimer;

            // The `timespan` is formatted as zero-padded minutes and seconds. For example, 125.4 s
            // gives "02:05" and 660 s goes through the first branch to "11:00". `TimeSpan.Minutes`
            // drops whole hours.
            TimeSpan timespan = TimeSpan.FromSeconds(timer);
            if (timespan.Minutes > 9)
            {
                timetext.text = timespan.Minutes.ToString() + ":" + timespan.Seconds.ToString();
                if (timespan.Seconds < 10)
                {
                    timetext.text = timespan.Minutes.ToString() + ":0" + timespan.Seconds.ToString();
                }
            }
            else
            {
                timetext.text = "0" + timespan.Minutes.ToString() + ":" + timespan.Seconds.ToString();
                if (timespan.Seconds < 10)
                {
                    timetext.text = "0" + timespan.Minutes.ToString() + ":0" + timespan.Seconds.ToString();
                }
            }
        }

        //disable input
        if (timer < 15)
        {
            touchDisable.SetActive(true);
            // `oneFunc` sets `oneTime`, so this block runs once per round. Winning, collecting or
            // an accepted save clears the flag again.
            if (oneTime == false)
            {
                deleteButton.interactable = false;
                if (betMoneyTarget == 0)
                {
                    disableGlow();
                }
                exitButton.interactable = false;
                nextRound = true;
                UnityEngine.Debug.Log("oneTime");

                instructions.text = "Bet Time Over";

                oneFunc();

                previousbetButton.interactable = false;
                // After an accepted save the board has already been cleared, so a positive stake
                // here was never submitted and is refunded.
                if (betMoneyTarget > 0)
                {
                    UnityEngine.Debug.Log("ran?????");
                    cancelBetOpti();
                }
            }
        }

        if (timer < 0)
        {
            rotate = true;

            // The large value stops this branch from firing on every frame until `lastfiveAPI`
            // replaces `timer` with the real seconds to the next draw.
            timer = 900;

            horseScene.SetActive(true);
            UiScene.SetActive(false);
            StartCoroutine(lastfiveAPI());
            StartCoroutine(balanceAPI());
        }
    }

    /// <summary>
    /// Turns off every result glow and blink, re-enables exit, hides the glow blocker and the
    /// previous-bet button, and restores the betting prompt.
    /// </summary>
    public void disableGlow()
    {
        for (int i = 0; i < glowImage.Length; i++)
        {
            glowImage[i].startBlink = false;
            glowImage[i].gameObject.SetActive(false);
        }
        exitButton.interactable = true;
        disableGlowObj.SetActive(false);
        previousbetButton.gameObject.SetActive(false);
        instructions.text = "You can either make Bet or Press Bet Ok button";
    }

    public void oneFunc()
    {
        for (int i = 0; i < buttonHighlights.Length; i++)
        {
            buttonHighlights[i].gameObject.SetActive(false);
        }
        UnityEngine.Debug.Log("oneFunc");
        oneTime = true;
    }

    public void showList()
    {
        string numberData = null;
        string sellingAmountData = null;
        string setnameData = null;
        // With no stake nothing is sent. Otherwise every cell is included, even empty ones. For
        // example, cells "A" and "B" holding 10 and 0 give "A,B,", "10,0," and "1,1,".
        if (betMoneyTarget > 0)
        {
            for (int i = 0; i < all.Length; i++)
            {
                // Copying `Money` into `previousMoney` is what lets `previousBet` replay this
                // stake later.
                all[i].previousMoney = all[i].Money;
                numberData = numberData + all[i].name.ToString() + ",";
                sellingAmountData = sellingAmountData + all[i].Money.ToString() + ",";
                setnameData += "1,";
            }
            UnityEngine.Debug.Log(numberData);

            submitBet = true;
            saveBet.interactable = false;
            touchDisable.SetActive(true);
            StartCoroutine(ticketInfAPI(numberData, sellingAmountData, setnameData));
        }
    }
}
