/*
 * Drives the arena through typed commands against a served world and checks both the screen and
 * the server's fighter records. Most tests first change an opponent's stats or the hero's energy
 * on the server, then log in, open a fight through FightRow and act with melee, magic, potion or
 * surrender. The tests pair fighters 101, 102 and 103 with the first three rows.
 */
using System;
using System.Linq;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The arena: the fight list, fighting a target, the fight scene, revenge and the rewarded video.
public class ArenaTests : GameTest
{
    // Rows follow the world's order: goblin, skeleton, dragon (rare), Brutus, Morgana, Sly.
    const int Goblin = 0, Skeleton = 1, Dragon = 2, Brutus = 3;

    /// <summary>
    /// Reads whether a button accepts clicks, used to check that actions are locked after a defeat
    /// or once the potions run out.
    /// </summary>
    static bool Pressable(string button) => GameObject.Find(button).GetComponent<Button>().interactable;
    /// <summary>
    /// Collects the combat log's non-empty lines in order, so in the melee test index 0 is the
    /// hero's action, 1 the counter and 3 the regeneration; empty Text children are dropped so they
    /// cannot shift these indices.
    /// </summary>
    static string[] CombatLines => GameObject.Find("Content").GetComponentsInChildren<Text>().Select(t => t.text).Where(t => t.Length > 0).ToArray();

    void FightRow(int row)
    {
        // Opens the arena and taps the row by its child index under the list, which is what the
        // row constants above hold.
        Do("click Arena_Activated", "tap AvailableFightsViewport/" + row);
        // Every caller relies on landing in the fight scene, so a refused fight fails here rather
        // than at a later step.
        Assert.Equal("FightPage", StandIn.Scene);
    }

    // One hit of 10 melee or 6 magic ends it.
    Fighter Weak(int id)
    {
        Fighter f = Opponent(id);
        // The array holds one entry per stat in the sheet's order, Strength through Resistance.
        f.Level = 1;
        f.Stats = new double[] { 0, 0, 0, 0, 0, 0, 0, 0, 0 };
        return f;
    }

    [Fact]
    public void TheArenaListsTheFightsWithTheRareMarker()
    {
        LogIn();
        Do("click Arena_Activated", "click Arena_Activated");
        Assert.Equal(6, GameObject.Find("AvailableFightsViewport").transform.childCount);
        // Row 0 reads level, name and coin reward; the 8 is the amount a win against it pays in
        // the win test.
        Assert.Equal(new[] { "2", "Monster", "8" }, Enumerable.Range(0, 3).Select(i => TextOf("AvailableFightsViewport/0", i)));
        Assert.Equal(new[] { "6", "Brutus", "30" }, Enumerable.Range(0, 3).Select(i => TextOf("AvailableFightsViewport/3", i)));
        // Only the rare row shows its Rare text, switched by the Text's enabled flag rather than
        // by removing the object.
        Assert.True(GameObject.Find("AvailableFightsViewport/2/Rare").GetComponent<Text>().enabled);
        Assert.False(GameObject.Find("AvailableFightsViewport/0/Rare").GetComponent<Text>().enabled);
        Assert.Equal("120", TextOf("CoinsInArena"));
        Assert.False(Shown("Canvas_noenergy"));
    }

    [Fact]
    public void TappingAFightSpendsEnergyAndOpensTheFight()
    {
        LogIn();
        FightRow(Brutus);
        // Energy falls from 15 on arrival to 14, so a fight costs one point; the server stores the
        // same value and records an open fight id.
        Assert.Equal(("Brutus", "male2", "14"), (Table["mname"], Table["mcharacter"], Table["energy"]));
        Assert.Equal(14, Hero.Energy);
        Assert.NotEqual(0, Hero.FightId);
    }

    [Fact]
    public void WithoutEnergyNoFightStarts()
    {
        LogIn();
        Hero.Energy = 0;
        Do("click Arena_Activated", "tap AvailableFightsViewport/0");
        Assert.Equal("Main", StandIn.Scene);
        Assert.Equal("0", Table["energy"]);
        Assert.True(Shown("Canvas_Arena") && Shown("Canvas_noenergy"));
        // Switching pages and tapping again still shows the popup, so a page change does not
        // dismiss it.
        Do("click Character_Activated", "tap AvailableFightsViewport/0");
        Assert.True(Shown("Canvas_noenergy"));
        Assert.Equal(0, Hero.FightId);
        // Raising the client's own energy entry does not let a revenge fight start; the server's
        // zero decides, and the entry reads 0 again.
        Table["energy"] = "1";
        Do("click Character_Activated", "click OnClick_Defense1");
        Assert.True(Shown("Canvas_noenergy"));
        Assert.Equal(("Main", "0"), (StandIn.Scene, Table["energy"]));
    }

