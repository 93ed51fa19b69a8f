using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using iTextSharp.text.pdf;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// apiMain: the thousand, hockey and future games' countdown, results, saving, printing and delete, through their scenes.
public class ApiMainTests : TestHost
{
    static apiMain Enter(string game, string id, bool awayFromDraw = true)
    {
        Load("login");
        Host.Type("idField", id);
        Host.Click(game);
        var api = Host.Find("api").GetComponent<apiMain>();
        Assert.True(Engine.RunUntil(() => api.results.Count > 0 && api.timer < 900 && (!awayFromDraw || api.timer > 15), 30));
        return api;
    }

    internal static void Save(apiMain api)
    {
        Host.Click("save");
        Assert.True(Engine.RunUntil(() => api.TmainLogic.saveButton.interactable, 10));
    }

    static string Folder(string game) => Path.Combine(Application.dataPath, "printHistory", game);

    static string Pdf(string game, string name) => Directory.GetFiles(Folder(game), name + "*.pdf").Single();

    // the texts written on the ticket, and " Do" where the barcode is placed
    static string PdfText(string path)
    {
        string content = Encoding.Latin1.GetString(new PdfReader(path).GetPageContent(1));
        return string.Join("|", Regex.Matches(content, @"\((.*?)\)\s*Tj|\sDo\s").Select(m => m.Groups[1].Success ? m.Groups[1].Value : "Do"));
    }

    static string[] Named(string game, int[] result) => result.Select((n, g) => "ABC"[g] + Server.Games[game].CellName(n)).ToArray();

    [Fact]
    public void EnterShowsBalanceResultsBySeriesNextDrawAndCountdown()
    {
        Server.Balances["8101"] = 4321;
        var api = Enter("thousand", "8101");
        var draws = Server.Draws("thousand");
        var open = draws.Single(d => d.Id.ToString() == api.currentdrawid);
        Assert.Equal(Named("thousand", draws[draws.IndexOf(open) - 1].Result), api.results);
        Assert.True(Engine.RunUntil(() => Host.Show().Contains("balance: 4321"), 5));
        Assert.Contains("nextDraw: " + open.Time.ToString("h:mm"), Host.Show());
        string countdown = api.timetext.text;
        Host.Wait(1.2f);
        Assert.NotEqual(countdown, api.timetext.text);
        foreach (string result in api.results)
        {
            Host.Click("seriesButtons/" + result[1]);
            string shown = string.Concat(api.resultText.Select(t => t.text));
            Assert.Contains(result, api.resultText[result[2] - '0'].text);
            Assert.All(api.results.Where(r => r[1] != result[1]), r => Assert.DoesNotContain(r, shown));
        }
    }

    [Fact]
    public void SaveForThisDrawAndForAdvanceDrawsPrintsAndDebits()
    {
        var api = Enter("thousand", "8102");
        Host.Type("cell05", "7");
        Host.Type("cell12", "3");
        Save(api);
        string ticket = api.ticketNums.Single();
        string pdf = Pdf("thousand", ticket + "(");
        Assert.EndsWith("(20(.pdf", pdf);
        string text = PdfText(pdf);
        Assert.Contains("15A" + ticket, text);
        Assert.Contains("0005|7|0012|3", text);
        Assert.Contains("Do", text);
        Assert.Equal(20, Server.Tickets().Single(t => t.Number == ticket && t.State == "Saved").Points);
        Assert.Equal(9980, Server.Balance("8102"));
        Assert.Contains("balance: 9980", Host.Show());
        Assert.Empty(api.TmainLogic.betvalue[0]);

        Host.Key(KeyCode.F5);
        var times = api.advancebet.timeParent;
        Host.Click(times.GetChild(0).name);
        Host.Click(times.GetChild(1).name);
        Host.Click("advanceClose");
        Host.Type("cell05", "4");
        Save(api);
        Assert.Equal(2, api.ticketNums.Count);
        pdf = Pdf("thousand", api.ticketNums[0] + "#" + api.ticketNums[1] + "(" + times.GetChild(0).name.Replace(":", "_") + "(16(");
        Assert.Contains("15@" + api.ticketNums[0] + "#" + api.ticketNums[1], PdfText(pdf));
        Assert.All(api.ticketNums, n => Assert.Equal(8, Server.Tickets().Single(t => t.Number == n && t.State == "Saved").Points));
        Assert.Equal(9964, Server.Balance("8102"));
        Assert.Empty(api.advancebet.selectedTimes);
    }

