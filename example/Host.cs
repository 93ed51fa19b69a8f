/*
 * Drives the loaded scene's UI from text commands, acting as a player's pointer and keyboard.
 * Click, Type and Pick resolve a GameObject by name through Find and run their UI calls inside
 * Try, so an exception is printed instead of ending the session. Unless the target is inactive,
 * they then advance one engine frame so the scene can react. Show reads back the text and images
 * of active objects as a plain listing.
 */
using System;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
    public static GameObject Find(string name)
    {
        // A name matches either the object's own name or "parent/name", e.g.
        // "scanResult/scanImage". An active match wins over an inactive one, and with no match at
        // all the method throws ArgumentException.
        var objects = Engine.Objects().Where(g => g.name == name || g.transform.parent != null && g.transform.parent.name + "/" + g.name == name).ToList();
        return objects.FirstOrDefault(g => g.activeInHierarchy) ?? objects.FirstOrDefault() ?? throw new ArgumentException("no object named " + name);
    }

    public static void Click(string name)
    {
        var go = Find(name);
        // An inactive target is reported and skipped, with no frame advanced.
        if (!go.activeInHierarchy) { Console.WriteLine("click " + name + ": not active"); return; }
        var selectable = go.GetComponent<Selectable>();
        // An object with no Selectable counts as not interactable.
        bool interactable = selectable && selectable.interactable && selectable.enabled;
        Try(() =>
        {
            EventSystem.current.SetSelectedGameObject(interactable ? go : null);
            var data = new PointerEventData(EventSystem.current);
            // Pointer down and up reach every handler even when the control is not interactable;
            // only the click and the toggle flip below require it.
            foreach (var h in go.GetComponents<IPointerDownHandler>()) h.OnPointerDown(data);
            foreach (var h in go.GetComponents<IPointerUpHandler>()) h.OnPointerUp(data);
            if (!interactable) return;
            if (go.GetComponent<Button>() is Button b) b.onClick.Invoke();
            if (go.GetComponent<Toggle>() is Toggle t) t.isOn = !t.isOn;
        });
        Engine.Frame();
    }

    public static void Type(string name, string text)
    {
        var go = Find(name);
        var field = go.GetComponent<TMP_InputField>();
        if (!go.activeInHierarchy || !field.interactable) { Console.WriteLine("type " + name + ": not active or not interactable"); return; }
        Try(() =>
        {
            EventSystem.current.SetSelectedGameObject(go);
            field.ActivateInputField();
            bool first = true;
            foreach (char c in text)
            {
                // The first character replaces whatever the field held, so typing overwrites
                // rather than appends; each later character is added to the current text.
                string before = first ? "" : field.text;
                first = false;
                // A characterLimit of 0 means no limit; otherwise extra characters are dropped,
                // e.g. limit 3 and text 12345 leave 123. Setting text once per character sends
                // each intermediate value through the field's setter, as separate keystrokes
                // would.
                if (field.characterLimit == 0 || before.Length < field.characterLimit) field.text = before + c;
            }
        });
        Engine.Frame();
    }

    public static void Pick(string name, int index)
    {
        var go = Find(name);
        Try(() =>
        {
            EventSystem.current.SetSelectedGameObject(go);
            // Unlike Click and Type, there is no active or interactable check before the value is
            // set.
            go.GetComponent<TMP_Dropdown>().value = index;
        });
        Engine.Frame();
    }

    public static void Key(KeyCode key) { Engine.PressKey(key); Engine.Frame(); }

    public static void Wait(float seconds) => Engine.Run(seconds);

    /// <summary>
    /// Not wrapped in Try, so an unknown name surfaces through Program's own catch. No frame is
    /// advanced.
    /// </summary>
    public static void Event(string name, string method) => Find(name).SendMessage(method);

    public static string Show()
    {
        var screen = new StringBuilder("scene: " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + "\n");
        foreach (var go in Engine.Objects().Where(g => g.activeInHierarchy))
            foreach (var c in go.GetComponents<Component>())
            {
                // Each matching component yields its own line, so one object can appear several
                // times. A dropdown shows its selected option's text, or nothing when value is
                // past the options; an enabled image shows its sprite name in brackets.
                string text = c switch
                {
                    TMP_Text t when t.enabled => t.text ?? "",
                    TMP_InputField f => f.text,
                    TMP_Dropdown d => d.options.Count > d.value ? d.options[d.value].text : "",
                    Image i when i.enabled && i.sprite => "[" + i.sprite.name + "]",
                    _ => null
                };
                if (text != null) screen.Append(go.name).Append(": ").Append(text).Append('\n');
            }
        return screen.ToString();
    }

    static void Try(Action action)
    {
        // Prints the exception type, message and stack trace, and the caller's frame still runs
        // afterwards.
        try { action(); }
        catch (Exception e) { Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }
    }
}
