/*
 * Component whose only member is a public array of TextMeshPro labels.
 */
using UnityEngine;
using TMPro;

public class indiResultsSep : MonoBehaviour
{
    public TextMeshProUGUI[] nums;
}
