/*
 * Applies one row or column entry to a block of bet cells in thousandml.allTarget, which is read
 * as rows of ten. Name is the first index: a row covers Name to Name+9, and a column covers Name,
 * Name+10, Name+20 and so on to the end of the array. money remembers what this entry has already
 * added, so each edit passes only the difference to assignMoneyFuncOut on every active cell in the
 * block. The select and deselect methods colour the same cells yellow or white.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using AOT;
using UnityEngine.Events;
using UnityEngine.Networking;

public class multipleBets : MonoBehaviour
{
    public thousandmainLogic thousandml;
    public TMP_InputField tmpIn;
    public int Name;
    public ThousandKeyBoardControls tc;
    /// <summary>
    /// Amount this entry has already added to each cell in its block; 0 means nothing has been
    /// added.
    /// </summary>
    public int money;
    public void horiZontalRows()
    {
        bool focused = false;

        // The object name must be an integer, or int.Parse throws before anything is applied.
        tc.field = int.Parse(gameObject.name);
        tc.calKun = tc.field;

        if (tmpIn.isFocused)
        {
            focused = true;
        }
        int mon;

        if (int.TryParse(tmpIn.text, out mon))
        {
            // Both branches give mon - money. Example: money 20 and a typed 50 gives +30; a typed
            // 5 gives -15.
            if (money > mon)
            {
                mon = -(money - mon);
            }
            else
            {
                mon = mon - money;
            }

            
            // Name+9 must be inside allTarget, or indexing throws.
            for (int i = Name; i < Name + 10; i++)
            {
                if (thousandml.allTarget[i].gameObject.activeInHierarchy)
                    thousandml.allTarget [i].assignMoneyFuncOut(mon, focused);
            }

            money += mon;
        }
        else
        {
            // An empty or non-numeric entry takes back everything this entry added, then starts
            // again from 0.
            for (int i = Name; i < Name + 10; i++)
            {
                if (thousandml.allTarget[i].gameObject.activeInHierarchy)
                    thousandml.allTarget[i].assignMoneyFuncOut(-money, focused);
            }

            money = 0;
        }
    }

    public void verticalRows()
    {
        bool focused = false;

        tc.field = int.Parse(gameObject.name);
        tc.calKun = tc.field;

        int mon;

        bool parsed = int.TryParse(tmpIn.text, out mon);
        focused = tmpIn.isFocused;

        if (parsed)
        {
            if (money > mon)
            {
                mon = -(money - mon);
            }
            else
            {
                mon = mon - money;
            }

            
            // The flag is set before the cells update; inputMoney clears it again when familytree
            // is false.
            thousandml.thousandOpti = true;
            for (int i = Name; i < thousandml.allTarget.Length; i+=10)
            {
                if (thousandml.allTarget[i].gameObject.activeInHierarchy)
                    thousandml.allTarget[i].assignMoneyFuncOut(mon, focused);
            }
            money += mon;
        }
        else
        {
            // Same as the row case, but it walks down the column in steps of ten.
            for (int i = Name; i < thousandml.allTarget.Length; i+=10)
            {
                if (thousandml.allTarget[i].gameObject.activeInHierarchy)
                    thousandml.allTarget[i].assignMoneyFuncOut(-money, focused);
            }

            money = 0;
        }
    }

    public void selectInputfieldHorizontal()
    {
        for (int i = Name; i < Name + 10; i++)
        {
            if(thousandml.allTarget[i].gameObject.activeInHierarchy)
            thousandml.allTarget[i].inputField.image.color = Color.yellow;
        }
    }

    public void selectInputfieldVertical()
    {
        for (int i = Name; i < thousandml.allTarget.Length; i+=10)
        {
            if (thousandml.allTarget[i].gameObject.activeInHierarchy)
                thousandml.allTarget[i].inputField.image.color = Color.yellow;
        }
    }

    public void selectInputfieldHorizontaDeselect()
    {
        for (int i = Name; i < Name + 10; i++)
        {
            if (thousandml.allTarget[i].gameObject.activeInHierarchy)
                thousandml.allTarget[i].inputField.image.color = Color.white;
        }
    }

    public void selectInputfieldVerticalDeselect()
    {
        for (int i = Name; i < thousandml.allTarget.Length; i+=10)
        {
            if (thousandml.allTarget[i].gameObject.activeInHierarchy)
                thousandml.allTarget[i].inputField.image.color = Color.white;
        }
    }

}
