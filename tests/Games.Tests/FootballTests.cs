/*
 * Drives the football game scene through login, chips, typing, clicks, keys and animation events,
 * and checks it against the server's draws, tickets and balances. Enter sets the open draw's time
 * before logging in and waits until the balance and the first split result have arrived.
 * SaveAllRows bets 1 on each of three rows and waits for the 12-character ticket number. Each test
 * uses its own retailer id starting at 10000 points, and printed tickets are checked as PDF files
 * under printHistory/footBall. Several tests run requests inside FailingServer to check where the
 * client ends up after an error.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The football client counts 15 minutes from the server's last draw on its own clock; the tests move the stand-in's
// open draw (its schedule) to when they need the draw, and the client's countdown follows from the server's answer.
public class FootballTests : TestHost
{
    static string data => Application.dataPath;

    static mainLogicATwo3 Enter(string retailer, DateTime nextDraw)
    {
        Server.Games["football"].Open.Time = nextDraw;
        Load("login");
        Host.Type("idField", retailer);
        Host.Click("football");
        var main = Host.Find("footballMain").GetComponent<mainLogicATwo3>();
        // Entry counts as done when the money text equals the server balance without decimals and
        // splitArray has its first entry.
        Assert.True(Engine.RunUntil(() => main.mainMoneyText.text == Server.Balance(retailer).ToString("f0") && main.splitArray[0] != null, 5));
        Engine.Frame();
        return main;
    }

    /// <summary>
    /// The default of 600 seconds is why the timer starts with 09:5.
    /// </summary>
    static mainLogicATwo3 Enter(string retailer, double seconds = 600) => Enter(retailer, DateTime.Now.AddSeconds(seconds));

    /// <summary>
    /// Falls back to an input field's text when the object has no TMP_Text, so cells and labels can
    /// be read alike.
    /// </summary>
    static string Text(string name) => Host.Find(name).GetComponent<TMP_Text>()?.text ?? Host.Find(name).GetComponent<TMP_InputField>().text;

    static string SaveAllRows(mainLogicATwo3 main)
    {
        // With rows of four cells, this puts 1 on all 12 cells, a stake of 12.
        foreach (var row in new[] { "row0", "row1", "row2" }) Host.Type(row, "1");
        Host.Click("save");
        // A finished save shows the 12-character ticket number in lastTransaction.
        Assert.True(Engine.RunUntil(() => main.lastTransaction.text.Length == 12, 5));
        return main.lastTransaction.text;
    }

    [Fact]
    public void EnterShowsBalanceLastResultsNextDrawAndCountdown()
    {
        Enter("6001");
        var draws = Server.Draws("football");
        Assert.Equal("10000", Text("balance"));
        // last0 shows the last closed draw and last4 the fifth one before the open draw, each as
        // HH:mm, two spaces and the result.
        Assert.Equal(draws[^2].Time.ToString("HH:mm") + "  " + draws[^2].Result[0], Text("last0"));
        Assert.Equal(draws[^6].Time.ToString("HH:mm") + "  " + draws[^6].Result[0], Text("last4"));
        Assert.Equal(draws[^1].Time.ToString("h:mm"), Text("nextDraw"));
        Assert.Equal("09:5", Text("timer")[..4]);
        string before = Text("timer");
        // The timer must tick within 1.1 seconds of waiting.
        Host.Wait(1.1f);
        Assert.NotEqual(before, Text("timer"));
    }

    [Fact]
    public void BetWithChipsRowsColoursFamilyUndoCancelAndPreviousBet()
    {
        var main = Enter("6002");
        Host.Click("chip10");
        Host.Click("3");
        Host.Click("3");
        Host.Type("row0", "5");
        Host.Click("colour1");
        // chip10 twice on cell 3 gives 20; row0 at 5 adds 5 to cells 0 to 3; colour1 adds 10 to
        // cells 1, 5 and 9. Total 5+15+5+25+10+10 = 70, balance 9930.
        Assert.Equal(new[] { "5", "15", "5", "25", "", "10", "", "", "", "10", "", "" }, main.all.Select(c => c.inputField.text));
        Assert.Equal(("9930", "70"), (Text("balance"), Text("betTotal")));
        Host.Click("7");
        // Undo removes only the chip just placed on cell 7.
        Host.Click("undo");
        Assert.Equal(("", "9930"), (Text("7"), Text("balance")));
        // Family mode locks every row field; the second click turns it off again.
        Host.Click("family");
        Assert.DoesNotContain(main.multTexts, r => r.tmpIn.interactable);
        Host.Click("family");
        // F7 clears the whole board like cancel.
        Host.Key(KeyCode.F7);
        Assert.True(main.all.All(c => c.inputField.text == "" && c.Money == 0));
        Assert.Equal(("10000", "0"), (Text("balance"), Text("betTotal")));
        Host.Click("chip50");
        Host.Click("2");
        Host.Key(KeyCode.F6);
        Assert.True(Engine.RunUntil(() => main.lastTransaction.text.Length == 12, 5));
        // Previous recalls the saved 50 on cell 2: 10000 - 50 saved - 50 placed again = 9900.
        Host.Click("previous");
        Assert.Equal(("50", "50", "9900"), (Text("2"), Text("betTotal"), Text("balance")));
        Host.Click("chip5");
        // Chips placed after the recall add to it: 50 + 5 = 55.
        Host.Click("4");
        Assert.Equal("55", Text("betTotal"));
    }

    [Fact]
    public void SubmitSavesAndPrintsTicketsReprintsAndDeletes()
    {
        var main = Enter("6003");
        // A click with no chip chosen stakes 5.
        Host.Click("5");
        Host.Key(KeyCode.F6);
        Assert.True(Engine.RunUntil(() => main.lastTransaction.text.Length == 12, 5));
        string first = main.lastTransaction.text;
        var ticket = Server.Tickets().Single(t => t.Number == first);
        Assert.Equal(("Saved", 5.0, 5), (ticket.State, ticket.Points, ticket.Cells.Single().Num));
        // The PDF name is the ticket number, the open draw's time as HH_mm and the points.
        Assert.Equal(data + "/printHistory/footBall/" + first + "(" + Server.Draws("football")[^1].Time.ToString("HH_mm") + "(5(.pdf", main.Print.path);
        Assert.True(File.Exists(main.Print.path));
        Host.Click("reprint");
        Assert.StartsWith(first, Text("reprintText0"));
        Host.Click("reprintRow0");
        // Reprinting a row locks that row and the delete button.
        Host.Click("reprintPrint");
        Assert.Equal((false, false), (Host.Find("reprintRow0").GetComponent<UnityEngine.UI.Button>().interactable, main.deleteButton.interactable));
        Host.Click("reprintClose");

        Host.Click("6");
        Host.Key(KeyCode.F6);
        Assert.True(Engine.RunUntil(() => main.lastTransaction.text != first && main.deleteButton.interactable, 5));
        var second = Server.Tickets().Single(t => t.Number == main.lastTransaction.text);
        string pdf = main.Print.path;
        // Deleting the second 5-point ticket refunds it: 10000 - 5 - 5 + 5 = 9995, and its PDF
        // gets a copy ending in "  deleted.pdf".
        Host.Click("delete");
        Assert.True(Engine.RunUntil(() => second.State == "Deleted" && Text("balance") == "9995", 5));
        Assert.True(File.Exists(pdf[..^4] + "  deleted.pdf"));

        Host.Click("advance");
        // The first advance row is skipped and the next two are clicked; their names are the times
        // compared with the tickets.
        var times = Host.Find("advanceRows").transform.Cast<Transform>().Skip(1).Take(2).Select(t => t.name).ToArray();
        foreach (var time in times) Host.Click(time);
        Host.Click("7");
        Host.Click("save");
        // Three saved tickets: the first one plus one per picked time at 5 each, so 9995 - 10 =
        // 9985.
        Assert.True(Engine.RunUntil(() => Server.Tickets().Count(t => t.Retailer == "6003" && t.State == "Saved") == 3 && main.saveBet.interactable, 5));
        var advance = Server.Tickets().Where(t => t.Retailer == "6003" && t.State == "Saved" && t != ticket).ToList();
        Assert.Equal(times, advance.Select(t => t.At.ToString("HH:mm")));
        Assert.Equal((9985, "9985"), (Server.Balance("6003"), Text("balance")));
        // One delete removes both advance tickets; with the second ticket's file that makes 3
        // deleted PDFs, and the balance returns to 9995.
        Host.Click("delete");
        Assert.True(Engine.RunUntil(() => Directory.GetFiles(data + "/printHistory/footBall", "*deleted.pdf").Length == 3, 5));
        Assert.True(advance.All(t => t.State == "Deleted"));
        Assert.Equal(9995, Server.Balance("6003"));
    }

    [Fact]
    public void DrawKicksTheBallToTheResultHighlightsItAndPaysTheWin()
    {
        // 14 seconds leave time to save before the draw.
        var main = Enter("6004", 14);
        SaveAllRows(main);
        var ball = Host.Find("ball").transform;
        // The draw counts as over when the camera animation runs and the ball sits on its target.
        Assert.True(Engine.RunUntil(() => main.camAnim.state == "camAnim" && (ball.position - ball.GetComponent<ballMove>().target.position).sqrMagnitude < 1e-6, 20));
        var draw = Server.Draws("football")[^2];
        int result = draw.Result[0];
        // The target is the goal object named after the drawn number.
        Assert.Equal(Host.Find("goal" + result).transform, ball.GetComponent<ballMove>().target);
        // The test raises the animresult and winCheck animation events itself.
        Host.Event("footballMain", "animresult");
        Assert.True(Engine.RunUntil(() => main.disableGlowObj.activeSelf, 8));
        // Only the drawn number's highlight is on.
        Assert.Equal(new[] { result }, Enumerable.Range(0, 12).Where(i => main.buttonHighlights[i].gameObject.activeSelf));
        Host.Event("footballMain", "winCheck");
        // The 1 on the drawn cell wins 11; taking it gives 10000 - 12 + 11 = 9999 and resets the
        // shown win to 0.
        Assert.Equal(("Congratulations!!! You Win ", "11"), (Text("instructions"), Text("winAmount")));
        Host.Click("take");
        Assert.True(Engine.RunUntil(() => Server.Balance("6004") == 9999 && Text("winAmount") == "0", 5));
        Host.Click("openResults");
        Assert.True(Engine.RunUntil(() => main.indiParent.childCount > 0, 5));
        var rows = main.indiParent.Cast<Transform>().Select(t => t.GetComponent<indiResultsSepOne>().nums.text);
        // A results row is the time as hh:mm tt, eight spaces, and the number with two digits.
        Assert.Contains(draw.Time.ToString("hh:mm tt", CultureInfo.InvariantCulture) + "        " + result.ToString("00"), rows);
    }

    [Fact]
    public void ScanShowsTheTicketStatusAndClaimCreditsAWinOnce()
    {
        var main = Enter("6005");
        string number = SaveAllRows(main);
        Engine.Reset(); // a restart: only the scene's length tells when a typed ticket is complete
        Enter("6005");
        Host.Type("scanField", "15F" + number);
        Assert.True(Engine.RunUntil(() => Text("scanResult") == "RESULT NOT DECLARED", 5));
        // With the draw due now, delete leaves the scanned ticket saved, opens no prompt and
        // writes no deleted PDF.
        Server.Games["football"].Open.Time = DateTime.Now;
        Host.Click("delete");
        Engine.Run(0.5f);
        Assert.Equal(("Saved", false), (Server.Tickets().Single(t => t.Number == number).State, Host.Find("deletePrompt").activeSelf));
        Assert.Empty(Directory.GetFiles(data + "/printHistory/footBall", "*deleted.pdf"));
        Host.Type("scanField", "15F" + number);
        // After the draw the scan shows the win of 11, and claim credits it, giving 9999.
        Assert.True(Engine.RunUntil(() => Text("scanResult") == "YOU WIN  Win Points : 11", 5));
        Host.Click("claim");
        Assert.True(Engine.RunUntil(() => Text("balance") == "9999", 5));
        // A second claim and a new scan pay nothing more and report the ticket as already claimed.
        Host.Click("claim");
        Host.Type("scanField", "15F" + number);
        Assert.True(Engine.RunUntil(() => Text("scanResult") == "ALREADY CLAIMED", 5));
        Assert.Equal(9999, Server.Balance("6005"));
    }

    [Fact]
    public void ColourUndoTakesBackExactlyThatGroup()
    {
        var main = Enter("6006");
        Host.Click("chip10");
        Host.Click("1");
        Host.Click("colour1");
        Host.Click("2");
        Host.Click("colour2");
        Host.Click("undo");
        // The first undo takes back the whole colour2 group but keeps cell 2's own 10 and the
        // colour1 cells 1, 5 and 9: 20+10+10+10 = 50, balance 9950.
        Assert.Equal(new[] { "", "20", "10", "", "", "10", "", "", "", "10", "", "" }, main.all.Select(c => c.inputField.text));
        Assert.Equal(("9950", "50"), (Text("balance"), Text("betTotal")));
        Host.Click("undo");
        Assert.Equal(("9950", "20"), (Text("balance"), Text("1")));
    }

    [Fact]
    public void AdvanceCheckRefusesWhenTooLittleTimeIsLeftAndBettingClosesAfter2145()
    {
        // 20 seconds are too few for the first four advance draws, so save shows the prompt,
        // clears cell 7, restores 10000 and saves no ticket.
        var main = Enter("6007", 20);
        Host.Click("7");
        Host.Click("advance");
        foreach (var row in Host.Find("advanceRows").transform.Cast<Transform>().Take(4).ToList()) Host.Click(row.name);
        Host.Click("save");
        Assert.True(main.advancePrompt.activeSelf);
        Assert.Equal(("", "10000"), (Text("7"), Text("balance")));
        Assert.DoesNotContain(Server.Tickets(), t => t.Retailer == "6007" && t.State == "Saved");

        // A draw at 22:00 falls after the closing time in the test's name; after a tick the timer
        // reads 05:00 and save is locked.
        main = Enter("6007", DateTime.Today.AddHours(22));
        Host.Wait(1.1f);
        Assert.Equal(("05:00", false), (Text("timer"), main.saveBet.interactable));
    }

    /// <summary>
    /// The login scene has build index 0, and the error text is looked for in the text Host.Show
    /// returns.
    /// </summary>
    static bool OnLoginWithError() => SceneManager.GetActiveScene().buildIndex == 0 && Host.Show().Contains("errorText: Slow Connection Detected");

    [Fact]
    public void AnErrorPageOnSaveOrTakeLeadsToTheLoginScreen()
    {
        Enter("6008");
        Host.Click("5");
        using (new FailingServer())
        {
            // A failed save ends on the login screen with the error text.
            Host.Key(KeyCode.F6);
            Assert.True(Engine.RunUntil(OnLoginWithError, 5));
        }
        // This ticket, with 1 on every cell, wins 11 once the draw closes.
        SaveAllRows(Enter("6008"));
        Server.Games["football"].Open.Time = DateTime.Now;
        Server.Draws("football"); // the draw closes: the ticket wins 11
        var main = Enter("6008");
        Host.Event("footballMain", "winCheck");
        Assert.Equal("11", Text("winAmount"));
        using (new FailingServer())
        {
            Host.Click("take");
            // Waiting ends either on the login error or on a cleared win, and the scene check then
            // requires the login screen.
            Assert.True(Engine.RunUntil(() => OnLoginWithError() || main.result.text == "0", 5));
            Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        }
    }

    [Fact]
    public void AnErrorPageWhileDeletingAdvanceTicketsFreesTheBoard()
    {
        var main = Enter("6009");
        Host.Click("advance");
        foreach (var row in Host.Find("advanceRows").transform.Cast<Transform>().Skip(1).Take(2).ToList()) Host.Click(row.name);
        Host.Click("7");
        Host.Click("save");
        // Two advance tickets of 5 on cell 7 are saved; while failing, delete must still release
        // the touch blocker.
        Assert.True(Engine.RunUntil(() => Server.Tickets().Count(t => t.Retailer == "6009" && t.State == "Saved") == 2 && main.saveBet.interactable, 5));
        using (new FailingServer())
        {
            Host.Click("delete");
            Assert.True(Engine.RunUntil(() => !main.touchDisable.activeSelf, 5));
        }
    }

    [Fact]
    public void ARefusedTicketLeavesSaveAndTheBoardFree()
    {
        var main = Enter("6010");
        Server.Balances["6010"] = 1; // spent at another terminal
        Host.Click("5");
        Host.Key(KeyCode.F6);
        // When the server refuses the ticket, the label says so, save stays enabled and the board
        // unlocked; F7 then clears the cell, and the shown balance returns to 10000.
        Assert.True(Engine.RunUntil(() => main.lastTransaction.text == "Ticket Not Saved", 5));
        Assert.Equal((true, false), (main.saveBet.interactable, main.touchDisable.activeSelf));
        Host.Key(KeyCode.F7);
        Assert.Equal(("", "10000"), (Text("5"), Text("balance")));
    }
}
