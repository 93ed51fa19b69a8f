/*
 * colorBet bets a chip on every button in group, but only when the balance covers chipMoney for
 * each button and touchDisable is inactive. It records in added how much each button's Money rose.
 * cancelbalance subtracts those amounts from the buttons and the bet totals, returns them to
 * kickStart.mainMoney and refreshes the texts. cancelbalance reads added, so colorBet must have
 * run first.
 */
using UnityEngine;
public class colorButtonsTwelveNums3 : MonoBehaviour
{
    public mainLogicATwo3 Atwo;
    public buttonHoldATwo3[] group;
    public int colorCount;
    private float[] added;

    public void colorBet()
    {
        if (kickStart.mainMoney >= Atwo.chipMoney * group.Length && !Atwo.touchDisable.activeInHierarchy)
        {
            added = new float[group.Length];
            for (int i = 0; i < group.Length; i++)
            {
                added[i] = group[i].Money;
                group[i].assignMoneyFunc();
                // For example, Money of 20 before and 30 after gives 10.
                added[i] = group[i].Money - added[i];
            }
            Atwo.moveMade = false;
            Atwo.colorButton = true;
            Atwo.lastcolorcount = colorCount;
        }
    }

    public void cancelbalance()
    {
        for (int i = 0; i < group.Length; i++)
        {
            group[i].Money -= added[i];
            group[i].thisVal -= added[i];
            group[i].middleMoney -= added[i];
            kickStart.mainMoney += added[i];
            Atwo.betMoneyTarget -= added[i];
            Atwo.betDouble -= added[i];
            group[i].inputField.text = group[i].Money == 0 ? "" : group[i].Money.ToString();
            added[i] = 0;
        }
        Atwo.mainMoneyText.text = kickStart.mainMoney.ToString("f0");
        Atwo.betText.text = Atwo.betDouble.ToString();
    }
}
