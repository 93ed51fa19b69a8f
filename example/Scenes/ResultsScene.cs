/*
 * Builds the "results" object, a resultApk. Its month, day and year dropdowns open on the current
 * date and call dateChange when changed. It gets four game buttons that share openPanels, with the
 * first disabled, and four panels with only the first shown. It also gets five row parents inside
 * those panels, an exit button, the row prefabs and sixteen card sprites.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static SceneParts;

// The "results" scene: resultApk with its date dropdowns (set to the day the scene opens), the four game buttons,
// their panels and row parents, and the row prefabs.
public static class ResultsScene
{
    public static void Build()
    {
        var r = new GameObject("results").AddComponent<resultApk>();
        var root = r.transform;
        var now = DateTime.Now;
        r.dayContain = new List<int>(LongMonths);
        // The options run "01" to "12", so the index is the month minus 1: March gives 2, which
        // shows "03".
        r.month = Dropdown("month", root, Numbers(1, 12, "00"), now.Month - 1);
        r.day = Dropdown("day", root, Numbers(1, 31, "00"), now.Day - 1);
        // Years holds "22" to "30", so the index is the year minus 2022: 2024 gives 2, which shows
        // "24".
        r.year = Dropdown("year", root, Years, now.Year - 2022);
        r.label = (TextMeshProUGUI)r.day.captionText;
        // The listeners are added after the dates are set, so setting the opening values calls no
        // dateChange.
        foreach (var d in new[] { r.month, r.day, r.year }) d.onValueChanged.AddListener(_ => r.dateChange());

        r.games = Enumerable.Range(0, 4).Select(i => Button(i.ToString(), root, r.openPanels)).ToArray();
        r.games[0].interactable = false;
        r.parents = new[] { "belnorioPanel", "hockeyPanel", "footballPanel", "cardPanel" }.Select((n, i) => Obj(n, root, i == 0)).ToArray();
        // Each pair names a row parent and the index of its panel: belnorio gets a left and a
        // right parent in panel 0, and the other games get one each.
        r.formParents = new[] { ("belnorioLeft", 0), ("belnorioRight", 0), ("hockeyRows", 1), ("footballRows", 2), ("cardRows", 3) }
            .Select(p => Obj(p.Item1, r.parents[p.Item2].transform).transform).ToArray();
        Button("exit", root, r.Exit);

        var sep = new GameObject("belnorioRow").AddComponent<indiResultsSep>();
        sep.nums = new[] { Add<TextMeshProUGUI>("drawtime", sep.transform), Add<TextMeshProUGUI>("numbers", sep.transform) };
        r.belnorioPref = Prefab(sep);
        r.hockeyPref = Prefab(One("hockeyRow"));
        r.footballPref = Prefab(One("footballRow"));
        var card = new GameObject("cardRow").AddComponent<indiResultAtwo>();
        card.nums = Add<TextMeshProUGUI>("drawtime", card.transform);
        card.image = Add<Image>("card", card.transform);
        r.cardPref = Prefab(card);
        r.cardImageRef = Sprites("card", 16);
    }

    static indiResultsSepOne One(string name)
    {
        var row = new GameObject(name).AddComponent<indiResultsSepOne>();
        row.nums = Add<TextMeshProUGUI>("result", row.transform);
        return row;
    }

    static GameObject Prefab(Component row)
    {
        Engine.MakePrefab(row.gameObject);
        return row.gameObject;
    }
}
