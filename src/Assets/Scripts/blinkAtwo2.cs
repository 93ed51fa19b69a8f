/*
 * While startBlink is set, pulses the image between black and white each frame; a larger
 * multiplier makes the 0.9 PingPong cycle faster.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class blinkAtwo2 : MonoBehaviour
{
  public Image image;
  public Color color;
  public bool startBlink;
  private bool changeColor;
  private Color highlight = new Color(54,166,16,1);
  int multiplier=5;
  void Update()
    {
        if (startBlink == true)
            image.color = Color.Lerp(Color.black, Color.white, Mathf.PingPong(Time.time * multiplier, 0.9f));
    }
}
