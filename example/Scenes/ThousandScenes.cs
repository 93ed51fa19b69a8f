using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static SceneParts;

// The thousand (sceneNum 1, 4-digit numbers: series, set, 2 digits), future (2: 20 sets "A".."T") and hockey (3: 3-digit
// numbers, bet types, motor mode) scenes: one builder. Names to click/type ("parent/child" picks one of a group, see Host.Find):
//   cells: input fields "cell00".."cell99" (row digit, column digit), the number each shows "num00".."num99"; a cell's holder
//     (buttonHoldTripleFun) is named by its index in the keyboard's 120 fields (row*11+column), as onselect parses it.
//   row and column amount fields "row0".."row9", "col0".."col9" (holders named row*11+10 and 110+column).
//   series (thousand): switch "seriesButtons/0".."9", select several "seriesToggles/0".."9", "allSeries".
//   sets: select several "setToggles/0".. (future 20), switch "setButtons/0".. (future, hockey), all sets "0100",
//     first and second half "0101", "0102" (future); the script parses these names as numbers.
//   groups (hockey; elsewhere hidden, A on): toggles "groupA".."groupE", shown group "groupButtons/0".."4".
//   bet types (hockey; future without box): "straight", "box", "frontPair", "backPair", "splitPair", "anyPair".
//   "chip1".."chip5000", "even", "odd", "all", "ftwo", "fthree", "family", "exit", other games "thousand", "future", "hockey".
//   texts: "balance", "bet", "betDouble", "timer", "nextDraw", "lastTransaction", per set "rowTotal0..", "rowDouble0..", "mult0..", "rowRange0".."9", results "result0".."9".
//   motor (hockey): "motorButton" opens "motor": "motorNumbers/0".."9", "allNumbers", filters "allDifferent", "pair", "triple",
//     kinds "motorStraight", "motorBox", "motorFront", "motorBack", "motorSplit", "allKinds", points "0001".."6100"
//     (points index + amount), "generate", "normal", "motorText0".."4", "motorTotal0".."4"; "rangeButton" opens "rangePanel":
//     "fromRange", "toRange", "newNum", "qtyRange", "rangeGroup" (0 straight, 1 box), "rangeStraight", "rangeBox", "rangeFront",
//     "rangeBack", "rangeSplit", "allRange", "addRange", "addNumber", "rangeBack2", rows under "rangeList".
//   apiMain "api", printThousand "printer", "save", "delete", "reprint" opens "reprintPanel" (rows "reprintRow0".."7",
//     "reprintPrint", "reprintView", "reprintClose"); advance draws (F5) "advancePanel" with rows under "advanceRows", "advanceClose",
//     "advanceTimes", "advanceOutSelect"; page up/down over the set buttons (future) "pageUpDown".
public static class ThousandScenes
{
    /// <summary>
    /// Each public entry builds one scene; the number it passes becomes logic.sceneNum and decides
    /// every branch below.
    /// </summary>
    public static void BuildThousand() => Build(1);
    public static void BuildFuture() => Build(2);
    public static void BuildHockey() => Build(3);

