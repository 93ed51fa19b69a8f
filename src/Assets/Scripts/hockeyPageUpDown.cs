/*
 * Lets PageUp and PageDown step through the sets buttons as if they were clicked, and highlights
 * only the current button in yellow. Keyboard focus moves to the button only long enough to run
 * its click, then goes back to the object that had it.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using AOT;
using UnityEngine.Events;
using UnityEngine.Networking;

public class hockeyPageUpDown : MonoBehaviour
{
    public Button[] sets;
    private GameObject previousSelected;
    private Button previousButton;
    /// <summary>
    /// Index of the current button. It is clamped to 0–19, so sets needs at least 20 entries.
    /// </summary>
    public int j;

    void Start()
    {

    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.PageUp))
        {
            j--;
            if (j < 0)
            {
                j = 0;
            }

            // The button from the last key press is reset to white so that only one stays
            // highlighted.
            if (previousButton != null)
            {
                previousButton.image.color = Color.white;
            }
            
            // If nothing is selected, the earlier previousSelected is kept and restored below.
            if (EventSystem.current.currentSelectedGameObject != null)
            {
                previousSelected = EventSystem.current.currentSelectedGameObject;
            }

            EventSystem.current.SetSelectedGameObject(sets[j].gameObject);
            sets[j].onClick.Invoke();
            sets[j].image.color = Color.yellow;

            // Focus goes back to the earlier object, for example an input field the user is typing
            // in.
            if (previousSelected != null)
            {
                EventSystem.current.SetSelectedGameObject(previousSelected);
            }
            previousButton = sets[j];
        }

        if (Input.GetKeyDown(KeyCode.PageDown))
        {
            j++;
            if (j > 19)
            {
                j = 19;
            }

            if(previousButton != null)
            {
                previousButton.image.color = Color.white;
            }
            
            if (EventSystem.current.currentSelectedGameObject != null)
            {
                previousSelected = EventSystem.current.currentSelectedGameObject;
            }

            EventSystem.current.SetSelectedGameObject(sets[j].gameObject);
            sets[j].onClick.Invoke();
            sets[j].image.color = Color.yellow;
            
            if (previousSelected != null)
            {
                EventSystem.current.SetSelectedGameObject(previousSelected);
            }
            previousButton = sets[j];
        }
    }
}
