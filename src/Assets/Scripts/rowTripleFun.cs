/*
 * On every frame, also in the editor, rewrites each target's nameInt and label as 'A' plus a
 * number.
 */
using UnityEngine;
using TMPro;

[ExecuteInEditMode]
public class rowTripleFun : MonoBehaviour
{
    private int number;
    public thousandmainLogic trip;

    public void Update()
    {
        for (int i = 0; i < trip.allTarget.Length; i++)
        {
            // Strips leading 'A's before parsing, so 'AA07' becomes 7 and is then written back as
            // 'A7'.
            number = int.Parse(trip.allTarget[i].nameInt.TrimStart('A'));
            trip.allTarget[i].nameInt = "A" + number.ToString();
            trip.allTarget[i].nameText.text = "A" + number.ToString();
        }
    }
}