    static void Build(int sceneNum)
    {
        // Future has 20 sets, the others 10; every per-set array below takes this length, so they
        // stay index-aligned with alphaNames.
        int setCount = sceneNum == 2 ? 20 : 10;
        var logic = Obj("logic").AddComponent<thousandmainLogic>();
        var api = Obj("api").AddComponent<apiMain>();
        var printer = Obj("printer").AddComponent<printThousand>();
        var keys = Obj("keyboard").AddComponent<ThousandKeyBoardControls>();
        logic.sceneNum = sceneNum;
        logic.apimain = api;
        logic.printObj = printer;
        logic.keyboardCon = keys;
        api.TmainLogic = logic;
        printer.wheelrotation = api;
        keys.thousandml = logic;
        // Hockey gets multiplier 10, thousand and future get 2.
        logic.multiplier = sceneNum == 3 ? 10 : 2;
        // Set names are letters in future (0 -> "A", 19 -> "T") and digits elsewhere (3 -> "3").
        logic.alphaNames = Enumerable.Range(0, setCount).Select(i => sceneNum == 2 ? ((char)('A' + i)).ToString() : i.ToString()).ToList();
        logic.seriesBool = new bool[10];
        logic.setsBool = new bool[setCount];
        logic.rowInts = new int[setCount];
        // Every set starts with multiplier 1.
        logic.multiplyInts = Enumerable.Repeat(1, setCount).ToArray();
        logic.mainmoneyText = Text("balance", null);
        logic.betText = Text("bet", null);
        logic.betDoubleText = Text("betDouble", null);
        logic.rowTexts = Enumerable.Range(0, setCount).Select(i => Text("rowTotal" + i, null)).ToArray();
        logic.rowRangeTwo = Enumerable.Range(0, setCount).Select(i => Text("rowDouble" + i, null)).ToArray();
        logic.multiplyTexts = Enumerable.Range(0, setCount).Select(i => Text("mult" + i, null)).ToArray();
        // Only thousand gets row range labels (row 3 reads "0300-0399"); the other scenes get an
        // empty array.
        logic.rowRange = Enumerable.Range(0, sceneNum == 1 ? 10 : 0).Select(i => Text("rowRange" + i, null, "0" + i + "00-0" + i + "99")).ToArray();
        api.resultText = Enumerable.Range(0, 10).Select(i => Text("result" + i, null)).ToArray();
        api.timetext = Text("timer", null);
        api.nextDrawTime = Text("nextDraw", null);
        api.lastTransaction = Text("lastTransaction", null);
        logic.touchDisable = Obj("touchDisable", null, false);

        // the grid: 100 cells, 10 row and 10 column fields, in the keyboard's order (rows of 10 cells + the row field, then the columns)
        var grid = Obj("grid").transform;
        // 120 slots in keyboard order: 10 rows of 11 (ten cells, then that row's amount field),
        // followed by the ten column fields at 110..119.
        var inputs = new TMP_InputField[120];
        logic.allTarget = new buttonHoldTripleFun[100];
        for (int i = 0; i < 100; i++)
        {
            string r = (i / 10).ToString(), c = (i % 10).ToString();
            // The holder is named by its keyboard index, so cell 37 (row 3, column 7) is named
            // 3*11+7 = 40; onselect parses this name, so it must stay numeric.
            var cell = logic.allTarget[i] = Obj((i / 10 * 11 + i % 10).ToString(), grid).AddComponent<buttonHoldTripleFun>();
            cell.funtarget = logic;
            // Thousand prefixes "00" (cell 37 -> "0037"); the others prefix the first set name
            // (future "A37", hockey "037").
            cell.nameInt = (sceneNum == 1 ? "00" : logic.alphaNames[0]) + r + c;
            // Pair patterns for cell 37: front "37*", back "*37", split "3*7", any "37A".
            cell.fp = r + c + "*";
            cell.bp = "*" + r + c;
            cell.sp = r + "*" + c;
            cell.ap = r + c + "A";
            cell.inputField = inputs[i / 10 * 11 + i % 10] = Field("cell" + r + c, cell.transform);
            cell.nameText = Text("num" + r + c, grid, cell.nameInt);
        }
        // Runs as a second pass because a cell's mirror may not exist yet while the first loop is
        // still creating cells.
        foreach (var cell in logic.allTarget)
        {
            // The last two characters are always the row and column digits, whatever the prefix.
            string xx = cell.nameInt.Substring(cell.nameInt.Length - 2);
            // Pairs each cell with its mirror (37 with 73); Distinct leaves a single entry for 00,
            // 11 ... 99, whose mirror is the cell itself.
            cell.inputFieldArray = new[] { cell, logic.allTarget[int.Parse(xx[1] + "" + xx[0])] }.Distinct().ToArray();
            // The foreach variable is fresh on each pass, so each listener calls its own cell.
            cell.inputField.onValueChanged.AddListener(_ => cell.inputMoney());
            cell.inputField.onSelect.AddListener(_ => cell.onselect());
            cell.inputField.onDeselect.AddListener(_ => cell.onDeselect());
        }
        logic.multBets = new multipleBets[20];
        // k 0..9 make the column fields, k 10..19 the row fields.
        for (int k = 0; k < 20; k++)
        {
            bool column = k < 10;
            // Column n sits at 110+n; row n sits in the slot after its ten cells, n*11+10 (row 3
            // -> 43).
            int n = k % 10, index = column ? 110 + n : n * 11 + 10;
            var mb = logic.multBets[k] = Obj(index.ToString(), grid).AddComponent<multipleBets>();
            mb.thousandml = logic;
            mb.tc = keys;
            // A row gets Name n*10 (row 3 -> 30); a column keeps n.
            mb.Name = column ? n : n * 10;
            mb.tmpIn = inputs[index] = Field((column ? "col" : "row") + n, mb.transform);
            // column and n are declared inside the loop body, so each listener keeps its own
            // values.
            mb.tmpIn.onValueChanged.AddListener(_ => { if (column) mb.verticalRows(); else mb.horiZontalRows(); });
            mb.tmpIn.onSelect.AddListener(_ => { if (column) mb.selectInputfieldVertical(); else mb.selectInputfieldHorizontal(); });
            mb.tmpIn.onDeselect.AddListener(_ => { if (column) mb.selectInputfieldVerticalDeselect(); else mb.selectInputfieldHorizontaDeselect(); });
        }
        // Handed over only once all 120 slots are filled.
        keys.inp = inputs;

        // series (thousand) and sets
        var seriesPanel = Obj("seriesPanel", null, sceneNum == 1).transform;
        var seriesButtons = Obj("seriesButtons", seriesPanel).transform;
        var seriesToggles = Obj("seriesToggles", seriesPanel).transform;
        for (int i = 0; i < 10; i++) Button(i.ToString(), seriesButtons, logic.tripleLogicSeriesClear);
        logic.series = Enumerable.Range(0, 10).Select(i => Toggle(i.ToString(), seriesToggles)).ToArray();
        // ToggleThousand adds the toggleThousand component before the listener can first fire, so
        // GetComponent finds it.
        foreach (var t in logic.series) ToggleThousand(t, logic).onValueChanged.AddListener(_ => t.GetComponent<toggleThousand>().toggleEnabled());
        logic.allSeries = Toggle("allSeries", seriesPanel, logic.allSeriesToggle);
        logic.setsObj = Obj("setsObj");
        var setToggles = Obj("setToggles", logic.setsObj.transform).transform;
        logic.sets = Enumerable.Range(0, setCount).Select(i => Toggle(i.ToString(), setToggles)).ToArray();
        foreach (var t in logic.sets) ToggleThousand(t, logic).onValueChanged.AddListener(_ => t.GetComponent<toggleThousand>().toggleEnabledTwo());
        // colorSets follows the order of sets, so index i is set i's image.
        logic.colorSets = logic.sets.Select(t => t.image).ToArray();
        logic.allSets = Toggle("0100", logic.setsObj.transform, logic.allSetsToggle);
        // Set buttons exist only in future and hockey; the half toggles and the paging control
        // only in future.
        if (sceneNum != 1)
        {
            var setButtons = Obj("setButtons", logic.setsObj.transform).transform;
            var buttons = Enumerable.Range(0, setCount).Select(i => Button(i.ToString(), setButtons, logic.tripleLogicSetsClear)).ToArray();
            if (sceneNum == 2)
            {
                logic.half = Toggle("0101", logic.setsObj.transform, logic.allSetsToggleFirstHalf);
                logic.secondHalf = Toggle("0102", logic.setsObj.transform, logic.allSetsToggleSecondHalf);
                logic.hkUP = Obj("pageUpDown").AddComponent<hockeyPageUpDown>();
                // Paging works over the same button array that the set buttons use.
                logic.hkUP.sets = buttons;
            }
        }

        // groups and bet types
        var groups = Obj("groups", null, sceneNum == 3).transform;
        // Only group A starts on.
        logic.groupToggle = "ABCDE".Select(g => Toggle("group" + g, groups, null, g == 'A')).ToArray();
        for (int g = 0; g < 5; g++)
        {
            // A for loop shares its variable across iterations; the copy gives each listener its
            // own group number.
            int group = g;
            logic.groupToggle[g].onValueChanged.AddListener(_ => logic.copyGroupFunc(group));
        }
        var groupButtons = Obj("groupButtons", groups).transform;
        for (int g = 0; g < 5; g++) Button(g.ToString(), groupButtons, logic.changeGroup);
        // The bet type bar is hidden in thousand.
        var betTypes = Obj("betTypes", null, sceneNum != 1).transform;
        logic.stanButton = Button("straight", betTypes, logic.normalBox);
        logic.stanButton.interactable = false;
        logic.BoxButton = Button("box", betTypes, logic.otherBox);
        // Box is shown only in hockey.
        logic.BoxButton.gameObject.SetActive(sceneNum == 3);
        logic.fpButton = Button("frontPair", betTypes, logic.fp);
        logic.bpButton = Button("backPair", betTypes, logic.bp);
        logic.spButton = Button("splitPair", betTypes, logic.sp);
        logic.apButton = Button("anyPair", betTypes, logic.ap);

        // chips, show even/odd/all, F2/F3, family, leaving
        logic.chipHighlights = Enumerable.Range(0, 7).Select(i => Obj("chipGlow" + i, null, i == 0)).ToArray();
        Chips(null, logic.oneCoins, logic.fiveCoins, logic.tenCoins, logic.fifityCoins, logic.hundredCoins, logic.fiveHundredCoins,
            logic.thousandCoins, logic.fiveThousandCoins);
        Button("even", null, logic.evenButtons);
        Button("odd", null, logic.oddButtons);
        Button("all", null, logic.allButtons);
        logic.ftwo = Button("ftwo", null, logic.ftwoFunc);
        logic.fthree = Button("fthree", null, logic.fthreeFunc);
        logic.toggleDisable = Obj("toggleDisable", null, false);
        logic.twoMult = Toggle("times2", logic.toggleDisable.transform);
        logic.fourMult = Toggle("times4", logic.toggleDisable.transform);
        logic.sixMult = Toggle("times6", logic.toggleDisable.transform);
        logic.tenMult = Toggle("times10", logic.toggleDisable.transform);
        logic.familyTogg = Toggle("family", null, logic.family);
        Button("exit", null, logic.exitFunc);
        foreach (var game in new[] { "thousand", "future", "hockey" }) Button(game, null, logic.loadOtherGame);

        // saving and printing (apiMain wires save and delete), reprint
        logic.saveButton = Button("save", null, api.saveBet);
        logic.deleteButton = Button("delete", null, api.deleteticket);
        logic.reprintObj = printer.rePrintObj = ReprintPanel(null, 8, printer.reprint, printer.pathSelect, printer.ReprintButton, printer.ViewFile,
            printer.closePrint, out printer.reprintObj);
        printer.no = 7;

        // advance draws (F5)
        logic.advanceObj = (api.advancebet = AdvancePanel<cardGameAdvance>(null, 15)).gameObject;
        api.advancebet.outSelectNums = Text("advanceOutSelect", null);

        // motor mode (hockey); the other scenes only hold the (hidden) motor object the scripts ask about
        logic.motor = Obj("motor", null, false);
        if (sceneNum == 3) BuildMotor(logic, api);
    }

