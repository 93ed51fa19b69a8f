/*
 * Component whose only member is a single public TextMeshPro label.
 */
using UnityEngine;
using TMPro;

public class indiResultsSepOne : MonoBehaviour
{
   public TextMeshProUGUI nums;
}
