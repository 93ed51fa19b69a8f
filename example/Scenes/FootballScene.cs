using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// The football scene (build index 4): mainLogicATwo3 with its texts, chips and cells "0".."11" (the numbers sent to
// the server), the row fields, the colour groups, the kicker with the ball and the 12 goal slots, the info/scan panel,
// the reprint panel, the advance-draw panel (15-minute draws), the results panel and the prompts.
public static class FootballScene
{
    static GameObject Make(string name, GameObject parent, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, GameObject parent, bool active = true) where T : Component, new()
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    static TextMeshProUGUI Text(string name, GameObject parent)
    {
        return Add<TextMeshProUGUI>(name, parent);
    }

    static Button Btn(string name, GameObject parent, UnityEngine.Events.UnityAction onClick)
    {
        var b = Add<Button>(name, parent);
        b.onClick.AddListener(onClick);
        return b;
    }

    static GameObject Prompt(string name, string text, GameObject parent)
    {
        var prompt = Make(name, parent, false);
        Text(name + "Text", prompt).text = text;
        Btn(name + "Close", prompt, () => prompt.SetActive(false));
        return prompt;
    }

    static TMP_Dropdown Dropdown(string name, GameObject parent, string[] options)
    {
        var d = Add<TMP_Dropdown>(name, parent);
        d.options = options.Select(o => new TMP_Dropdown.OptionData(o)).ToList();
        return d;
    }

    public static void Build()
    {
        var ui = Make("ui", null);
        var main = Add<mainLogicATwo3>("footballMain", null);
        main.timer = 900;
        main.camAnim = Add<Animator>("mainCamera", null);
        main.tickSound = main.gameObject.AddComponent<AudioSource>();
        main.timetext = Text("timer", ui);
        main.nextDrawTime = Text("nextDraw", ui);
        main.IDtext = Text("retailerId", ui);
        main.mainMoneyText = Text("balance", ui);
        main.betText = Text("betTotal", ui);
        main.lastTransaction = Text("lastTicket", ui);
        main.instructions = Text("instructions", ui);
        main.result = Text("winAmount", ui);
        main.touchDisable = Make("touchDisable", ui, false);
        main.disableAll = Make("disableAll", ui);
        main.disableGlowObj = Make("glowCover", ui, false);
        main.takeGlow = Make("takeGlow", ui, false);

        main.chipHighlights = Enumerable.Range(0, 7).Select(i => Make("chipHighlight" + i, ui, false)).ToArray();
        main.passer = Make("passer", ui).transform;
        Btn("chip1", ui, main.oneCoins);
        Btn("chip5", ui, main.fiveCoins);
        Btn("chip10", ui, main.tenCoins);
        Btn("chip50", ui, main.fifityCoins);
        Btn("chip100", ui, main.hundredCoins);
        Btn("chip500", ui, main.fiveHundredCoins);
        Btn("chip1000", ui, main.thousandCoins);
        Btn("chip5000", ui, main.fiveThousandCoins);

        var coin = Make("coin", null);
        coin.AddComponent<destroyCoins>();
        Engine.MakePrefab(coin);
        var kick = Add<kickStart>("kicker", null);
        kick.ball = Add<ballMove>("ball", null);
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
            kick.endPos[i] = Make("goal" + i, null).transform;
            kick.endPos[i].position = new Vector3(i - 5.5f, 0, 20);
        }
        main.multTexts = new multipleSelection[3];
        for (int r = 0; r < 3; r++)
        {
            var row = Add<multipleSelection>("row" + r, ui);
            row.tmpIn = row.gameObject.AddComponent<TMP_InputField>();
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
            colour.group = new[] { main.all[c], main.all[c + 4], main.all[c + 8] };
            colour.gameObject.AddComponent<Button>().onClick.AddListener(colour.colorBet);
            main.colorButtonsone[c] = colour;
        }
        Btn("family", ui, main.family);
        Btn("undo", ui, main.cancelSpecificBet);
        Btn("cancel", ui, main.cancelBetOpti);
        main.previousbetButton = Btn("previous", ui, main.previousBet);
        main.saveBet = Btn("save", ui, main.showList);
        main.deleteButton = Btn("delete", ui, main.deleteticket);
        main.exitButton = Btn("exit", ui, main.exit);
        main.takeMoneyAnim = Btn("take", ui, main.takeMoney).gameObject.AddComponent<Animator>();
        Btn("claim", ui, main.claimPointsFunc);
        Btn("report", ui, main.reportScene);
        foreach (var game in new[] { "card", "horse", "thousand", "future", "hockey" })
            Btn(game, ui, main.loadOtherGame);