    [Fact]
    public void AWatchedVideoGivesTenEnergy()
    {
        Hero.Energy = 0;
        // A last login of now keeps the daily reward from opening on arrival, leaving the
        // no-energy popup in front.
        Hero.LastLogin = DateTime.Now;
        LogIn();
        Do("click watchadvert");
        Assert.Equal(("10", "10"), (TextOf("Energy"), TextOf("Energyranked")));
        Assert.False(Shown("Canvas_noenergy"));
        Assert.Equal(10, Hero.Energy);
        // A second video click leaves energy at 10 rather than adding another ten.
        Do("click Character_Activated", "click watchadvert");
        Assert.Equal(10, Hero.Energy);
    }

    [Theory]
    [InlineData(1, "Brutus", "male2", "2026-12-13 18:40")]
    [InlineData(2, "Sly", "male3", "2026-12-12 09:05")]
    public void RevengeFightsTheDefenceWithItsPortraitAndKeepsItsDate(int defence, string name, string portrait, string date)
    {
        LogIn();
        Do("click OnClick_Defense" + defence);
        Assert.Equal("FightPage", StandIn.Scene);
        Assert.Equal((name, portrait), (Table["mname"], Table["mcharacter"]));
        Assert.Equal("Images/" + portrait, GameObject.Find("Character_Image_Opponent_Sheet").GetComponent<Image>().sprite.name);
        // The defence's date is kept in the table under result for the first defence and result2
        // for the second.
        Assert.Equal(date, Table[defence == 1 ? "result" : "result2"]);
        Do("click surrender", "click leavefightasloser");
        Assert.Equal(date, TextOf("Defense" + defence, 2));
        // Even a surrendered revenge writes the date back into the defence row and disables its
        // button, so the click below keeps the player in Main.
        Assert.False(GameObject.Find("Defense" + defence).GetComponentInChildren<Button>().interactable);
        Do("click OnClick_Defense" + defence);
        Assert.Equal("Main", StandIn.Scene);
    }

    [Fact]
    public void TheFightStartsWithBothFightersAndTheirHealth()
    {
        LogIn();
        FightRow(Goblin);
        Assert.Equal(("Hero", "35 / 35", "2"), (TextOf("Name_p1"), TextOf("Health_p1text"), TextOf("Potions")));
        Assert.Equal(("goblin", "35 / 35"), (TextOf("Name_p2"), TextOf("Health_p2text")));
        // At full health the opponent's bar is 400 units wide.
        Assert.Equal(400f, GameObject.Find("Health_p2").GetComponent<RectTransform>().sizeDelta.x);
        Assert.True(Pressable("potionbutton"));
        Do("click toggleStatsp1", "click toggleStatsp2");
        Assert.True(Shown("Canvas_Character1") && Shown("Canvas_Character2"));
    }

    [Fact]
    public void MeleeAndMagicHitByTheirFormulasAndTheOpponentCounters()
    {
        // By the sheet's order the goblin gets Strength 3, Stamina 20, Regen 1 and Armor 2; the
        // Regen shows as the 1 in the fourth line.
        Opponent(101).Stats = new double[] { 3, 0, 0, 0, 20, 1, 0, 2, 0 };
        // The skeleton gets Intellect 2, Stamina 20 and Resistance 1, and its answer to magic is
        // expected to be a magic counter.
        Opponent(102).Stats = new double[] { 0, 0, 2, 0, 20, 0, 0, 0, 1 };
        LogIn();
        FightRow(Goblin);
        Do("click melee");
        // A hit may or may not be critical, so each line is matched against both forms: 7 or 17
        // for the hero's melee, 6 or 12 for the counter.
        Assert.Contains(CombatLines[0], new[] { "<color=#0000FFFF>Your melee strike hits for <b>7</b></color>", "<color=#0000FFFF>Your melee strike <b>critically</b> hits for <b>17</b></color>" });
        Assert.Contains(CombatLines[1], new[] { "<color=#FF0000FF>Monster's melee counter hits for <b>6</b></color>", "<color=#FF0000FF>Monster's melee counter <b>criticaly</b> hits for <b>12</b></color>" });
        Assert.Equal("<color=#08A302FF>Monster regenerates <b>1</b></color>", CombatLines[3]);
        Assert.True(Pressable("meleebutton") && Pressable("magicbutton"));
        // Leaving as loser mid-fight returns to the arena, so the next row can be opened.
        Do("click leavefightasloser");
        FightRow(Skeleton);
        Do("click magic");
        Assert.Contains(CombatLines[0], new[] { "<color=#0000FFFF>Your magic attack hits for <b>4</b></color>", "<color=#0000FFFF>Your magic attack <b>critically</b> hits for <b>10</b></color>" });
        Assert.Contains("'s magic counter", CombatLines[1]);
    }

