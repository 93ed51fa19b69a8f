/*
 * Keeps one bet cell's stake in step with its TMP input field. Typed text or an outside amount
 * becomes a signed difference, and assignMoneyFunc applies it. That call moves the amount between
 * the shared kickStart.mainMoney balance and this cell's Money and updates the bet totals on
 * mainLogicATwo. It then rewrites the field. onselect hands this cell's index to keyboardCard so
 * that the arrow keys start from here.
 */
using UnityEngine;
using TMPro;

public class buttonHolldInputField : MonoBehaviour
{
    public float Money;
    public float middleMoney;
    public float thisVal;
    public float previousMoney;
    public mainLogicATwo Atwo;
    public keyboardCard ky;
    public TMP_InputField inputField;
    public int lastButtonPress;
    public void inputMoney()
    {
        // Acts only while the field has focus. Text that fails to parse gives 0, so the difference
        // is -Money and the whole stake is withdrawn. For example, with Money 10, the text "25"
        // applies +15 and the text "abc" applies -10.
        if (inputField.isFocused && !Atwo.touchDisable.activeInHierarchy)
        {
            float money;
            float.TryParse(inputField.text, out money);
            assignMoneyFunc(money - Money);
        }
    }
    public void onselect()
    {
        ky.field = lastButtonPress;
        ky.calKun = ky.field;
    }
    public void assignMoneyFuncOut(int mon, bool foc)
    {
        // Clamps a withdrawal so the stake can't go below zero. For example, Money 30 and mon -50
        // gives mon -30.
        if (Money + mon < 0)
        {
            mon = -(int)Money;
        }
        assignMoneyFunc(mon);
    }
    public void assignMoneyFunc(float mon)
    {
        Debug.Log(mon);
        // A negative mon passes the balance check and refunds: mainMoney rises and the totals fall
        // by the same amount. Nothing is applied when mon is 0, when the balance is short, or
        // while touchDisable is active.
        if (kickStart.mainMoney >= mon && mon != 0 && !Atwo.touchDisable.activeInHierarchy)
        {
            Money += mon;
            thisVal = Money;
            middleMoney = Money;
            Atwo.lastButtonPress = lastButtonPress;
            kickStart.mainMoney -= mon;
            Atwo.mainMoneyText.text = kickStart.mainMoney.ToString("f0");
            Atwo.betMoneyTarget += mon;
            Atwo.betDouble += mon;
            Atwo.betText.text = Atwo.betDouble.ToString();
            Atwo.coinCancelTarget += mon;
            Atwo.moveMade = true;
        }
        // The field is rewritten even when nothing was applied, so rejected text is replaced by
        // the last accepted stake. A zero stake shows as an empty field.
        if (thisVal == 0)
        {
            inputField.text = "";
        }
        else
        {
            inputField.text = thisVal.ToString();
        }
    }
}
