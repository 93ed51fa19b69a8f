using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// The "reports" scene: the reports script's two date pickers. Also the small builders the results and report scenes share.
public static class ReportsScene
{
    internal static readonly List<int> LongMonths = new List<int> { 0, 2, 4, 6, 7, 9, 11 };
    internal static readonly string[] Months = Numbers(1, 12), Days = Numbers(1, 31), Years = Numbers(22, 9);

    public static void Build()
    {
        var r = new GameObject("reports").AddComponent<reports>();
        r.dayContain = new List<int>(LongMonths);
        r.month = Dropdown("month", r.transform, Months);
        r.day = Dropdown("day", r.transform, Days);
        r.year = Dropdown("year", r.transform, Years);
        r.monthTwo = Dropdown("monthTwo", r.transform, Months);
        r.dayTwo = Dropdown("dayTwo", r.transform, Days);
        r.yearTwo = Dropdown("yearTwo", r.transform, Years);
        r.label = (TextMeshProUGUI)r.day.captionText;
        r.label2 = (TextMeshProUGUI)r.dayTwo.captionText;
        r.month.onValueChanged.AddListener(_ => r.dayAdjust());
        r.monthTwo.onValueChanged.AddListener(_ => r.dayAdjustwo());
    }

    internal static string[] Numbers(int from, int count, string format = "0") => Enumerable.Range(from, count).Select(i => i.ToString(format)).ToArray();

    internal static T Add<T>(string name, Transform parent) where T : Component, new()
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        return go.AddComponent<T>();
    }

    internal static GameObject Panel(string name, Transform parent, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    internal static Button Button(string name, Transform parent, UnityAction click)
    {
        var b = Add<Button>(name, parent);
        b.gameObject.AddComponent<Image>();
        b.onClick.AddListener(click);
        return b;
    }

    // A dropdown with its options, the selected one, and its caption text (a child named NAMECaption).
    internal static TMP_Dropdown Dropdown(string name, Transform parent, IEnumerable<string> options, int value = 0)
    {
        var d = Add<TMP_Dropdown>(name, parent);
        d.options.AddRange(options.Select(o => new TMP_Dropdown.OptionData(o)));
        d.captionText = Add<TextMeshProUGUI>(name + "Caption", d.transform);
        d.value = value;
        d.RefreshShownValue();
        return d;
    }
}
