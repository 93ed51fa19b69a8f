using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class HorseScene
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

    static Sprite[] Sprites(string prefix, int n)
    {
        return Enumerable.Range(0, n).Select(i => new Sprite(prefix + i)).ToArray();
    }

    static void Box(GameObject go, Vector3 size, bool trigger)
    {
        var box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
    }

    public static void Build()
    {
        var ui = Make("ui", null);
        var raceRoot = Make("race", null, false);
        var main = Add<mainLogicATwo2>("mainLogic", null);
        main.UiScene = ui;
        main.horseScene = raceRoot;
        main.timer = 900; // serialized placeholder until the first last-results answer (0 would start a race at once)
        main.tickSound = main.gameObject.AddComponent<AudioSource>();
        main.fillImage = Add<Image>("timerFill", ui);
        main.timetext = Text("timer", ui);
        main.nextDrawText = Text("nextDraw", ui);
        main.mainMoneyText = Text("balance", ui);
        main.betText = Text("betTotal", ui);
        main.lastTransaction = Text("lastTicket", ui);
        main.instructions = Text("instructions", ui);
        main.result = Text("winAmount", ui);
        main.resultImage = Add<Image>("resultImage", ui);
        main.resultIm = Sprites("horseResult", 10);
        main.splitArray = new string[5];
        main.timetexts = new string[5];
        main.touchDisable = Make("touchDisable", ui, false);
        main.disableAll = Make("disableAll", ui);
        main.disableGlowObj = Make("glowCover", ui, false);
        main.takeGlow = Make("takeGlow", ui, false);

        main.chipHighlights = Enumerable.Range(0, 7).Select(i => Make("chipHighlight" + i, ui, false)).ToArray();
        main.coinParent = Make("coinParent", ui).transform;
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
        main.all = new buttonHoldATwo2[10];
        main.glowImage = new blinkAtwo2[10];
        main.buttonHighlights = new Image[10];
        for (int i = 0; i < 10; i++)
        {
            var cell = Add<buttonHoldATwo2>(i.ToString(), ui);
            cell.Atwo = main;
            cell.names = "Horse " + i;
            cell.lastButtonPress = i;
            cell.gameObject.AddComponent<Button>();
            cell.moneyText = Text("money" + i, cell.gameObject);
            cell.coinAnim = coin;
            cell.passer = main.coinParent.gameObject;
            main.all[i] = cell;
            var glow = Add<blinkAtwo2>("glow" + i, ui, false);
            glow.image = glow.gameObject.AddComponent<Image>();
            main.glowImage[i] = glow;
            main.buttonHighlights[i] = Add<Image>("highlight" + i, ui, false);
        }
        main.odd = new[] { 1, 3, 5, 7, 9 }.Select(i => main.all[i]).ToArray();
        main.even = new[] { 0, 2, 4, 6, 8 }.Select(i => main.all[i]).ToArray();
        Btn("odd", ui, main.oddButtons);
        Btn("even", ui, main.evenButtons);
        Btn("double", ui, main.doubleAmount);
        Btn("undo", ui, main.cancelSpecificBet);
        Btn("cancel", ui, main.cancelBetOpti);
        main.previousbetButton = Btn("previous", ui, main.previousBet);
        main.saveBet = Btn("save", ui, main.showList);
        main.deleteButton = Btn("delete", ui, main.deleteticket);
        main.resultButton = Btn("result", ui, main.winCheck);
        main.exitButton = Btn("exit", ui, main.exit);
        var take = Btn("take", ui, main.takeMoney);
        main.takeMoneyAnim = take.gameObject.AddComponent<Animator>();
        Btn("claim", ui, main.claimPointsFunc);
        Btn("report", ui, main.reportScene);
        foreach (var game in new[] { "card", "football", "thousand", "future", "hockey" })
            Btn(game, ui, main.loadOtherGame);

        var info = Add<infoAB2>("info", ui);
        info.wheelRot = main;
        info.image = Enumerable.Range(0, 5).Select(i => Add<Image>("last" + i, ui)).ToArray();
        info.imageRef = Sprites("horse", 10);
        info.anim = Make("scanResult", ui, false);
        info.winImage = Add<Image>("scanImage", info.anim);
        info.textIm = Add<Image>("scanLabel", info.anim);
        info.ticketInfoText = Make("ticketInfo", info.anim, false);
        info.scanText = info.ticketInfoText.AddComponent<TextMeshProUGUI>();
        info.invalid = new Sprite("invalid"); info.invalidtext = new Sprite("invalidText");
        info.counter = new Sprite("invalidCounter");
        info.lost = new Sprite("lost"); info.lostText = new Sprite("lostText");
        info.deleted = new Sprite("deleted"); info.deleteText = new Sprite("deletedText");
        info.winImtext = new Sprite("winText");
        info.notDeclared = new Sprite("notDeclared"); info.notDecText = new Sprite("notDeclaredText");
        info.alreadyClaimed = new Sprite("claimed"); info.alreadyText = new Sprite("claimedText");
        info.scanNum = Add<TMP_InputField>("scanField", ui);
        info.scanNum.onValueChanged.AddListener(_ => main.scanAuto());
        main.ticketNumfield = info.scanNum;
        main.abinfo = info;

        var print = Add<print2>("print", ui);
        print.wheelrotation = main;
        main.Print = print;
        Btn("reprint", ui, main.Reprint);
        main.reprintObj = Make("reprintPanel", ui, false);
        print.reprintObj = new rePrintTwelve[8];
        for (int i = 0; i < 8; i++)
        {
            var row = Add<rePrintTwelve>("row" + i, main.reprintObj);
            row.button = row.gameObject.AddComponent<Button>();
            row.button.onClick.AddListener(print.pathSelect);
            row.textName = Text("rowText" + i, row.gameObject);
            print.reprintObj[i] = row;
        }
        Btn("printAgain", main.reprintObj, print.ReprintButton);
        Btn("view", main.reprintObj, print.ViewFile);
        Btn("close", main.reprintObj, print.closePrint);

        BuildRace(raceRoot, main);
    }

    static void BuildRace(GameObject root, mainLogicATwo2 main)
    {
        var race = Add<raceMain>("raceMain", root);
        race.mainlogic = main;
        main.racemain = race;
        race.ims = Sprites("horse", 10);
        race.closedDoors = Make("closedDoors", root);
        race.OpenDoors = Make("openDoors", root, false);
        race.finalObj = Make("winnerPanel", root, false);
        race.finalImage = Add<Image>("winnerImage", race.finalObj);
        race.cineCamera = Make("cineCamera", root, false);
        race.camShake = race.cineCamera.AddComponent<Animator>();
        race.cam = Add<Camera>("raceCamera", root);
        race.cam.transform.position = new Vector3(StartX, 4, -12);

        var rig = Add<cameraHelp>("cameraRig", root);
        rig.racemain = race;
        rig.speedboost = 0.2f;
        race.one = rig;
        var view = race.cam.gameObject.AddComponent<camera>();
        view.cam = race.cam;
        view.racemain = race;
        view.speed = 2;
        rig.transform.position = new Vector3(StartX, 4, -12);
        view.sidePos = rig.transform;
        view.topPos = Make("topView", root).transform;
        view.topPos.position = new Vector3(StartX + FinishX / 2, 40, 0);
        view.otherSidePos = Make("otherSideView", root).transform;
        view.otherSidePos.position = new Vector3(StartX + FinishX / 2, 6, 30);

        var finish = Make("finishLine", root);
        finish.tag = "Finish";
        finish.transform.position = new Vector3(StartX + FinishX, 0, 0);
        Box(finish, new Vector3(1, 2, 12), true);
        for (int k = 1; k <= Checkpoints; k++)
        {
            var check = Make("check" + k, root);
            check.tag = "midRace";
            check.transform.position = new Vector3(StartX + k * CheckpointGap, 0, 0);
            Box(check, new Vector3(1, 2, 12), true);
        }

        race.horsespeed = new horseSpeed[10];
        race.textNums = new Transform[10];
        for (int i = 0; i < 10; i++)
        {
            var horse = Add<horseSpeed>("horse" + i, root);
            horse.transform.position = new Vector3(StartX, 0, (i - 4.5f) * 0.6f);
            Box(horse.gameObject, new Vector3(1, 1, 0.4f), false);
            horse.Name = i;
            horse.racemain = race;
            horse.cam = view;
            horse.one = rig;
            horse.finishLine = finish.transform;
            horse.anim = horse.gameObject.AddComponent<Animator>();
            horse.textNums = Make("label" + i, root).transform;
            race.textNums[i] = Make("rank" + i, root).transform;
            race.textNums[i].position = new Vector3(0, 10 - i, 0);
            race.horsespeed[i] = horse;
        }
        race.horsespeedRef = race.horsespeed.ToArray();
    }

    // The track runs along x far from the origin, so that raceMain ranks the horses (by squared distance from the origin) by x.
    const float StartX = 100;
    const int Checkpoints = 16;
    const float CheckpointGap = 1.5f;
    const float FinishX = 40;
}
