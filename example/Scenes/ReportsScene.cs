/*
 * Builds the "reports" object: two month/day/year dropdown sets, the day dropdowns' captions as
 * label and label2, and month changes that call dayAdjust or dayAdjustwo.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using static SceneParts;

// The "reports" scene: the reports script's two date pickers.
public static class ReportsScene
{
    public static void Build()
    {
        var r = new GameObject("reports").AddComponent<reports>();
        // This is a copy of LongMonths, so the component never holds the shared static list
        // itself.
        r.dayContain = new List<int>(LongMonths);
        r.month = Dropdown("month", r.transform, Months);
        r.day = Dropdown("day", r.transform, Days);
        r.year = Dropdown("year", r.transform, Years);
        r.monthTwo = Dropdown("monthTwo", r.transform, Months);
        r.dayTwo = Dropdown("dayTwo", r.transform, Days);
        r.yearTwo = Dropdown("yearTwo", r.transform, Years);
        // Dropdown gave the day dropdown a TextMeshProUGUI caption, so this cast holds.
        r.label = (TextMeshProUGUI)r.day.captionText;
        r.label2 = (TextMeshProUGUI)r.dayTwo.captionText;
        r.month.onValueChanged.AddListener(_ => r.dayAdjust());
        r.monthTwo.onValueChanged.AddListener(_ => r.dayAdjustwo());
    }
}
