using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// The small builders the scenes share: objects, texts, buttons, toggles, input fields, dropdowns (and their date options), sprites.
public static class SceneParts
{
    internal static readonly List<int> LongMonths = new List<int> { 0, 2, 4, 6, 7, 9, 11 };
    internal static readonly string[] Months = Numbers(1, 12), Days = Numbers(1, 31), Years = Numbers(22, 9);

    internal static string[] Numbers(int from, int count, string format = "0") => Enumerable.Range(from, count).Select(i => i.ToString(format)).ToArray();

    internal static Sprite[] Sprites(string prefix, int n) => Enumerable.Range(0, n).Select(i => new Sprite(prefix + i)).ToArray();

    internal static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    internal static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component, new() => Obj(name, parent, active).AddComponent<T>();

    internal static TextMeshProUGUI Text(string name, Transform parent, string text = "")
    {
        var t = Add<TextMeshProUGUI>(name, parent);
        t.text = text;
        return t;
    }

    // A selectable over an image.
    static T Imaged<T>(string name, Transform parent) where T : Component, new()
    {
        var go = Obj(name, parent);
        go.AddComponent<Image>();
        return go.AddComponent<T>();
    }

    internal static Button Button(string name, Transform parent, UnityAction click)
    {
        var b = Imaged<Button>(name, parent);
        b.onClick.AddListener(click);
        return b;
    }

    // The chip buttons "chip1".."chip5000".
    internal static void Chips(Transform parent, params UnityAction[] clicks)
    {
        var amounts = new[] { 1, 5, 10, 50, 100, 500, 1000, 5000 };
        for (int i = 0; i < amounts.Length; i++) Button("chip" + amounts[i], parent, clicks[i]);
    }

    internal static Toggle Toggle(string name, Transform parent, UnityAction change = null, bool on = false)
    {
        var t = Imaged<Toggle>(name, parent);
        t.SetIsOnWithoutNotify(on);
        if (change != null) t.onValueChanged.AddListener(_ => change());
        return t;
    }

    internal static TMP_InputField Field(string name, Transform parent)
    {
        var f = Imaged<TMP_InputField>(name, parent);
        f.characterLimit = 3;
        return f;
    }

    // A dropdown with its options, the selected one, and (with caption) its caption text (a child named NAMECaption).
    internal static TMP_Dropdown Dropdown(string name, Transform parent, IEnumerable<string> options, int value = 0, bool caption = true)
    {
        var d = Add<TMP_Dropdown>(name, parent);
        d.options.AddRange(options.Select(o => new TMP_Dropdown.OptionData(o)));
        if (caption) d.captionText = Add<TextMeshProUGUI>(name + "Caption", d.transform);
        d.value = value;
        d.RefreshShownValue();
        return d;
    }

    // The "reprint" button (open) and its hidden "reprintPanel": rows "reprintRow0".. (texts "reprintText0"..), "reprintPrint", "reprintView", "reprintClose".
    internal static GameObject ReprintPanel(Transform ui, int count, UnityAction open, UnityAction pathSelect, UnityAction print, UnityAction view,
        UnityAction close, out rePrintTwelve[] rows)
    {
        Button("reprint", ui, open);
        var panel = Obj("reprintPanel", ui, false).transform;
        rows = Enumerable.Range(0, count).Select(i =>
        {
            var row = Button("reprintRow" + i, panel, pathSelect).gameObject.AddComponent<rePrintTwelve>();
            row.button = row.GetComponent<Button>();
            row.textName = Text("reprintText" + i, row.transform);
            return row;
        }).ToArray();
        Button("reprintPrint", panel, print);
        Button("reprintView", panel, view);
        Button("reprintClose", panel, close);
        return panel.gameObject;
    }

    // The hidden advance-draw panel "advancePanel": the chosen times in "advanceTimes", a row per draw under "advanceRows"
    // (toggles named by their time, from the prefab "timeRow"), "advanceClose".
    internal static T AdvancePanel<T>(Transform ui, double drawMinutes) where T : cardGameAdvance, new()
    {
        var adv = Add<T>("advancePanel", ui, false);
        adv.drawMinutes = drawMinutes;
        adv.selectNums = Text("advanceTimes", ui);
        adv.timeParent = Obj("advanceRows", adv.transform).transform;
        var timeRow = Add<timeToggleClass>("timeRow");
        timeRow.thisToggle = timeRow.gameObject.AddComponent<Toggle>();
        timeRow.time = Text("time", timeRow.transform);
        Engine.MakePrefab(timeRow.gameObject);
        adv.timePref = timeRow.gameObject;
        Button("advanceClose", adv.transform, () => adv.gameObject.SetActive(false));
        return adv;
    }

    // A hidden prompt with its text and a button (NAME + close) that hides it.
    internal static GameObject Prompt(string name, string text, Transform parent, string close = "Ok")
    {
        var p = Obj(name, parent, false);
        Text(name + "Text", p.transform, text);
        Button(name + close, p.transform, () => p.SetActive(false));
        return p;
    }
}
