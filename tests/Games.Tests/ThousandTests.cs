/*
 * Each test opens a game through the login screen as retailer 1001. It then types amounts into
 * cells, row and column fields, and clicks set, series, half, group and mode controls. Shown cells
 * and totals are checked against thousandmainLogic.betvalue, a list with one key-to-amount map per
 * group; betvalue[0] is group A and betvalue[4] is group E. The constructor pushes the draw
 * interval to an hour, and the explicit Dispose puts it back. Saved turns the current bets into
 * server tickets and returns their points, which the tests match with betDouble.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

// The number grid of the thousand, future and hockey scenes (ThousandScenes), played through the host as a user does.
public class ThousandTests : TestHost, IDisposable
{
    readonly int interval = Server.DrawInterval;

    public ThousandTests() => Server.DrawInterval = 3600; // no draw (and its lock) while a test plays

    /// <summary>
    /// Re-listing IDisposable maps the interface to this explicit method, which restores the
    /// interval and then calls TestHost's Dispose to reset the engine.
    /// </summary>
    void IDisposable.Dispose()
    {
        Server.DrawInterval = interval;
        Dispose();
    }

    static thousandmainLogic Open(string game)
    {
        Load("login");
        Host.Type("idField", "1001");
        Host.Click(game);
        var logic = Host.Find("logic").GetComponent<thousandmainLogic>();
        // Ready once results have loaded and the money text matches the server balance in default
        // number format.
        Assert.True(Engine.RunUntil(() => logic.apimain.results.Count > 0 && logic.mainmoneyText.text == Server.Balance("1001").ToString(), 10));
        return logic;
    }

    static string Text(string name)
    {
        var go = Host.Find(name);
        // Input fields are read through TMP_InputField, and plain labels fall back to TMP_Text.
        return go.GetComponent<TMP_InputField>()?.text ?? go.GetComponent<TMP_Text>().text;
    }

    static string[] Cells(params string[] names) => names.Select(n => Text("cell" + n)).ToArray();

    [Fact]
    public void CellsRowsColumnsAndFamilyFillTheGrid()
    {
        var logic = Open("thousand");
        // Cell 05 gets 25, row 1 puts 10 in cells 10..19, and column 3 adds 5 to cells 03..93, so
        // cell13 holds 15 while cell94 stays empty. bet is 25 + 10x10 + 5x10 = 175, and betDouble
        // and rowTotal0 show twice that.
        Host.Type("cell05", "25");
        Host.Type("row1", "10");
        Host.Type("col3", "5");
        Assert.Equal(new[] { "25", "10", "15", "5", "" }, Cells("05", "10", "13", "93", "94"));
        Assert.Equal("175", Text("bet"));
        Assert.Equal("350", Text("betDouble"));
        Assert.Equal("350", Text("rowTotal0"));
        // Keys put the shown series before the cell, as in 0005 and 0013.
        Assert.Equal(25, logic.betvalue[0]["0005"]);
        Assert.Equal(15, logic.betvalue[0]["0013"]);

        // Retyping row 1 replaces its share rather than adding to it: cell13 becomes 12 + 5 = 17,
        // and bet becomes 25 + 120 + 50 = 195.
        Host.Type("row1", "12");
        Assert.Equal(new[] { "12", "17" }, Cells("10", "13"));
        Assert.Equal("195", Text("bet"));

        // After F11, typing 9 in cell34 also sets its mirror cell43, replacing the 5 it had from
        // column 3: 195 + 9 + 4 = 208.
        Host.Key(KeyCode.F11);
        Host.Type("cell34", "9");
        Assert.Equal("9", Text("cell43"));
        Assert.Equal("208", Text("bet"));

        // F7 clears the whole grid and every stored bet.
        Host.Key(KeyCode.F7);
        Assert.Equal("0", Text("bet"));
        Assert.All(Cells("05", "13", "34"), Assert.Empty);
        Assert.Empty(logic.betvalue[0]);

        // F2 and F3 set the multiplier label to *1 and *2, and F3 also sets fThree.
        Host.Key(KeyCode.F2);
        Assert.Equal("*1", Text("mult0"));
        Host.Key(KeyCode.F3);
        Assert.Equal("*2", Text("mult0"));
        Assert.True(logic.fThree);
    }

    [Fact]
    public void SeriesSwitchAndSelectionKeepTheirAmounts()
    {
        var logic = Open("thousand");
        Host.Type("cell05", "10");
        // Series 1 shows numbers from 1000 up, with empty cells. Each series keeps its own
        // amounts, so back on series 0, cell05 shows 10 again.
        Host.Click("seriesButtons/1");
        Assert.Equal("1005", Text("num05"));
        Assert.Equal("", Text("cell05"));
        Host.Type("cell05", "20");
        Host.Click("seriesButtons/0");
        Assert.Equal("10", Text("cell05"));
        Assert.Equal("0100-0199", Text("rowRange1"));

        // With series 2 ticked, typing 5 in cell07 also bets 2007, so bet is 10 + 20 + 5 + 5 = 40.
        // Unticking removes 2007 and its 5.
        Host.Click("seriesToggles/2");
        Host.Type("cell07", "5");
        Assert.Equal(5, logic.betvalue[0]["2007"]);
        Assert.Equal("40", Text("bet"));
        Host.Click("seriesToggles/2");
        Assert.False(logic.betvalue[0].ContainsKey("2007"));
        Assert.Equal("35", Text("bet"));

        // allSeries copies the entry into all ten series, giving one key per series ending in 09.
        Host.Click("allSeries");
        Host.Type("cell09", "1");
        Assert.Equal(10, logic.betvalue[0].Keys.Count(k => k.EndsWith("09")));
    }

    [Fact]
    public void SetTogglesAndHalvesSelectSeveralSets()
    {
        var logic = Open("future");
        // Ticking sets A and C makes one entry bet both, 3 each, for a bet of 6.
        Host.Click("setToggles/0");
        Host.Click("setToggles/2");
        Host.Type("cell05", "3");
        Assert.Equal(new[] { "A05", "C05" }, logic.betvalue[0].Keys);
        Assert.Equal("6", Text("bet"));
        // Half toggle 0101 spreads cell07 over ten keys and adds 10. Unticking it clears every
        // bet.
        Host.Click("0101");
        Host.Type("cell07", "1");
        Assert.Equal(10, logic.betvalue[0].Keys.Count(k => k.EndsWith("07")));
        Assert.Equal("16", Text("bet"));
        Host.Click("0101");
        Assert.Empty(logic.betvalue[0]);
        Assert.Equal("0", Text("bet"));
    }

    [Fact]
    public void BetTypesKeepTheirOwnAmounts()
    {
        var logic = Open("hockey");
        // A hockey key is the set digit plus the cell plus B for box, which is the starting type;
        // straight adds no suffix, and a pair key is the cell with *. That gives 005B, 305B, 12*
        // and 305, and the 40 points show as betDouble 400, ten times the sum.
        Host.Type("cell05", "10");
        Host.Click("setButtons/3");
        Assert.Equal("305", Text("num05"));
        Host.Type("cell05", "20");
        Host.Click("frontPair");
        Assert.Equal("05*", Text("num05"));
        Assert.Equal("", Text("cell05"));
        Host.Type("cell12", "7");
        Host.Click("straight");
        Host.Type("cell05", "3");
        Host.Click("box");
        Assert.Equal("20", Text("cell05"));
        Host.Click("frontPair");
        Assert.Equal("7", Text("cell12"));
        Assert.Equal(new[] { "005B", "12*", "305", "305B" }, logic.betvalue[0].Keys);
        Assert.Equal("400", Text("betDouble"));
    }

    [Fact]
    public void ArrowKeysMoveTheFocusAndPageKeysStepTheSets()
    {
        var logic = Open("future");
        Host.Type("cell33", "1");
        // keyboardCon.field tracks the index of the focused input, and inp at that index takes the
        // focus.
        Host.Key(KeyCode.RightArrow);
        Host.Key(KeyCode.DownArrow);
        Assert.Equal(48, logic.keyboardCon.field);
        Assert.True(logic.keyboardCon.inp[48].isFocused);
        Host.Key(KeyCode.UpArrow);
        Host.Key(KeyCode.LeftArrow);
        Assert.Equal(36, logic.keyboardCon.field);

        // PageDown steps the shown set from A to B to C and PageUp steps back; each entry keeps
        // its own set's key.
        Host.Key(KeyCode.PageDown);
        Host.Key(KeyCode.PageDown);
        Assert.Equal("C05", Text("num05"));
        Host.Type("cell05", "4");
        Host.Key(KeyCode.PageUp);
        Assert.Equal("B05", Text("num05"));
        Assert.Equal(new[] { "A33", "C05" }, logic.betvalue[0].Keys);

        // With the timer at 5, the test expects Right arrow to put the focus on field 5 instead of
        // moving on from 36.
        logic.apimain.timer = 5;
        Host.Key(KeyCode.RightArrow);
        Assert.Equal(5, logic.keyboardCon.field);
    }

    [Fact]
    public void MotorModeGeneratesRangesAndNumbers()
    {
        var logic = Open("hockey");
        Host.Click("motorButton");
        // Digits 1, 2 and 3 with allDifferent generate their six orderings.
        foreach (var n in new[] { "1", "2", "3" }) Host.Click("motorNumbers/" + n);
        Host.Click("allDifferent");
        Host.Click("motorStraight");
        Host.Click("motorFront");
        Host.Click("generate");
        Assert.Equal("123,132,213,231,312,321,", Text("motorText0"));
        // Each of the two chosen types counts six numbers at 10 (6x10=60), so betDouble is 120.
        Assert.Equal("6x10=60", Text("motorTotal2"));
        Assert.Equal("120", Text("betDouble"));
        // With 2005 and group E chosen, the generated pairs are stored at 5 each in both group A
        // and group E.
        Host.Click("2005");
        Host.Click("groupE");
        Host.Click("generate");
        Assert.Equal("6x5=30", Text("motorTotal0"));
        Assert.Equal((5, 5), (logic.betvalue[0]["12*"], logic.betvalue[4]["12*"]));
        Host.Click("groupE");

        // Range mode adds single numbers and spans: 456 as a straight, and 100..103 with
        // rangeGroup option 1 as box keys. The list gets one child per entry, five here.
        Host.Click("rangeButton");
        Host.Click("rangeStraight");
        Host.Type("newNum", "456");
        Host.Click("addNumber");
        Host.Type("fromRange", "100");
        Host.Type("toRange", "103");
        Host.Pick("rangeGroup", 1);
        Host.Click("addRange");
        Assert.Equal(new[] { "100B", "101B", "102B", "103B", "456" }, logic.betvalue[0].Keys);
        Assert.Equal("25", Text("betDouble"));
        Assert.Equal(5, Host.Find("rangeList").transform.childCount);

        // Leaving motor mode drops the motor bets in every group.
        Host.Click("rangeBack2");
        Assert.False(logic.motor.activeSelf);
        Assert.Empty(logic.betvalue[0]);
        Assert.Empty(logic.betvalue[4]);
        Assert.Equal("0", Text("betDouble"));
    }

    [Fact]
    public void RowFieldsReachOnlyActiveCellsUpTo999()
    {
        Open("thousand");
        Host.Type("cell20", "1500");
        Assert.Equal("150", Text("cell20"));
        Host.Type("cell21", "990");
        Host.Type("row2", "50");
        Assert.Equal(new[] { "200", "995", "50" }, Cells("20", "21", "22"));
        Host.Click("odd");
        Host.Type("row2", "5");
        Assert.Equal(new[] { "155", "995", "5", "50" }, Cells("20", "21", "22", "23"));
        Assert.Equal("1370", Text("bet"));
    }

    [Fact]
    public void GroupCopiesAddAndRemoveBetsAndTotalsFollow()
    {
        var logic = Open("hockey");
        // Ticking group B copies group A's bets, so two groups of 30 make betDouble 600.
        Host.Type("cell05", "10");
        Host.Type("cell07", "20");
        Host.Click("groupB");
        Assert.Equal(logic.betvalue[0], logic.betvalue[1]);
        Assert.Equal("600", Text("betDouble"));

        // Viewing group B unticks A's toggle, and typing 15 there raises B only: 600 + 5x10 = 650.
        Host.Click("groupButtons/1");
        Assert.False(logic.groupToggle[0].isOn);
        Host.Type("cell05", "15");
        Assert.Equal("650", Text("betDouble"));
        // Ticking A copies the shown 15 into A, so both groups at 35 give 700. Unticking B empties
        // it, back to 350, with rowInts[0] at 35.
        Host.Click("groupA");
        Assert.Equal(15, logic.betvalue[0]["005B"]);
        Assert.Equal("700", Text("betDouble"));
        Host.Click("groupB");
        Assert.Empty(logic.betvalue[1]);
        Assert.Equal("350", Text("betDouble"));
        Assert.Equal(35, logic.rowInts[0]);
        // Back on group A the 15 shows; ticking A again keeps its 20 on cell 07.
        Host.Click("groupButtons/0");
        Assert.Equal("15", Text("cell05"));

        Host.Click("groupA");
        Assert.True(logic.groupToggle[0].isOn);
        Assert.Equal(20, logic.betvalue[0]["007B"]);
    }

    /// <summary>
    /// Saves through ApiMainTests.Save, then sums the server's points over apimain.ticketNums.
    /// </summary>
    static double Saved(thousandmainLogic logic)
    {
        ApiMainTests.Save(logic.apimain);
        return logic.apimain.ticketNums.Sum(n => Server.Tickets().Single(t => t.Number == n).Points);
    }

    [Fact]
    public void ThousandSetAndSeriesUntickKeepTheOtherBets()
    {
        var logic = Open("thousand");
        // Series 3 is shown, and allSeries is ticked then unticked, so entries go to series 3
        // only.
        Host.Click("seriesButtons/3");
        Host.Click("allSeries");
        Host.Click("allSeries");
        Host.Type("cell09", "4");
        // Ticking sets 0 and 5 makes cell22's 6 count twice: 4 + 6 + 6 = 16, betDouble 32.
        // Unticking set 5 leaves 3009 and 3022, a bet of 10, and 20 points saved.
        Host.Click("setToggles/0");
        Host.Click("setToggles/5");
        Host.Type("cell22", "6");
        Assert.Equal("32", Text("betDouble"));
        Host.Click("setToggles/5");
        Assert.Equal(new[] { "3009", "3022" }, logic.betvalue[0].Keys);
        Assert.Equal(new[] { "10", "20" }, new[] { Text("bet"), Text("betDouble") });
        Assert.Equal(20, Saved(logic));
    }

    [Fact]
    public void FutureSetAndSecondHalfUntickKeepTheOtherBets()
    {
        var logic = Open("future");
        // On set C, cell05's 3 is stored as C05. Ticking A and C makes cell11 bet both, and
        // unticking A drops one of those, leaving bet 3 + 2 = 5 and betDouble 10.
        Host.Click("setButtons/2");
        Host.Type("cell05", "3");
        Host.Click("setToggles/0");
        Host.Click("setToggles/2");
        Host.Type("cell11", "2");
        Host.Click("setToggles/0");
        Assert.Equal(new[] { "5", "10", "3", "2" }, new[] { Text("bet"), Text("betDouble"), Text("cell05"), Text("cell11") });
        Host.Key(KeyCode.F7);
        Assert.Equal("0", Text("betDouble"));
        Host.Type("cell05", "2");
        // Ticking half 0102 and then unticking it removes the cell33 entry but leaves C05: bet 2,
        // with 4 points saved.
        Host.Click("0102");
        Host.Type("cell33", "1");
        Host.Click("0102");
        Assert.Equal(new[] { "C05" }, logic.betvalue[0].Keys);
        Assert.Equal(new[] { "2", "4" }, new[] { Text("bet"), Text("betDouble") });
        Assert.Equal(4, Saved(logic));
    }

    [Fact]
    public void HockeyGroupCopyAndUntickWithAPairBet()
    {
        var logic = Open("hockey");
        // Back pair is on for groups A and C, and group B copies them, so a 6 across three groups
        // is 18, betDouble 180. Unticking C leaves 12 and 120, and the saved tickets carry the
        // 120.
        Host.Click("backPair");
        Host.Click("groupC");
        Host.Type("cell34", "6");
        Host.Click("groupB");
        Assert.Equal(new[] { "18", "180" }, new[] { Text("bet"), Text("betDouble") });
        Host.Click("groupC");
        Assert.Empty(logic.betvalue[2]);
        Assert.Equal(new[] { "12", "120" }, new[] { Text("bet"), Text("betDouble") });
        Assert.Equal(120, Saved(logic));
        // After a save, F7 still clears a new entry.
        Host.Type("cell34", "5");
        Host.Key(KeyCode.F7);
        Assert.Equal("0", Text("betDouble"));
    }

    [Fact]
    public void HalfUntickClearsTheShownSetOnlyInItsHalf()
    {
        Open("future");
        // Set 12 lies in the second half: ticking and unticking 0101 keeps its 3, while doing the
        // same on 0102 clears it.
        Host.Click("setButtons/12");
        Host.Type("cell05", "3");
        Host.Click("0101");
        Host.Click("0101");
        Assert.Equal(new[] { "3", "3" }, new[] { Text("cell05"), Text("bet") });
        Host.Click("0102");
        Host.Click("0102");
        Assert.Equal(new[] { "", "0" }, new[] { Text("cell05"), Text("bet") });
    }

    [Fact]
    public void F3RaiseOnASetToggleGoesToThatSetsRow()
    {
        var logic = Open("hockey");
        // With F3 on, ticking set 3 raises its row to the shown 8 instead of adding to it, so both
        // rows hold 8 and bet is 16.
        Host.Key(KeyCode.F3);
        Host.Click("setButtons/3");
        Host.Type("cell05", "2");
        Host.Click("setButtons/0");
        Host.Type("cell05", "8");
        Host.Click("setToggles/3");
        Assert.Equal(new[] { 8, 8 }, new[] { logic.rowInts[0], logic.rowInts[3] });
        Assert.Equal(new[] { "8", "16" }, new[] { Text("rowTotal3"), Text("bet") });
    }
}
