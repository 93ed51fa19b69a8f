/*
 * Component grouping a time label, its toggle and a times string.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class timeToggleClass : MonoBehaviour
{
public TextMeshProUGUI time;
public Toggle thisToggle;
public string times;
}
