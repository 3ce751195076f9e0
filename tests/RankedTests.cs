/*
 * Drives the ranked-fight and leaderboard screens through the shared GameTest helpers: each test
 * logs in, issues scripted clicks and taps with Do, and checks on-screen text, Table values and
 * fields of Hero. Ranked fights are entered through RankedFight, which opens the ranked list and
 * taps its first entry, so the fight tests depend on that entry being the fight they expect. The
 * leaderboard tests read rows by the object names held in Rows.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Ranked fights and the leaderboard.
public class RankedTests : GameTest
{
    /// <summary>
    /// The ten leaderboard row object names from top to bottom; the blank-row test walks every one
    /// of them.
    /// </summary>
    static readonly string[] Rows = { "first", "second", "third", "fourth", "fifth", "sixth", "seventh", "eighth", "ninth", "tenth" };

    /// <summary>
    /// Collects the texts at indexes 0, 1 and 2 under one row, which the leaderboard assertions
    /// compare as name, value and prize.
    /// </summary>
    static string[] Row(string row) => Enumerable.Range(0, 3).Select(i => TextOf(row, i)).ToArray();

    /// <summary>
    /// Shared entry path: opens the ranked list, taps its first fight and requires the ranked fight
    /// scene before the caller goes on.
    /// </summary>
    void RankedFight()
    {
        Do("click Ranked_Activated", "tap AvailableFightsViewport_Ranked/0");
        Assert.Equal("FightPageRanked", StandIn.Scene);
    }

    [Fact]
    public void TheRankedListOpensARankedFightForOneEnergy()
    {
        LogIn();
        Do("click Ranked_Activated");
        // The list holds three fights, and the first shows 6, its opponent name and 80 in its
        // three text slots.
        Assert.Equal(3, GameObject.Find("AvailableFightsViewport_Ranked").transform.childCount);
        Assert.Equal(new[] { "6", "Brutus", "80" }, Enumerable.Range(0, 3).Select(i => TextOf("AvailableFightsViewport_Ranked/0", i)));
        RankedFight();
        // After entering, the stored opponent name matches the tapped entry and energy reads 14.
        Assert.Equal(("Brutus", "14"), (Table["mname"], Table["energy"]));
        Assert.Equal(("Hero", "35 / 35", "30 / 30"), (TextOf("Name_p1"), TextOf("Health_p1text"), TextOf("Health_p2text")));
        Assert.True(Hero.Ranked);
    }

    [Fact]
    public void ARankedWinAddsThePointsAndLeavingOpensTheRankedPage()
    {
        // Replaces the opponent's nine stats with zeros and sets index 4 to 1, and the test then
        // expects a single melee click to end the fight in a win.
        Opponent(201).Stats = new double[9];
        Opponent(201).Stats[4] = 1;
        LogIn();
        RankedFight();
        Do("click melee");
        Assert.Equal("9 Points Won", TextOf("Canvas_victory"));
        // Score is checked both as the stored string and on Hero; 49 after 9 points won here and
        // 35 after 5 lost in the surrender test both trace back to 40.
        Assert.Equal(("49", 49.0), (Table["score"], Hero.Score));
        Do("click leavefightaswinner");
        Assert.True(Shown("Canvas_Ranked"));
        Assert.Equal("49", TextOf("Score"));
    }

    [Fact]
    public void ARankedSurrenderTakesPointsOff()
    {
        LogIn();
        RankedFight();
        // Surrender is clicked twice and then melee before the defeat canvas is expected.
        Do("click surrender", "click surrender", "click melee");
        Assert.True(Shown("Canvas_defeat"));
        Assert.Equal("5 Points Lost", TextOf("Canvas_defeat"));
        Assert.Equal(("35", 35.0), (Table["score"], Hero.Score));
        Do("click leavefightasloser");
        Assert.True(Shown("Canvas_Ranked"));
    }

    [Fact]
    public void ARankedFightAllowsOnePotion()
    {
        LogIn();
        RankedFight();
        Assert.Equal("1", TextOf("Potions"));
        Do("click potion");
        // After drinking, the on-screen count drops to 0 while the stored potions and Hero.Potions
        // stay at 1 and potionsranked becomes 0, so the ranked allowance is counted apart from the
        // stock.
        Assert.Equal(("0", "1", 1.0), (TextOf("Potions"), Table["potions"], Hero.Potions));
        // Once the single ranked potion is used, the potion button is no longer interactable.
        Assert.False(GameObject.Find("potionbutton").GetComponent<Button>().interactable);
        Assert.Equal(("35 / 35", "0"), (TextOf("Health_p1text"), Table["potionsranked"]));
    }

    [Fact]
    public void TheLeaderboardShowsTheMonthAndEachBoardTaggingDigitPrizesOnce()
    {
        LogIn();
        Do("click Leaderboard_Activated");
        // The deadline label holds the current month name in upper case, read from the local clock
        // when the test runs.
        Assert.Equal(DateTime.Now.ToString("MMMM").ToUpperInvariant(), TextOf("Leaderboard_Deadline"));
        Assert.Equal("Leaderboard: highest level players", TextOf("Leaderboard Description"));
        Assert.Equal(new[] { "Sly", "8", "50 USD" }, Row("first"));
        Assert.Equal(new[] { "Hero", "5", "10 USD" }, Row("third"));
        Assert.Equal(new[] { "Morgana", "4", "Epic Item" }, Row("fourth"));
        // Rows after the fourth entry stay empty on this board.
        Assert.Equal(new[] { string.Empty, string.Empty, string.Empty }, Row("fifth"));
        Do("click showTopLevelIncreased");
        Assert.Equal(new[] { "Morgana", "3", "50 USD" }, Row("first"));
        Do("click showTopCoins");
        Assert.Equal(new[] { "Sly", "500", "50 USD" }, Row("first"));
        Assert.Equal(new[] { "Morgana", "150", "10 USD" }, Row("third"));
        Do("click showTopCoinsCollected");
        Assert.Equal(new[] { "Sly", "340", "50 USD" }, Row("first"));
        // showTopScore is clicked twice before the first row is checked.
        Do("click showTopScore", "click showTopScore");
        Assert.Equal(new[] { "Sly", "120", "50 USD" }, Row("first"));
        Do("click showTopLevels");
        // On the level board the second-place prize reads 25 USD, between the 50 USD first and the
        // 10 USD third.
        Assert.Equal("25 USD", TextOf("second", 2));
    }

    [Fact]
    public void EveryBoardShowsBeforeTheLeaderboardReplyCame()
    {
        LogIn();
        foreach (string board in new[] { "showTopLevels", "showTopLevelIncreased", "showTopCoins", "showTopCoinsCollected", "showTopScore" })
        {
            Do("click " + board);
            // Before any leaderboard reply, each of the ten rows reads blank on every board.
            Assert.All(Rows, row => Assert.Equal("blank", TextOf(row)));
        }
    }
}
