/*
 * Holds one result entry's number label and image for other scripts to fill.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class indiResultAtwo : MonoBehaviour
{
   public TextMeshProUGUI nums;
   public Image image;
}
