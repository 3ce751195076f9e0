/*
 * Sells inventory slots and buys coins or shop items by posting the player's email and an item tag
 * to a game server, then applying the reply to the shared string table on the "Main Library"
 * object's TheLibrary component. Each sellN method, and sellall, records the slot name in the
 * itemsale field and starts itemSold on its request. itemSold adds the server's numeric reply to
 * "coins", refreshes both coin labels, and blanks the sold slots' images, texts and keys. In-app
 * purchase callbacks match a product id before calling a coinsN method. The coinsN and purchase
 * methods set itembought and itempurchase before starting itemBought, and the purchase methods do
 * so only when the local coin check passes. The toggleInventoryN methods read a slot's "itemvalue"
 * key, so a slot zeroed by a sale stays hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;

public partial class MainMenu : MonoBehaviour {

	/// <summary>
	/// Shows or hides slot 9's detail canvas. A slot whose "itemvalue" string is "0" is always
	/// hidden; any other value makes each call flip the canvas. For example, with value "35" and
	/// the canvas hidden, one call shows it and the next hides it, while value "0" keeps it hidden
	/// on every call.
	/// </summary>
	public void toggleInventory9() {
		string inventoryItem = "inventory9itemvalue";
		string itemValue = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[inventoryItem];
		// Checked before the enabled state, so an empty slot can't be opened even when its canvas
		// is currently hidden.
		if (itemValue == "0") {
			Canvas_Inventory9.enabled = false;
		}
		else if (Canvas_Inventory9.enabled) {
			Canvas_Inventory9.enabled = false;
		}
		else {
		   	Canvas_Inventory9.enabled = true;
		}
	}

	/// <summary>
	/// Same rule as toggleInventory9, applied to slot 10's "itemvalue" key and canvas.
	/// </summary>
	public void toggleInventory10() {
		string inventoryItem = "inventory10itemvalue";
		string itemValue = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[inventoryItem];
		if (itemValue == "0") {
			Canvas_Inventory10.enabled = false;
		}
		else if (Canvas_Inventory10.enabled) {
			Canvas_Inventory10.enabled = false;
		}
		else {
		   	Canvas_Inventory10.enabled = true;
		}
	}

	/// <summary>
	/// Same rule as toggleInventory9, applied to slot 11's key and canvas.
	/// </summary>
	public void toggleInventory11() {
		string inventoryItem = "inventory11itemvalue";
		string itemValue = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[inventoryItem];
		if (itemValue == "0") {
			Canvas_Inventory11.enabled = false;
		}
		else if (Canvas_Inventory11.enabled) {
			Canvas_Inventory11.enabled = false;
		}
		else {
		   	Canvas_Inventory11.enabled = true;
		}
	}

	/// <summary>
	/// Same rule as toggleInventory9, applied to slot 12's key and canvas.
	/// </summary>
	public void toggleInventory12() {
		string inventoryItem = "inventory12itemvalue";
		string itemValue = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[inventoryItem];
		if (itemValue == "0") {
			Canvas_Inventory12.enabled = false;
		}
		else if (Canvas_Inventory12.enabled) {
			Canvas_Inventory12.enabled = false;
		}
		else {
		   	Canvas_Inventory12.enabled = true;
		}
	}

	/// <summary>
	/// Asks the server to sell slot 1. The itemsale field is set before the request starts, so
	/// itemSold can copy it and know which slot to clear once the reply arrives.
	/// </summary>
	public void sell1() {

		itemsale = "inventory1";

		WWWForm form = new WWWForm();
		form.AddField("UserEmail", SceneDataShare.userDataEmail);
      	// The form's "inventory" value matches the slot name, which is also the name of the scene
      	// object that itemSold looks up and the prefix of the slot's library keys.
      	form.AddField("inventory", "inventory1");
      	string url1 = "https://game-server.example/unitymmsellitems.php";
        // Constructing WWW starts the POST at once; itemSold yields on it until the request
        // completes.
        WWW w = new WWW(url1, form);
        StartCoroutine(itemSold(w));
	}

	/// <summary>
	/// Same request as sell1, for slot 2.
	/// </summary>
	public void sell2() {

		itemsale = "inventory2";

		WWWForm form = new WWWForm();
		form.AddField("UserEmail", SceneDataShare.userDataEmail);
      	form.AddField("inventory", "inventory2");
      	string url1 = "https://game-server.example/unitymmsellitems.php";
        WWW w = new WWW(url1, form);
        StartCoroutine(itemSold(w));
	}

	/// <summary>
	/// Same request as sell1, for slot 3.
	/// </summary>
	public void sell3() {

		itemsale = "inventory3";

		WWWForm form = new WWWForm();
		form.AddField("UserEmail", SceneDataShare.userDataEmail);
      	form.AddField("inventory", "inventory3");
      	string url1 = "https://game-server.example/unitymmsellitems.php";
        WWW w = new WWW(url1, form);
        StartCoroutine(itemSold(w));
	}

	/// <summary>
	/// Same request as sell1, for slot 4.
	/// </summary>
	public void sell4() {

		itemsale = "inventory4";

		WWWForm form = new WWWForm();
		form.AddField("UserEmail", SceneDataShare.userDataEmail);
      	form.AddField("inventory", "inventory4");
      	string url1 = "https://game-server.example/unitymmsellitems.php";
        WWW w = new WWW(url1, form);
        StartCoroutine(itemSold(w));
	}

	/// <summary>
	/// Same request as sell1, for slot 5.
	/// </summary>
	public void sell5() {

		itemsale = "inventory5";

		WWWForm form = new WWWForm();
		form.AddField("UserEmail", SceneDataShare.userDataEmail);
      	form.AddField("inventory", "inventory5");
      	string url1 = "https://game-server.example/unitymmsellitems.php";
        WWW w = new WWW(url1, form);
        StartCoroutine(itemSold(w));
	}

	/// <summary>
	/// Same request as sell1, for slot 6.
	/// </summary>
	public void sell6() {

		itemsale = "inventory6";

		WWWForm form = new WWWForm();
		form.AddField("UserEmail", SceneDataShare.userDataEmail);
      	form.AddField("inventory", "inventory6");
      	string url1 = "https://game-server.example/unitymmsellitems.php";
        WWW w = new WWW(url1, form);
        StartCoroutine(itemSold(w));
	}

	/// <summary>
	/// Same request as sell1, for slot 7.
	/// </summary>
	public void sell7() {

		itemsale = "inventory7";

		WWWForm form = new WWWForm();
		form.AddField("UserEmail", SceneDataShare.userDataEmail);
      	form.AddField("inventory", "inventory7");
      	string url1 = "https://game-server.example/unitymmsellitems.php";
        WWW w = new WWW(url1, form);
        StartCoroutine(itemSold(w));
	}

	/// <summary>
	/// Same request as sell1, for slot 8.
	/// </summary>
	public void sell8() {

		itemsale = "inventory8";

		WWWForm form = new WWWForm();
		form.AddField("UserEmail", SceneDataShare.userDataEmail);
      	form.AddField("inventory", "inventory8");
      	string url1 = "https://game-server.example/unitymmsellitems.php";
        WWW w = new WWW(url1, form);
        StartCoroutine(itemSold(w));
	}

	/// <summary>
	/// Same request as sell1, for slot 9.
	/// </summary>
	public void sell9() {

		itemsale = "inventory9";
		WWWForm form = new WWWForm();
		form.AddField("UserEmail", SceneDataShare.userDataEmail);
      	form.AddField("inventory", "inventory9");
      	string url1 = "https://game-server.example/unitymmsellitems.php";
        WWW w = new WWW(url1, form);
        StartCoroutine(itemSold(w));
	}

	/// <summary>
	/// Same request as sell1, for slot 10.
	/// </summary>
	public void sell10() {

		itemsale = "inventory10";
		WWWForm form = new WWWForm();
		form.AddField("UserEmail", SceneDataShare.userDataEmail);
      	form.AddField("inventory", "inventory10");
      	string url1 = "https://game-server.example/unitymmsellitems.php";
        WWW w = new WWW(url1, form);
        StartCoroutine(itemSold(w));
	}

	/// <summary>
	/// Same request as sell1, for slot 11.
	/// </summary>
	public void sell11() {

		itemsale = "inventory11";
		WWWForm form = new WWWForm();
		form.AddField("UserEmail", SceneDataShare.userDataEmail);
      	form.AddField("inventory", "inventory11");
      	string url1 = "https://game-server.example/unitymmsellitems.php";
        WWW w = new WWW(url1, form);
        StartCoroutine(itemSold(w));
	}

	/// <summary>
	/// Same request as sell1, for slot 12.
	/// </summary>
	public void sell12() {

		itemsale = "inventory12";
		WWWForm form = new WWWForm();
		form.AddField("UserEmail", SceneDataShare.userDataEmail);
      	form.AddField("inventory", "inventory12");
      	string url1 = "https://game-server.example/unitymmsellitems.php";
        WWW w = new WWW(url1, form);
        StartCoroutine(itemSold(w));
	}

	/// <summary>
	/// Sells every slot in one request. The form sends "all", while itemsale holds "inventoryall",
	/// the tag itemSold tests in order to clear all twelve slots instead of finding one object by
	/// name.
	/// </summary>
	public void sellall() {
		itemsale = "inventoryall";
		WWWForm form = new WWWForm();
		form.AddField("UserEmail", SceneDataShare.userDataEmail);
      	form.AddField("inventory", "all");
      	string url1 = "https://game-server.example/unitymmsellitems.php";
        WWW w = new WWW(url1, form);
        StartCoroutine(itemSold(w));
	}

	/// <summary>
	/// Waits for a sell request, then credits the sale and empties the sold slot or slots.
	/// </summary>
	IEnumerator itemSold(WWW p) {
		// The slot of this sale, kept before the first yield so that a sale started before this
		// reply arrives doesn't change which slot is cleared.
		string itemsale = this.itemsale;
		yield return p;
		// Nothing changes when the request reports an error, so after a failed sale the coins and
		// the slot stay as they were.
		if (p.error == null) {
			string itemValue = p.text;
			// The reply body is read as a plain number and added to the current "coins" string,
			// which is parsed the same way, and the sum is written back as text. For example, a
			// reply of "25" with coins "100" stores "125". Text that double.Parse can't read
			// throws, which ends the coroutine before any slot is cleared.
			double itemsalevalue = double.Parse(itemValue);
			double subtotalvalue = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"]);
			double totalvalue = itemsalevalue + subtotalvalue;
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"] = totalvalue.ToString();
			// Both the main coin label and the shop's coin label are refreshed from the stored
			// string, so they show the same total.
			Text coinsvalue = Coins.GetComponentInChildren<Text>();
			coinsvalue.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"];
			Text coinsvalue1 = CoinsInShop.GetComponentInChildren<Text>();
			coinsvalue1.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"];
			upgradeButtononArenaPage();
			// clear out the inventory fields of what the player just sold

            if (itemsale == "inventoryall") {

				// The two arrays are paired by index: inventoryContainer[j] is the scene object
				// for the key prefix inventory[j]. Their order must stay matched, or one slot's
				// keys would be reset under another slot's picture.
				GameObject[] inventoryContainer = { Inventory1, Inventory2, Inventory3, Inventory4, Inventory5,
			                                       Inventory6, Inventory7, Inventory8,
			                                       Inventory9, Inventory10, Inventory11, Inventory12};
				string[] inventory = { "inventory1", "inventory2", "inventory3", "inventory4", "inventory5",
			                           "inventory6", "inventory7", "inventory8",
			                           "inventory9", "inventory10", "inventory11", "inventory12"};
				for (int j = 0; j < inventoryContainer.Length; j++) {
			    	GameObject item = inventoryContainer[j];
                	Image image = item.GetComponent<Image>();
			    	image.sprite = Resources.Load<Sprite>("Images/blank");
			    	// Each slot object needs at least ten Text components on itself or its
			    	// children. Indexes 0 to 9 are blanked, and a shorter array throws.
			    	Text[] textElements1 = item.GetComponentsInChildren<Text>();
			    	textElements1[0].text = string.Empty;
			    	textElements1[1].text = string.Empty;
			    	textElements1[2].text = string.Empty;
			    	textElements1[3].text = string.Empty;
			    	textElements1[4].text = string.Empty;
			    	textElements1[5].text = string.Empty;
			    	textElements1[6].text = string.Empty;
			    	textElements1[7].text = string.Empty;
			    	textElements1[8].text = string.Empty;
			    	textElements1[9].text = string.Empty;
			    	// Thirteen keys are reset per slot: type and the five stat names become
			    	// "blank", and itemvalue, itemrare and the five values become "0". The zero
			    	// itemvalue is what stops toggleInventoryN from reopening the slot.
			    	string itemKey = inventory[j] + "type";
			    	GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemKey] = "blank";
			    	string itemKeyValue = inventory[j] + "itemvalue";
			    	GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemKeyValue] = "0";
			    	string itemKeyRare = inventory[j] + "itemrare";
			    	GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemKeyRare] = "0";
			    	string itemStatname1 = inventory[j] + "stat1";
			    	GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemStatname1] = "blank";
			    	string itemStat1 = inventory[j] + "value1";
			    	GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemStat1] = "0";
			    	string itemStatname2 = inventory[j] + "stat2";
			    	GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemStatname2] = "blank";
			    	string itemStat2 = inventory[j] + "value2";
			    	GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemStat2] = "0";
			    	string itemStatname3 = inventory[j] + "stat3";
			    	GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemStatname3] = "blank";
			    	string itemStat3 = inventory[j] + "value3";
			    	GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemStat3] = "0";
			    	string itemStatname4 = inventory[j] + "stat4";
			    	GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemStatname4] = "blank";
			    	string itemStat4 = inventory[j] + "value4";
			    	GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemStat4] = "0";
			    	string itemStatname5 = inventory[j] + "stat5";
			    	GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemStatname5] = "blank";
			    	string itemStat5 = inventory[j] + "value5";
			    	GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemStat5] = "0";
			    	// GetComponentInChildren also checks the slot object itself, so the first
			    	// Canvas found on it or below it is the one hidden.
			    	Canvas canvas = item.GetComponentInChildren<Canvas>();
			    	canvas.enabled = false;
			 	}

			}

			else {
				// get ui element by name
				GameObject uiElementToUpdate = GameObject.Find(itemsale);
				// GameObject.Find only returns active objects, so the object named by itemsale,
				// for example "inventory3", must be active when the reply arrives. Otherwise
				// uiElementToUpdate is null and this line throws.
				Image image = uiElementToUpdate.GetComponent<Image>();
				image.sprite = Resources.Load<Sprite>("Images/blank");
                // Uses the same ten-Text layout as the all-slots branch, with indexes 0 to 9
                // required.
                Text[] textElements = uiElementToUpdate.GetComponentsInChildren<Text>();
			    textElements[0].text = string.Empty;
			    textElements[1].text = string.Empty;
			    textElements[2].text = string.Empty;
			    textElements[3].text = string.Empty;
			    textElements[4].text = string.Empty;
			    textElements[5].text = string.Empty;
			    textElements[6].text = string.Empty;
			    textElements[7].text = string.Empty;
			    textElements[8].text = string.Empty;
			    textElements[9].text = string.Empty;
			    // Resets the same thirteen keys as the all-slots loop, built from this slot's
			    // prefix.
			    string itemKey = itemsale + "type";
			    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemKey] = "blank";
			    string itemKeyValue = itemsale + "itemvalue";
			    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemKeyValue] = "0";
			    string itemKeyRare = itemsale + "itemrare";
			    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemKeyRare] = "0";
			    string itemStatname1 = itemsale + "stat1";
			    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemStatname1] = "blank";
			    string itemStat1 = itemsale + "value1";
			    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemStat1] = "0";
			    string itemStatname2 = itemsale + "stat2";
			    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemStatname2] = "blank";
			    string itemStat2 = itemsale + "value2";
			    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemStat2] = "0";
			    string itemStatname3 = itemsale + "stat3";
			    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemStatname3] = "blank";
			    string itemStat3 = itemsale + "value3";
			    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemStat3] = "0";
			    string itemStatname4 = itemsale + "stat4";
			    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemStatname4] = "blank";
			    string itemStat4 = itemsale + "value4";
			    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemStat4] = "0";
			    string itemStatname5 = itemsale + "stat5";
			    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemStatname5] = "blank";
			    string itemStat5 = itemsale + "value5";
			    GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemStat5] = "0";
				// Hiding the canvas is the last UI change of the sale, and the toggle keeps it
				// hidden afterwards because itemvalue is now "0".
				Canvas canvas = uiElementToUpdate.GetComponentInChildren<Canvas>();
			    canvas.enabled = false;
			}

		}
	}

	// iap purchases

	public void coins_100(Product product)
    {
        // Purchase callback for the 100-coin pack. A null product is ignored, and a product whose
        // id doesn't match the single case is only logged, so no coins are requested for it.
        if (product != null)
        {
            switch (product.definition.id)
            {
                case "0000001":
                	coins100();
                    break;
                default:
                    // Only logs the unmatched id; no request is sent and no field is set.
                    Debug.Log(string.Format("Unrecognized productId \"{0}\"", product.definition.id));
                    break;
            }
        }
    }

    /// <summary>
    /// Same checks as coins_100, matching its own id before calling coins500.
    /// </summary>
    public void coins_500(Product product)
    {
        if (product != null)
        {
            switch (product.definition.id)
            {
                case "0000002":
                	coins500();
                    break;
                default:
                    Debug.Log(string.Format("Unrecognized productId \"{0}\"", product.definition.id));
                    break;
            }
        }
    }

    /// <summary>
    /// Same checks as coins_100, matching its own id before calling coins1000.
    /// </summary>
    public void coins_1000(Product product)
    {
        if (product != null)
        {
            switch (product.definition.id)
            {
                case "0000003":
                	coins1000();
                    break;
                default:
                    Debug.Log(string.Format("Unrecognized productId \"{0}\"", product.definition.id));
                    break;
            }
        }
    }

    /// <summary>
    /// Same checks as coins_100, matching its own id before calling coins5000.
    /// </summary>
    public void coins_5000(Product product)
    {
        if (product != null)
        {
            switch (product.definition.id)
            {
                case "0000004":
                	coins5000();
                    break;
                default:
                    Debug.Log(string.Format("Unrecognized productId \"{0}\"", product.definition.id));
                    break;
            }
        }
    }

    /// <summary>
    /// Same checks as coins_100, matching its own id before calling coins10000.
    /// </summary>
    public void coins_10000(Product product)
    {
        if (product != null)
        {
            switch (product.definition.id)
            {
                case "0000005":
                	coins10000();
                    break;
                default:
                    Debug.Log(string.Format("Unrecognized productId \"{0}\"", product.definition.id));
                    break;
            }
        }
    }

    /// <summary>
    /// Requests 100 coins from the coin endpoint. itembought holds the amount and itempurchase the
    /// "coins" tag. Both are set before itemBought starts, because the coroutine is handed only the
    /// request.
    /// </summary>
    public void coins100() {

        itembought = 100;
        itempurchase = "coins";
        WWWForm form = new WWWForm();
		form.AddField("UserEmail", SceneDataShare.userDataEmail);
      	form.AddField("item", "100coins");
      	string url1 = "https://game-server.example/unitymmboughtcoins.php";
        WWW w = new WWW(url1, form);
        StartCoroutine(itemBought(w));
    }

    /// <summary>
    /// Same as coins100, with an amount of 500 and the "500coins" item.
    /// </summary>
    public void coins500() {

        itembought = 500;
        itempurchase = "coins";
        WWWForm form = new WWWForm();
		form.AddField("UserEmail", SceneDataShare.userDataEmail);
      	form.AddField("item", "500coins");
      	string url1 = "https://game-server.example/unitymmboughtcoins.php";
        WWW w = new WWW(url1, form);
        StartCoroutine(itemBought(w));
    }

    /// <summary>
    /// Same as coins100, with an amount of 1000 and the "1000coins" item.
    /// </summary>
    public void coins1000() {

        itembought = 1000;
        itempurchase = "coins";
        WWWForm form = new WWWForm();
		form.AddField("UserEmail", SceneDataShare.userDataEmail);
      	form.AddField("item", "1000coins");
      	string url1 = "https://game-server.example/unitymmboughtcoins.php";
        WWW w = new WWW(url1, form);
        StartCoroutine(itemBought(w));
    }

    /// <summary>
    /// Same as coins100, with an amount of 5000 and the "5000coins" item.
    /// </summary>
    public void coins5000() {

        itembought = 5000;
        itempurchase = "coins";
        WWWForm form = new WWWForm();
		form.AddField("UserEmail", SceneDataShare.userDataEmail);
      	form.AddField("item", "5000coins");
      	string url1 = "https://game-server.example/unitymmboughtcoins.php";
        WWW w = new WWW(url1, form);
        StartCoroutine(itemBought(w));
    }

    /// <summary>
    /// Same as coins100, with an amount of 10000 and the "10000coins" item.
    /// </summary>
    public void coins10000() {

        itembought = 10000;
        itempurchase = "coins";
        WWWForm form = new WWWForm();
		form.AddField("UserEmail", SceneDataShare.userDataEmail);
      	form.AddField("item", "10000coins");
      	string url1 = "https://game-server.example/unitymmboughtcoins.php";
        WWW w = new WWW(url1, form);
        StartCoroutine(itemBought(w));
    }

	/// <summary>
	/// Buys a reset priced at the player's level. Both "coins" and "level" are parsed as numbers,
	/// and the request is sent only when the coins cover the level. For example, level 7 with coins
	/// "10" sets itembought to 7 and sends the request, while coins "5" sends nothing. The stored
	/// coins aren't changed by this method.
	/// </summary>
	public void purchaseReset() {
		double currentCoins = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"]);
		double currentLevel = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level"]);
		if (currentCoins >= currentLevel) {
		    itembought = currentLevel;
	        itempurchase = "reset";
	        WWWForm form = new WWWForm();
			form.AddField("UserEmail", SceneDataShare.userDataEmail);
	      	form.AddField("item", "reset");
	      	// Shop items post to a different endpoint from the coin packs, but use the same "item"
	      	// field for their tag.
	      	string url1 = "https://game-server.example/unitymmboughtitem.php";
	        WWW w = new WWW(url1, form);
	        StartCoroutine(itemBought(w));
		}
		
	}

	/// <summary>
	/// A potion costs 10 coins, and below that the method returns without a request. itembought
	/// carries the price and itempurchase the same tag that is sent as "item".
	/// </summary>
	public void purchasePotion() {
		double currentCoins = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"]);
		if (currentCoins >= 10) {
		    itembought = 10;
	        itempurchase = "potion";
	        WWWForm form = new WWWForm();
			form.AddField("UserEmail", SceneDataShare.userDataEmail);
	      	form.AddField("item", "potion");
	      	string url1 = "https://game-server.example/unitymmboughtitem.php";
	        WWW w = new WWW(url1, form);
	        StartCoroutine(itemBought(w));
		}
		
	}

	/// <summary>
	/// A potion bundle costs 40 coins and follows the same pattern as purchasePotion.
	/// </summary>
	public void purchasePotionBundle() {
		double currentCoins = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"]);
		if (currentCoins >= 40) {
		    itembought = 40;
	        itempurchase = "potionbundle";
	        WWWForm form = new WWWForm();
			form.AddField("UserEmail", SceneDataShare.userDataEmail);
	      	form.AddField("item", "potionbundle");
	      	string url1 = "https://game-server.example/unitymmboughtitem.php";
	        WWW w = new WWW(url1, form);
	        StartCoroutine(itemBought(w));
		}
		
	}

	/// <summary>
	/// A random white item costs 100 coins and follows the same pattern, with the "white" tag.
	/// </summary>
	public void purchaseRandomWhite() {
		double currentCoins = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"]);
		if (currentCoins >= 100) {
		    itembought = 100;
	        itempurchase = "white";
	        WWWForm form = new WWWForm();
			form.AddField("UserEmail", SceneDataShare.userDataEmail);
	      	form.AddField("item", "white");
	      	string url1 = "https://game-server.example/unitymmboughtitem.php";
	        WWW w = new WWW(url1, form);
	        StartCoroutine(itemBought(w));
		}
	}

	/// <summary>
	/// A random green item costs 250 coins. The comparison is &gt;=, so exactly 250 coins is
	/// enough.
	/// </summary>
	public void purchaseRandomGreen() {
		double currentCoins = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"]);
		if (currentCoins >= 250) {
		    itembought = 250;
	        itempurchase = "green";
	        WWWForm form = new WWWForm();
			form.AddField("UserEmail", SceneDataShare.userDataEmail);
	      	form.AddField("item", "green");
	      	string url1 = "https://game-server.example/unitymmboughtitem.php";
	        WWW w = new WWW(url1, form);
	        StartCoroutine(itemBought(w));
		}
	}

}
