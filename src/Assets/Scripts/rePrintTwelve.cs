/*
 * Holds one reprint row: its PDF path, shown label and button.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class rePrintTwelve : MonoBehaviour
{
    public string dataPath;
    public TextMeshProUGUI textName;
    public Button button;
}
