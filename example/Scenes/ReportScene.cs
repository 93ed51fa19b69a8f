/*
 * Builds the report screen as one resultTab component on the report object, with every child
 * created by name and assigned to its fields. Two date ranges each get month, day and year
 * dropdowns, and their captions become the label fields. The results tab with its totals is
 * visible at start, while the ledger, claim and password panels start hidden. A claim row with
 * nine texts is made a prefab and assigned to both claimPrefab and claimallprefab.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using static SceneParts;

// The "report" scene (build index 1): resultTab's cash summary and ledger tabs, date pickers, filters and claim rows.
public static class ReportScene
{
    public static void Build()
    {
        var r = new GameObject("report").AddComponent<resultTab>();
        var root = r.transform;
        // A fresh list, so changes to dayContain leave LongMonths untouched.
        r.dayContain = new List<int>(LongMonths);
        r.dates = Obj("dates", root);
        var d = r.dates.transform;
        r.month = Dropdown("month", d, Months);
        r.day = Dropdown("day", d, Days);
        r.year = Dropdown("year", d, Years);
        r.monthTwo = Dropdown("monthTwo", d, Months);
        r.dayTwo = Dropdown("dayTwo", d, Days);
        r.yearTwo = Dropdown("yearTwo", d, Years);
        (r.label, r.label3, r.label2) = (Caption(r.day), Caption(r.month), Caption(r.year));
        (r.label21, r.label23, r.label22) = (Caption(r.dayTwo), Caption(r.monthTwo), Caption(r.yearTwo));
        // Each range's month change adjusts only its own day list.
        r.month.onValueChanged.AddListener(_ => r.dayAdjust());
        r.monthTwo.onValueChanged.AddListener(_ => r.dayAdjustwo());

        r.result_tab = Obj("result_tab", root);
        r.claimAll = Obj("claimAll", r.result_tab.transform);
        r.claimPanelone = Obj("claimPanelone", r.claimAll.transform).transform;
        r.totalPlay = Add<TextMeshProUGUI>("totalPlay", r.claimAll.transform);
        r.totalWin = Add<TextMeshProUGUI>("totalWin", r.claimAll.transform);
        r.totalcomision = Add<TextMeshProUGUI>("totalcomision", r.claimAll.transform);
        r.totalOpoint = Add<TextMeshProUGUI>("totalOpoint", r.claimAll.transform);
        r.ledgerAll = Obj("ledgerAll", r.result_tab.transform, false);
        r.claimTab = Obj("claimTab", root, false);
        var ledger = r.claimTab.transform;
        r.claimPanelTwo = Obj("claimPanelTwo", ledger).transform;
        r.ledgerPurchase = Add<TextMeshProUGUI>("ledgerPurchase", ledger);
        r.ledgercomision = Add<TextMeshProUGUI>("ledgercomision", ledger);
        r.ledgerPlay = Add<TextMeshProUGUI>("ledgerPlay", ledger);
        r.ledgerwinning = Add<TextMeshProUGUI>("ledgerwinning", ledger);
        r.ledgerNpCom = Add<TextMeshProUGUI>("ledgerNpCom", ledger);
        r.ledgerAgent = Add<TextMeshProUGUI>("ledgerAgent", ledger);
        r.passwordChange = Obj("passwordChange", root, false);

        r.allHeader = Obj("allHeader", root);
        r.winHeader = Obj("winHeader", root, false);
        r.allticket = Toggle("allticket", root, null, true);
        // allticket starts non-interactable, while winticket does not; both listeners are attached
        // only after the two toggles exist.
        r.allticket.interactable = false;
        r.winticket = Toggle("winticket", root);
        r.allticket.onValueChanged.AddListener(_ => r.allClaim());
        r.winticket.onValueChanged.AddListener(_ => r.winClaim());

        (r.selectedButton, r.defaultColor) = (Color.yellow, Color.white);
        r.result = Button("result", root, r.resultPanel);
        r.claim = Button("claim", root, r.ledger);
        r.passw = Button("passw", root, r.passwordPanel);
        Button("print", root, r.PrintFiles);
        Button("close", root, r.closeTab);
        // touchDisable starts active here, unlike the hidden touchDisable objects of the game
        // scenes.
        r.touchDisable = Obj("touchDisable", root);

        var row = new GameObject("claimRow").AddComponent<claimData>();
        var t = row.transform;
        (row.gamename, row.Ticket, row.qty, row.points, row.status) = (Add<TextMeshProUGUI>("gamename", t), Add<TextMeshProUGUI>("Ticket", t),
            Add<TextMeshProUGUI>("qty", t), Add<TextMeshProUGUI>("points", t), Add<TextMeshProUGUI>("status", t));
        (row.drawpoints, row.DrawDate, row.drawtime, row.amount) = (Add<TextMeshProUGUI>("drawpoints", t), Add<TextMeshProUGUI>("DrawDate", t),
            Add<TextMeshProUGUI>("drawtime", t), Add<TextMeshProUGUI>("amount", t));
        Engine.MakePrefab(row.gameObject);
        // Both fields point at the same prefab.
        r.claimPrefab = r.claimallprefab = row.gameObject;
    }

    /// <summary>
    /// Throws InvalidCastException if a dropdown's caption is a TMP_Text other than
    /// TextMeshProUGUI.
    /// </summary>
    static TextMeshProUGUI Caption(TMP_Dropdown d) => (TextMeshProUGUI)d.captionText;
}
