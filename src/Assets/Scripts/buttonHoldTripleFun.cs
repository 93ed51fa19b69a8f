/*
 * Holds one bet cell's amount, which can be typed in or changed by row and column entries, and
 * reports each change to the shared funtarget through multipleSelect. When funtarget.familytree is
 * set, the cells in inputFieldArray act as one group: only the first cell copies its value to
 * every active member, and selection colours the whole group. Otherwise each cell checks its own
 * entry against funtarget.mainMoney and a 999 cap before reporting it. assignMoneyFuncOut adds an
 * amount and then runs inputMoney, so the change follows the same path as typed input.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using AOT;
using UnityEngine.Events;
using UnityEngine.Networking;

public class buttonHoldTripleFun : MonoBehaviour
{

    public int Money;
    public int middleMoney;
    public int thisVal;
    public thousandmainLogic funtarget;
    public TextMeshProUGUI nameText;
    public string nameInt;
    public string fp;
    public string bp;
    public string sp;
    public string ap;
    
    public TMP_InputField inputField;
    /// <summary>
    /// Result of the last parse of inputField.text, which decides whether the cell gets a value or
    /// is cleared.
    /// </summary>
    private bool parseDone;

    /// <summary>
    /// In group mode, element 0 is the cell that drives the others; only that cell spreads values
    /// and calls multipleSelect.
    /// </summary>
    public buttonHoldTripleFun[] inputFieldArray;
    public void inputMoney()
    {
        int intConveration = 0;
        int money;

        buttonHoldTripleFun parentButtonHoldTriple = GetComponent<buttonHoldTripleFun>();
        // If parsing fails, TryParse sets money to 0, so the later multipleSelect calls report 0
        // for an empty or non-numeric entry.
        parseDone = int.TryParse(inputField.text, out money);

        intConveration = money;

        if (parseDone == true)
        {
            if (funtarget.familytree == true)
            {
                // Members other than the first do nothing here, so a group reports to funtarget
                // only once per edit.
                if (inputFieldArray[0] == parentButtonHoldTriple)
                {
                    for (int i = 0; i < inputFieldArray.Length; i++)
                    {
                        if (inputFieldArray[i].gameObject.activeInHierarchy)
                        {
                            inputFieldArray[i].inputField.text = intConveration.ToString();
                            inputFieldArray[i].middleMoney = intConveration;
                            inputFieldArray[i].Money = intConveration;
                            inputFieldArray[i].thisVal = intConveration;
                        }
                    }

                    funtarget.multipleSelect(parentButtonHoldTriple, intConveration);
                }
            }
            else
            {
                // This runs only after a successful parse, so the int.Parse inside assignMoneyFunc
                // gets valid digits.
                assignMoneyFunc();
            }
        }

        else
        {
            if (funtarget.familytree == true)
            {
                if (inputFieldArray[0] == parentButtonHoldTriple)
                {
                    for (int i = 0; i < inputFieldArray.Length; i++)
                    {
                        if (inputFieldArray[i].gameObject.activeInHierarchy)
                        {
                            inputFieldArray[i].inputField.text = "";
                            inputFieldArray[i].middleMoney = 0;
                            inputFieldArray[i].Money = 0;
                            inputFieldArray[i].thisVal = 0;
                        }
                    }

                    funtarget.multipleSelect(parentButtonHoldTriple, intConveration);
                }
            }

            else
            {
                Money = 0;
                middleMoney = 0;
                thisVal = 0;
                inputField.text = "";
            }
        }

        // In single-cell mode, both parsed and cleared entries are reported here, and thousandOpti
        // is reset afterwards.
        if (funtarget.familytree == false)
        {
            funtarget.multipleSelect(parentButtonHoldTriple, intConveration);
            funtarget.thousandOpti = false;
        }
    }

    public void onselect()
    {
        // The object must be named with a plain integer such as "37", or int.Parse throws; that
        // number becomes the keyboard controller's current field.
        funtarget.keyboardCon.field = int.Parse(gameObject.name);
        funtarget.keyboardCon.calKun = funtarget.keyboardCon.field;

        if(funtarget.familytree == true)
        {
            for (int i = 0; i < inputFieldArray.Length; i++)
            {
                inputFieldArray[i].inputField.image.color = Color.yellow;
            }
        }
        else
        {
            inputField.image.color = Color.yellow;
        }
    }

    public void onDeselect()
    {
        if (funtarget.familytree == true)
        {
            for (int i = 0; i < inputFieldArray.Length; i++)
            {
                inputFieldArray[i].inputField.image.color = Color.white;
            }
        }
        else
        {
            inputField.image.color = Color.white;
        }
    }
    public void assignMoneyFunc()
    {
        if(funtarget.familytree == false)
        {
            // An amount larger than funtarget.mainMoney is ignored and leaves Money, thisVal and
            // the text unchanged.
            int money = int.Parse(inputField.text);

            if (funtarget.mainMoney >= money)
            {
                middleMoney = money;

                // Example: thisVal 200 and a typed 1500 within mainMoney gives middleMoney 1500,
                // so it falls back to 200; Money and thisVal stay 200.
                if (middleMoney > 999)
                {
                    middleMoney = thisVal;
                }
                else
                {
                    Money = money;
                    thisVal = money;
                    inputField.text = thisVal.ToString();
                }
            }
        }
    }

    public void assignMoneyFuncOut(int mon, bool foc)
    {
        // funtarget.hockeyDont blocks every change that arrives from row and column entries.
        if (funtarget.hockeyDont == false)
        {
            middleMoney += mon;

            // Example: thisVal 900 and mon 150 goes over 999, so middleMoney returns to 900 and
            // nothing else changes.
            if (middleMoney > 999)
            {
                middleMoney = thisVal;
            }
            else
            {
                if (middleMoney >= 0)
                {
                    Money += mon;
                    middleMoney += Money;
                    thisVal += mon;

                    // A total of zero empties the field and skips inputMoney, so funtarget is not
                    // told about this change.
                    if (thisVal == 0)
                    {
                        inputField.text = "";
                    }
                    else
                    {
                        inputField.text = thisVal.ToString();
                        // This reparses the new text so the value is reported through the same
                        // checks as a typed entry.
                        inputMoney();
                    }
                }
            }
        }
    }
}