    static void BuildMotor(thousandmainLogic logic, apiMain api)
    {
        var m = logic.motorMain = logic.motor.AddComponent<motorMode>();
        var panel = logic.motor.transform;
        m.api = api;
        m.MotorButton = Button("motorButton", null, logic.motorMode);
        m.disableUpOptions = Obj("disableUpOptions", null, false);
        var numbers = Obj("motorNumbers", panel).transform;
        m.numbers = Enumerable.Range(0, 10).Select(i => Toggle(i.ToString(), numbers)).ToArray();
        m.allOne = Toggle("allNumbers", panel, m.allNumbers);
        m.filters = new[] { "allDifferent", "pair", "triple" }.Select(n => Toggle(n, panel)).ToArray();
        m.sets = new[] { "motorStraight", "motorBox", "motorFront", "motorBack", "motorSplit" }.Select(n => Toggle(n, panel)).ToArray();
        m.allTwo = Toggle("allKinds", panel, m.allGroups);
        m.texts = Enumerable.Range(0, 5).Select(i => Text("motorText" + i, panel)).ToArray();
        m.textsTotal = Enumerable.Range(0, 5).Select(i => Text("motorTotal" + i, panel)).ToArray();
        var points = Obj("motorPoints", panel).transform;
        // Each points button gets a hidden glow, so ims follows the order of the seven names.
        m.ims = new[] { "0001", "1002", "2005", "3010", "4020", "5050", "6100" }.Select(n =>
        {
            Button(n, points, m.setBetMoney);
            return Obj("glow" + n, points, false);
        }).ToArray();
        Button("generate", panel, m.generateNumbersThree);
        Button("normal", panel, m.normalMode);
        Button("rangeButton", panel, m.NewMotoOpen);
        m.rangePanel = Obj("rangePanel", panel, false);
        var range = m.rangePanel.transform;
        m.fromRange = Field("fromRange", range);
        m.toRange = Field("toRange", range);
        m.NewNum = Field("newNum", range);
        m.qtyRange = Field("qtyRange", range);
        m.selectGroup = Obj("rangeGroup", range).AddComponent<TMP_Dropdown>();
        m.selectGroup.options.Add(new TMP_Dropdown.OptionData("STR"));
        m.selectGroup.options.Add(new TMP_Dropdown.OptionData("BOX"));
        m.rangeSets = new[] { "rangeStraight", "rangeBox", "rangeFront", "rangeBack", "rangeSplit" }.Select(n => Toggle(n, range)).ToArray();
        m.allTHree = Toggle("allRange", range, m.allGroupsRange);
        m.groupNames = new[] { "A", "B", "C", "D", "E" };
        m.parentIns = Obj("rangeList", range).transform;
        var row = Obj("rangeRow");
        Text("rangeRowText", row.transform);
        Engine.MakePrefab(row);
        m.prefNew = row;
        Button("addRange", range, m.setRange);
        Button("addNumber", range, m.indiAdd);
        Button("rangeBack2", range, m.normalModefromRange);
    }

    /// <summary>
    /// Returns the same toggle so it can be chained straight into onValueChanged.
    /// </summary>
    static Toggle ToggleThousand(Toggle t, thousandmainLogic logic)
    {
        var tt = t.gameObject.AddComponent<toggleThousand>();
        tt.toggle = t;
        tt.thousandml = logic;
        return t;
    }
}
