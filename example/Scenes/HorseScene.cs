/*
 * Builds the horse racing scene in two parts: a betting UI driven by mainLogicATwo2, and an
 * inactive race root that BuildRace fills. The two parts are linked both ways through
 * main.racemain and race.mainlogic. Build creates the cells, buttons, scan and reprint panels by
 * name through SceneParts. It then calls BuildRace last to place the cameras, trigger boxes and
 * ten horses along the x axis. Checkpoint and finish objects carry trigger boxes tagged midRace
 * and Finish, while the horses get solid boxes.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static SceneParts;

public static class HorseScene
{
    /// <summary>
    /// Adds a BoxCollider of the given size: trigger boxes for the finish and checkpoints, solid
    /// ones for the horses.
    /// </summary>
    static void Box(GameObject go, Vector3 size, bool trigger)
    {
        var box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
    }

    public static void Build()
    {
        var ui = Obj("ui").transform;
        // The race root starts inactive, so everything built under it stays hidden until
        // main.horseScene is activated.
        var raceRoot = Obj("race", null, false).transform;
        var main = Add<mainLogicATwo2>("mainLogic");
        main.UiScene = ui.gameObject;
        main.horseScene = raceRoot.gameObject;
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
        main.touchDisable = Obj("touchDisable", ui, false);
        main.disableAll = Obj("disableAll", ui);
        main.disableGlowObj = Obj("glowCover", ui, false);
        main.takeGlow = Obj("takeGlow", ui, false);

        main.chipHighlights = Enumerable.Range(0, 7).Select(i => Obj("chipHighlight" + i, ui, false)).ToArray();
        main.coinParent = Obj("coinParent", ui).transform;
        Chips(ui, main.oneCoins, main.fiveCoins, main.tenCoins, main.fifityCoins, main.hundredCoins, main.fiveHundredCoins,
            main.thousandCoins, main.fiveThousandCoins);

        var coin = Obj("coin");
        coin.AddComponent<destroyCoins>();
        Engine.MakePrefab(coin);
        main.all = new buttonHoldATwo2[10];
        main.glowImage = new blinkAtwo2[10];
        main.buttonHighlights = new Image[10];
        for (int i = 0; i < 10; i++)
        {
            var cell = Add<buttonHoldATwo2>(i.ToString(), ui);
            cell.Atwo = main;
            // The label "Horse i" goes in names, while the object itself is named by the bare
            // number, so Host commands use e.g. "click 3".
            cell.names = "Horse " + i;
            cell.lastButtonPress = i;
            cell.gameObject.AddComponent<Button>();
            cell.moneyText = Text("money" + i, cell.transform);
            cell.coinAnim = coin;
            // Every cell shares the coin prefab, and its passer is the same object main.coinParent
            // points to.
            cell.passer = main.coinParent.gameObject;
            main.all[i] = cell;
            // Unlike the card scene, the glow objects start inactive.
            var glow = Add<blinkAtwo2>("glow" + i, ui, false);
            glow.image = glow.gameObject.AddComponent<Image>();
            main.glowImage[i] = glow;
            main.buttonHighlights[i] = Add<Image>("highlight" + i, ui, false);
        }
        // odd holds cells 1, 3, 5, 7 and 9 and even holds 0, 2, 4, 6 and 8, by cell index.
        main.odd = new[] { 1, 3, 5, 7, 9 }.Select(i => main.all[i]).ToArray();
        main.even = new[] { 0, 2, 4, 6, 8 }.Select(i => main.all[i]).ToArray();
        Button("odd", ui, main.oddButtons);
        Button("even", ui, main.evenButtons);
        Button("double", ui, main.doubleAmount);
        Button("undo", ui, main.cancelSpecificBet);
        Button("cancel", ui, main.cancelBetOpti);
        main.previousbetButton = Button("previous", ui, main.previousBet);
        main.saveBet = Button("save", ui, main.showList);
        main.deleteButton = Button("delete", ui, main.deleteticket);
        main.deleteButton.interactable = false; // a save turns it on
        main.resultButton = Button("result", ui, main.winCheck);
        main.exitButton = Button("exit", ui, main.exit);
        var take = Button("take", ui, main.takeMoney);
        main.takeMoneyAnim = take.gameObject.AddComponent<Animator>();
        Button("claim", ui, main.claimPointsFunc);
        Button("report", ui, main.reportScene);
        foreach (var game in new[] { "card", "football", "thousand", "future", "hockey" })
            Button(game, ui, main.loadOtherGame);

        var info = Add<infoAB2>("info", ui);
        info.wheelRot = main;
        info.image = Enumerable.Range(0, 5).Select(i => Add<Image>("last" + i, ui)).ToArray();
        info.imageRef = Sprites("horse", 10);
        info.anim = Obj("scanResult", ui, false);
        info.winImage = Add<Image>("scanImage", info.anim.transform);
        info.textIm = Add<Image>("scanLabel", info.anim.transform);
        // ticketInfo starts inactive inside scanResult, and its TextMeshProUGUI serves as the scan
        // text.
        info.ticketInfoText = Obj("ticketInfo", info.anim.transform, false);
        info.scanText = info.ticketInfoText.AddComponent<TextMeshProUGUI>();
        // Each status has an image sprite and a matching text sprite, except counter, which has
        // only one.
        info.invalid = new Sprite("invalid"); info.invalidtext = new Sprite("invalidText");
        info.counter = new Sprite("invalidCounter");
        info.lost = new Sprite("lost"); info.lostText = new Sprite("lostText");
        info.deleted = new Sprite("deleted"); info.deleteText = new Sprite("deletedText");
        info.winImtext = new Sprite("winText");
        info.notDeclared = new Sprite("notDeclared"); info.notDecText = new Sprite("notDeclaredText");
        info.alreadyClaimed = new Sprite("claimed"); info.alreadyText = new Sprite("claimedText");
        info.scanNum = Add<TMP_InputField>("scanField", ui);
        info.scanNum.onValueChanged.AddListener(_ => main.scanAuto());
        info.scanNum.onEndEdit.AddListener(_ => info.scanfunc()); // a scanner's Enter
        main.ticketNumfield = info.scanNum;
        main.abinfo = info;

        var print = Add<print2>("print", ui);
        print.wheelrotation = main;
        main.Print = print;
        main.reprintObj = ReprintPanel(ui, 8, main.Reprint, print.pathSelect, print.ReprintButton, print.ViewFile, print.closePrint, out print.reprintObj);

        // Called last, after main and its UI exist, because BuildRace links the race back to main.
        BuildRace(raceRoot, main);
    }

    static void BuildRace(Transform root, mainLogicATwo2 main)
    {
        var race = Add<raceMain>("raceMain", root);
        race.mainlogic = main;
        main.racemain = race;
        race.ims = Sprites("horse", 10);
        race.closedDoors = Obj("closedDoors", root);
        race.OpenDoors = Obj("openDoors", root, false);
        race.finalObj = Obj("winnerPanel", root, false);
        race.finalImage = Add<Image>("winnerImage", race.finalObj.transform);
        race.cineCamera = Obj("cineCamera", root, false);
        race.camShake = race.cineCamera.AddComponent<Animator>();
        race.cam = Add<Camera>("raceCamera", root);
        // The race camera and the camera rig share the starting side position (100, 4, -12), and
        // the rig's transform becomes the side view.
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
        view.topPos = Obj("topView", root).transform;
        // The top and far-side views sit over the track midpoint, x = 100 + 40/2 = 120: one high
        // at y 40, the other across at z 30.
        view.topPos.position = new Vector3(StartX + FinishX / 2, 40, 0);
        view.otherSidePos = Obj("otherSideView", root).transform;
        view.otherSidePos.position = new Vector3(StartX + FinishX / 2, 6, 30);

        var finish = Obj("finishLine", root);
        finish.tag = "Finish";
        finish.transform.position = new Vector3(StartX + FinishX, 0, 0);
        // A 12-deep trigger spans z -6 to 6, wider than the lanes, which run from -2.7 to 2.7.
        Box(finish, new Vector3(1, 2, 12), true);
        for (int k = 1; k <= Checkpoints; k++)
        {
            var check = Obj("check" + k, root);
            check.tag = "midRace";
            // Checkpoint k sits at x = 100 + 1.5k, so the 16 checkpoints run from 101.5 to 124,
            // all before the finish at 140.
            check.transform.position = new Vector3(StartX + k * CheckpointGap, 0, 0);
            Box(check, new Vector3(1, 2, 12), true);
        }

        race.horsespeed = new horseSpeed[10];
        race.textNums = new Transform[10];
        for (int i = 0; i < 10; i++)
        {
            var horse = Add<horseSpeed>("horse" + i, root);
            // Lanes are 0.6 apart, from z -2.7 for horse 0 to 2.7 for horse 9. A lane adds at most
            // 2.7² = 7.29 to the squared distance, which near x 100 equals less than 0.04 along x.
            horse.transform.position = new Vector3(StartX, 0, (i - 4.5f) * 0.6f);
            // Solid boxes 0.4 deep in lanes 0.6 apart leave a 0.2 gap between neighbours.
            Box(horse.gameObject, new Vector3(1, 1, 0.4f), false);
            horse.Name = i;
            horse.racemain = race;
            horse.cam = view;
            horse.one = rig;
            horse.finishLine = finish.transform;
            horse.anim = horse.gameObject.AddComponent<Animator>();
            horse.textNums = Obj("label" + i, root).transform;
            race.textNums[i] = Obj("rank" + i, root).transform;
            // Rank markers are stacked from y 10 for index 0 down to y 1 for index 9.
            race.textNums[i].position = new Vector3(0, 10 - i, 0);
            race.horsespeed[i] = horse;
        }
        // ToArray makes a separate array, so horsespeedRef keeps the horses in index order even if
        // horsespeed is reordered.
        race.horsespeedRef = race.horsespeed.ToArray();
    }

    // The track runs along x far from the origin, so that raceMain ranks the horses (by squared distance from the origin) by x.
    const float StartX = 100;
    /// <summary>
    /// Checkpoints × CheckpointGap = 24 stays below FinishX = 40; raising either past that would
    /// place checkpoints beyond the finish line.
    /// </summary>
    const int Checkpoints = 16;
    const float CheckpointGap = 1.5f;
    const float FinishX = 40;
}
