/*
 * Handles the end of a round, clearing the board, starting a winnings collection, the highlight
 * animation and chip selection. `cancelBetOpti` returns the stake to the balance, while
 * `cancelbetClear` only wipes the board. The second is used once the stake is on a saved ticket or
 * the round is over. Each chip method sets `chipMoney`, hides all chip highlights, shows one slot
 * and moves `coinParent` onto it.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public partial class mainLogicATwo2 : MonoBehaviour
{
    public void exit()
    {
        // Any unsubmitted stake is refunded before the scene changes.
        cancelBetOpti();
        SceneManager.LoadScene(sceneBuildIndex: 1);
    }

    /// <summary>
    /// Shows the result sprite and glow for `resultNum`. On a win it freezes the countdown and
    /// waits for `takeMoney`. On a loss it clears the board without a refund. Both paths reset
    /// `oneTime` and `perfectRound` and reselect the 5 chip.
    /// </summary>
    public void winCheck()
    {
        UnityEngine.Debug.Log("firstFrame");
        disableGlowObj.SetActive(true);
        disableAll.SetActive(false);
        resultImage.GetComponent<Image>().sprite = resultIm[resultNum];
        submitBet = false;
        previousbetButton.interactable = false;
        result.text = remMoney.ToString();

        // The loop runs to `glowImage.Length` but indexes `buttonHighlights`, so
        // `buttonHighlights` must be at least that long.
        for (int i = 0; i < glowImage.Length; i++)
        {
            buttonHighlights[i].gameObject.SetActive(false);
        }
        glowImage[resultNum].gameObject.SetActive(true);

        if (remMoney > 0)
        {
            // The countdown stays frozen until `takebuttonAPI` sets `timeBool` back to true.
            timeBool = false;
            instructions.text = "Congratulations!!! You Win ";
            result.text = remMoney.ToString();
            takeGlow.SetActive(true);
            takeMoneyAnim.Play("takeMoneyHighlight");
            tickSound.Stop();
            UnityEngine.Debug.Log("win");
            touchDisable.SetActive(true);
            nextRound = false;
        }
        else
        {
            UnityEngine.Debug.Log("lose");
            touchDisable.SetActive(false);

            if (betMoneyTarget == 0)
            {
                previousbetButton.gameObject.SetActive(false);
            }
            cancelbetClear();
            instructions.text = "Game Over. Press PreBetOK Button or Make Bet.";
        }
        exitButton.interactable = true;
        if (remMoney > 0)
        {
            takeMoneyAnim.Play("takeMoneyHighlight");
        }
        oneTime = false;
        exitButton.interactable = true;
        perfectRound = false;
        fiveCoins();
    }

    /// <summary>
    /// Refunds the whole stake. For example, a balance of 500 with 120 staked becomes 620 with 0
    /// staked. `previousMoney` is left untouched, so `previousBet` can still restore the bet.
    /// </summary>
    public void cancelBetOpti()
    {
        for (int i = 0; i < all.Length; i++)
        {
            all[i].moneyText.text = "";
            all[i].Money = 0;
            all[i].thisVal = 0;
            all[i].middleMoney = 0;
            PlayerPrefs.DeleteKey("allAB" + i);
        }
        PlayerPrefs.DeleteKey("ABbetMoney");

        kickStart.mainMoney += betMoneyTarget;
        betMoneyTarget = 0;
        mainMoneyText.text = kickStart.mainMoney.ToString("f0");

        betDouble = 0;
        betText.text = betDouble.ToString();
    }

    /// <summary>
    /// Wipes the cells and the saved keys without crediting the balance.
    /// </summary>
    public void cancelbetClear()
    {
        for (int i = 0; i < all.Length; i++)
        {
            all[i].moneyText.text = "";
            all[i].Money = 0;
            all[i].thisVal = 0;
            all[i].middleMoney = 0;
            PlayerPrefs.DeleteKey("allAB" + i);
        }
        PlayerPrefs.DeleteKey("ABbetMoney");
        betMoneyTarget = 0;

        betDouble = 0;
        betText.text = betMoneyTarget.ToString("f0");
    }

    public void takeMoney()
    {
        StartCoroutine(takebuttonAPI());
    }

    /// <summary>
    /// Calls itself through `Invoke` every 0.1 s, lighting a random highlight each step. After 65
    /// steps, about 6.5 s, it lands on `resultNum`. `timeCount` only ever increases here, so it
    /// must be back at 0 before a new run.
    /// </summary>
    public void animresult()
    {
        timeCount = timeCount + 1;

        if (timeCount <= 65)
        {
            buttonHighlights[randTwo].gameObject.SetActive(false);

            int temp = 0;
            // The integer `Random.Range` excludes its upper bound, giving 0 to 9, so at least ten
            // button highlights are needed.
            temp = UnityEngine.Random.Range(0, 10);
            randTwo = temp;

            buttonHighlights[temp].gameObject.SetActive(true);
        }

        if (timeCount > 65)
        {
            buttonHighlights[resultNum].gameObject.SetActive(true);
            {
                glowImage[resultNum].startBlink = true;
            }
            UnityEngine.Debug.Log(resultNum);
            resultImage.GetComponent<Image>().sprite = resultIm[resultNum];
            disableGlowObj.SetActive(true);
            touchDisable.SetActive(false);
            cancelbetClear();
            return;
        }

        // `Invoke` finds the method by its name string, so renaming `animresult` means changing
        // this string too.
        Invoke("animresult", 0.1f);
    }

    /// <summary>
    /// The chip slots are 1 to slot 0, 10 to 1, 50 to 2, 100 to 3, 500 to 4, 1000 to 5 and 5000 to
    /// 6. The 5 chip also uses slot 0.
    /// </summary>
    public void hundredCoins()
    {
        chipMoney = 100;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
        }
        chipHighlights[3].gameObject.SetActive(true);
        coinParent.transform.position = chipHighlights[3].transform.position;
    }

    public void thousandCoins()
    {
        chipMoney = 1000;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
        }
        chipHighlights[5].gameObject.SetActive(true);
        coinParent.transform.position = chipHighlights[5].transform.position;
    }

    public void fiveHundredCoins()
    {
        chipMoney = 500;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
        }
        chipHighlights[4].gameObject.SetActive(true);
        coinParent.transform.position = chipHighlights[4].transform.position;
    }

    public void tenCoins()
    {
        chipMoney = 10;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
        }
        chipHighlights[1].gameObject.SetActive(true);
        coinParent.transform.position = chipHighlights[1].transform.position;
    }

    public void oneCoins()
    {
        chipMoney = 1;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
        }
        chipHighlights[0].gameObject.SetActive(true);
        coinParent.transform.position = chipHighlights[0].transform.position;
    }

    public void fiveThousandCoins()
    {
        chipMoney = 5000;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
        }
        chipHighlights[6].gameObject.SetActive(true);
        coinParent.transform.position = chipHighlights[6].transform.position;
    }

    public void fiveCoins()
    {
        chipMoney = 5;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
        }
        chipHighlights[0].gameObject.SetActive(true);
        coinParent.transform.position = chipHighlights[0].transform.position;
    }
}
