/*
 * Checks the main menu after login: the sheet and defences on arrival, switching pages, spending
 * and saving attribute points, levelling, renaming, a new player's setup, the level-10 bonus and
 * the updates panel. The hero arrives at level 5 with 120 coins, 15 energy and 6 unspent points.
 * Tests change the hero on the server before LogIn when a case needs it, and Restart followed by
 * LogIn shows what the server kept.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The main menu: the character sheet on arrival, the pages, attribute points, levels, names,
// the new player, the level-10 bonus and the updates.
public class MainMenuTests : GameTest
{
    /// <summary>
    /// Each page has a Name_Activated button and a Canvas_Name canvas.
    /// </summary>
    static readonly string[] Pages = { "Character", "Equipment", "Money", "Arena", "Ranked", "Shop", "Leaderboard" };
    /// <summary>
    /// The nine stats in sheet order, also the order of Hero.Stats, which puts Focus at index 3.
    /// </summary>
    static readonly string[] Stats = { "Strength", "Dexterity", "Intellect", "Focus", "Stamina", "Regen", "Agility", "Armor", "Resistance" };

    static Button ButtonOf(string obj) => GameObject.Find(obj).GetComponentInChildren<Button>();
    static string SpriteOf(string obj) => GameObject.Find(obj).GetComponent<Image>().sprite.name;

    [Fact]
    public void ArrivalShowsTheSheetTheDefencesTheShopAndTheDailyPopups()
    {
        LogIn();
        // These sum to 16, which with the 6 points left explains the 17 after one upgrade.
        Assert.Equal(new[] { "5", "2", "3", "1", "5", "0", "0", "0", "0" }, Stats.Select(s => TextOf(s)));
        Assert.Equal("6", TextOf("PointsLeft"));
        // Reaching level 6 from level 5 costs 19 coins.
        Assert.Equal("19", TextOf("CoinsNeeded"));
        Assert.Equal("5", TextOf("Level"));
        Assert.Equal("120", TextOf("Coins"));
        Assert.Equal("15", TextOf("Energy"));
        Assert.Equal("40", TextOf("Score"));
        Assert.Equal("2", TextOf("PotionsInShop"));
        // Only stats with an equipment bonus show one: Stamina has the Chest's +2, Strength shows
        // nothing.
        Assert.Equal("+2", TextOf("equippedStamina"));
        Assert.Equal(string.Empty, TextOf("equippedStrength"));
        // The first defence row's five texts are checked in order, ending with the Revenge label
        // on its enabled button.
        Assert.Equal(new[] { "Brutus", "6", "2026-12-13 18:40", "12", "Revenge" }, Enumerable.Range(0, 5).Select(i => TextOf("Defense1", i)));
        Assert.True(ButtonOf("Defense1").interactable);
        Assert.Equal(Table["randomwhitestat1"], TextOf("RandomWhite"));
        Assert.Equal(Table["randomgreenvalue2"], TextOf("RandomGreen", 3));
        Assert.Equal("Images/male1", SpriteOf("Character_Image_Ranked_Sheet"));
        Assert.StartsWith("Version 1.0", GameObject.Find("updates").GetComponent<Text>().text);
        Assert.True(Shown("Canvas_Updates"));
        Assert.True(Shown("Canvas_Character"));
        // The daily reward greets the hero here, unlike the no-energy test, where the last login
        // is set to now.
        Assert.True(Shown("Canvas_DailyReward"));
        Assert.StartsWith("Welcome back Hero", TextOf("Canvas_DailyReward"));
        Assert.False(Shown("Canvas_NewPlayer"));
        Assert.False(Shown("Canvas_noenergy"));
    }

    [Fact]
    public void WithNoEnergyTheNoEnergyPopupStaysOpenWithItsVideoButtons()
    {
        // Zero energy with a last login of now opens the no-energy popup instead of the daily
        // reward.
        Hero.Energy = 0;
        Hero.LastLogin = DateTime.Now;
        LogIn();
        Assert.True(Shown("Canvas_noenergy"));
        Assert.False(Shown("Canvas_DailyReward"));
        Assert.True(GameObject.Find("rewardedVideo").GetComponent<Button>().interactable);
    }

    [Fact]
    public void EachPageShowsItsCanvasAndClosesTheOthersAndTheBonuses()
    {
        LogIn();
        foreach (string page in Pages)
        {
            // Bonuses opens before each page so the test can check that choosing a page closes it.
            Do("click Bonuses", "click " + page + "_Activated");
            foreach (string other in Pages) Assert.Equal(other == page, Shown("Canvas_" + other));
            Assert.False(Shown("Canvas_Bonuses"), page);
            Assert.False(Shown("Canvas_DailyReward"));
            // After a page switch the firstlogin entry reads 2.
            Assert.Equal("2", Table["firstlogin"]);
        }
    }

    [Fact]
    public void TheShopOffersTheResetOnlyWithMoreCoinsThanTheLevel()
    {
        LogIn();
        Do("click Shop_Activated");
        // The reset button shows its price, equal to the level of 5.
        Assert.True(GameObject.Find("ResetButton").GetComponent<Button>().enabled);
        Assert.Equal("5", TextOf("ResetButton"));
        // At 5 coins, equal to the price rather than above it, the button is disabled and a click
        // charges nothing.
        Table["coins"] = "5";
        Do("click Shop_Activated", "click purchaseReset");
        Assert.False(GameObject.Find("ResetButton").GetComponent<Button>().enabled);
        Assert.Equal(120, Hero.Coins);
    }

    [Fact]
    public void EveryStatTakesAPointAndGivesItBack()
    {
        LogIn();
        foreach (string stat in Stats)
        {
            string before = TextOf(stat);
            // Reversing a stat that was not raised changes nothing.
            Do("click Upgrade_" + stat + "_Reverse");
            Assert.Equal((before, "6"), (TextOf(stat), TextOf("PointsLeft")));
            Do("click Upgrade_" + stat);
            // One point moves from the pool to the stat, Attributes go from 16 to 17, save is
            // enabled and the reverse button appears.
            Assert.Equal((double.Parse(before) + 1).ToString(), TextOf(stat));
            Assert.Equal("5", TextOf("PointsLeft"));
            Assert.Equal("17", TextOf("Attributes"));
            Assert.True(GameObject.Find("saveAttributesButton").GetComponent<Button>().interactable);
            Assert.True(ImageOf("Upgrade" + stat + "Reverse").enabled);
            // Reversing returns the point and hides the reverse button again.
            Do("click Upgrade_" + stat + "_Reverse");
            Assert.Equal(before, TextOf(stat));
            Assert.Equal("6", TextOf("PointsLeft"));
            Assert.False(ImageOf("Upgrade" + stat + "Reverse").enabled);
        }
    }

    [Fact]
    public void SavedPointsAreKeptAndComeBackAtTheNextLogin()
    {
        LogIn();
        // Seven clicks meet 6 points: Focus goes from 1 to 7 and the seventh click finds none
        // left.
        for (int i = 0; i < 7; i++) Do("click Upgrade_Focus");
        Assert.Equal("7", TextOf("Focus"));
        Assert.Equal("0", TextOf("PointsLeft"));
        Do("click UpgradeAttributes");
        // Saving stores Focus at index 3 on the server; with no points left the upgrade button
        // hides and save is disabled.
        Assert.Equal(7, Hero.Stats[3]);
        Assert.Equal("7", Table["finalfocus"]);
        Assert.False(ImageOf("UpgradeFocus").enabled);
        Assert.False(GameObject.Find("saveAttributesButton").GetComponent<Button>().interactable);
        // Restart drops the client's state, so the values after this login come from the server.
        Restart();
        LogIn();
        Assert.Equal("7", TextOf("Focus"));
        Assert.Equal("0", TextOf("PointsLeft"));
    }

    [Fact]
    public void LevelUpPaysItsCostAndAddsThreePoints()
    {
        LogIn();
        // The level costs 19, 120 to 101, adds 3 points, 6 to 9, and the next level costs 25.
        Do("click Upgrade_Level");
        Assert.Equal("6", TextOf("Level"));
        Assert.Equal("101", TextOf("Coins"));
        Assert.Equal("9", TextOf("PointsLeft"));
        Assert.Equal("25", TextOf("CoinsNeeded"));
        Assert.Equal(6, Hero.Level);
        Assert.Equal(101, Hero.Coins);
        // Server and client both hold 3 coins, below the 25 cost, so the level stays 6.
        Hero.Coins = 3;
        Table["coins"] = "3";
        Do("click Upgrade_Level");
        Assert.Equal("6", TextOf("Level"));
        Assert.Equal(6, Hero.Level);
    }

    [Fact]
    public void AtLevelTenTheBonusIsClaimedIntoAFreeSlot()
    {
        // Level 9 with 1000 coins lets one level-up reach 10 within the test.
        Hero.Level = 9;
        Hero.Coins = 1000;
        LogIn();
        // The claim button is off below level 10 and turns on after the level-up.
        Assert.False(GameObject.Find("TSL_Button").GetComponent<Button>().interactable);
        Do("click Upgrade_Level", "click Bonuses");
        Assert.True(GameObject.Find("TSL_Button").GetComponent<Button>().interactable);
        Assert.Equal("Claim", TextOf("TSL_Button"));
        Assert.True(Shown("Canvas_Bonuses"));
        // Click_TSL only prints a link; the Confirm click makes the claim.
        Assert.Contains("https://", Output(() => Do("click Click_TSL")));
        Do("click Click_TSL_Confirm");
        Assert.Equal("Claimed", TextOf("TSL_Button"));
        // The claimed Shield, with Resistance among its stats, lands in inventory4, the first free
        // slot.
        Assert.Equal("Shield", Table["inventory4type"]);
        Assert.Equal("Resistance", Table["inventory4stat5"]);
        Assert.Equal("Shield", Hero.Slots[3].Type);
        Assert.False(Shown("Canvas_Bonuses"));
        // Confirming again keeps Claimed, and after a restart the server's record reads Already
        // Claimed.
        Do("click Click_TSL_Confirm");
        Assert.Equal("Claimed", TextOf("TSL_Button"));
        Restart();
        LogIn();
        Assert.Equal("Already Claimed", TextOf("TSL_Button"));
    }

    [Fact]
    public void AClaimThatIsNotAwardedStaysProcessing()
    {
        Hero.Level = 10;
        // With all twelve inventory slots full the claim has nowhere to land: the button stays
        // Processing and disabled, and Tsl stays 0.
        for (int i = 0; i < 12; i++) Hero.Slots[i] = GameServer.Item.Make("Ring", 5, 1, ("Focus", 1));
        LogIn();
        Do("click Click_TSL_Confirm");
        Assert.Equal("Processing", TextOf("TSL_Button"));
        Assert.False(GameObject.Find("TSL_Button").GetComponent<Button>().interactable);
        Assert.Equal(0, Hero.Tsl);
    }

    [Fact]
    public void ANameChangeRenamesOrSaysTheNameIsTaken()
    {
        LogIn();
        // The name belongs to an existing fighter, so the field reports it taken and the dialog
        // stays open.
        Do("click ChangeName", "type NewCharacterName Brutus", "click SubmitNewName");
        Assert.Equal("Name Already Taken", GameObject.Find("NewCharacterName").GetComponent<InputField>().text);
        Assert.True(Shown("Canvas_ChangeName"));
        // Return submits like the button, and the new name reaches both the sheet and the server.
        Do("type NewCharacterName Champion", "press Return");
        Assert.Equal("Champion", TextOf("CharacterName"));
        Assert.Equal("Champion", Hero.Name);
        Assert.False(Shown("Canvas_ChangeName"));
        Do("click ChangeName", "click CancelNewName");
        Assert.False(Shown("Canvas_ChangeName"));
    }

    [Fact]
    public void ANewPlayerPicksAPortraitAndAName()
    {
        // A login with the second account opens the portrait picker.
        LogIn("new@example.com", "new");
        Assert.True(Shown("Canvas_NewPlayer"));
        Do("click female2");
        Assert.False(Shown("Canvas_NewPlayer"));
        Assert.True(Shown("Canvas_SetName"));
        Assert.Equal("Images/female2", SpriteOf("Just_Registered_Image_Selected"));
        Text placeholder = GameObject.Find("FirstCharacterName").GetComponent<InputField>().placeholder.GetComponent<Text>();
        // An empty name and a taken one are each refused through the placeholder text.
        Do("click SubmitName");
        Assert.Equal("Please Enter A Username", placeholder.text);
        Do("type FirstCharacterName Sly", "click SubmitName");
        Assert.Equal("Name Already Taken", placeholder.text);
        Do("type FirstCharacterName Newbie", "click SubmitName");
        Assert.Equal("Newbie", TextOf("CharacterName"));
        // The chosen portrait appears on every character sheet.
        foreach (string sheet in new[] { "Character", "Equipment", "Money", "Arena", "Ranked" })
            Assert.Equal("Images/female2", SpriteOf("Character_Image_" + sheet + "_Sheet"));
        Assert.Equal("1", Table["justregistered"]);
        Assert.False(Shown("Canvas_SetName"));
        var newbie = world.Account("new@example.com");
        // The server stores the name, portrait and a JustRegistered of 1, so after a restart the
        // picker stays closed.
        Assert.Equal(("Newbie", "female2", 1), (newbie.Name, newbie.Character, newbie.JustRegistered));
        Restart();
        LogIn("new@example.com", "new");
        Assert.False(Shown("Canvas_NewPlayer"));
        Assert.Equal("Newbie", TextOf("CharacterName"));
    }

    [Fact]
    public void UpdatesOpenAndCloseAndClosegameQuits()
    {
        LogIn();
        // Closing writes 0 to showupdates, and Show_Updates opens the panel again.
        Do("click Close_Updates");
        Assert.False(Shown("Canvas_Updates"));
        Assert.Equal("0", Table["showupdates"]);
        Do("click Show_Updates");
        Assert.True(Shown("Canvas_Updates"));
        // closegame asks the engine to quit, which StandIn records.
        Do("click closegame");
        Assert.True(StandIn.QuitRequested);
    }
}
