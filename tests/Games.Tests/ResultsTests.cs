/*
 * Checks the results viewer, the report scene and the safe-area panel against the in-process
 * server. Lists compares each tab's rows, formatted as the row shows them, with the server's
 * closed draws of today. Login loads the login scene and presses one button. SaveCardTicket posts
 * a ticket straight to the server so the report has a sale. An erroring or unreachable server
 * sends the scenes back to build index 0 with "Slow Connection Detected", and each test that
 * triggers this resets loginID.networkError afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ResultsTests : TestHost
{
    [Fact]
    public void ResultsViewerListsTheChosenGamesDrawsOfTheDate()
    {
        // The belnorioLeft rows hold every second closed thousand draw (indices 0, 2, 4...), each
        // time preceded by two spaces; the results button opens the viewer.
        Lists("belnorioLeft", () => Closed("thousand").Where((d, i) => i % 2 == 0).Select(d => "  " + Time(d)), r => r.GetComponent<indiResultsSep>().nums[0].text, () => Login("1001", "results"));
        // Tabs 3, 1 and 2 hold card, hockey and football. A card row reads its time, then card
        // with the result number, then its sprite name. Hockey pads the result to four digits and
        // football to two.
        Lists("cardRows", () => Closed("card").Select(d => Time(d) + " card" + d.Result[0]), Card, () => Host.Click("3"));
        Lists("hockeyRows", () => Closed("hockey").Select(d => Time(d) + "      " + d.Result[0].ToString("0000")), One, () => Host.Click("1"));
        Lists("footballRows", () => Closed("football").Select(d => Time(d) + "        " + d.Result[0].ToString("00")), One, () => Host.Click("2"));

        // Picking the first year option leaves the football list empty.
        Host.Pick("year", 0);
        Assert.True(Engine.RunUntil(() => Rows("footballRows").Count == 0, 5));
        Host.Click("exit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void AServerErrorPageOnAnyResultsTabGoesBackToLoginWithTheError()
    {
        foreach (string tab in new[] { "1", "2", "3" })
        {
            Login("1001", "results");
            // Lets the viewer finish loading against the working server, so only the tab click
            // meets the error page.
            Engine.Run(1);
            using (new FailingServer())
            {
                Host.Click(tab);
                Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().buildIndex == 0, 5), "tab " + tab);
            }
            // One more frame lets the login scene show the error. Clearing networkError keeps it
            // out of the next pass.
            Engine.Frame();
            Assert.Equal("Slow Connection Detected", Text("errorText"));
            loginID.networkError = null;
        }
    }

    [Fact]
    public void ReportShowsTodaysCashSummaryAndLedgerAndPrintsThem()
    {
        // A 100-point card ticket sold by 7301 gives the report one sale.
        SaveCardTicket("7301", 100);
        Login("7301", "report");
        // touchDisable covers the screen while report data loads.
        Assert.True(Engine.RunUntil(() => !Host.Find("touchDisable").activeSelf, 10));
        var row = Rows("claimPanelone").Single().GetComponent<claimData>();
        // Commission is 5 percent of sales: 100 sold, 0 won, 5.00 commission and 95.00 net.
        Assert.Equal(new[] { "E", "100", "0", "5.00", "95.00" }, new[] { row.gamename.text, row.qty.text, row.points.text, row.status.text, row.drawpoints.text });
        Assert.Equal(new[] { "100", "0", "5", "95" }, new[] { Text("totalPlay"), Text("totalWin"), Text("totalcomision"), Text("totalOpoint") });
        Assert.Contains("(Total Sale: 100)", Pdf("Ticket.pdf"));

        Host.Click("claim");
        Assert.True(Engine.RunUntil(() => !Host.Find("touchDisable").activeSelf, 10));
        row = Rows("claimPanelTwo").Single().GetComponent<claimData>();
        Assert.Equal(new[] { "E", "100.00", "5.00", "95.00" }, new[] { row.gamename.text, row.qty.text, row.points.text, row.amount.text });
        Assert.Equal(new[] { "100", "5", "95" }, new[] { Text("ledgerPurchase"), Text("ledgercomision"), Text("ledgerAgent") });
        Assert.Contains("(Total Net Points : 95)", Pdf("TicketTwo.pdf"));
        var log = new StringWriter();
        var stdout = Console.Out;
        Console.SetOut(log);
        // Print writes the PDF path and "file found" to the console, and capturing stdout is how
        // the test sees this.
        try { Host.Click("print"); }
        finally { Console.SetOut(stdout); }
        Assert.Contains(Path.Combine(Application.dataPath, "TicketTwo.pdf") + Environment.NewLine + "file found", log.ToString());

        // Month options count from zero. Index 1 gives the day list 29 entries and resets its
        // caption to 1, index 7 gives 31 entries, and index 3 gives 30.
        Host.Pick("month", 1);
        Host.Pick("monthTwo", 7);
        Assert.Equal((29, "1", 31), (Host.Find("day").GetComponent<TMP_Dropdown>().options.Count, Text("dayCaption"), Host.Find("dayTwo").GetComponent<TMP_Dropdown>().options.Count));
        Host.Pick("month", 3);
        Assert.Equal(30, Host.Find("day").GetComponent<TMP_Dropdown>().options.Count);

        Host.Click("passw");
        // The password tab hides the date pickers and the claim tab.
        Assert.True(Host.Find("passwordChange").activeSelf && !Host.Find("dates").activeSelf && !Host.Find("claimTab").activeSelf);
        Host.Click("winticket");
        // The win-ticket and all-ticket toggles swap which header shows.
        Assert.True(Host.Find("winHeader").activeSelf && !Host.Find("allHeader").activeSelf && !Host.Find("allticket").GetComponent<UnityEngine.UI.Toggle>().isOn);
        Host.Click("allticket");
        Assert.True(Host.Find("allHeader").activeSelf && !Host.Find("winHeader").activeSelf);
        Host.Click("close");
        Engine.Frame();
        // Close goes to build index 3.
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void ReportsDatePickersFollowTheirMonth()
    {
        Load("reports");
        var day = Host.Find("day").GetComponent<TMP_Dropdown>();
        var dayTwo = Host.Find("dayTwo").GetComponent<TMP_Dropdown>();
        // Before any pick, the day list has 31 entries.
        Assert.Equal(31, day.options.Count);
        Host.Pick("month", 1);
        Host.Pick("monthTwo", 3);
        Assert.Equal((29, "1", 30, "1"), (day.options.Count, Text("dayCaption"), dayTwo.options.Count, Text("dayTwoCaption")));
        // Each picker follows only its own month: index 11 gives 31 days while the second picker,
        // on index 1, gives 29.
        Host.Pick("month", 11);
        Host.Pick("monthTwo", 1);
        Assert.Equal((31, 29), (day.options.Count, dayTwo.options.Count));
    }

    [Fact]
    public void SafeAreaPanelKeepsInsideTheSafeArea()
    {
        Load("login");
        var panel = Host.Find("safeAreaPanel").GetComponent<RectTransform>();
        Assert.Equal((new Vector2(0, 0), new Vector2(1, 1)), (panel.anchorMin, panel.anchorMax));
        (Screen.width, Screen.height, Screen.safeArea) = (1080, 1920, new Rect(0, 96, 1080, 1728));
        // On a 1920 px screen, a safe area starting 96 px up and 1728 px tall gives anchors of
        // 96/1920 = 0.05 and (96 + 1728)/1920 = 0.95.
        Engine.Frame();
        Assert.Equal((new Vector2(0, 96f / 1920), new Vector2(1, 1824f / 1920)), (panel.anchorMin, panel.anchorMax));
    }

    [Fact]
    public void ReportWithNoSalesShowsNoRowsAndAHostDownGoesBackToLogin()
    {
        Login("7302", "report");
        Assert.True(Engine.RunUntil(() => !Host.Find("touchDisable").activeSelf, 10));
        Assert.Empty(Rows("claimPanelone"));
        // Retailer 7302 sold nothing, so every total and the PDF's sale read 0.
        Assert.Equal(new[] { "0", "0", "0", "0" }, new[] { Text("totalPlay"), Text("totalWin"), Text("totalcomision"), Text("totalOpoint") });
        Assert.Contains("(Total Sale: 0)", Pdf("Ticket.pdf"));

        var server = Environment.GetEnvironmentVariable("GAME_SERVER");
        // A listener on port 0 gets a free loopback port and then stops, so GAME_SERVER points at
        // a port this test has just freed.
        var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        probe.Start();
        Environment.SetEnvironmentVariable("GAME_SERVER", "http://" + probe.LocalEndpoint);
        probe.Stop();
        try
        {
            Login("7302", "report");
            // A refused connection also returns to login with the slow-connection message.
            Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().buildIndex == 0, 5));
        }
        finally { Environment.SetEnvironmentVariable("GAME_SERVER", server); }
        Engine.Frame();
        Assert.Equal("Slow Connection Detected", Text("errorText"));
        loginID.networkError = null;
    }

    static void Login(string id, string button)
    {
        Load("login");
        Host.Type("idField", id);
        Host.Click(button);
    }

    // After open(), the rows list the server's draws of today in order: at least those closed before, and no other.
    static void Lists(string parent, Func<IEnumerable<string>> draws, Func<GameObject, string> row, Action open)
    {
        // Counts the draws closed before the tab opens; the wait then wants at least that many
        // rows, and at least one.
        int before = draws().Count();
        open();
        // draws() is re-read on each poll, and the rows must equal its first rows.Count entries in
        // order. A draw that closes during the wait still passes, while a row out of order, or one
        // with no closed draw, fails.
        Assert.True(Engine.RunUntil(() => { var rows = Rows(parent).Select(row).ToList(); return rows.Count >= Math.Max(before, 1) && rows.SequenceEqual(draws().Take(rows.Count)); }, 5));
    }

    /// <summary>
    /// Only today's draws that have a result count as closed.
    /// </summary>
    static List<GameServer.Draw> Closed(string game) => Server.Draws(game).Where(d => d.Result != null && d.Time.Date == DateTime.Today).ToList();
    /// <summary>
    /// For example, 14:05 prints as 02:05 PM.
    /// </summary>
    static string Time(GameServer.Draw d) => d.Time.ToString("hh:mm tt", CultureInfo.InvariantCulture);
    static List<GameObject> Rows(string parent) => Host.Find(parent).transform.Cast<Transform>().Select(t => t.gameObject).ToList();
    static string One(GameObject row) => row.GetComponent<indiResultsSepOne>().nums.text;
    static string Card(GameObject row) { var c = row.GetComponent<indiResultAtwo>(); return c.nums.text + " " + c.image.sprite.name; }
    static string Text(string name) => Host.Find(name).GetComponent<TMP_Text>().text;
    /// <summary>
    /// Reads the raw content of page 1 as Latin1 text, which is where the total lines appear.
    /// </summary>
    static string Pdf(string file) => Encoding.Latin1.GetString(new iTextSharp.text.pdf.PdfReader(Path.Combine(Application.dataPath, file)).GetPageContent(1));

    // A card ticket sold by this retailer for the open draw or tonight's last, on a cell that never wins (as the card game saves one).
    static void SaveCardTicket(string retailer, int points)
    {
        // The GET issues a ticket number for the retailer. The form then saves it for draws[^1],
        // the newest card draw, with qty equal to points, and the reply must contain the quoted
        // True.
        using var http = new HttpClient { BaseAddress = new Uri(Environment.GetEnvironmentVariable("GAME_SERVER")) };
        // Every request carries a fixed Host header instead of the loopback address.
        http.DefaultRequestHeaders.Host = "game-api.example";
        var issued = JsonDocument.Parse(http.GetStringAsync("/Home/SaveTicket_Generatenew2/?username=" + retailer).Result);
        var form = new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["drawid"] = Server.Draws("card")[^1].Id.ToString(), ["retailerid"] = retailer, ["ticketnumber"] = issued.RootElement.GetProperty("TicketNumber").GetString(),
            ["totalqty"] = points.ToString(), ["totalpoints"] = points.ToString(), ["number"] = "card99,", ["qty"] = points + ",", ["drawtime"] = "23:59",
        });
        Assert.Contains("\"True\"", http.PostAsync("/Home/SaveTicket_advance10/", form).Result.Content.ReadAsStringAsync().Result);
    }
}
