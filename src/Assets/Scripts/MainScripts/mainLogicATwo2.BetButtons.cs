/*
 * Handles the player's actions on the betting board: choosing a chip, undoing the last cell or
 * restoring an earlier bet, deleting the last ticket, starting a ticket scan and starting the
 * wheel from the timer. Every action changes the same shared state: the `all` cell array,
 * `betMoneyTarget`, `betDouble` and `kickStart.mainMoney`. Each one then rewrites the matching
 * texts so the shown balance and stake match those values.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Networking;

public partial class mainLogicATwo2 : MonoBehaviour
{
    public void scanAuto()
    {
        // `ticketNumLength` comes from the last ticket that `ticketInfAPI` generated, so a scan
        // starts only once the typed number is exactly that long. Before any ticket exists it is
        // 0, so only an empty field matches.
        if (ticketNumfield.text.Length == ticketNumLength)
        {
            abinfo.scanfunc();
        }
    }
    /// <summary>
    /// This is one of the chip selectors: it sets the chip value to 50, hides every chip highlight,
    /// then shows slot 2 and moves `coinParent` onto it.
    /// </summary>
    public void fifityCoins()
    {
        chipMoney = 50;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
        }
        chipHighlights[2].gameObject.SetActive(true);
        coinParent.transform.position = chipHighlights[2].transform.position;
    }

    public void deleteticket()
    {
        StartCoroutine(cancelBetAPI());
    }

    public void wheelFix()
    {
        UnityEngine.Debug.Log("wheelFix");
        // The branches are checked from the highest threshold down, so only the first match
        // applies. For example, a timer of 297 fails the first test, passes the second and gives
        // `endRotate` 1 and `rotateSpeed` 10.
        if (timer > 298)
        {
            touchDisable.SetActive(true);
            rotate = true;
            oneTime = true;
            endRotate = 2;
            rotateSpeed = 20;
        }
        else if (timer > 296)
        {
            touchDisable.SetActive(true);
            rotate = true;
            oneTime = true;
            endRotate = 1;
            rotateSpeed = 10;
        }
        else if (timer > 295)
        {
            touchDisable.SetActive(true);
            rotate = true;
            oneTime = true;
            endRotate = 0;
            rotateSpeed = 0;
        }
        else if (timer > 294)
        {
            touchDisable.SetActive(true);
            rotate = true;
            oneTime = true;
            rotateSpeed = 0;
            speed = 15;
        }
        else if (timer < 294)
        {
            // The branch compares the draw-time minute with the stored round minute. For example,
            // 30 against 20 differs by 10, which is more than 5, so results are requested. Storing
            // the server minute afterwards stops the same round from firing again.
            if (Mathf.Abs(dateValue5.Minute - localRoundCount) > 5)
            {
                UnityEngine.Debug.Log(datevalue2.Minute);
                UnityEngine.Debug.Log("areYouHere");
                abinfo.results();

                UnityEngine.Debug.Log(localRoundCount);
                localRoundCount = datevalue2.Minute;
            }
        }
    }

    public void saveBetLocally()
    {
        // Saved amounts are restored only when the stored `playerID` equals the logged-in id, so
        // another account's saved cells are never loaded. The keys are `allAB` plus the cell
        // index.
        if (PlayerPrefs.GetString("playerID") == loginID.logedId)
        {
            for (int i = 0; i < all.Length; i++)
            {
                all[i].previousMoney = PlayerPrefs.GetFloat("allAB" + i);

                all[i].moneyText.text = all[i].previousMoney.ToString();
            }
            UnityEngine.Debug.Log(PlayerPrefs.GetFloat("ABbetMoney"));

            betMoneyTarget = PlayerPrefs.GetFloat("ABbetMoney");
            betText.text = betMoneyTarget.ToString();
        }
    }

    public void cancelSpecificBet()
    {
        // `moveMade` is cleared after every call, so a second call refunds nothing until another
        // move sets it again. Only the cell at `lastButtonPress` is refunded and zeroed.
        if (moveMade == true)
        {
            UnityEngine.Debug.Log(lastButtonPress);
            kickStart.mainMoney += all[lastButtonPress].Money;
            betMoneyTarget -= all[lastButtonPress].Money;
            mainMoneyText.text = kickStart.mainMoney.ToString("f0");

            betDouble -= all[lastButtonPress].Money;
            betText.text = betDouble.ToString();

            all[lastButtonPress].moneyText.text = "";
            all[lastButtonPress].Money = 0;
            all[lastButtonPress].thisVal = 0;
            all[lastButtonPress].previousMoney = 0;
            all[lastButtonPress].middleMoney = 0;
        }
        moveMade = false;
    }

    public void previousBet()
    {
        disableGlow();
        float maxiMoney = default;

        // The total of the previous bet is needed first, because the bet is placed only if the
        // balance can cover all of it. For example, a balance of 100 against a previous total of
        // 120 places nothing, though the texts are still refreshed and the button is still hidden.
        for (int i = 0; i < all.Length; i++)
        {
            maxiMoney += all[i].previousMoney;
        }

        if ((kickStart.mainMoney - maxiMoney) >= 0)
        {
            for (int i = 0; i < all.Length; i++)
            {
                all[i].Money = all[i].previousMoney;
                all[i].thisVal = all[i].Money;
                // The balance is debited and `betMoneyTarget` is raised by the same amount, cell
                // by cell. This keeps the identity: balance plus stake stays constant.
                kickStart.mainMoney -= all[i].previousMoney;
                all[i].middleMoney = all[i].previousMoney;

                betMoneyTarget += all[i].previousMoney;
                all[i].moneyText.text = all[i].Money.ToString();
            }
        }
        mainMoneyText.text = kickStart.mainMoney.ToString();
        betText.text = betMoneyTarget.ToString();
        previousbetButton.gameObject.SetActive(false);
        instructions.text = "You can either make Bet or Press Bet Ok button";
    }
}
