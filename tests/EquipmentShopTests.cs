/*
 * Checks the equipment page, equipping by drag and drop, selling, the shop and the coin packs,
 * reading both the screen and the server's fighter record after each action. The hero starts with
 * 120 coins, items in the first three inventory slots and a Chest item, so purchases land in
 * inventory4 and the gear slots begin at index 12 of Hero.Slots. Coin packs arrive only through
 * MainMenu's store callbacks, not through clicks.
 */
using System;
using System.Linq;
using GameServer;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

// Equipment, equipping by drag and drop, selling, the shop and the coin packs.
public class EquipmentShopTests : GameTest
{
    /// <summary>
    /// Twelve inventory slots then eight gear slots, in the order Hero.Slots uses, which puts Helm
    /// at index 12.
    /// </summary>
    static readonly string[] Slots = Enumerable.Range(1, 12).Select(i => "Inventory" + i)
        .Concat(new[] { "Helm", "Chest", "Legs", "Shield", "Ring", "Belt", "Boots", "Weapon" }).ToArray();

    /// <summary>
    /// Reads a gear slot's image colour, which marks where a dragged item may be dropped.
    /// </summary>
    static Color Highlight(string slot) => GameObject.Find(slot).GetComponent<Image>().color;

    [Fact]
    public void TheEquipmentPageShowsTheItemsAndOpensOnlyFilledSlots()
    {
        LogIn();
        Do("click Equipment_Activated");
        Assert.Equal("Armor", TextOf("inventory1"));
        Assert.Equal("2", TextOf("inventory1", 1));
        Assert.Equal("Images/Helm1", ImageOf("inventory1").sprite.name);
        Assert.Equal("Stamina", TextOf("Chest"));
        Assert.Equal(string.Empty, TextOf("Helm"));
        foreach (string slot in Slots)
        {
            // Only the three filled inventory slots and the Chest open a detail canvas; each
            // second toggle closes it again.
            bool filled = slot == "Inventory1" || slot == "Inventory2" || slot == "Inventory3" || slot == "Chest";
            Do("click toggle" + slot);
            Assert.Equal(filled, Shown("Canvas_" + slot));
            Do("click toggle" + slot);
            Assert.False(Shown("Canvas_" + slot));
        }
    }

    [Fact]
    public void SellingPaysTheValueAndEmptiesTheSlotAndItsPicture()
    {
        LogIn();
        Do("click Equipment_Activated", "click sell1");
        // Selling inventory1 adds its value of 8, taking 120 to 128, and blanks its picture and
        // value.
        Assert.Equal("128", TextOf("Coins"));
        Assert.Equal("Images/blank", ImageOf("inventory1").sprite.name);
        Assert.Equal("0", Table["inventory1itemvalue"]);
        Assert.True(Hero.Slots[0].Empty);
        Do("click Equipment_Activated");
        // After the page reloads, the emptied slot's picture path ends at the folder with no image
        // name.
        Assert.Equal("Images/", ImageOf("inventory1").sprite.name);
        Assert.Equal(string.Empty, TextOf("inventory1"));
        Do("click sellall");
        // Selling all adds the remaining 32, ending at 160, and leaves every inventory slot empty
        // on the server.
        Assert.Equal("160", TextOf("Coins"));
        Assert.Equal("Images/blank", ImageOf("inventory2").sprite.name);
        Assert.Equal(160, Hero.Coins);
        Assert.All(Hero.Slots.Take(12), s => Assert.True(s.Empty));
    }

    [Fact]
    public void DraggingAnItemOntoItsSlotEquipsIt()
    {
        LogIn();
        Do("click Equipment_Activated");
        // Starting a drag of the Sword lights the Weapon slot.
        GameObject.Find("inventory2").GetComponent<Draggable>().Dragging();
        Assert.Equal((Color32)new Color32(111, 249, 0, 255), (Color32)Highlight("Weapon"));
        Do("drag inventory1 Helm");
        Assert.Equal("Helm", Table["helmtype"]);
        Assert.Equal("blank", Table["inventory1type"]);
        Assert.Equal("Helm", Hero.Slots[12].Type);
        // The helm's Armor 2 becomes both total and final armor and shows as +2.
        Assert.Equal("2", Table["totalarmor"]);
        Assert.Equal("2", Table["finalarmor"]);
        Assert.Equal("+2", TextOf("equippedArmor"));
        Assert.Equal("Armor", TextOf("Helm"));
        // The drop resets both highlights to white.
        Assert.All(new[] { "Helm", "Weapon" }, s => Assert.Equal((Color32)new Color(1, 1, 1), (Color32)Highlight(s)));
    }

    [Fact]
    public void AWrongSlotOrAnEmptyItemChangesNothing()
    {
        LogIn();
        Do("click Equipment_Activated");
        // A Sword dropped on the Helm slot is refused with a printed message and stays in
        // inventory2.
        Assert.Contains("wrong item", Output(() => Do("drag inventory2 Helm")));
        Assert.Equal("Sword", Table["inventory2type"]);
        Assert.Equal("Sword", Hero.Slots[1].Type);
        // Dragging the empty inventory5 lights no gear slot, and dropping it leaves the Helm slot
        // empty.
        GameObject.Find("inventory5").GetComponent<Draggable>().Dragging();
        Assert.All(new[] { "Helm", "Chest", "Legs", "Shield", "Ring", "Belt", "Boots", "Weapon" }, s => Assert.Equal((Color32)new Color(1, 1, 1), (Color32)Highlight(s)));
        Assert.Contains("wrong item", Output(() => Do("drag inventory5 Helm")));
        Assert.True(Hero.Slots[12].Empty);
    }

