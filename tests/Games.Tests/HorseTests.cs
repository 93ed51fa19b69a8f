/*
 * Drives the horse game scene through the test host as a user would: logging in, staking chips,
 * saving, printing, reprinting, deleting, racing, scanning and claiming. Screen text is checked
 * against the in-process server's draws, tickets and balances. Each test starts with Enter, which
 * first calls CloseIn to set Server.DrawInterval so the open draw closes within a chosen window,
 * then logs in with its own retailer id and waits for the scene to be ready. Save and Ticket tie a
 * click sequence to the printed ticket number and the server's record of it. PdfText inflates the
 * printed PDF so its lines can be searched.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

public class HorseTests : TestHost, IDisposable
{
    /// <summary>
    /// Captured when the test object is built, before any test changes it, so Dispose can put the
    /// shared server's draw interval back for the next test.
    /// </summary>
    readonly int interval = Server.DrawInterval;
    mainLogicATwo2 main;
    string id;

    /// <summary>
    /// Because the class lists IDisposable again, the interface maps to this method rather than the
    /// base one, so the interval is restored first and then the base resets the engine.
    /// </summary>
    public new void Dispose()
    {
        Server.DrawInterval = interval;
        base.Dispose();
    }

    // Sets the draw interval so that the open draw closes in min..max seconds from now.
    static void CloseIn(int min, int max)
    {
        // Up to 50 attempts, 200 ms apart, gives about ten seconds of clock time for a suitable
        // interval to come up.
        for (int tries = 0; tries < 50; tries++, Thread.Sleep(200))
        {
            // Seconds since local midnight; the search below takes draws as closing on each
            // multiple of the interval counted from midnight.
            double s = (DateTime.Now - DateTime.Today).TotalSeconds;
            // i - s % i is the wait to the next such multiple, and the first interval whose wait
            // lies in min+0.3..max is taken. Starting at 2 keeps i off zero when min is 1. Example
            // with s = 1000, min 40, max 90: 40 waits exactly 40, which is below 40.3, and 41
            // through 49 all wait under 40, while 50 waits 50, so iv is 50.
            int iv = Enumerable.Range(Math.Max(min, 2), 900).FirstOrDefault(i => i - s % i >= min + 0.3 && i - s % i <= max);
            // FirstOrDefault gives 0 when no interval fits, and candidates start at 2, so 0 can
            // only mean that; the next attempt sees a later s.
            if (iv == 0) continue;
            Server.DrawInterval = iv;
            Server.Draws("horse");
            return;
        }
        Assert.Fail("no draw interval closes in " + min + ".." + max + " s");
    }

    // Logs in from scene 0 and opens the horse game, as a user does.
    void Enter(string retailer, int min = 40, int max = 90)
    {
        // The interval is set before the scene loads, so the next-draw time and countdown it shows
        // follow the new schedule. The default 40..90 s leaves room to bet, while the race and
        // lock tests pass short windows.
        CloseIn(min, max);
        // Kept for the balance and ticket checks against the server.
        id = retailer;
        Load("login");
        Host.Type("idField", id);
        Host.Click("horse");
        main = Host.Find("mainLogic").GetComponent<mainLogicATwo2>();
        // Ready means the balance text equals the server balance with no decimals and the
        // disableAll cover is hidden, so clicks reach the cells.
        Assert.True(Engine.RunUntil(() => main.mainMoneyText.text == Server.Balance(id).ToString("f0") && !main.disableAll.activeSelf, 5));
    }

    static string Text(string name) => Host.Find(name).GetComponent<TMPro.TMP_Text>().text;

    /// <summary>
    /// Clicks each named cell with the chip already chosen, then saves, and returns the ticket
    /// number the scene keeps for printing.
    /// </summary>
    string Save(params string[] clicks)
    {
        foreach (var c in clicks) Host.Click(c);
        Host.Click("save");
        // Waiting for the save button to become interactable again lets the save finish before the
        // message and ticket number are read.
        Assert.True(Engine.RunUntil(() => main.saveBet.interactable, 5));
        // The accepted text starts with a space and must match exactly.
        Assert.Equal(" Your Bet has been Accepted", main.instructions.text);
        return main.ticketNumprint;
    }

    /// <summary>
    /// Single fails the test when the number is missing, or appears twice, among the server's
    /// tickets.
    /// </summary>
    GameServer.Ticket Ticket(string number) => Server.Tickets().Single(t => t.Number == number);

    [Fact]
    public void EnterShowsBalanceLastResultsNextDrawAndCountdown()
    {
        Enter("7001");
        var draws = Server.Draws("horse");
        Assert.Equal("10000", Text("balance"));
        Assert.Equal(draws[^1].Time.ToString("h:mm"), Text("nextDraw"));
        // image[0] shows the latest closed draw, draws[^2], and image[4] shows the fifth back,
        // draws[^6]. Each slot holds the imageRef sprite indexed by that draw's first result
        // number.
        for (int i = 0; i < 5; i++)
            Assert.Same(main.abinfo.imageRef[draws[^(i + 2)].Result[0]], main.abinfo.image[i].sprite);
        // Over a 1.1 s wait the countdown drops by one to two, and the shown text changes with it.
        double timer = main.timer;
        string shown = Text("timer");
        Host.Wait(1.1f);
        Assert.InRange(timer - main.timer, 1, 2);
        Assert.NotEqual(shown, Text("timer"));
    }

    [Fact]
    public void BetWithChipsHoldGroupsDoubleUndoCancelAndPreviousBet()
    {
        Enter("7002");
        Host.Click("chip10");
        Host.Click("3");
        Assert.Equal(("9990", "10", "10"), (Text("balance"), Text("money3"), Text("betTotal")));
        // While the pointer is held down, a coin child appears on the cell; releasing after 0.4 s
        // stakes the chip on cell 5.
        var cell = Host.Find("5").GetComponent<buttonHoldATwo2>();
        EventSystem.current.SetSelectedGameObject(cell.gameObject);
        cell.OnPointerDown(new PointerEventData(EventSystem.current));
        Engine.Frame();
        Assert.Contains(cell.transform.Cast<Transform>(), t => t.name == "coin(Clone)");
        Host.Wait(0.4f);
        cell.OnPointerUp(new PointerEventData(EventSystem.current));
        Assert.Equal(("9980", "10"), (Text("balance"), Text("money5")));
        // Odd and even each stake the chip on five cells, 50 apiece here. The balance falls from
        // 9980 to 9880, cell 3 (odd) goes from 10 to 20, and cell 4 (even) gets 10.
        Host.Click("odd");
        Host.Click("even");
        Assert.Equal(("9880", "20", "10"), (Text("balance"), Text("money3"), Text("money4")));
        // Double repeats every stake once: the 120 on the board costs another 120 (9880 to 9760),
        // and the total shows 240.
        Host.Click("double");
        Assert.Equal(("9760", "40", "20", "240"), (Text("balance"), Text("money3"), Text("money4"), Text("betTotal")));
        Host.Click("chip50");
        Host.Click("8");
        Host.Click("undo");
        Assert.Equal(("9780", ""), (Text("balance"), Text("money8")));
        // Key 3 cancels the whole unsaved bet and refunds the balance to 10000.
        Host.Key(KeyCode.Alpha3);
        Assert.Equal(("10000", "", "0"), (Text("balance"), Text("money3"), Text("betTotal")));
        // chip50 is still chosen, so this saves 100 on cell 3. Previous then stakes the same 100
        // again, leaving 10000 - 100 - 100 = 9800.
        Save("3", "3");
        Host.Click("previous");
        Assert.Equal(("9800", "100", "100"), (Text("balance"), Text("money3"), Text("betTotal")));
    }

    [Fact]
    public void SubmitSavesTheTicketAndPrintsItsPdf()
    {
        Enter("7003");
        Host.Click("chip100");
        Host.Click("3");
        Host.Click("7");
        // Key 1 submits the bet as the save button does.
        Host.Key(KeyCode.Alpha1);
        Assert.True(Engine.RunUntil(() => main.saveBet.interactable, 5));
        string ticket = main.ticketNumprint;
        Assert.Equal((ticket, " Your Bet has been Accepted", "0"), (Text("lastTicket"), Text("instructions"), Text("betTotal")));
        // The server holds the ticket as Saved for 200 points (100 each on cells 3 and 7), and the
        // balance carries the debit.
        Assert.Equal(("Saved", 200.0, 9800.0), (Ticket(ticket).State, Ticket(ticket).Points, Server.Balance(id)));
        // The PDF name starts with the ticket number and an opening parenthesis, under the horse
        // print folder.
        Assert.StartsWith(Path.Combine(Application.dataPath, "printHistory", "horse", ticket + "("), main.Print.path);
        string pdf = PdfText(main.Print.path);
        // The spacing inside each expected line must match the printed text exactly.
        foreach (var line in new[] { "Retailer ID  : 7003", "Draw Time :" + Text("nextDraw"), "Ticket Number  : " + ticket,
            "Horse 3                     100", "Horse 7                         100", "Points  : 200" })
            Assert.Contains(line, pdf);
        // The ticket number appears exactly twice in the inflated text.
        Assert.Equal(2, Regex.Matches(pdf, ticket).Count);
    }

    [Fact]
    public void ReprintListsRecentTicketsAndDeleteRefundsTheLast()
    {
        Enter("7004");
        // With no ticket saved yet, delete starts disabled.
        Assert.False(main.deleteButton.interactable);
        Host.Click("chip10");
        string first = Save("1"), second = Save("2");
        // Twelve older ticket files go in beside the two new ones. kept holds the eight newest
        // names, and the test expects both new tickets among them.
        var kept = OlderTickets("horse", 8);
        Host.Click("reprint");
        var rows = main.Print.reprintObj;
        // The reprint list shows exactly the kept files, newest first.
        Assert.Equal(kept, rows.Select(r => r.dataPath));
        // Afterwards the folder holds only those files, so opening the list removes the older
        // ones.
        Assert.Equal(kept.Order(), Directory.GetFiles(Path.GetDirectoryName(kept[0])).Order());
        var row = rows.Single(r => r.textName.text.StartsWith(first));
        Assert.Contains(rows, r => r.textName.text.StartsWith(second) && r.button.interactable);
        // Reprinting the first ticket disables its row.
        Host.Click(row.name);
        Host.Click("reprintPrint");
        Assert.False(row.button.interactable);
        Host.Click("reprintClose");
        // Delete removes only the last saved ticket: 10000 - 10 - 10 + 10 = 9990, and delete is
        // disabled again.
        Host.Click("delete");
        Assert.True(Engine.RunUntil(() => !main.deleteButton.interactable, 5));
        Assert.Equal(("Deleted", 9990.0, "9990"), (Ticket(second).State, Server.Balance(id), Text("balance")));
        // The deleted ticket's PDF stays in the folder, renamed to end with two spaces and
        // deleted.pdf.
        Assert.EndsWith("  deleted.pdf", Directory.GetFiles(Path.GetDirectoryName(main.Print.path), second + "*").Single());
        Host.Click("reprint");
        // A deleted ticket can no longer be reprinted.
        Assert.False(rows.Single(r => r.textName.text.StartsWith(second)).button.interactable);
    }

    [Fact]
    public void DrawRunsTheRaceForTheServersWinnerThenTheWinIsTakenOnce()
    {
        // A window of 18..20 s lets the bet be saved before the draw closes and the race starts.
        Enter("7005", 18, 20);
        Host.Click("chip10");
        // Odd plus even puts 10 on each of the ten cells, 100 in all, so whichever horse wins pays
        // on a stake of 10.
        Save("odd", "even");
        var race = main.racemain;
        // The race runs in the same scene, with the betting ui hidden.
        Assert.True(Engine.RunUntil(() => race.gameObject.activeInHierarchy, 25));
        Assert.False(Host.Find("ui").activeSelf);
        Assert.True(Engine.RunUntil(() => race.horsespeed[0].startRace, 3));
        var follow = race.horsespeed[0].one;
        // Making horse 0 the fastest shows that the follower tracks the leader: after one frame
        // its speed equals the leader's speed plus speedboost.
        race.horsespeed[0].speed = race.horsespeed.Max(h => h.speed) + 1;
        Engine.Frame();
        Assert.Equal(race.horsespeed[0].speed + follow.speedboost, follow.speed); // the camera keeps up with the leader
        // Pushing the following draw 40..90 s out keeps it away while this race plays out.
        CloseIn(40, 90);
        var view = Host.Find("raceCamera").GetComponent<camera>();
        // T, L, O and C switch on the top view, the look-at lock, the other side and the cinematic
        // camera.
        Host.Key(KeyCode.T);
        Host.Key(KeyCode.L);
        Host.Key(KeyCode.O);
        Host.Key(KeyCode.C);
        Assert.True(view.top && view.lockat && view.otherSide && race.cineCamera.activeSelf);
        Assert.True(Engine.RunUntil(() => race.finalObj.activeSelf, 20));
        // The just-closed draw is now second to last. Its first result is the winner the race must
        // show, and horse 0 carries that number.
        int winner = Server.Draws("horse")[^2].Result[0];
        Assert.Equal((winner, winner), (race.winner, race.horsespeed[0].Name));
        Assert.Same(race.ims[winner], race.finalImage.sprite);
        // After the race the scene reloads, giving a new mainLogicATwo2 instance that holds the
        // pending win in remMoney.
        Assert.True(Engine.RunUntil(() => Host.Find("mainLogic").GetComponent<mainLogicATwo2>() is var m && m != main && m.remMoney > 0, 8));
        main = Host.Find("mainLogic").GetComponent<mainLogicATwo2>();
        Assert.Same(main.abinfo.imageRef[winner], main.abinfo.image[0].sprite);
        Host.Click("result");
        // A stake of 10 on the winning cell yields 90 win points.
        Assert.Equal(("Congratulations!!! You Win ", "90"), (Text("instructions"), Text("winAmount")));
        double balance = Server.Balance(id);
        // While every request fails, take leads to scene 9 instead of crediting the win.
        using (new FailingServer())
        {
            Host.Click("take");
            Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().buildIndex == 9, 5));
        }
        Load("horse");
        Assert.True(Engine.RunUntil(() => Host.Find("mainLogic").GetComponent<mainLogicATwo2>() is var m && m.remMoney == 90, 5)); // the win is still there
        main = Host.Find("mainLogic").GetComponent<mainLogicATwo2>();
        // A working take clears remMoney. A second take must credit nothing, so the balance ends
        // exactly 90 higher.
        Host.Click("take");
        Assert.True(Engine.RunUntil(() => main.remMoney == 0, 5));
        Host.Click("take");
        Host.Wait(0.5f);
        Assert.Equal(balance + 90, Server.Balance(id));
    }

    [Fact]
    public void ScanShowsEachTicketStatusAndClaimCreditsOnce()
    {
        Enter("7006");
        var info = main.abinfo;
        // Clears the sprite first, so the wait can only succeed on this scan's result. On failure
        // the message names the ticket and the sprite shown.
        void Scan(string ticket, Sprite shown)
        {
            info.winImage.sprite = null;
            Host.Type("scanField", ticket);
            Host.Key(KeyCode.Return);
            Assert.True(Engine.RunUntil(() => info.winImage.sprite == shown, 5), ticket + " " + info.winImage.sprite);
        }
        Host.Click("chip10");
        // all covers every horse, one stakes cell 0 only, and gone stakes cell 1; gone is saved
        // last, so delete removes it.
        string all = Save("odd", "even"), one = Save("0"), gone = Save("1");
        Host.Click("delete");
        Assert.True(Engine.RunUntil(() => !main.deleteButton.interactable, 5));
        Load("horse"); // a fresh scene knows no ticket length: the scanner's Enter scans
        main = Host.Find("mainLogic").GetComponent<mainLogicATwo2>();
        info = main.abinfo;
        Scan(gone, info.deleted);
        // A number the server never issued.
        Scan("999999999999", info.invalid);
        // Before its draw closes, the ticket is not declared.
        Scan(all, info.notDeclared);
        // Scanned under another retailer's login, the ticket shows the counter sprite; the id is
        // switched back right after.
        loginID.logedId = "7007";
        Scan(all, info.counter);
        loginID.logedId = id;
        // Closes the draw within 1..3 s, then waits for the server to settle all as a win, which
        // it must be since it covers every horse.
        CloseIn(1, 3);
        Assert.True(Engine.RunUntil(() => Ticket(all).Win > 0, 6));
        int winner = Server.Draws("horse").Single(d => d.Id == Ticket(all).DrawId).Result[0];
        // one wins only when horse 0 came first.
        Scan(one, winner == 0 ? main.racemain.ims[0] : info.lost);
        Scan(all, main.racemain.ims[winner]);
        Assert.Equal("Win Points : 90", Text("ticketInfo"));
        double balance = Server.Balance(id);
        // Claim credits the 90 to the balance shown.
        Host.Click("claim");
        Assert.True(Engine.RunUntil(() => Text("balance") == (balance + 90).ToString(), 5));
        // The gifDone event ends the win animation.
        Host.Event("info", "gifDone");
        Assert.False(info.anim.activeSelf);
        // Scanning again reports the earlier claim and clears youWin, and a second claim leaves
        // the balance alone.
        Scan(all, info.alreadyClaimed);
        Assert.False(info.youWin);
        Host.Click("claim");
        Host.Wait(0.5f);
        Assert.Equal(balance + 90, Server.Balance(id));
    }

    [Fact]
    public void OddEvenNeedFiveChipsACellTakesAtMost5000AndALossSaysGameOver()
    {
        Enter("7008");
        Host.Click("chip5000");
        // Odd would need five 5000 chips, 25000 in all, which is more than the 10000 balance, so
        // nothing is staked.
        Host.Click("odd");
        Assert.Equal("10000", Text("balance"));
        Host.Click("3");
        // The second 5000 on cell 3, and then 10 more, are both refused because one cell holds at
        // most 5000.
        Host.Click("3");
        Host.Click("chip10");
        Host.Click("3");
        Assert.Equal(("5000", "5000"), (Text("balance"), Text("money3")));
        // Even with chip10 costs 5 x 10 = 50 and reaches cell 0.
        Host.Click("even");
        Assert.Equal(("4950", "10"), (Text("balance"), Text("money0")));
        // With the bet unsaved, result answers Game Over and zeroes the total.
        Host.Click("result");
        Assert.Equal(("Game Over. Press PreBetOK Button or Make Bet.", "0"), (Text("instructions"), Text("betTotal")));
    }

    [Fact]
    public void BettingLocksAndUnsavedBetsAreCancelledUnder15Seconds()
    {
        // The draw closes 17..19 s after entry, so the lock, which comes with under 15 s left,
        // arrives within a few seconds.
        Enter("7009", 17, 19);
        Host.Click("chip10");
        Host.Click("4");
        Assert.Equal("9990", Text("balance"));
        // On lock, the unsaved stake is refunded and the board is cleared.
        Assert.True(Engine.RunUntil(() => main.instructions.text == "Bet Time Over", 5));
        Assert.Equal(("10000", "", "0"), (Text("balance"), Text("money4"), Text("betTotal")));
        // After the lock, neither a cell click nor key 1 produces a ticket.
        Host.Click("4");
        Host.Key(KeyCode.Alpha1);
        Assert.Equal(("10000", "", null), (Text("balance"), Text("money4"), main.ticketNumprint));
    }

    [Fact]
    public void PauseCancelsTheBetAndResumeRefreshesAndAnUnreachableServerGoesToScene9()
    {
        Enter("7010");
        Host.Click("chip10");
        Host.Click("4");
        // The pause callback is called directly: pausing cancels the unsaved bet and shows the
        // disableAll cover, and resuming hides the cover once the scene has refreshed.
        main.OnApplicationPause(true);
        Assert.Equal(("10000", "", true), (Text("balance"), Text("money4"), main.disableAll.activeSelf));
        main.OnApplicationPause(false);
        Assert.True(Engine.RunUntil(() => !main.disableAll.activeSelf, 5));
        Host.Click("4");
        // While the server answers every request with an error page, both saving and reloading the
        // horse scene lead to scene 9.
        using (new FailingServer())
        {
            Host.Click("save");
            Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().buildIndex == 9, 5));
            Load("horse");
            Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().buildIndex == 9, 5));
        }
        var server = Environment.GetEnvironmentVariable("GAME_SERVER");
        var log = new StringWriter();
        var console = Console.Out;
        try
        {
            // Pointing GAME_SERVER at loopback port 9, where no game server is expected to answer,
            // also leads to scene 9. Console output goes to log meanwhile, and both settings are
            // restored in finally.
            Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:9");
            Console.SetOut(log);
            Load("horse");
            Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().buildIndex == 9, 10));
        }
        finally { Console.SetOut(console); Environment.SetEnvironmentVariable("GAME_SERVER", server); }
        // Scene 9 shows an active object named horse.
        Assert.True(Host.Find("horse").activeInHierarchy);
    }

    /// <summary>
    /// Collects the text of every zlib-compressed stream in the PDF, so tests can search the
    /// printed lines.
    /// </summary>
    static string PdfText(string path)
    {
        var pdf = File.ReadAllBytes(path);
        var text = new StringBuilder();
        // Latin1 maps each byte to one char, so every match index is also a byte offset into pdf.
        // The pattern also matches the tail of endstream; inflating what follows there fails and
        // is skipped.
        foreach (Match m in Regex.Matches(Encoding.Latin1.GetString(pdf), "stream\r?\n"))
            try
            {
                // Inflation starts right after the stream keyword's line end and reads until the
                // compressed data ends.
                using var z = new ZLibStream(new MemoryStream(pdf, m.Index + m.Length, pdf.Length - m.Index - m.Length), CompressionMode.Decompress);
                text.Append(new StreamReader(z, Encoding.Latin1).ReadToEnd());
            }
            catch (InvalidDataException) { }
        return text.ToString();
    }
}
