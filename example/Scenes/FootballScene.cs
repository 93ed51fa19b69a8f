/*
 * Builds the football scene around mainLogicATwo3, creating each object by name with the
 * SceneParts helpers and assigning it to main's fields. The twelve cells are made together with
 * the kicker's twelve goal slots, because the three rows and four colour groups are cut from the
 * finished cell array. A shared coin prefab is handed to every cell, and the result row becomes a
 * prefab kept in main.indiObj. Unlike the card scene, main and the kicker sit at the root rather
 * than under ui. The results panel also reacts to day and year changes directly, with no confirm
 * button.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static SceneParts;

// The football scene (build index 4): mainLogicATwo3 with its texts, chips and cells "0".."11" (the numbers sent to
// the server), the row fields, the colour groups, the kicker with the ball and the 12 goal slots, the info/scan panel,
// the reprint panel, the advance-draw panel (15-minute draws), the results panel and the prompts.
public static class FootballScene
{
    public static void Build()
    {
        var ui = Obj("ui").transform;
        var main = Add<mainLogicATwo3>("footballMain");
        main.timer = 900;
        // camAnim is an Animator on its own mainCamera object, not on main.
        main.camAnim = Add<Animator>("mainCamera");
        main.tickSound = main.gameObject.AddComponent<AudioSource>();
        main.timetext = Text("timer", ui);
        main.nextDrawTime = Text("nextDraw", ui);
        main.IDtext = Text("retailerId", ui);
        main.mainMoneyText = Text("balance", ui);
        main.betText = Text("betTotal", ui);
        main.lastTransaction = Text("lastTicket", ui);
        main.instructions = Text("instructions", ui);
        main.result = Text("winAmount", ui);
        main.touchDisable = Obj("touchDisable", ui, false);
        main.disableAll = Obj("disableAll", ui);
        main.disableGlowObj = Obj("glowCover", ui, false);
        main.takeGlow = Obj("takeGlow", ui, false);

        main.chipHighlights = Enumerable.Range(0, 7).Select(i => Obj("chipHighlight" + i, ui, false)).ToArray();
        main.passer = Obj("passer", ui).transform;
        Chips(ui, main.oneCoins, main.fiveCoins, main.tenCoins, main.fifityCoins, main.hundredCoins, main.fiveHundredCoins,
            main.thousandCoins, main.fiveThousandCoins);

        var coin = Obj("coin");
        coin.AddComponent<destroyCoins>();
        // One coin object, made a prefab, is shared as coinAnim by all twelve cells.
        Engine.MakePrefab(coin);
        var kick = Add<kickStart>("kicker");
        kick.ball = Add<ballMove>("ball");
        kick.endPos = new Transform[12];
        main.kickstart = kick;
        main.all = new buttonHoldATwo3[12];
        main.buttonHighlights = new Image[12];
        for (int i = 0; i < 12; i++)
        {
            var cell = Add<buttonHoldATwo3>(i.ToString(), ui);
            cell.Atwo = main;
            cell.lastButtonPress = i;
            cell.inputField = cell.gameObject.AddComponent<TMP_InputField>();
            cell.coinAnim = coin;
            main.all[i] = cell;
            main.buttonHighlights[i] = Add<Image>("highlight" + i, ui, false);
            kick.endPos[i] = Obj("goal" + i).transform;
            // Goals sit one unit apart along x, centred on 0: goal 0 at -5.5 and goal 11 at 5.5,
            // all at z 20.
            kick.endPos[i].position = new Vector3(i - 5.5f, 0, 20);
        }
        main.multTexts = new multipleSelection[3];
        for (int r = 0; r < 3; r++)
        {
            var row = Add<multipleSelection>("row" + r, ui);
            row.tmpIn = row.gameObject.AddComponent<TMP_InputField>();
            // Row r takes cells 4r to 4r+3, e.g. row 1 gets cells 4 to 7. Rows get no link to main
            // or a keyboard, only their cells and the value-changed listener.
            row.holld = main.all.Skip(4 * r).Take(4).ToArray();
            row.tmpIn.onValueChanged.AddListener(_ => row.horiZontalRows());
            main.multTexts[r] = row;
        }
        main.colorButtonsone = new colorButtonsTwelveNums3[4];
        for (int c = 0; c < 4; c++)
        {
            var colour = Add<colorButtonsTwelveNums3>("colour" + c, ui);
            colour.Atwo = main;
            colour.colorCount = c;
            // Colour c takes one cell per row from the same column, e.g. colour 1 holds cells 1, 5
            // and 9.
            colour.group = new[] { main.all[c], main.all[c + 4], main.all[c + 8] };
            colour.gameObject.AddComponent<Button>().onClick.AddListener(colour.colorBet);
            main.colorButtonsone[c] = colour;
        }
        Button("family", ui, main.family);
        Button("undo", ui, main.cancelSpecificBet);
        Button("cancel", ui, main.cancelBetOpti);
        main.previousbetButton = Button("previous", ui, main.previousBet);
        main.saveBet = Button("save", ui, main.showList);
        main.deleteButton = Button("delete", ui, main.deleteticket);
        main.exitButton = Button("exit", ui, main.exit);
        // The take button itself is not stored; main keeps only its Animator.
        main.takeMoneyAnim = Button("take", ui, main.takeMoney).gameObject.AddComponent<Animator>();
        Button("claim", ui, main.claimPointsFunc);
        Button("report", ui, main.reportScene);
        foreach (var game in new[] { "card", "horse", "thousand", "future", "hockey" })
            Button(game, ui, main.loadOtherGame);

        var info = Add<infoAB3>("info", ui);
        info.wheelRot = main;
        // Five recent-result texts, matching the five-slot splitArray and timetexts below.
        info.texts = Enumerable.Range(0, 5).Select(i => Text("last" + i, ui)).ToArray();
        info.scanText = Text("scanResult", ui);
        info.scanNum = Add<TMP_InputField>("scanField", ui);
        // The scan field doubles as main.ticketNumfield, and each change runs scanAuto.
        info.scanNum.onValueChanged.AddListener(_ => main.scanAuto());
        main.ticketNumfield = info.scanNum;
        main.ticketNumLength = 15; // "15F" and 12 digits
        main.abinfo = info;
        main.splitArray = new string[5];
        main.timetexts = new string[5];

        var print = Add<print3>("print", ui);
        print.wheelrotation = main;
        main.Print = print;
        main.reprintObj = ReprintPanel(ui, 8, main.Reprint, print.pathSelect, print.ReprintButton, print.ViewFile, print.closePrint, out print.reprintObj);

        var adv = main.advBet = AdvancePanel<footballAdvanceBet>(ui, 15);
        Button("advance", ui, () => adv.gameObject.SetActive(true));
        main.advancePrompt = Prompt("advancePrompt", "Not enough time left for the advance draws", ui, "Close");
        main.deleteTicket = Prompt("deletePrompt", "Ticket deleted", ui, "Close");

        var results = Obj("resultsPanel", ui, false);
        main.month = Dropdown("month", results.transform, Numbers(1, 12, "00"), 0, false);
        main.day = Dropdown("day", results.transform, Numbers(1, 31, "00"), 0, false);
        // Year options start at last year's two-digit number, with index 1 selected.
        main.year = Dropdown("year", results.transform, Numbers(DateTime.Now.Year % 100 - 1, 2, "00"), 1, false);
        // label is a separate text child of the day dropdown, not its caption as in the card
        // scene.
        main.label = Text("dayLabel", main.day.transform);
        // AddRange appends to the list main already holds, so dayContain must be non-null before
        // Build runs.
        main.dayContain.AddRange(LongMonths);
        main.month.onValueChanged.AddListener(_ => main.dayAdjust());
        // Day and year changes call dateChange directly, while a month change runs dayAdjust.
        main.day.onValueChanged.AddListener(_ => main.dateChange());
        main.year.onValueChanged.AddListener(_ => main.dateChange());
        main.dateClear = Text("resultsDate", results.transform);
        main.indiParent = Obj("resultRows", results.transform).transform;
        // The result row has only a text and no Image.
        var resultRow = Add<indiResultsSepOne>("resultRow");
        resultRow.nums = Text("resultText", resultRow.transform);
        Engine.MakePrefab(resultRow.gameObject);
        main.indiObj = resultRow.gameObject;
        Button("openResults", ui, () => { results.SetActive(true); main.openResults(); });
        Button("closeResults", results.transform, () => results.SetActive(false));
    }
}
