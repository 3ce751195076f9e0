/*
 * Builds the main menu when the scene starts and switches between its pages. Start reads the
 * player's saved values as strings from the TheLibrary component on the "Main Library" object and
 * parses the numeric ones with double.Parse. It fills the character, equipment, arena, ranked and
 * shop labels and works out unspent attribute points and the upgrade cost. It then decides which
 * overlay canvases open (no energy, updates, daily reward, new player) and whether to jump
 * straight to the arena or ranked page. Each page method enables one canvas, hides ten others and
 * writes "2" to firstlogin, so Start opens its overlays only after its own Character_Activated
 * call. Update watches for the Return key to submit a new character name.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;



public partial class MainMenu : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		// The second argument false turns off Unity Ads test mode; the IsReady check on
		// "rewardedVideo" later in this same Start call depends on this initialization.
		Advertisement.Initialize ("YOUR_GAME_ID", false);

		// The same sprite name, loaded from Resources/Images, goes on all five sheet portraits; if
		// no sprite has that name, Resources.Load returns null and every portrait is left without
		// a sprite.
		string charactersprite = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["character"];
		Image characterpicture = Character_Image_Character_Sheet.GetComponent<Image>();
		characterpicture.sprite = Resources.Load<Sprite>("Images/"+charactersprite);
		characterpicture = Character_Image_Equipment_Sheet.GetComponent<Image>();
		characterpicture.sprite = Resources.Load<Sprite>("Images/"+charactersprite);
		characterpicture = Character_Image_Money_Sheet.GetComponent<Image>();
		characterpicture.sprite = Resources.Load<Sprite>("Images/"+charactersprite);
		characterpicture = Character_Image_Arena_Sheet.GetComponent<Image>();
		characterpicture.sprite = Resources.Load<Sprite>("Images/"+charactersprite);
		characterpicture = Character_Image_Ranked_Sheet.GetComponent<Image>();
		characterpicture.sprite = Resources.Load<Sprite>("Images/"+charactersprite);

		// double.Parse throws FormatException on any non-numeric entry and follows the current
		// culture's number format, which applies to every parse in this method; each lookup
		// repeats GameObject.Find on "Main Library", which returns null if that object is missing
		// or inactive.
		level = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level"]);
		attributes = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["attributes"]);
		// Unspent points are 10 at level 1 plus 3 per level gained, minus points already spent.
		// Example: level 5 with attributes 20 gives 4*3-20+10 = 2.
		pointsleft = ((level-1)*3)-attributes+10;
		// The cost works out to (level-1)*(1+level/2)+5, floored. Example: level 4 gives
		// 4*(3*(0.25+0.5))+5 = 9+5 = 14, and level 1 always costs 5.
		coinsforupgrade = Math.Floor(level*((level-1)*((1/level)+0.5))+5);

		
		// The claim button starts locked; below level 10 it stays locked and keeps whatever label
		// the scene gives it.
		TSL_Button.interactable = false;
		
		if(level >= 10)
		{
			TSL_Button.interactable = true;
			Text temptext = TSL_Button.GetComponentInChildren<Text>();
			temptext.text = "Claim";
			// A tsl value of exactly 1 marks the reward as taken and undoes the unlock just made.
			double tslcol = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tsl"]);
			if(tslcol == 1)
			{
				TSL_Button.interactable = false;
				temptext = TSL_Button.GetComponentInChildren<Text>();
				temptext.text = "Already Claimed";
			}
		}

		
		// Each stat label shows the stored string unchanged, while the parsed value goes both to
		// the stat field and to its temp counterpart, so the two start equal every time the menu
		// opens.
		Text texttostrength = Strength.GetComponentInChildren<Text>();
		texttostrength.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["strength"];
		strength = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["strength"]);
		tempstrength = strength;
		Text texttodexterity = Dexterity.GetComponentInChildren<Text>();
		texttodexterity.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dexterity"];
		dexterity = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dexterity"]);
		tempdexterity = dexterity;
		Text texttointellect = Intellect.GetComponentInChildren<Text>();
		texttointellect.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["intellect"];
		intellect = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["intellect"]);
		tempintellect = intellect;
		Text texttofocus = Focus.GetComponentInChildren<Text>();
		texttofocus.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["focus"];
		focus = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["focus"]);
		tempfocus = focus;
		Text texttostamina = Stamina.GetComponentInChildren<Text>();
		texttostamina.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["stamina"];
		stamina = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["stamina"]);
		tempstamina = stamina;
		Text texttoregen = Regen.GetComponentInChildren<Text>();
		texttoregen.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["regen"];
		regen = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["regen"]);
		tempregen = regen;
		Text texttoagility = Agility.GetComponentInChildren<Text>();
		texttoagility.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["agility"];
		agility = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["agility"]);
		tempagility = agility;
		Text texttoarmor = Armor.GetComponentInChildren<Text>();
		texttoarmor.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["armor"];
		armor = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["armor"]);
		temparmor = armor;
		Text texttoresistance = Resistance.GetComponentInChildren<Text>();
		texttoresistance.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["resistance"];
		resistance = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["resistance"]);
		tempresistance = resistance;
		Text texttoattributes = Attributes.GetComponentInChildren<Text>();
		// This shows the raw attributes string (points spent), not pointsleft, which gets its own
		// label next.
		texttoattributes.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["attributes"];
		Text texttopointsleft = PointsLeft.GetComponentInChildren<Text>();
		texttopointsleft.text = pointsleft.ToString();

		// Level, coins and energy strings are copied unchanged to every page that displays them.
		Text texttolevel = Level.GetComponentInChildren<Text>();
		texttolevel.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level"];
		Text texttolevelarena = Levelarena.GetComponentInChildren<Text>();
		texttolevelarena.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level"];
		Text texttolevelranked = Levelranked.GetComponentInChildren<Text>();
		texttolevelranked.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level"];
		Text texttocoinsneeded = CoinsNeeded.GetComponentInChildren<Text>();
		// Flooring above means the cost prints as a whole number.
		texttocoinsneeded.text = coinsforupgrade.ToString();
		Text texttocoins = Coins.GetComponentInChildren<Text>();
		texttocoins.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"];
		Text texttocoinsshop = CoinsInShop.GetComponentInChildren<Text>();
		texttocoinsshop.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"];
		Text texttocoinsarena = CoinsInArena.GetComponentInChildren<Text>();
		texttocoinsarena.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"];
		Text texttoenergy = Energy.GetComponentInChildren<Text>();
		texttoenergy.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["energy"];
		Text texttoenergyranked = Energyranked.GetComponentInChildren<Text>();
		texttoenergyranked.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["energy"];
		Text texttocharactername = CharacterName.GetComponentInChildren<Text>();
		texttocharactername.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["displayname"];
		Text texttoscore = Score.GetComponentInChildren<Text>();
		texttoscore.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["score"];
		Text texttopotionsinshop = PotionsInShop.GetComponentInChildren<Text>();
		texttopotionsinshop.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["potions"];

		
		//Defense 1 texts and pictures
		Text[] defense1 = Defense1.GetComponentsInChildren<Text>();
		// GetComponentsInChildren returns components in hierarchy order, including any on Defense1
		// itself, so indexes 0-4 and 0-2 follow the scene's child layout; fewer than five Text or
		// three Image components throws IndexOutOfRangeException.
		Image[] defenseimage1 = Defense1.GetComponentsInChildren<Image>();
		// The word "blank" in result marks an empty slot: all five texts are cleared and the three
		// images hidden. Otherwise the opponent name, level, result and coins lost fill the row
		// and the fifth text reads Revenge.
		if(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["result"]  == "blank")
		{
			defense1[0].text = string.Empty;
			defense1[1].text = string.Empty;
			defense1[2].text = string.Empty;
			defense1[3].text = string.Empty;
			defense1[4].text = string.Empty;
			defenseimage1[0].enabled = false;
			defenseimage1[1].enabled = false;
			defenseimage1[2].enabled = false;

		}else
		{
		defense1[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["opponentdisplayname"];
		defense1[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["opponentlevel"];
		defense1[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["result"];
		defense1[3].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinslost"];
		defense1[4].text = "Revenge";
		defenseimage1[0].enabled = true;
		defenseimage1[1].enabled = true;
		defenseimage1[2].enabled = true;
		}
		// The second slot follows the same rules, using the keys that end in 2.
		Text[] defense2 = Defense2.GetComponentsInChildren<Text>();
		Image[] defenseimage2 = Defense2.GetComponentsInChildren<Image>();
		if(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["result2"]  == "blank")
		{
			defense2[0].text = string.Empty;
			defense2[1].text = string.Empty;
			defense2[2].text = string.Empty;
			defense2[3].text = string.Empty;
			defense2[4].text = string.Empty;
			defenseimage2[0].enabled = false;
			defenseimage2[1].enabled = false;
			defenseimage2[2].enabled = false;

		}else
		{
		defense2[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["opponentdisplayname2"];
		defense2[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["opponentlevel2"];
		defense2[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["result2"];
		defense2[3].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinslost2"];
		defense2[4].text = "Revenge";
		defenseimage2[0].enabled = true;
		defenseimage2[1].enabled = true;
		defenseimage2[2].enabled = true;
		}

		// The first Button found under each row is live only when its revenged flag parses to
		// exactly 0; any other number locks it. The check does not look at the row's result, so it
		// applies to blank rows as well.
		Button revengebutton1 = Defense1.GetComponentInChildren<Button>();
		if(double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["revenged"]) == 0){
		revengebutton1.interactable = true;
		}else{
		revengebutton1.interactable = false;
		}

		Button revengebutton2 = Defense2.GetComponentInChildren<Button>();
		if(double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["revenged2"]) == 0){
		revengebutton2.interactable = true;
		}else{
		revengebutton2.interactable = false;
		}


		// An equipment bonus shows as "+N" only when positive; for example, totalstrength "3"
		// becomes "+3", while zero or a negative total clears the label. The same pattern repeats
		// for the other nine totals below.
		double equipstrength = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalstrength"]);
		if(equipstrength > 0)
		{
			Text equippoints = equipStrength.GetComponentInChildren<Text>();
			equippoints.text = "+"+equipstrength;
		}else
		{
			Text equipp = equipStrength.GetComponentInChildren<Text>();
			equipp.text = string.Empty;	
		}


		double equipdexterity = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totaldexterity"]);
		if(equipdexterity > 0)
		{
			Text equipdex = equipDexterity.GetComponentInChildren<Text>();
			equipdex.text = "+"+equipdexterity;
		}else
		{
			Text equipd = equipDexterity.GetComponentInChildren<Text>();
			equipd.text = string.Empty;	
		}

		
		
		double equipintel = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalintellect"]);
		if(equipintel > 0)
		{
			Text equipi = equipIntellect.GetComponentInChildren<Text>();
			equipi.text = "+"+equipintel;
		}else
		{
			Text equipin = equipIntellect.GetComponentInChildren<Text>();
			equipin.text = string.Empty;	
		}

		
		
		double equipfocus = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalfocus"]);
		if(equipfocus > 0)
		{
			Text equipfoc = equipFocus.GetComponentInChildren<Text>();
			equipfoc.text = "+"+equipfocus;
		}else
		{
			Text equipf = equipFocus.GetComponentInChildren<Text>();
			equipf.text = string.Empty;	
		}

		
		
		double equipstamina = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalstamina"]);
		if(equipstamina > 0)
		{
			Text equipstam = equipStamina.GetComponentInChildren<Text>();
			equipstam.text = "+"+equipstamina;
		}else
		{
			Text equips = equipStamina.GetComponentInChildren<Text>();
			equips.text = string.Empty;	
		}


		
		double equipregen = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalregen"]);
		if(equipregen > 0)
		{
			Text equiprege = equipRegen.GetComponentInChildren<Text>();
			equiprege.text = "+"+equipregen;
		}else
		{
			Text equipreg = equipRegen.GetComponentInChildren<Text>();
			equipreg.text = string.Empty;	
		}

		
		double equipagility = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalagility"]);
		if(equipagility > 0)
		{
			Text equipagi = equipAgility.GetComponentInChildren<Text>();
			equipagi.text = "+"+equipagility;
		}else
		{
			Text equipag = equipAgility.GetComponentInChildren<Text>();
			equipag.text = string.Empty;	
		}

		
		double equiparmor = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalarmor"]);
		if(equiparmor > 0)
		{
			Text equiparm = equipArmor.GetComponentInChildren<Text>();
			equiparm.text = "+"+equiparmor;
		}else
		{
			Text equiparmo = equipArmor.GetComponentInChildren<Text>();
			equiparmo.text = string.Empty;	
		}

		
		double equipresistance = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalresistance"]);
		if(equipresistance > 0)
		{
			Text equipresi = equipResistance.GetComponentInChildren<Text>();
			equipresi.text = "+"+equipresistance;
		}else
		{
			Text equipres = equipResistance.GetComponentInChildren<Text>();
			equipres.text = string.Empty;	
		}

		
		double equipattributes = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalattributes"]);
		if(equipattributes > 0)
		{
			Text equipatt = equipAttributes.GetComponentInChildren<Text>();
			equipatt.text = "+"+equipattributes;
		}else
		{
			Text equipat = equipAttributes.GetComponentInChildren<Text>();
			equipat.text = string.Empty;	
		}

		
		
		// With points to spend, the nine upgrade arrows are found by object name and their Image
		// and Button components are enabled. GameObject.Find only sees active objects and
		// otherwise returns null, which would throw here. With no points left nothing is switched
		// off, so the arrows keep their scene state.
		if(pointsleft > 0)
		{
			GameObject arrow1 = GameObject.Find("UpgradeStrength");
			Image button1a = arrow1.GetComponentInChildren<Image>();
			button1a.enabled = true;
			Button button1 = arrow1.GetComponentInChildren<Button>();
			button1.enabled = true;
			GameObject arrow2 = GameObject.Find("UpgradeDexterity");
			Image button2a = arrow2.GetComponentInChildren<Image>();
			button2a.enabled = true;
			Button button2 = arrow2.GetComponentInChildren<Button>();
			button2.enabled = true;
			GameObject arrow3 = GameObject.Find("UpgradeIntellect");
			Image button3a = arrow3.GetComponentInChildren<Image>();
			button3a.enabled = true;
			Button button3 = arrow3.GetComponentInChildren<Button>();
			button3.enabled = true;
			GameObject arrow4 = GameObject.Find("UpgradeFocus");
			Image button4a = arrow4.GetComponentInChildren<Image>();
			button4a.enabled = true;
			Button button4 = arrow4.GetComponentInChildren<Button>();
			button4.enabled = true;
			GameObject arrow5 = GameObject.Find("UpgradeStamina");
			Image button5a = arrow5.GetComponentInChildren<Image>();
			button5a.enabled = true;
			Button button5 = arrow5.GetComponentInChildren<Button>();
			button5.enabled = true;
			GameObject arrow6 = GameObject.Find("UpgradeRegen");
			Image button6a = arrow6.GetComponentInChildren<Image>();
			button6a.enabled = true;
			Button button6 = arrow6.GetComponentInChildren<Button>();
			button6.enabled = true;
			GameObject arrow7 = GameObject.Find("UpgradeAgility");
			Image button7a = arrow7.GetComponentInChildren<Image>();
			button7a.enabled = true;
			Button button7 = arrow7.GetComponentInChildren<Button>();
			button7.enabled = true;
			GameObject arrow8 = GameObject.Find("UpgradeArmor");
			Image button8a = arrow8.GetComponentInChildren<Image>();
			button8a.enabled = true;
			Button button8 = arrow8.GetComponentInChildren<Button>();
			button8.enabled = true;
			GameObject arrow9 = GameObject.Find("UpgradeResistance");
			Image button9a = arrow9.GetComponentInChildren<Image>();
			button9a.enabled = true;
			Button button9 = arrow9.GetComponentInChildren<Button>();
			button9.enabled = true;
		}

		
		double firstlogin = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["firstlogin"]);
		// Each page switch writes "2" to firstlogin, so returning to the menu does not count as a
		// first login again; firstlogin is read just above. The switch runs before the daily reward
		// and no-energy canvases open below, so both stay open on arrival.
		Character_Activated();
		// Energy below 1 always opens the no-energy canvas; ad readiness only decides whether the
		// three video buttons work or the notice text shows instead. This has to come after
		// Character_Activated, which locks rewardedVideo and rewardedVideo2.
		double checkenergy = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["energy"]);
		
		if(checkenergy < 1)
		{
			if(Advertisement.IsReady("rewardedVideo"))
			{
			rewardedVideo2text.enabled = false;
			rewardedVideo.interactable = true;
			rewardedVideo2.interactable = true;
			rewardedVideo3.interactable = true;
			Canvas_noenergy.enabled = true;
			}else{
			rewardedVideo2text.enabled = true;
			rewardedVideo.interactable = false;
			rewardedVideo2.interactable = false;
			rewardedVideo3.interactable = false;
			Canvas_noenergy.enabled = true;	
			}
			
		}

		
		
		// The sprite path is the type string followed directly by the rarity string, with no
		// separator, under Resources/Images.
		string itempicture = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomwhitetype"]+GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomwhiteitemrare"];
		Image[] randomwhiteitem = RandomWhite.GetComponentsInChildren<Image>();
		randomwhiteitem[0].sprite = Resources.Load<Sprite>("Images/"+itempicture);
		// A white item shows one stat and value in texts 0 and 1 and clears texts 2 to 9, so
		// RandomWhite needs at least ten Text components in hierarchy order.
		Text[] randomwhitetext = RandomWhite.GetComponentsInChildren<Text>();
		randomwhitetext[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomwhitestat1"];
		randomwhitetext[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomwhitevalue1"];
		randomwhitetext[2].text = string.Empty;
		randomwhitetext[3].text = string.Empty;
		randomwhitetext[4].text = string.Empty;
		randomwhitetext[5].text = string.Empty;
		randomwhitetext[6].text = string.Empty;
		randomwhitetext[7].text = string.Empty;
		randomwhitetext[8].text = string.Empty;
		randomwhitetext[9].text = string.Empty;
		
		
		
		string itempicture2 = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomgreentype"]+GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomgreenitemrare"];
		Image[] randomgreenitem = RandomGreen.GetComponentsInChildren<Image>();
		randomgreenitem[0].sprite = Resources.Load<Sprite>("Images/"+itempicture2);
		// A green item fills two stat-and-value pairs in texts 0 to 3 and clears 4 to 9, again
		// needing ten Text components.
		Text[] randomgreentext = RandomGreen.GetComponentsInChildren<Text>();
		randomgreentext[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomgreenstat1"];
		randomgreentext[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomgreenvalue1"];
		randomgreentext[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomgreenstat2"];
		randomgreentext[3].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomgreenvalue2"];
		randomgreentext[4].text = string.Empty;
		randomgreentext[5].text = string.Empty;
		randomgreentext[6].text = string.Empty;
		randomgreentext[7].text = string.Empty;
		randomgreentext[8].text = string.Empty;
		randomgreentext[9].text = string.Empty;
		
		upgradeButtononArenaPage();
		
		
		//change updates and apk version
		this.updates.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["updates"];
		// Only a value of exactly 1 opens the updates canvas, and none of the three page methods
		// here touch it, so it stays open over whichever page is shown.
		double showupdatespage = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["showupdates"]);
		if(showupdatespage == 1)
		{
			Canvas_Updates.enabled = true;
		}
		this.releaseversion.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["apkrelease"];
		
		
		// This uses the firstlogin value read before Character_Activated replaced it with "2". The
		// message only reports the 10 energy; no energy is added in this method.
		if(firstlogin == 1)
		{
		Text tempdaily = Canvas_DailyReward.GetComponentInChildren<Text>();
		tempdaily.text = "Welcome back "+GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["displayname"]+"\n\n You have received 10 energy for logging in today.";
		Canvas_DailyReward.enabled = true;	
		}
		
		
		// A justfought value of 1 switches to the arena page and 2 to the ranked page; any other
		// value leaves the character page showing.
		double justfoughtcheck = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justfought"]);
		if(justfoughtcheck == 1)
		{
		Arena_Activated();
		}
		if(justfoughtcheck == 2)
		{
		Ranked_Activated();
		}
		
		// Any value below 1 opens the new-player canvas, which none of the page methods in this
		// file close.
		double justregistered = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justregistered"]);
		if(justregistered < 1)
		{
			Canvas_NewPlayer.enabled = true;
		}
		
		
	}
		
		
		
		// Update is called once per frame
		void Update () 
		{
		
		// This runs every frame, so Return submits whenever the name field holds text, whether or
		// not the change-name canvas is open. GetKeyDown is true only on the frame the key goes
		// down, so one press submits once.
		if(Input.GetKeyDown(KeyCode.Return))
		{
		string checkfield = NewCharacterName.GetComponent<InputField>().text;
		if(checkfield != string.Empty)
		{
		SubmitNewName();
		}
		}
		
	}
	
	
	/// <summary>
	/// Shows the character page and hides ten other canvases, including the daily reward and
	/// no-energy overlays; Canvas_Updates and Canvas_NewPlayer are left as they are. It locks
	/// rewardedVideo and rewardedVideo2 but not rewardedVideo3.
	/// </summary>
	public void Character_Activated()
	{
	Canvas_Character.enabled = true;
	Canvas_Equipment.enabled = false;
	Canvas_Money.enabled = false;
	Canvas_Arena.enabled = false;
	Canvas_Ranked.enabled = false;
	Canvas_Shop.enabled = false;
	Canvas_DailyReward.enabled = false;
	Canvas_ChangeName.enabled = false;
	Canvas_Leaderboard.enabled = false;
	Canvas_noenergy.enabled = false;
	Canvas_Bonuses.enabled = false;
	GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["firstlogin"] = "2";
	rewardedVideo.interactable = false;
	rewardedVideo2.interactable = false;
	}
	
	/// <summary>
	/// Switches canvases in the same way as Character_Activated, then calls showEquipment once the
	/// equipment canvas is enabled.
	/// </summary>
	public void Equipment_Activated()
	{
	Canvas_Character.enabled = false;
	Canvas_Equipment.enabled = true;
	Canvas_Money.enabled = false;
	Canvas_Arena.enabled = false;
	Canvas_Ranked.enabled = false;
	Canvas_Shop.enabled = false;
	Canvas_DailyReward.enabled = false;
	Canvas_ChangeName.enabled = false;
	Canvas_Leaderboard.enabled = false;
	Canvas_noenergy.enabled = false;
	Canvas_Bonuses.enabled = false;
	GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["firstlogin"] = "2";
	rewardedVideo.interactable = false;
	rewardedVideo2.interactable = false;
	showEquipment();
	}
	
	/// <summary>
	/// Switches canvases in the same way as Character_Activated with the money canvas shown; no
	/// labels are refreshed here.
	/// </summary>
	public void Money_Activated()
	{
	
	
	Canvas_Character.enabled = false;
	Canvas_Equipment.enabled = false;
	Canvas_Money.enabled = true;
	Canvas_Arena.enabled = false;
	Canvas_Ranked.enabled = false;
	Canvas_Shop.enabled = false;
	Canvas_DailyReward.enabled = false;
	Canvas_ChangeName.enabled = false;
	Canvas_Leaderboard.enabled = false;
	Canvas_noenergy.enabled = false;
	Canvas_Bonuses.enabled = false;
	GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["firstlogin"] = "2";
	rewardedVideo.interactable = false;
	rewardedVideo2.interactable = false;
	
	}
}
