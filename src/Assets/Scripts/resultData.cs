/*
 * Holds the time, result, draw and quantity labels of one result entry.
 */
using UnityEngine;
using TMPro;

public class resultData : MonoBehaviour
{
    public TextMeshProUGUI time;
    public TextMeshProUGUI result;
    public TextMeshProUGUI draw;
    public TextMeshProUGUI qty;
}