    [Fact]
    public void PotionsAreBoughtAndPaid()
    {
        LogIn();
        Do("click purchasePotion");
        // One potion costs 10, 120 to 110 and 2 to 3 potions; the bundle costs 40 for five, 110 to
        // 70 and 3 to 8.
        Assert.Equal(("110", "3"), (TextOf("Coins"), TextOf("PotionsInShop")));
        Do("click purchasePotionBundle");
        Assert.Equal(("70", "8"), (TextOf("Coins"), TextOf("PotionsInShop")));
        Assert.Equal((70, 8), (Hero.Coins, Hero.Potions));
    }

    [Theory]
    [InlineData("purchaseRandomWhite", "randomwhite", 100)]
    [InlineData("purchaseRandomGreen", "randomgreen", 250)]
    public void AShopItemGoesIntoAFreeSlotAndTheEquipmentOpens(string purchase, string item, double price)
    {
        // 300 coins cover either price, and the first free slot is inventory4, index 3.
        Hero.Coins = 300;
        LogIn();
        Do("click " + purchase);
        Assert.Equal((300 - price).ToString(), TextOf("Coins"));
        // The bought item matches the shop's preview entries for its type and first stat.
        Assert.Equal(Table[item + "type"], Table["inventory4type"]);
        Assert.Equal(Table[item + "stat1"], Table["inventory4stat1"]);
        Assert.Equal(Table[item + "type"], Hero.Slots[3].Type);
        Assert.True(Shown("Canvas_Equipment"));
        Assert.Equal(Table[item + "stat1"], TextOf("inventory4"));
    }

    [Fact]
    public void TooFewCoinsOrNoSpaceBuyNothing()
    {
        Hero.Coins = 50;
        LogIn();
        // 50 coins are below the white item's 100, so the slot stays blank.
        Do("click purchaseRandomWhite");
        Assert.Equal("blank", Table["inventory4type"]);
        // Raising only the client's coin entry buys nothing: the server's 50 decide, and the entry
        // stays at 500.
        Table["coins"] = "500";
        Do("click purchaseRandomWhite");
        Assert.Equal(("500", "blank", 50.0), (Table["coins"], Table["inventory4type"], Hero.Coins));
        Hero.Coins = 500;
        // Filling indices 3 to 11 leaves no free inventory slot, so even with 500 coins on the
        // server nothing is bought or charged.
        for (int i = 3; i < 12; i++) Hero.Slots[i] = Item.Make("Ring", 5, 1, ("Focus", 1));
        Do("click purchaseRandomWhite");
        Assert.Equal(("500", 500.0), (Table["coins"], Hero.Coins));
    }

    [Fact]
    public void AResetRestoresTheBaseStatsAndThePoints()
    {
        LogIn();
        Do("click purchaseReset");
        // The reset costs the level, 5, taking 120 to 115.
        Assert.Equal("115", TextOf("Coins"));
        Assert.Equal(("3", "4", "0"), (TextOf("Strength"), TextOf("Stamina"), TextOf("Dexterity")));
        Assert.Equal(("10", "12"), (TextOf("Attributes"), TextOf("PointsLeft")));
        // Base Stamina 4 plus the Chest's +2 gives 6; the base stats sum to 10 and leave 12
        // points, the same 22 as the 16 attributes and 6 points before.
        Assert.Equal("6", Table["finalstamina"]);
        Assert.Equal(new double[] { 3, 0, 3, 0, 4, 0, 0, 0, 0 }, Hero.Stats);
        Assert.True(Shown("Canvas_Character"));
    }

    [Fact]
    public void TheShopPreviewsToggle()
    {
        LogIn();
        Do("click toggleRandomWhite", "click toggleRandomGreen");
        Assert.True(Shown("Canvas_RandomWhite") && Shown("Canvas_RandomGreen"));
        Do("click toggleRandomWhite", "click toggleRandomGreen");
        Assert.False(Shown("Canvas_RandomWhite") || Shown("Canvas_RandomGreen"));
    }

    [Fact]
    public void CoinPacksComeOnlyThroughTheStoresPurchase()
    {
        LogIn();
        // A coin pack is not a clickable command, and the coins stay at 120.
        Assert.Equal("nothing here has coins100", Player.Do("click coins100"));
        Assert.Equal(120, Hero.Coins);
        // The store callback for the 500 pack adds 500, 120 to 620, once the request has run to
        // idle.
        Menu.coins_500(new Product("0000002"));
        StandIn.RunUntilIdle();
        Assert.Equal("620", TextOf("Coins"));
        Assert.Equal(620, Hero.Coins);
        // A product id the callback does not recognise is reported and adds nothing.
        Assert.Contains("Unrecognized productId \"0000001\"", Output(() => Menu.coins_10000(new Product("0000001"))));
        StandIn.RunUntilIdle();
        Assert.Equal(620, Hero.Coins);
    }
}
