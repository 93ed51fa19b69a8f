/*
 * Moves keyboard focus across 120 input fields with the arrow keys, but only once the main logic's
 * timer passes 11. Single arrows wrap around at the ends, and up and down step by 11 indices. An
 * up or down arrow pressed in the same frame as left or right steps by 10 or 12 and does not wrap.
 * field holds the focused index, and calKun holds the trial index for those diagonal moves.
 */
using UnityEngine;
using TMPro;

public class ThousandKeyBoardControls : MonoBehaviour
{
    public thousandmainLogic thousandml;
    public TMP_InputField[] inp;

    public int field;
    public int calKun;
    // Update is called once per frame
    public void Update()
    {
        if (thousandml.apimain.timer > 11)
        {
            arrowKeys();
        }

    }
    /// <summary>
    /// Each diagonal branch returns early, so the single-arrow handlers below never also run for
    /// the same combined press.
    /// </summary>
    public void arrowKeys()
    {
        if (Input.GetKeyDown(KeyCode.UpArrow) && Input.GetKeyDown(KeyCode.RightArrow))
        {
            calKun = calKun - 10;
            // A trial step outside 0..119 is rejected before field changes. For example, field 5
            // with up and right gives 5 - 10 = -5, so focus stays where it is.
            if (calKun < 0)
            {
                return;
            }
            field = field - 10;
            calKun = field;
            inp[field].ActivateInputField();
            return;
        }

        else if (Input.GetKeyDown(KeyCode.UpArrow) && Input.GetKeyDown(KeyCode.LeftArrow))
        {
            calKun = calKun - 12;
            if (calKun < 0)
            {
                return;
            }

            field = field - 12;
            calKun = field;
            inp[field].ActivateInputField();
            return;
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow) && Input.GetKeyDown(KeyCode.LeftArrow))
        {
            calKun = calKun + 10;
            if (calKun > 119)
            {
                return;
            }

            field = field + 10;
            calKun = field;
            inp[field].ActivateInputField();
            return;
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow) && Input.GetKeyDown(KeyCode.RightArrow))
        {
            calKun = calKun + 12;
            if (calKun > 119)
            {
                return;
            }

            field = field + 12;
            calKun = field;
            inp[field].ActivateInputField();
            return;
        }
        //right arrow
        else if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            field = field + 1;

            if (field > 119)
            {
                field = 0;
            }

            calKun = field;
            inp[field].ActivateInputField();
        }
        //down arrow
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            field = field + 11;
            if (field > 119)
            {
                // Wraps by the last digit: field 115 becomes 126, then 126 % 10 = 6.
                field = field % 10;
            }

            calKun = field;
            inp[field].ActivateInputField();
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {

            field = field - 1;
            if (field < 0)
            {
                field = 119;
            }

            calKun = field;
            inp[field].ActivateInputField();
        }
        //uparrow
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            field = field - 11;
            if (field < 0)
            {
                // Wraps from the start to the end: field 5 becomes -6, then -6 + 120 = 114.
                field = field + 120;
            }

            calKun = field;
            inp[field].ActivateInputField();
        }
    }




}