    [Fact]
    public void APotionHealsToFullAndTheLastOneDisablesTheButton()
    {
        // Strength 3 lets the counter hurt the hero, while Stamina 50 and Armor 5 keep the goblin
        // standing, so a potion has damage to heal.
        Opponent(101).Stats = new double[] { 3, 0, 0, 0, 50, 0, 0, 5, 0 };
        LogIn();
        FightRow(Goblin);
        Do("click melee");
        Assert.NotEqual("35 / 35", TextOf("Health_p1text"));
        Do("click potion");
        // The potion restores the full 35 and the count falls from 2 to 1.
        Assert.Equal(("35 / 35", "1"), (TextOf("Health_p1text"), TextOf("Potions")));
        Do("click potion");
        Assert.Equal("0", TextOf("Potions"));
        Assert.False(Pressable("potionbutton"));
        Assert.Equal(0, Hero.Potions);
    }

    [Fact]
    public void SurrenderOrALossShowsTheDefeatAndLeavingOpensTheArena()
    {
        // Strength 100 makes one counter take the hero from 35 to 0.
        Opponent(101).Stats = new double[] { 100, 0, 0, 0, 50, 0, 0, 0, 0 };
        LogIn();
        FightRow(Goblin);
        Do("click surrender");
        Assert.True(Shown("Canvas_defeat"));
        // After a defeat all three fight buttons are locked and the server clears the fight id to
        // 0.
        Assert.False(Pressable("meleebutton") || Pressable("magicbutton") || Pressable("surrenderbutton"));
        Assert.Equal(0, Hero.FightId);
        Do("click leavefightasloser");
        Assert.True(Shown("Canvas_Arena"));
        FightRow(Goblin);
        Do("click melee");
        Assert.Equal("0 / 35", TextOf("Health_p1text"));
        Assert.True(Shown("Canvas_defeat"));
        Assert.False(Pressable("meleebutton"));
        Assert.Equal(0, Hero.FightId);
    }

    [Fact]
    public void AWinPaysTheCoinsAndLeavingKeepsThem()
    {
        Weak(101);
        LogIn();
        FightRow(Goblin);
        Do("click melee");
        Assert.True(Shown("Canvas_victory"));
        Assert.Equal("8 Coins Won", TextOf("Canvas_victory"));
        // The 120 starting coins plus the row's 8 make 128, stored on the server before the player
        // leaves.
        Assert.Equal(128, Hero.Coins);
        Do("click leavefightaswinner");
        Assert.Equal("Main", StandIn.Scene);
        Assert.True(Shown("Canvas_Arena"));
        Assert.Equal("128", TextOf("Coins"));
    }

    [Theory]
    [InlineData("leavefightaswinner", 150, true)]
    [InlineData("leavefightaswinnerwithitem", 120, false)]
    public void ARareWinOffersTheItemOrItsCoins(string leave, double coins, bool cashed)
    {
        // With Rare set to 3 the win offers an item, and while it is held the table keeps 3 in
        // inventory4itemrare.
        Weak(103).Rare = 3;
        LogIn();
        FightRow(Dragon);
        Do("click melee");
        Assert.True(Shown("Canvas_RareItem") && Shown("Canvas_victory"));
        Assert.Equal("30 Coins", TextOf("Canvas_RareItem", 1));
        // The item goes into inventory4, the first free slot, since the hero already holds items
        // in the first three.
        Assert.Equal("inventory4", Table["currentitem"]);
        Do("click showitemstats");
        Assert.True(Shown("Canvas_ItemStats"));
        Assert.Equal(Table["inventory4stat1"], TextOf("Canvas_ItemStats"));
        Do("click closeitemstats", "click " + leave);
        Assert.False(Shown("Canvas_ItemStats"));
        Assert.True(Shown("Canvas_Arena"));
        // Cashing adds 30 coins, 120 to 150, and empties slot index 3 and its rare entry; taking
        // the item keeps 120 and the slot filled.
        Assert.Equal(coins.ToString(), TextOf("Coins"));
        Assert.Equal((coins, cashed), (Hero.Coins, Hero.Slots[3].Empty));
        Assert.Equal(cashed ? "0" : "3", Table["inventory4itemrare"]);
    }
}
