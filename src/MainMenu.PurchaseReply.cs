/*
 * Applies a shop purchase once the server replies, and holds a few small menu helpers. The
 * itemBought coroutine waits on the purchase request, reads a response and slot from the reply,
 * and on success charges coins. It then applies the bought item to the key/value strings on the
 * "Main Library" object: equipment, potions, an attribute reset or coins. Equipment and resets go
 * on to Equipment_Activated or Character_Activated. Every successful purchase ends with
 * upgradeButtononArenaPage, which shows or hides the arena upgrade button from the new coin total.
 * The other methods toggle two canvases, quit the application and post a request whose reply goes
 * to the Leaderboard coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

public partial class MainMenu : MonoBehaviour {

    /// <summary>
    /// Coroutine run on the purchase request. When the reply has no error, only the first
    /// ';'-separated segment is read, and GetDataValue pulls its "response:" and "slot:" values.
    /// When p.error is set, nothing is changed or logged.
    /// </summary>
    IEnumerator itemBought(WWW p)
    {
     // The price and item of this purchase, kept before the first yield so that a purchase
     // started before this reply arrives doesn't change them.
     double itembought = this.itembought;
     string itempurchase = this.itempurchase;
     // Suspends the coroutine until the request has finished, so p.text and p.error are filled in
     // below.
     yield return p;

        if (p.error == null)
        {
            // Split always returns at least one element, so purchasedata[0] exists even for an
            // empty reply; in that case both values come from an empty segment.
            string[] purchasedata = p.text.Split(';');
            string response = GetDataValue(purchasedata[0], "response:");
            string ItemSlot = GetDataValue(purchasedata[0], "slot:");

                // The three response checks are independent. A response matching none of them
                // changes nothing, and only "purchase successful" touches stored values or the UI.
                if (response == "not enough coins")
                {
                Debug.Log("Not enough coins");
                }
                if (response == "no spaces")
                {
                Debug.Log("Your inventory is full");
                }
                if (response == "purchase successful")
                {
                Debug.Log("Purchase Success");


                // The price comes from itembought, kept as this purchase started, rather than from
                // the reply. Every successful purchase is charged here, before the type-specific
                // branch runs.
                double coins = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"]);
                // For example, stored coins "120" and itembought 30 give newcoins 90, stored back
                // as "90". double.Parse throws on a non-numeric string, which ends this coroutine
                // before any later step runs.
                double newcoins = coins - itembought;
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"] = newcoins.ToString();
                // The same stored total is copied into the coin labels on the main, shop and arena
                // views so all three agree.
                Text newcoinAmount = Coins.GetComponentInChildren<Text>();
                newcoinAmount.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"];
                Text newcoinAmountinShop = CoinsInShop.GetComponentInChildren<Text>();
                newcoinAmountinShop.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"];
                Text newcoinAmountinArena = CoinsInArena.GetComponentInChildren<Text>();
                newcoinAmountinArena.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"];

                // Copies the pre-rolled white item into the slot named by the reply. Each key is
                // the slot text plus a field name, so slot "3" writes "3type", "3itemvalue" and so
                // on.
                if (itempurchase == "white")
                {
                    string playertype = ItemSlot + "type";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playertype] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomwhitetype"];

                    string playeritemvalue = ItemSlot + "itemvalue";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playeritemvalue] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomwhiteitemvalue"];

                    string playeritemrare = ItemSlot + "itemrare";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playeritemrare] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomwhiteitemrare"];

                    string playerstat1 = ItemSlot + "stat1";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playerstat1] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomwhitestat1"];

                    string playervalue1 = ItemSlot + "value1";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playervalue1] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomwhitevalue1"];

                    // A white item carries one stat. Stats 2 to 5 are blanked so the slot keeps no
                    // stats left over from an item that was there before.
                    string playerstat2 = ItemSlot + "stat2";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playerstat2] = string.Empty;

                    string playervalue2 = ItemSlot + "value2";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playervalue2] = string.Empty;

                    string playerstat3 = ItemSlot + "stat3";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playerstat3] = string.Empty;

                    string playervalue3 = ItemSlot + "value3";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playervalue3] = string.Empty;

                    string playerstat4 = ItemSlot + "stat4";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playerstat4] = string.Empty;

                    string playervalue4 = ItemSlot + "value4";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playervalue4] = string.Empty;

                    string playerstat5 = ItemSlot + "stat5";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playerstat5] = string.Empty;

                    string playervalue5 = ItemSlot + "value5";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playervalue5] = string.Empty;
					
					// Called only after every slot key has been written, so it sees the whole new
					// item.
					Equipment_Activated();
                }
                // Same copy as the white branch, but from the "randomgreen" keys, with two stats
                // kept.
                if (itempurchase == "green")
                {
                    string playertype = ItemSlot + "type";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playertype] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomgreentype"];

                    string playeritemvalue = ItemSlot + "itemvalue";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playeritemvalue] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomgreenitemvalue"];

                    string playeritemrare = ItemSlot + "itemrare";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playeritemrare] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomgreenitemrare"];

                    string playerstat1 = ItemSlot + "stat1";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playerstat1] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomgreenstat1"];

                    string playervalue1 = ItemSlot + "value1";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playervalue1] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomgreenvalue1"];

                    string playerstat2 = ItemSlot + "stat2";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playerstat2] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomgreenstat2"];

                    string playervalue2 = ItemSlot + "value2";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playervalue2] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomgreenvalue2"];

                    // Only stats 3 to 5 are blanked here, because stats 1 and 2 came from the
                    // green roll.
                    string playerstat3 = ItemSlot + "stat3";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playerstat3] = string.Empty;

                    string playervalue3 = ItemSlot + "value3";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playervalue3] = string.Empty;

                    string playerstat4 = ItemSlot + "stat4";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playerstat4] = string.Empty;

                    string playervalue4 = ItemSlot + "value4";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playervalue4] = string.Empty;

                    string playerstat5 = ItemSlot + "stat5";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playerstat5] = string.Empty;

                    string playervalue5 = ItemSlot + "value5";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[playervalue5] = string.Empty;

					// Called only after every slot key for the green item is written.
					Equipment_Activated();
                }
                if (itempurchase == "potion")
                {
                    // Adds one potion to the stored count. Only the shop potion label is refreshed
                    // afterwards.
                    double potions = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["potions"]);
                    potions = potions + 1;
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["potions"] = potions.ToString();
                    Text PotionAmount = PotionsInShop.GetComponentInChildren<Text>();
                    PotionAmount.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["potions"];
                }
                if (itempurchase == "potionbundle")
                {
                    double potions = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["potions"]);
                    // A bundle adds five at once, so a stored "2" becomes "7".
                    potions = potions + 5;
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["potions"] = potions.ToString();
                    Text PotionAmount = PotionsInShop.GetComponentInChildren<Text>();
                    PotionAmount.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["potions"];
                }
                // Restores the base attribute values. The stored "attributes" value of 10 is their
                // sum: 3 + 0 + 3 + 0 + 4 + 0 + 0 + 0 + 0.
                if (itempurchase == "reset")
                {
                    Debug.Log("reset processed");

                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["attributes"] = "10";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["strength"] = "3";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dexterity"] = "0";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["intellect"] = "3";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["focus"] = "0";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["stamina"] = "4";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["regen"] = "0";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["agility"] = "0";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["armor"] = "0";
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["resistance"] = "0";

                    // The temp fields are set to the same base values as the stored strings just
                    // above, so both hold the reset state.
                    tempstrength = 3;
                    tempdexterity = 0;
                    tempintellect = 3;
                    tempfocus = 0;
                    tempstamina = 4;
                    tempregen = 0;
                    tempagility = 0;
                    temparmor = 0;
                    tempresistance = 0;

                    // Level and attributes are read back from the store, not taken from the
                    // constants above, so pointsleft uses whatever level is stored.
                    level = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level"]);
                    attributes = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["attributes"]);
                    // With attributes at 10 this reduces to 3 * (level - 1). For example, level 5
                    // gives 3 * 4 - 10 + 10 = 12 points to spend.
                    pointsleft = (3 * (level - 1)) - attributes + 10;

                    // Each label and its numeric field are both read from the stored string, so
                    // the screen and the fields match the reset values.
                    Text stratText = Strength.GetComponentInChildren<Text>();
                    stratText.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["strength"];
                    strength = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["strength"]);
                    Text dextText = Dexterity.GetComponentInChildren<Text>();
                    dextText.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dexterity"];
                    dexterity = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dexterity"]);
                    Text intText = Intellect.GetComponentInChildren<Text>();
                    intText.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["intellect"];
                    intellect = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["intellect"]);
                    Text foctext = Focus.GetComponentInChildren<Text>();
                    foctext.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["focus"];
                    focus = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["focus"]);
                    Text stamText = Stamina.GetComponentInChildren<Text>();
                    stamText.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["stamina"];
                    stamina = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["stamina"]);
                    Text regenText = Regen.GetComponentInChildren<Text>();
                    regenText.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["regen"];
                    regen = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["regen"]);
                    Text agText = Agility.GetComponentInChildren<Text>();
                    agText.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["agility"];
                    agility = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["agility"]);
                    Text armText = Armor.GetComponentInChildren<Text>();
                    armText.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["armor"];
                    armor = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["armor"]);
                    Text resText = Resistance.GetComponentInChildren<Text>();
                    resText.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["resistance"];
                    resistance = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["resistance"]);
                    // The attributes label shows the stored sum of 10, and the points-left label
                    // shows the value computed above.
                    Text newattributesText = Attributes.GetComponentInChildren<Text>();
                    newattributesText.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["attributes"];
                    Text newpointsleftText = PointsLeft.GetComponentInChildren<Text>();
                    newpointsleftText.text = pointsleft.ToString();

                    // Final value = base attribute + the matching "total" key. For example,
                    // strength "3" with totalstrength "7" stores finalstrength "10". Every final
                    // value is rebuilt here because every base value changed.
                    double finalstrength = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["strength"]) + double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalstrength"]);
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalstrength"] = finalstrength.ToString();
                    double finaldexterity = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dexterity"]) + double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totaldexterity"]);
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finaldexterity"] = finaldexterity.ToString();
                    double finalintellect = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["intellect"]) + double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalintellect"]);
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalintellect"] = finalintellect.ToString();
                    double finalfocus = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["focus"]) + double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalfocus"]);
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalfocus"] = finalfocus.ToString();
                    double finalstamina = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["stamina"]) + double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalstamina"]);
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalstamina"] = finalstamina.ToString();
                    double finalregen = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["regen"]) + double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalregen"]);
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalregen"] = finalregen.ToString();
                    double finalagility = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["agility"]) + double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalagility"]);
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalagility"] = finalagility.ToString();
                    double finalarmor = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["armor"]) + double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalarmor"]);
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalarmor"] = finalarmor.ToString();
                    double finalresistance = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["resistance"]) + double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalresistance"]);
                    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalresistance"] = finalresistance.ToString();

                    // After a reset there are points to spend, so the plus image and button of
                    // each of the nine upgrade controls are enabled. GameObject.Find returns only
                    // active objects, so each of these objects must be active in the scene.
                    GameObject UpgradeStrength = GameObject.Find("UpgradeStrength");
                    Image plusShapeStrength = UpgradeStrength.GetComponentInChildren<Image>();
                    plusShapeStrength.enabled = true;
                    Button plusButtonStrength = UpgradeStrength.GetComponentInChildren<Button>();
                    plusButtonStrength.enabled = true;

                    GameObject UpgradeDexterity = GameObject.Find("UpgradeDexterity");
                    Image plusShapeDexterity = UpgradeDexterity.GetComponentInChildren<Image>();
                    plusShapeDexterity.enabled = true;
                    Button plusButtonDexterity = UpgradeDexterity.GetComponentInChildren<Button>();
                    plusButtonDexterity.enabled = true;
                    GameObject UpgradeIntellect = GameObject.Find("UpgradeIntellect");
                    Image plusShapeIntellect = UpgradeIntellect.GetComponentInChildren<Image>();
                    plusShapeIntellect.enabled = true;
                    Button plusButtonIntellect = UpgradeIntellect.GetComponentInChildren<Button>();
                    plusButtonIntellect.enabled = true;
                    GameObject UpgradeFocus = GameObject.Find("UpgradeFocus");
                    Image plusShapeFocus = UpgradeFocus.GetComponentInChildren<Image>();
                    plusShapeFocus.enabled = true;
                    Button plusButtonFocus = UpgradeFocus.GetComponentInChildren<Button>();
                    plusButtonFocus.enabled = true;
                    GameObject UpgradeStamina = GameObject.Find("UpgradeStamina");
                    Image plusShapeStamina = UpgradeStamina.GetComponentInChildren<Image>();
                    plusShapeStamina.enabled = true;
                    Button plusButtonStamina = UpgradeStamina.GetComponentInChildren<Button>();
                    plusButtonStamina.enabled = true;
                    GameObject UpgradeRegen = GameObject.Find("UpgradeRegen");
                    Image plusShapeRegen = UpgradeRegen.GetComponentInChildren<Image>();
                    plusShapeRegen.enabled = true;
                    Button plusButtonRegen = UpgradeRegen.GetComponentInChildren<Button>();
                    plusButtonRegen.enabled = true;
                    GameObject UpgradeAgility = GameObject.Find("UpgradeAgility");
                    Image plusShapeAgility = UpgradeAgility.GetComponentInChildren<Image>();
                    plusShapeAgility.enabled = true;
                    Button plusButtonAgility = UpgradeAgility.GetComponentInChildren<Button>();
                    plusButtonAgility.enabled = true;
                    GameObject UpgradeArmor = GameObject.Find("UpgradeArmor");
                    Image plusShapeArmor = UpgradeArmor.GetComponentInChildren<Image>();
                    plusShapeArmor.enabled = true;
                    Button plusButtonArmor = UpgradeArmor.GetComponentInChildren<Button>();
                    plusButtonArmor.enabled = true;
                    GameObject UpgradeResistance = GameObject.Find("UpgradeResistance");
                    Image plusShapeResistance = UpgradeResistance.GetComponentInChildren<Image>();
                    plusShapeResistance.enabled = true;
                    Button plusButtonResistance = UpgradeResistance.GetComponentInChildren<Button>();
                    plusButtonResistance.enabled = true;

                    // Runs after the stored values, labels and final values are all updated.
                    Character_Activated();
                }
				
				// Runs after the charge near the top. Starting from c coins, the charge leaves c -
				// itembought and this line adds 2 * itembought, so the stored total ends at c +
				// itembought. For example, c = 100 and itembought = 50 give 50, then 150.
				if (itempurchase == "coins")
                {
				coins = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"]);
                newcoins = coins + itembought + itembought;
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"] = newcoins.ToString();
                // Only the main and shop coin labels are refreshed again here. The arena label
                // keeps the value written during the charge.
                newcoinAmount = Coins.GetComponentInChildren<Text>();
                newcoinAmount.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"];
                newcoinAmountinShop = CoinsInShop.GetComponentInChildren<Text>();
                newcoinAmountinShop.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"];
				}

                // Runs after every successful purchase, whatever the item, because the coin total
                // has changed.
                upgradeButtononArenaPage();
            }
        }

    }

	/// <summary>
	/// Flips whether the random white canvas is drawn. Each call reverses the previous one.
	/// </summary>
	public void toggleRandomWhite()
	{
		if (this.Canvas_RandomWhite.enabled)
		{
			this.Canvas_RandomWhite.enabled = false;
		}
		else
		{
			this.Canvas_RandomWhite.enabled = true;
		}
	}	
	/// <summary>
	/// Same toggle as toggleRandomWhite, for the random green canvas.
	/// </summary>
	public void toggleRandomGreen()
	{
		if (this.Canvas_RandomGreen.enabled)
		{
			this.Canvas_RandomGreen.enabled = false;
		}
		else
		{
			this.Canvas_RandomGreen.enabled = true;
		}
	}
	
	
    /// <summary>
    /// Shows the arena upgrade button only when the stored coins cover the cost of the next level.
    /// The cost is computed here and kept in the coinsforupgrade field.
    /// </summary>
    void upgradeButtononArenaPage()
    {
     level = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level"]);
        // Cost = floor(level * (level - 1) * (1 / level + 0.5) + 5). Level 1 gives 5, level 2
        // gives 2 * 1 * 1 + 5 = 7, and level 4 gives 4 * 3 * 0.75 + 5 = 14.
        coinsforupgrade = Math.Floor((level) * ((level-1)*(((1/level) + 0.5)))+5);
      double coins2 = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"]);
    // Equality counts as affordable, so 14 coins at level 4 are enough.
    if (coins2 >= coinsforupgrade)
        {
        GameObject plusButtonGameObject = GameObject.Find("UpgradeButtonOnArena");
        Button plusButton = plusButtonGameObject.GetComponent<Button>();
        // The Button and its Image are switched together, so the control is either visible and
        // clickable or neither.
        plusButton.enabled = true;
        Image plusShape = plusButtonGameObject.GetComponent<Image>();
        plusShape.enabled = true;
      }
    else
        {
            GameObject plusButtonGameObject = GameObject.Find("UpgradeButtonOnArena");
            Button plusButton = plusButtonGameObject.GetComponent<Button>();
            // Not enough coins: the button is disabled and its image hidden.
            plusButton.enabled = false;
            Image plusShape = plusButtonGameObject.GetComponent<Image>();
            plusShape.enabled = false;
        }
    }
	
	    public void closegame()
    {
    // Ends the player build. Application.Quit has no effect while running in the Unity editor.
    Application.Quit();
    }
	
	    //Fetches the leaderboard
    void fetchLeaderboard()
    {
        // Passing a WWWForm, even an empty one, makes WWW send a POST. The request is handed
        // straight to the Leaderboard coroutine started on this behaviour.
        WWWForm form = new WWWForm();
        string url = "https://game-server.example/unitymmleaderboards.php";
        WWW w = new WWW(url, form);
        StartCoroutine(Leaderboard(w));
    }
}
