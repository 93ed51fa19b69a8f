/*
 * Drives the card game scene end to end through login, typing, clicks and keys, and checks the
 * screen against the server's draws, tickets and balances. Each test logs in as its own retailer
 * id through Enter, which also moves the open draw's closing time so the countdown and the draw
 * happen when the test needs them. Save, Saved and PickAdvance wrap the save button, the
 * saved-ticket query and the advance-draw panel. Save blocks until the server holds the expected
 * count of saved tickets and the board is free again. Printed and deleted tickets are checked as
 * PDF files whose names carry the ticket number, the draw time and the points.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class CardTests : TestHost
{
    /// <summary>
    /// Folder the tests read ticket PDFs from; a name holds the ticket number, the draw time as
    /// HH_mm and the points, each followed by an opening parenthesis.
    /// </summary>
    static string Pdfs => Path.Combine(Application.dataPath, "printHistory", "card");

    // Logs in as a retailer of its own and opens the card game; the server's open draw closes that many seconds later.
    static mainLogicATwo Enter(string id, int seconds = 60)
    {
        // Moving the last draw's Time sets when the client's countdown ends; with the default 60
        // seconds the timer reads between 50 and 60 at entry.
        Server.Draws("card")[^1].Time = DateTime.Now.AddSeconds(seconds);
        Load("login");
        Host.Type("idField", id);
        Host.Click("card");
        var main = Host.Find("mainLogic").GetComponent<mainLogicATwo>();
        // Entry counts as done only once a draw id is loaded and the balance text equals the
        // server balance with no decimals, such as 10000.
        Assert.True(Engine.RunUntil(() => main.currentdrawid != null && Text("balance") == Server.Balance(id).ToString("f0"), 5));
        Engine.Frame();
        return main;
    }

    static string Text(string name) => Host.Find(name).GetComponent<TMP_Text>().text;
    static TMP_InputField Field(string name) => Host.Find(name).GetComponent<TMP_InputField>();
    /// <summary>
    /// Only tickets still in the Saved state count, so deleted tickets drop out of every count
    /// below.
    /// </summary>
    static GameServer.Ticket[] Saved(string id) => Server.Tickets().Where(t => t.Retailer == id && t.State == "Saved").ToArray();

    static void Save(mainLogicATwo main, string id, int tickets)
    {
        Host.Click("save");
        // Besides the ticket count, this waits for the save button to come back and for the
        // advance picks to be emptied, so the next bet starts on an unlocked board with no advance
        // draws.
        Assert.True(Engine.RunUntil(() => Saved(id).Length == tickets && main.saveBet.interactable && main.advBet.selectedTimes.Count == 0, 5));
    }

    static string[] PickAdvance(mainLogicATwo main, params int[] rows)
    {
        Host.Click("advance");
        // Row names are read by child index before any click; they are the draw times as HH:mm,
        // which the tests compare with ticket times. Clicking a picked row again unpicks it.
        var names = rows.Select(i => main.advBet.timeParent.GetChild(i).name).ToArray();
        foreach (var n in names) Host.Click(n);
        // Closing the panel keeps the picks for the next save.
        Host.Click("advanceClose");
        return names;
    }

    [Fact]
    public void EnterShowsBalanceResultsNextDrawAndCountdownAndClosesBettingAfter2145()
    {
        var main = Enter("5101");
        var draws = Server.Draws("card");
        // Each retailer starts at 10000 on the server.
        Assert.Equal("10000", Text("balance"));
        // The next draw shows as h:mm, while the result strip below uses HH:mm.
        Assert.Equal(draws[^1].Time.ToString("h:mm"), Text("nextDraw"));
        Assert.InRange(TimeSpan.ParseExact(Text("timer"), @"mm\:ss", null).TotalSeconds, 50, 60);
        for (int i = 0; i < 5; i++)
        {
            // Slot i shows draws[^(2 + i)], so slot 0 is the last closed draw and slot 4 the fifth
            // one before the open draw.
            Assert.Same(main.abinfo.imageRef[draws[^(2 + i)].Result[0]], main.abinfo.image[i].sprite);
            Assert.Equal(draws[^(2 + i)].Time.ToString("HH:mm"), Text("lastTime" + i));
        }
        Assert.True(main.saveBet.interactable);

        // 23:00 is after the closing time in the test's name, so the reloaded scene must lock
        // saving.
        draws[^1].Time = DateTime.Today.AddHours(23);
        // The scene is reloaded directly, without the login step that Enter uses.
        UnityEngine.SceneManagement.SceneManager.LoadScene("card");
        Engine.Frame();
        main = Host.Find("mainLogic").GetComponent<mainLogicATwo>();
        Assert.True(Engine.RunUntil(() => main.currentdrawid != null, 5));
        Assert.False(main.saveBet.interactable);
        // Neither the save button nor the F6 key may create a ticket while betting is closed.
        Host.Type("0", "10");
        Host.Click("save");
        Host.Key(KeyCode.F6);
        Engine.Run(0.5f);
        Assert.Empty(Saved("5101"));
    }

    [Fact]
    public void BetInCellsAndRowsMoveWithArrowsUndoCancelRepeatAndLowBalance()
    {
        var main = Enter("5102");
        Host.Type("0", "20");
        Host.Type("1", "30");
        // The stake leaves the shown balance as it is typed, before any save: 10000 - 20 - 30 =
        // 9950.
        Assert.Equal("9950", Text("balance"));
        // Undo takes back only the last typed cell, so its 30 returns: total 20, balance 9980.
        Host.Click("undo");
        Assert.Equal("", Field("1").text);
        Assert.Equal(("20", "9980"), (Text("betTotal"), Text("balance")));

        // From the row0 field, Right then Down must land the focus on cell 5.
        Host.Click("row0");
        Host.Key(KeyCode.RightArrow);
        Host.Key(KeyCode.DownArrow);
        Assert.True(Field("5").isFocused);

        // Cancel and F7 both clear every cell and restore the full 10000.
        Host.Click("cancel");
        Host.Type("2", "10");
        Host.Key(KeyCode.F7);
        Assert.True(main.all.All(c => c.inputField.text == "" && c.Money == 0));
        Assert.Equal("10000", Text("balance"));

        Host.Type("2", "10");
        Host.Type("7", "5");
        // F6 saves like the save button; the two cells make one ticket of 15.
        Host.Key(KeyCode.F6);
        Assert.True(Engine.RunUntil(() => Saved("5102").Length == 1 && main.saveBet.interactable, 5));
        Assert.Equal("", Field("7").text);
        // The unsaved 1 in cell 9 is dropped when the previous bet is recalled: cells 2 and 7 come
        // back as 10 and 5, cell 9 shows 0 and the total is 15.
        Host.Type("9", "1");
        Host.Click("result");
        Host.Click("previous");
        Assert.Equal(("10", "5", "0", "15"), (Field("2").text, Field("7").text, Field("9").text, Text("betTotal")));
        // Bets added on top of a recalled bet count into the same total: 15 + 5 = 20.
        Host.Type("11", "5");
        Assert.Equal("20", Text("betTotal"));

        Host.Click("cancel");
        Host.Type("4", "6000");
        Save(main, "5102", 2);
        // 10000 - 15 for the first ticket - 6000 for this one = 3985.
        Assert.Equal(3985.0, Server.Balance("5102"));
    }

    [Fact]
    public void SaveSendsOneTicketOrOneTicketPerAdvanceDrawAndPrintsEach()
    {
        var main = Enter("5103");
        Host.Type("3", "100");
        Host.Key(KeyCode.F6);
        Assert.True(Engine.RunUntil(() => Saved("5103").Length == 1 && main.saveBet.interactable, 5));
        var one = Saved("5103")[0];
        // The ticket holds the typed points and the open draw's id.
        Assert.Equal((100, Server.Draws("card")[^1].Id), (one.Points, one.DrawId));
        Assert.Single(Directory.GetFiles(Pdfs, one.Number + "(*(100(.pdf"));
        Assert.Equal(one.Number, Text("lastTicket"));

        Host.Type("5", "10");
        // Rows are picked 2 then 1, but the label and the tickets follow row order, with row 1's
        // time first.
        var times = PickAdvance(main, 2, 1);
        Assert.Equal(times[1] + ", " + times[0], Text("advanceTimes"));
        // Three saved tickets in all means the two advance tickets replace a ticket for the open
        // draw rather than adding to it.
        Save(main, "5103", 3);
        var advance = Saved("5103").Where(t => t != one).OrderBy(t => t.Number).ToArray();
        Assert.Equal(new[] { times[1], times[0] }, advance.Select(t => t.At.ToString("HH:mm")));
        foreach (var t in advance) Assert.Single(Directory.GetFiles(Pdfs, t.Number + "(" + t.At.ToString("HH_mm") + "(10(.pdf"));
        // 10000 - 100 - 2 × 10 = 9880, both on screen and on the server.
        Assert.Equal(("9880", 9880.0), (Text("balance"), Server.Balance("5103")));
    }

    [Fact]
    public void ReprintARecentTicketAndDeleteTheLastOrAllAdvanceTickets()
    {
        var main = Enter("5104");
        Host.Type("0", "50");
        Save(main, "5104", 1);
        // ticketNumprint holds the number of the last printed ticket.
        var single = main.ticketNumprint;
        // Deleting the last single ticket refunds its 50 and writes a copy of its PDF whose name
        // ends in "  deleted.pdf".
        Host.Click("delete");
        Assert.True(Engine.RunUntil(() => Host.Find("deleteTicket").activeSelf, 5));
        Assert.Equal(("10000", 10000.0), (Text("balance"), Server.Balance("5104")));
        Assert.Single(Directory.GetFiles(Pdfs, single + "*  deleted.pdf"));
        Host.Click("deleteTicketOk");

        Host.Type("1", "10");
        PickAdvance(main, 0, 1);
        Save(main, "5104", 2);
        // One delete removes both advance tickets of the last save, leaving no Saved ticket and
        // the delete button locked.
        Host.Click("delete");
        Assert.True(Engine.RunUntil(() => Saved("5104").Length == 0 && !main.deleteButton.interactable, 5));
        // One deleted PDF from the single ticket plus one per advance ticket makes 3.
        Assert.Equal(3, Directory.GetFiles(Pdfs, "*  deleted.pdf").Length);
        Assert.Equal(10000.0, Server.Balance("5104"));

        Host.Type("2", "10");
        Save(main, "5104", 1);
        // kept is compared with the reprint list's paths in order and with the folder's files in
        // any order.
        var kept = OlderTickets("card", 10);
        Host.Click("reprint");
        Assert.Equal(kept, main.Print.reprintObj.Select(r => r.dataPath));
        Assert.Equal(kept.Order(), Directory.GetFiles(Pdfs).Order());
        var row = main.Print.reprintObj.First(r => r.textName.text.StartsWith(main.ticketNumprint));
        Assert.True(row.button.interactable);
        // After a reprint, that row and the delete button are locked.
        Host.Click(row.name);
        Host.Click("reprintPrint");
        Assert.False(row.button.interactable);
        Assert.False(main.deleteButton.interactable);

        Host.Type("1", "10");
        PickAdvance(main, 0, 1);
        Save(main, "5104", 3);
        // The advance ticket numbers of the last save are read back, comma separated, from the
        // cardadvBet player pref.
        var advance = PlayerPrefs.GetString("cardadvBet").Split(',');
        Saved("5104").Single(t => t.Number == advance[0]).At = DateTime.Now.AddSeconds(-1); // its draw closes now
        // With the first advance ticket's draw past and the open draw due now, delete should
        // remove only the second advance ticket.
        Server.Draws("card")[^1].Time = DateTime.Now;
        Host.Click("delete");
        Assert.True(Engine.RunUntil(() => !main.touchDisable.activeSelf && !main.deleteButton.interactable, 5));
        // Still saved are the 10 from the earlier single save and advance[0]: 10000 - 10 - 10 =
        // 9980. Only advance[1] gets a deleted PDF.
        Assert.Equal((2, 9980.0), (Saved("5104").Length, Server.Balance("5104")));
        Assert.Equal((0, 1), (Directory.GetFiles(Pdfs, advance[0] + "*deleted.pdf").Length, Directory.GetFiles(Pdfs, advance[1] + "*  deleted.pdf").Length));
    }

    [Fact]
    public void DrawRunsTheHighlightsToTheServersCardAndResultsListTheDay()
    {
        // The open draw closes 3 seconds in, so the blinking result comes within the 20-second
        // wait.
        var main = Enter("5105", 3);
        Assert.True(Engine.RunUntil(() => main.glowImage[main.resultNum].startBlink, 20));
        var draws = Server.Draws("card");
        // After the draw the test expects the closed draw at ^2 holding the card the client drew,
        // so a new open draw follows it in the list.
        Assert.Equal(draws[^2].Result[0], main.resultNum);
        Assert.True(main.buttonHighlights[main.resultNum].gameObject.activeSelf);
        Assert.Same(main.resultIm[main.resultNum], main.resultImage.sprite);
        Assert.Same(main.abinfo.imageRef[main.resultNum], main.abinfo.image[0].sprite);
        // No ticket was saved, so the result shows game over and a win of 0, and delete stays
        // locked.
        Host.Click("result");
        Assert.Equal(("Game Over. Press PreBetOK Button or Make Bet.", "0"), (Text("instructions"), Text("winAmount")));
        Assert.False(main.deleteButton.interactable);

        Host.Click("results");
        // The results list should hold one row per draw of today that has a result, in the
        // server's order, with times as hh:mm tt.
        var today = draws.Where(d => d.Result != null && d.Time.Date == DateTime.Today).ToList();
        Assert.True(Engine.RunUntil(() => main.indiParent.childCount == today.Count, 5));
        var rows = main.indiParent.Cast<Transform>().Select(t => t.GetComponent<indiResultAtwo>()).ToList();
        Assert.Equal(today.Select(d => d.Time.ToString("hh:mm tt")), rows.Select(r => r.nums.text));
        Assert.Equal(today.Select(d => main.abinfo.imageRef[d.Result[0]]), rows.Select(r => r.image.sprite));
    }

    [Fact]
    public void DrawShowsTheWinOfTheLastTicketAndTakeCreditsIt()
    {
        // 17 seconds leave time to bet and save before the draw, which the 35-second wait covers.
        var main = Enter("5109", 17);
        for (int r = 0; r < 4; r++) Host.Type("row" + r, "10");
        Save(main, "5109", 1);
        Assert.True(Engine.RunUntil(() => main.glowImage[main.resultNum].startBlink, 35));
        Host.Click("result");
        Assert.Equal(("Congratulations!!! You Win ", "150", true), (Text("instructions"), Text("winAmount"), main.takeButton.interactable));
        // While the server fails, take leaves for build index 9 and keeps the 150, so the win is
        // still there after reloading.
        using (new FailingServer())
        {
            Host.Click("take");
            Assert.True(Engine.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 9, 5));
            Assert.Equal("150", main.result.text); // not cleared as if taken
        }
        Load("card");
        main = Host.Find("mainLogic").GetComponent<mainLogicATwo>();
        Assert.True(Engine.RunUntil(() => main.remMoney == 150, 5)); // the win is still there
        Host.Click("result");
        string draw = main.currentdrawid;
        // The next draw is set 12 seconds out so that the countdown reaches it within the
        // 20-second wait below.
        Server.Draws("card")[^1].Time = DateTime.Now.AddSeconds(12);
        Host.Click("take");
        // 9990 is 10 below the starting 10000: the 150 win less the four rows' stake.
        Assert.True(Engine.RunUntil(() => Server.Balance("5109") == 9990, 5));
        Assert.True(Engine.RunUntil(() => main.currentdrawid != draw, 20)); // the countdown runs on to the next draw
    }

    [Fact]
    public void ScanShowsTheTicketStatusAndClaimCreditsAWinOnce()
    {
        var main = Enter("5106");
        for (int r = 0; r < 4; r++) Host.Type("row" + r, "10");
        Save(main, "5106", 1);
        string ticket = main.ticketNumprint;
        Engine.Reset(); // a restart: only the scene's length tells when a typed ticket is complete
        main = Enter("5106");
        // Before the draw's time, the scan reports the result as not declared.
        Host.Type("scan", "15C" + ticket);
        Assert.True(Engine.RunUntil(() => Text("scanStatus") == "RESULT NOT DECLARED", 5));

        // Moving the open draw to now closes it, after which the server gives the ticket 150.
        Server.Draws("card")[^1].Time = DateTime.Now;
        Assert.Equal(150, Server.Tickets().Single(t => t.Number == ticket).Win);
        Host.Type("scan", "15C" + ticket);
        Assert.True(Engine.RunUntil(() => Text("scanStatus") == "Win Points : 150", 5));
        Host.Click("claim");
        // A claim credits the win and clears the scan field; a later scan reports it as already
        // claimed, and a second claim pays nothing.
        Assert.True(Engine.RunUntil(() => Text("balance") == "9990" && Field("scan").text == "", 5));

        Host.Type("scan", "15C" + ticket);
        Assert.True(Engine.RunUntil(() => Text("scanStatus").StartsWith("ALREADY CLAIMED"), 5));
        Host.Click("claim");
        Engine.Run(0.5f);
        Assert.Equal(9990.0, Server.Balance("5106"));
    }

    [Fact]
    public void AServerErrorPageEndsTheAdvanceDeleteTheResultsAndTheSaveAsTheirErrorsDo()
    {
        var main = Enter("5110");
        Host.Type("1", "10");
        PickAdvance(main, 0, 1);
        Save(main, "5110", 2);
        using (new FailingServer())
        {
            // While failing, delete must still release the touch blocker, and results must lead to
            // build index 0.
            Host.Click("delete");
            Assert.True(Engine.RunUntil(() => !main.touchDisable.activeSelf, 5));
            Host.Click("results");
            Assert.True(Engine.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 0, 5));
            loginID.networkError = null;
        }
        // The failed delete left both advance tickets saved.
        Assert.Equal(2, Saved("5110").Length);
        main = Enter("5111");
        Host.Type("1", "10");
        using (new FailingServer())
        {
            // A failed save ends on build index 9, unlike the failed results request.
            Host.Click("save");
            Assert.True(Engine.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 9, 5));
        }
    }

    [Fact]
    public void BalanceCheckCountsTheAdvanceDrawsAndTooLittleTimeRefusesThem()
    {
        var main = Enter("5107");
        Host.Type("0", "2000");
        // 2000 on each of six advance draws needs 12000, more than the 10000 balance, so the
        // low-balance panel shows and nothing is saved.
        PickAdvance(main, 0, 1, 2, 3, 4, 5);
        Host.Click("save");
        Assert.True(Host.Find("lowBalance").activeSelf);
        Host.Click("lowBalanceOk");
        // Clicking rows 4 and 5 again unpicks them; four draws at 2000 need 8000, which fits, so
        // four tickets are saved.
        PickAdvance(main, 4, 5);
        Save(main, "5107", 4);
        Assert.Equal(2000, Saved("5107")[0].Points);

        Host.Type("0", "1");
        // 20 draws at 1 point fit the remaining 2000, so here the advance prompt refuses the save;
        // it clears the stake and the picks and saves nothing.
        PickAdvance(main, Enumerable.Range(0, 20).ToArray());
        Host.Click("save");
        Assert.True(Host.Find("advancePrompt").activeSelf);
        Assert.Equal((0f, 0), (main.betMoneyTarget, main.advBet.selectedTimes.Count));
        Assert.Equal(4, Saved("5107").Length);
    }

    [Fact]
    public void RowFieldMovesItsCellsByTheDifferenceAndClearingAFieldTakesItsAmountBack()
    {
        Enter("5108");
        Host.Type("5", "7");
        // A row field adds its change to each of cells 4 to 7: cell 5 goes from 7 to 27, the total
        // to 20+27+20+20 = 87 and the balance to 9913.
        Host.Type("row1", "20");
        Assert.Equal(new[] { "20", "27", "20", "20" }, new[] { "4", "5", "6", "7" }.Select(n => Field(n).text));
        Assert.Equal(("87", "9913"), (Text("betTotal"), Text("balance")));
        // Lowering the row from 20 to 5 takes 15 off each cell, so cell 5 drops to 12.
        Host.Type("row1", "5");
        Assert.Equal(new[] { "5", "12", "5", "5" }, new[] { "4", "5", "6", "7" }.Select(n => Field(n).text));
        Host.Click("5");
        // Emptying cell 5 takes its 12 back: total 5+5+5 = 15, balance 9985.
        Field("5").text = "";
        Assert.Equal(("15", "9985"), (Text("betTotal"), Text("balance")));
        Host.Click("row1");
        // Emptying the row field takes back its 5 from each remaining cell, so the total and
        // balance return to 0 and 10000.
        Field("row1").text = "";
        Assert.Equal(("0", "10000"), (Text("betTotal"), Text("balance")));
        Assert.True(new[] { "4", "5", "6", "7" }.All(n => Field(n).text == ""));
    }
}