    [Fact]
    public void ReprintARecentTicketAndDeleteTheLastSave()
    {
        var api = Enter("hockey", "8103");
        foreach (string old in Directory.GetFiles(Folder("hockey"), "*.pdf")) File.Delete(old);
        Host.Type("cell05", "4");
        Host.Click("groupB");
        Save(api);
        var saved = api.ticketNums.ToList();
        string pdf = Pdf("hockey", saved[0] + "#" + saved[1]);
        Assert.Equal(9920, Server.Balance("8103"));
        Host.Click("delete");
        Assert.True(Engine.RunUntil(() => !api.TmainLogic.deleteButton.interactable, 5));
        Assert.Equal(10000, Server.Balance("8103"));
        Assert.Contains("balance: 10000", Host.Show());
        Assert.All(saved, n => Assert.Equal("Deleted", Server.Tickets().Single(t => t.Number == n).State));
        Assert.True(File.Exists(pdf.Substring(0, pdf.Length - 4) + "  deleted.pdf"));

        Host.Click("groupB");
        Host.Type("cell07", "2");
        Save(api);
        pdf = Pdf("hockey", api.ticketNums.Single() + "(");
        Assert.True(api.TmainLogic.deleteButton.interactable);
        var kept = OlderTickets("hockey", 8);
        Host.Click("reprint");
        var printer = Host.Find("printer").GetComponent<printThousand>();
        Assert.Equal(kept, printer.reprintObj.Select(r => r.dataPath));
        Assert.Equal(kept.Order(), Directory.GetFiles(Folder("hockey")).Order());
        var row = printer.reprintObj.Single(r => r.dataPath == pdf);
        Assert.True(row.button.interactable);
        Assert.False(printer.reprintObj.Single(r => r.dataPath != null && r.dataPath.Contains("deleted")).button.interactable);
        Host.Click(row.name);
        Assert.Equal(pdf, printer.CurrentDataPath);
        Host.Click("reprintPrint");
        Assert.False(api.TmainLogic.deleteButton.interactable);
    }

    [Fact]
    public void DrawRefreshesTheResultsWhenTheCountdownEnds()
    {
        int interval = Server.DrawInterval;
        Server.DrawInterval = 12;
        try
        {
            var api = Enter("future", "8104", false);
            string drawId = api.currentdrawid;
            Assert.True(Engine.RunUntil(() => api.TmainLogic.touchDisable.activeSelf, 14));
            Assert.True(Engine.RunUntil(() => api.currentdrawid != drawId, 14));
            var closed = Server.Draws("future").Single(d => d.Id.ToString() == drawId);
            Assert.Equal(Named("future", closed.Result), api.results);
            Assert.Contains("result0: " + api.results[0], Host.Show());
            Assert.False(api.TmainLogic.touchDisable.activeSelf);
        }
        finally
        {
            Server.DrawInterval = interval;
        }
    }

    [Fact]
    public void HockeyTicketsLeaveOffAFailedGroupAndTakeMotorPoints()
    {
        var api = Enter("hockey", "8105");
        Server.Balances["8105"] = 100;
        Host.Type("cell05", "4");
        Host.Click("groupB");
        Host.Click("groupC");
        Save(api);
        Assert.Equal(new[] { 2 }, api.notSavedInt);
        string text = PdfText(Pdf("hockey", api.ticketNums[0] + "#" + api.ticketNums[1]));
        Assert.Contains("A-005B", text);
        Assert.Contains("B-005B", text);
        Assert.DoesNotContain("C-", text);
        Assert.Equal(20, Server.Balance("8105"));

        api = Enter("hockey", "8106");
        Host.Click("motorButton");
        foreach (string n in new[] { "motorNumbers/1", "motorNumbers/2", "motorNumbers/3", "allDifferent", "motorStraight", "2005", "generate" }) Host.Click(n);
        Save(api);
        string ticket = api.ticketNums.Single();
        Assert.Contains("Points  : 30", PdfText(Pdf("hockey", ticket + "(")));
        Assert.EndsWith("(30(.pdf", Pdf("hockey", ticket + "("));
        Assert.Equal(30, Server.Tickets().Single(t => t.Number == ticket).Points);
        Assert.Equal(9970, Server.Balance("8106"));
    }

    [Fact]
    public void HockeyFourthAndFifthGroupsTakeBetsAndArePrinted()
    {
        var api = Enter("hockey", "8107");
        Host.Type("cell05", "4");
        Host.Click("groupD");
        Host.Click("groupE");
        Host.Click("frontPair");
        Host.Type("cell12", "2");
        Assert.Equal(new[] { "005B", "12*" }, api.TmainLogic.betvalue[3].Keys);
        Assert.Equal("180", api.TmainLogic.betDoubleText.text);
        Save(api);
        string text = PdfText(Pdf("hockey", api.ticketNums[0] + "#" + api.ticketNums[2]));
        Assert.Contains("D-005B", text);
        Assert.Contains("E-12*", text);
    }

    [Fact]
    public void AFailedTicketNumberGoesToTheConnectionLostScene()
    {
        Enter("thousand", "8108");
        Host.Type("cell05", "7");
        using (new FailingServer())
        {
            Host.Click("save");
            Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().buildIndex == 9, 5));
        }
    }

    [Fact]
    public void AFailedDeleteFreesTheScreen()
    {
        var api = Enter("hockey", "8109");
        Host.Type("cell05", "4");
        Save(api);
        using (new FailingServer())
        {
            Host.Click("delete");
            Assert.True(Engine.RunUntil(() => !api.TmainLogic.touchDisable.activeSelf, 5));
        }
    }
}
