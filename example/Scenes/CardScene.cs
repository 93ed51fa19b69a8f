/*
 * Creates the card game's objects under cardUi and wires them to the mainLogicATwo component:
 * every text, panel and button it needs is created by name through the SceneParts helpers and
 * assigned to its fields. The 16 cells are made first, because the keyboard's field list and the
 * four row objects are cut from the finished cell array. Buttons route clicks to main's methods,
 * and the scan, reprint, advance and results panels each get their own component linked back to
 * main. The result row is built outside the UI as a prefab and stored as main.indiObj.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static SceneParts;

// The "card" scene (index 5): the card game's logic, 16 card cells named by their card number, the row fields over them,
// the info/scan panel, the reprint panel, the advance-draw panel, the results panel and the prompts.
public static class CardScene
{
    public static void Build()
    {
        var ui = Obj("cardUi").transform;
        var main = Add<mainLogicATwo>("mainLogic", ui);
        main.timer = 900;
        // One sprite array serves both main.resultIm and info.imageRef.
        Sprite[] cards = Sprites("card", 16);

        main.timetext = Text("timer", ui);
        main.nextDrawTime = Text("nextDraw", ui);
        main.nameText = Text("retailer", ui);
        main.mainMoneyText = Text("balance", ui);
        main.betText = Text("betTotal", ui);
        main.lastTransaction = Text("lastTicket", ui);
        main.instructions = Text("instructions", ui);
        main.result = Text("winAmount", ui);
        main.resultImage = Add<Image>("resultImage", ui);
        main.resultIm = cards;
        // Objects created with false start inactive: touchDisable, the glow cover and takeGlow are
        // hidden at first.
        main.touchDisable = Obj("touchDisable", ui, false);
        main.disableAll = Obj("disableAll", ui);
        main.disableGlowObj = Obj("glowCover", ui, false);
        main.takeGlow = Obj("takeGlow", ui, false);
        main.lowBalance = Prompt("lowBalance", "Low balance", ui);
        main.deleteTicket = Prompt("deleteTicket", "Ticket deleted", ui);
        main.advancePrompt = Prompt("advancePrompt", "Not enough time left for the advance draws", ui);

        main.chipHighlights = Enumerable.Range(0, 7).Select(i => Obj("chipHighlight" + i, ui, false)).ToArray();
        Chips(ui, main.oneCoins, main.fiveCoins, main.tenCoins, main.fifityCoins, main.hundredCoins, main.fiveHundredCoins,
            main.thousandCoins, main.fiveThousandCoins);

        var ky = Add<keyboardCard>("keyboard", ui);
        ky.cardml = main;
        main.all = new buttonHolldInputField[16];
        main.glowImage = new blinkAtwo2[16];
        main.buttonHighlights = new Image[16];
        for (int i = 0; i < 16; i++)
        {
            // Cells are named 0 to 15, so Host commands address a cell by its number, e.g. "type 7
            // 50".
            var cell = Add<buttonHolldInputField>(i.ToString(), ui);
            cell.Atwo = main;
            cell.ky = ky;
            cell.lastButtonPress = i;
            cell.inputField = cell.gameObject.AddComponent<TMP_InputField>();
            // Each iteration declares its own cell, so every listener captures that iteration's
            // cell rather than the last one.
            cell.inputField.onValueChanged.AddListener(_ => cell.inputMoney());
            cell.inputField.onSelect.AddListener(_ => cell.onselect());
            main.all[i] = cell;
            var glow = Add<blinkAtwo2>("glow" + i, ui);
            glow.image = glow.gameObject.AddComponent<Image>();
            main.glowImage[i] = glow;
            main.buttonHighlights[i] = Add<Image>("highlight" + i, ui);
            // Highlights start hidden, while the glow objects stay active.
            main.buttonHighlights[i].gameObject.SetActive(false);
        }
        // Built after the loop, so ky.inp holds the 16 cell fields in cell order.
        ky.inp = main.all.Select(c => c.inputField).ToArray();
        main.atwoMult = new multHoldatwo[4];
        for (int r = 0; r < 4; r++)
        {
            var row = Add<multHoldatwo>("row" + r, ui);
            row.thousandml = main;
            row.ky = ky;
            row.Name = r;
            row.nameBoard = r * 4;
            // Row r holds cells r*4 to r*4+3, and nameBoard is its first cell; e.g. row 2 has
            // nameBoard 8 and cells 8 to 11.
            row.holld = main.all.Skip(r * 4).Take(4).ToArray();
            row.tmpIn = row.gameObject.AddComponent<TMP_InputField>();
            row.gameObject.AddComponent<Image>();
            // Unlike a cell, a row field reports value changes, select and deselect to its row.
            row.tmpIn.onValueChanged.AddListener(_ => row.horiZontalRows());
            row.tmpIn.onSelect.AddListener(_ => row.selectInputfieldHorizontal());
            row.tmpIn.onDeselect.AddListener(_ => row.selectInputfieldHorizontaDeselect());
            main.atwoMult[r] = row;
        }

        Button("undo", ui, main.cancelSpecificBet);
        Button("cancel", ui, main.cancelBetOpti);
        main.previousbetButton = Button("previous", ui, main.previousBet);
        main.saveBet = Button("save", ui, main.showList);
        main.deleteButton = Button("delete", ui, main.deleteticket);
        main.resultButton = Button("result", ui, main.winCheck);
        main.exitButton = Button("exit", ui, main.exit);
        main.takeButton = Button("take", ui, main.takeMoney);
        // Take starts disabled, and its Animator is kept separately in takeMoneyAnim.
        main.takeButton.interactable = false;
        main.takeMoneyAnim = main.takeButton.gameObject.AddComponent<Animator>();
        Button("claim", ui, main.claimPointsFunc);
        Button("report", ui, main.reportScene);
        // All five game buttons share one handler; each is named like the scene names registered
        // in BuildSettings.
        foreach (var game in new[] { "horse", "football", "thousand", "future", "hockey" })
            Button(game, ui, main.loadOtherGame);

        var info = Add<infoAB>("info", ui);
        main.abinfo = info;
        info.wheelRot = main;
        info.imageRef = cards;
        // The same input field is reachable as info.scanNum and main.ticketNumfield, and any
        // change to it runs scanAuto.
        info.scanNum = main.ticketNumfield = Add<TMP_InputField>("scan", ui);
        main.ticketNumfield.onValueChanged.AddListener(_ => main.scanAuto());
        main.ticketNumLength = 15; // "15C" and 12 digits
        // scanResult starts inactive and parents the scan image and status text; ticketInfoText is
        // the status text's object.
        info.anim = Obj("scanResult", ui, false);
        info.winImage = Add<Image>("scanImage", info.anim.transform);
        info.scanText = main.ticketScanText = Text("scanStatus", info.anim.transform);
        info.ticketInfoText = info.scanText.gameObject;
        (info.lost, info.deleted, info.invalid, info.notDeclared, info.alreadyClaimed, info.counter) =
            (new Sprite("lost"), new Sprite("deleted"), new Sprite("invalid"), new Sprite("notDeclared"), new Sprite("alreadyClaimed"), new Sprite("counter"));
        main.splitArray = new string[5];
        main.timetexts = new string[5];
        info.image = new Image[5];
        info.texts = new TextMeshProUGUI[5];
        // Five recent-result slots, each an image with a time text as its child. splitArray and
        // timetexts are sized to match.
        for (int i = 0; i < 5; i++)
        {
            info.image[i] = Add<Image>("last" + i, ui);
            info.texts[i] = Text("lastTime" + i, info.image[i].transform);
        }

        var print = Add<print>("print", ui);
        main.Print = print;
        print.wheelrotation = main;
        main.reprintObj = ReprintPanel(ui, 10, main.Reprint, print.pathSelect, print.ReprintButton, print.ViewFile, print.closePrint, out print.reprintObj);

        var adv = main.advBet = AdvancePanel<cardGameAdvance>(ui, 2);
        Button("advance", ui, () => adv.gameObject.SetActive(true));

        var results = Obj("resultsPanel", ui, false);
        // ToList gives dayContain its own list, separate from LongMonths.
        main.dayContain = LongMonths.ToList();
        main.month = Dropdown("month", results.transform, Numbers(1, 12, "00"));
        main.day = Dropdown("day", results.transform, Numbers(1, 31, "00"));
        // The year picker's start index is the current year minus 2022, computed each time the
        // scene is built.
        main.year = Dropdown("year", results.transform, Years, DateTime.Now.Year - 2022);
        // The cast assumes the day caption is a TextMeshProUGUI; any other TMP_Text type throws
        // InvalidCastException.
        main.label = (TextMeshProUGUI)main.day.captionText;
        // Only a month change adjusts the days. Day and year picks take effect through the
        // dateChange button.
        main.month.onValueChanged.AddListener(_ => main.dayAdjust());
        main.dateClear = Text("resultDate", results.transform);
        main.indiParent = Obj("resultRows", results.transform).transform;
        // Created without a parent and turned into a prefab. main.indiParent points at resultRows.
        var resultRow = Add<indiResultAtwo>("resultRow");
        resultRow.nums = Text("resultTime", resultRow.transform);
        resultRow.image = resultRow.gameObject.AddComponent<Image>();
        Engine.MakePrefab(resultRow.gameObject);
        main.indiObj = resultRow.gameObject;
        Button("results", ui, () => { results.SetActive(true); main.openResults(); });
        Button("dateChange", results.transform, main.dateChange);
        // Closing only hides the panel and does not call back into main.
        Button("closeResults", results.transform, () => results.SetActive(false));
    }
}
