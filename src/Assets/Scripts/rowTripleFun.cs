using UnityEngine;
using TMPro;

[ExecuteInEditMode]
public class rowTripleFun : MonoBehaviour
{
    private int nextten;
    public thousandmainLogic trip;

    public void Update()
    {
        for (int i = 0; i < trip.allTarget.Length; i++)
        {
            nextten = int.Parse(trip.allTarget[i].nameInt.TrimStart('A'));
            trip.allTarget[i].nameInt = "A" + nextten.ToString();
            trip.allTarget[i].nameText.text = "A" + nextten.ToString();
        }
    }
}