        var info = Add<infoAB3>("info", ui);
        info.wheelRot = main;
        info.texts = Enumerable.Range(0, 5).Select(i => Text("last" + i, ui)).ToArray();
        info.scanText = Text("scanResult", ui);
        info.scanNum = Add<TMP_InputField>("scanField", ui);
        info.scanNum.onValueChanged.AddListener(_ => main.scanAuto());
        main.ticketNumfield = info.scanNum;
        main.abinfo = info;
        main.splitArray = new string[5];
        main.timetexts = new string[5];

        var print = Add<print3>("print", ui);
        print.wheelrotation = main;
        main.Print = print;
        Btn("reprint", ui, main.Reprint);
        main.reprintObj = Make("reprintPanel", ui, false);
        print.reprintObj = new rePrintTwelve[8];
        for (int i = 0; i < 8; i++)
        {
            var row = Add<rePrintTwelve>("reprintRow" + i, main.reprintObj);
            row.button = row.gameObject.AddComponent<Button>();
            row.button.onClick.AddListener(print.pathSelect);
            row.textName = Text("reprintText" + i, row.gameObject);
            print.reprintObj[i] = row;
        }
        Btn("printSelected", main.reprintObj, print.ReprintButton);
        Btn("viewFile", main.reprintObj, print.ViewFile);
        Btn("closePrint", main.reprintObj, print.closePrint);

        var advancePanel = Make("advancePanel", ui, false);
        var adv = main.advBet = advancePanel.AddComponent<footballAdvanceBet>();
        adv.drawMinutes = 15;
        adv.selectNums = Text("advanceTimes", ui);
        adv.timeParent = Make("advanceRows", advancePanel).transform;
        var timeRow = Add<timeToggleClass>("timeRow", null);
        timeRow.thisToggle = timeRow.gameObject.AddComponent<Toggle>();
        timeRow.time = Text("time", timeRow.gameObject);
        Engine.MakePrefab(timeRow.gameObject);
        adv.timePref = timeRow.gameObject;
        Btn("advance", ui, () => advancePanel.SetActive(true));
        Btn("advanceClose", advancePanel, () => advancePanel.SetActive(false));
        main.advancePrompt = Prompt("advancePrompt", "Not enough time left for the advance draws", ui);
        main.deleteTicket = Prompt("deletePrompt", "Ticket deleted", ui);

        var results = Make("resultsPanel", ui, false);
        int year = DateTime.Now.Year % 100;
        main.month = Dropdown("month", results, Enumerable.Range(1, 12).Select(m => m.ToString("00")).ToArray());
        main.day = Dropdown("day", results, Enumerable.Range(1, 31).Select(d => d.ToString("00")).ToArray());
        main.year = Dropdown("year", results, new[] { (year - 1).ToString("00"), year.ToString("00") });
        main.year.value = 1;
        main.label = Text("dayLabel", main.day.gameObject);
        main.dayContain.AddRange(new[] { 0, 2, 4, 6, 7, 9, 11 });
        main.month.onValueChanged.AddListener(_ => main.dayAdjust());
        main.day.onValueChanged.AddListener(_ => main.dateChange());
        main.year.onValueChanged.AddListener(_ => main.dateChange());
        main.dateClear = Text("resultsDate", results);
        main.indiParent = Make("resultRows", results).transform;
        var resultRow = Add<indiResultsSepOne>("resultRow", null);
        resultRow.nums = Text("resultText", resultRow.gameObject);
        Engine.MakePrefab(resultRow.gameObject);
        main.indiObj = resultRow.gameObject;
        Btn("openResults", ui, () => { results.SetActive(true); main.openResults(); });
        Btn("closeResults", results, () => results.SetActive(false));
    }
}
