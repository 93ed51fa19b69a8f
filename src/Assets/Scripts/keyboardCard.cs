/*
 * Moves focus between the input fields in inp with the arrow keys, treating them as a grid four
 * wide. This only happens while mainLogicATwo's timer is above 11. field holds the current index
 * and calKun mirrors it; other scripts set both when a field is selected. Each key is checked on
 * its own, so several keys pressed in one frame are applied in the order right, down, left, up.
 */
using UnityEngine;
using TMPro;

public class keyboardCard : MonoBehaviour
{
    public mainLogicATwo cardml;
    public TMP_InputField[] inp;

    public int field;
    public int calKun;
    public void Update()
    {
        if (cardml.timer > 11)
        {
            arrowKeys();
        }
    }
    public void arrowKeys()
    {
        //right arrow
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            field = field + 1;
            if (field > inp.Length - 1)
            {
                field = 0;
            }
            calKun = field;
            inp[field].ActivateInputField();
        }
        //down arrow
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            // Down wraps to the same column of the top row. With 12 fields, field 9 + 4 = 13
            // becomes 13 % 4 = 1.
            field = field + 4;
            if (field > inp.Length - 1)
            {
                field = field % 4;
            }
            calKun = field;
            inp[field].ActivateInputField();
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            field = field - 1;
            if (field < 0)
            {
                field = inp.Length - 1;
            }
            calKun = field;
            inp[field].ActivateInputField();
        }
        //uparrow
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            // Up wraps by adding the length. With 12 fields, 1 - 4 = -3 becomes 9.
            field = field - 4;
            if (field < 0)
            {
                field = field + inp.Length;
            }
            calKun = field;
            inp[field].ActivateInputField();
        }
    }
}
