/*
 * Runs one turn-based duel between the player and an opponent whose stats, names and counters all
 * live in the strings dictionary of the TheLibrary component on the "Main Library" object. Start
 * fills both stat panels and health bars from that dictionary. melee or magic then deals the
 * player's hit, and when the opponent survives, airetaliation answers with a counter and both
 * sides regenerate before the attack buttons are re-enabled. A knockout on either side locks all
 * four buttons and posts a form to the server, whose reply decides which result canvas shows or
 * whether the scene falls back to Titlescreen. The leave methods set justfought and load the Main
 * scene.
 */
using System.Collections;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Health is held as doubles: health and maxhealth for the player, health2 and maxhealth2 for the
/// opponent. Every change is followed by a redraw of the matching bar and its "current / max" text.
/// Combat stats are reparsed from the library on each use rather than cached.
/// </summary>
public class Fight : MonoBehaviour
{
	/// <summary>
	/// Player stat displays; Start writes the matching library value into the first Text found in
	/// each one's children.
	/// </summary>
	public GameObject Name_p1;
	public GameObject Level_p1;
	public GameObject Strength_p1;
	public GameObject Dexterity_p1;
	public GameObject Intellect_p1;
	public GameObject Focus_p1;
	public GameObject Stamina_p1;
	public GameObject Regen_p1;
	public GameObject Agility_p1;
	public GameObject Armor_p1;
	public GameObject Resistance_p1;
	/// <summary>
	/// Shows the player's potion count; Start and fightUsePotion write the library's potions entry
	/// into its Text.
	/// </summary>
	public GameObject Potions;
	/// <summary>
	/// Player health bar; its RectTransform width is set to 400 times the fraction of health left,
	/// and its height is kept.
	/// </summary>
	public GameObject Health_p1;
	/// <summary>
	/// Holds the Text that shows player health as "current / max".
	/// </summary>
	public GameObject Health_p1text;
	/// <summary>
	/// Potion count parsed in Start, lowered by one after each confirmed potion, and sent to the
	/// server by awardwinner.
	/// </summary>
	double potions;
	
	/// <summary>
	/// Opponent stat displays, filled in Start from the library's entries with the m prefix.
	/// </summary>
	public GameObject Name_p2;
	public GameObject Level_p2;
	public GameObject Strength_p2;
	public GameObject Dexterity_p2;
	public GameObject Intellect_p2;
	public GameObject Focus_p2;
	public GameObject Stamina_p2;
	public GameObject Regen_p2;
	public GameObject Agility_p2;
	public GameObject Armor_p2;
	public GameObject Resistance_p2;
	/// <summary>
	/// Opponent health bar, sized like the player's bar but against the opponent's maximum.
	/// </summary>
	public GameObject Health_p2;
	public GameObject Health_p2text;

	/// <summary>
	/// Canvas_Character1 and Canvas_Character2 are flipped by the stat toggles. The victory, rare
	/// item and defeat canvases start hidden and are enabled only by the coroutines that handle
	/// server replies.
	/// </summary>
	public Canvas Canvas_Character1;
	public Canvas Canvas_Character2;
	public Canvas Canvas_victory;
	public Canvas Canvas_RareItem;
	public Canvas Canvas_ItemStats;
	public Canvas Canvas_defeat;
	
	/// <summary>
	/// Melee and magic are switched off for the length of a turn. All four buttons are switched off
	/// once either side reaches 0 health.
	/// </summary>
	public Button potionbutton;
	public Button meleebutton;
	public Button magicbutton;
	public Button surrenderbutton;

	/// <summary>
	/// Running number used as the name of each CombatText log entry. Start sets it to 1 and every
	/// log line raises it by one, so entries are named in the order they were added.
	/// </summary>
	int i;
    /// <summary>
    /// Player health. Start and a confirmed potion set it to stamina * 5, e.g. stamina 10 gives 50,
    /// and set maxhealth to the same value.
    /// </summary>
    private double health;
    private double maxhealth;
    /// <summary>
    /// Opponent health. For an opponent named exactly Monster, both it and maxhealth2 are
    /// stamina2*5 + mlevel*10; for any other opponent they are stamina2*5.
    /// </summary>
    private double health2;
    private double maxhealth2;
    /// <summary>
    /// Parsed stamina values are kept because the player bar divides by stamina * 5 and the
    /// non-Monster opponent bar divides by stamina2 * 5.
    /// </summary>
    private double stamina;
    private double stamina2;
    /// <summary>
    /// Opponent level, kept so the Monster bar width can rebuild its maximum from stamina2 and
    /// mlevel.
    /// </summary>
    private double mlevel;
	
	/// <summary>
	/// The magic counter in airetaliation writes p1hp_newwidth and hp1 as fields, together with
	/// healthtext1 and Health_p1textt. Elsewhere, locals of the same names shadow them.
	/// </summary>
	float p1hp_newwidth;
	float p2hp_newwidth;
	
	RectTransform hp1;
	RectTransform hp2;
	
	string healthtext1;
	Text Health_p1textt;

    /// <summary>
    /// Start sets these images' sprites from Resources, at Images/ plus the library's character and
    /// mcharacter entries.
    /// </summary>
    public GameObject Character_Image_Character_Sheet;
    public GameObject Character_Image_Opponent_Sheet;

    /// <summary>
    /// The winner reply split on ';'. Only the first segment is read for item fields.
    /// </summary>
    private string[] playerDetails;

	/// <summary>
	/// Must run before any button handler, since it sets i, both health pairs and potions, which
	/// the handlers read. It also writes the opponent's maximum health into the library's mhealth
	/// entry.
	/// </summary>
	void Start()
	{
        // The sprite path is built as Images/ followed by the library's character entry.
        string charactervariable = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["character"];
        Image Character_Image_Character_Sheet_image = Character_Image_Character_Sheet.GetComponent<UnityEngine.UI.Image>();
        Character_Image_Character_Sheet_image.sprite = Resources.Load<UnityEngine.Sprite>("Images/" + charactervariable);

        string mcharactervariable = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mcharacter"];
        Image Character_Image_Opponent_Sheet_image = Character_Image_Opponent_Sheet.GetComponent<UnityEngine.UI.Image>();
        Character_Image_Opponent_Sheet_image.sprite = Resources.Load<UnityEngine.Sprite>("Images/" + mcharactervariable);

        Canvas_victory.enabled = false;
		Canvas_RareItem.enabled = false;
		Canvas_defeat.enabled = false;
		// Log entry names start at 1.
		i = 1;
		Text Name_p1_text = Name_p1.GetComponentInChildren<Text>();
		Name_p1_text.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["displayname"];
		Text Level_p1_text = Level_p1.GetComponentInChildren<Text>();
		Level_p1_text.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level"];
		Text Strength_p1_text = Strength_p1.GetComponentInChildren<Text>();
		Strength_p1_text.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalstrength"];
		Text Dexterity_p1_text = Dexterity_p1.GetComponentInChildren<Text>();
		Dexterity_p1_text.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finaldexterity"];
		Text Intellect_p1_text = Intellect_p1.GetComponentInChildren<Text>();
		Intellect_p1_text.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalintellect"];
		Text Focus_p1_text = Focus_p1.GetComponentInChildren<Text>();
		Focus_p1_text.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalfocus"];
		Text Stamina_p1_text = Stamina_p1.GetComponentInChildren<Text>();
		Stamina_p1_text.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalstamina"];
		Text Regen_p1_text = Regen_p1.GetComponentInChildren<Text>();
		Regen_p1_text.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalregen"];
		Text Agility_p1_text = Agility_p1.GetComponentInChildren<Text>();
		Agility_p1_text.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalagility"];
		Text Armor_p1_text = Armor_p1.GetComponentInChildren<Text>();
		Armor_p1_text.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalarmor"];
		Text Resistance_p1_text = Resistance_p1.GetComponentInChildren<Text>();
		Resistance_p1_text.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalresistance"];
		Text Potions_text = Potions.GetComponentInChildren<Text>();
		Potions_text.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["potions"];
		
		// Player maximum health is stamina * 5, and the bar starts full because health equals the
		// maximum. E.g. stamina 12 gives 60 / 60 and a width of 400/60*60 = 400.
		stamina = System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalstamina"]);
		health = (stamina*5);
		maxhealth = (stamina*5);
		float p1hp_newwidth = (400/(((float)stamina * 5f)))*(float)health;
		RectTransform p1rect = Health_p1.GetComponent<RectTransform>();
		p1rect.sizeDelta = new Vector2(p1hp_newwidth, p1rect.sizeDelta.y);
		string p1healthtext = health + " / " + maxhealth;
		Text Health_p1_text = Health_p1text.GetComponentInChildren<Text>();
		Health_p1_text.text = p1healthtext;
		
		Text Name_p2_text = Name_p2.GetComponentInChildren<Text>();
		Name_p2_text.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mname"];
		Text Level_p2_text = Level_p2.GetComponentInChildren<Text>();
		Level_p2_text.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mlevel"];
		Text Strength_p2_text = Strength_p2.GetComponentInChildren<Text>();
		Strength_p2_text.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mstrength"];
		Text Dexterity_p2_text = Dexterity_p2.GetComponentInChildren<Text>();
		Dexterity_p2_text.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mdexterity"];
		Text Intellect_p2_text = Intellect_p2.GetComponentInChildren<Text>();
		Intellect_p2_text.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mintellect"];
		Text Focus_p2_text = Focus_p2.GetComponentInChildren<Text>();
		Focus_p2_text.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mfocus"];
		Text Stamina_p2_text = Stamina_p2.GetComponentInChildren<Text>();
		Stamina_p2_text.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mstamina"];
		Text Regen_p2_text = Regen_p2.GetComponentInChildren<Text>();
		Regen_p2_text.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mregen"];
		Text Agility_p2_text = Agility_p2.GetComponentInChildren<Text>();
		Agility_p2_text.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["magility"];
		Text Armor_p2_text = Armor_p2.GetComponentInChildren<Text>();
		Armor_p2_text.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["marmor"];
		Text Resistance_p2_text = Resistance_p2.GetComponentInChildren<Text>();
		Resistance_p2_text.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mresistance"];

		
		mlevel = System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mlevel"]);
		stamina2 = System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mstamina"]);
		// Both branches below replace these first values. Only the branch result reaches the bar,
		// the text and the mhealth entry.
		health2 = ((stamina2*5) + (mlevel * 5) + (mlevel*5));
		maxhealth2 = (stamina2*5);
		GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mhealth"] = maxhealth2.ToString();
		
		float p2hp_newwidth;
		// An opponent whose mname is exactly "Monster" gets 10 extra health per level and has its
		// shown name replaced with mcharacter. E.g. stamina2 8 and mlevel 3 give 40 + 15 + 15 = 70
		// health.
		if(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mname"] == "Monster")
		{
			health2 = ((stamina2*5) + (mlevel * 5) + (mlevel*5));
			maxhealth2 = ((stamina2*5) + (mlevel * 5) + (mlevel*5));
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mhealth"] = (((stamina2 * 5) + (mlevel * 5) + (mlevel * 5)).ToString());
			// Width is 400 divided by the maximum, times current health, so a full bar is 400 wide
			// in both branches and half health gives 200.
			p2hp_newwidth = (400/(((((float)stamina2) * 5f) + (((float)mlevel) * 5f) + (((float)mlevel) * 5f)) ))*(float)health2;
			Name_p2_text = Name_p2.GetComponentInChildren<Text>();
			Name_p2_text.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mcharacter"];
		}
		else
		{
			health2 = ((stamina2*5));
			maxhealth2 = ((stamina2*5));
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mhealth"] = (((stamina2 * 5)).ToString());
			p2hp_newwidth = (400/(((float)stamina2 * 5f)))*(float)health2;
		}
		RectTransform p2rect = Health_p2.GetComponent<RectTransform>();
		p2rect.sizeDelta = new Vector2(p2hp_newwidth, p2rect.sizeDelta.y);
		
		string p2healthtext = health2 + " / " + maxhealth2;
		Text Health_p2_text = Health_p2text.GetComponentInChildren<Text>();
		Health_p2_text.text = p2healthtext;

		// The potion count decides whether the potion button starts usable. A positive count tints
		// the button white; zero or less disables it and tints it black.
		potions = System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["potions"]);
        if (potions > 0)
		{
			potionbutton.interactable = true;
			Image potionbutton_image = potionbutton.GetComponent<Button>().GetComponent<Image>();
			potionbutton_image.color = new Color(1f, 1f, 1f);
		}
		else
		{
			potionbutton.interactable = false;
			Image potionbutton_image = potionbutton.GetComponent<Button>().GetComponent<Image>();
			potionbutton_image.color = new Color(0f, 0f, 0f);
		}
	}
	

	void Update()
	{
	}
	
	/// <summary>
	/// Flips the player's stat canvas between shown and hidden on each call.
	/// </summary>
	public void toggleStatsp1()
	{
		if(Canvas_Character1.enabled)
		{
			Canvas_Character1.enabled = false;
		}
		else
		{
			Canvas_Character1.enabled = true;
		}
	}
	/// <summary>
	/// Same flip for the opponent's stat canvas.
	/// </summary>
	public void toggleStatsp2()
	{
		if(Canvas_Character2.enabled)
		{
			Canvas_Character2.enabled = false;
		}
		else
		{
			Canvas_Character2.enabled = true;
		}
	}
	
	/// <summary>
	/// Player melee turn. Strength drives the hit, dexterity over level sets the crit threshold,
	/// the opponent's agility over its level sets the block threshold, and armor sets the
	/// reduction. Both attack buttons go off first and come back on only at the end of
	/// airetaliation when both sides survive, so a second attack cannot start before the counter.
	/// </summary>
	public void melee()
	{
		meleebutton.interactable = false;
		magicbutton.interactable = false;
			
		// The base hit is twice strength, e.g. strength 12 gives 24.
		double myHit = 2 * (System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalstrength"]));
		// myCrit and theirBlock are thresholds compared against one roll from 0 to 99. Dividing by
		// level means the same stat gives a lower threshold at a higher level, e.g. dexterity 20
		// at level 4 gives 50.
		double myCrit = 10 * (System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finaldexterity"])) / (System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level"]));
		double theirBlock = 5 * (System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["magility"])) / (System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mlevel"]));
		// Defense is 1.5 times armor, e.g. armor 6 gives 9.
		double theirDef = 1.5 * (System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["marmor"]));
		System.Random rng = new System.Random();
		// Next(0, 100) yields 0 to 99, and this single roll is tested against both thresholds.
		int crit = rng.Next(0, 100);
		
		// critchance works as a flag. It ends at 49 only when the roll is below myCrit and not
		// below theirBlock, and 49 doubles the hit. With myCrit 50 and theirBlock 10, rolls 10 to
		// 49 crit and rolls 0 to 9 are blocked back to 48.
		double critchance = 48;
		if (myCrit > crit)
		{
			critchance = 49f;
			if (theirBlock > crit)
			{
				critchance = 48f;
			}
		}
		if (critchance == 49f)
		{
			myHit = 2 * myHit;
		}
		
		// Damage is hit minus defense, floored, and anything under 1 becomes 0, so an attack never
		// adds health. E.g. 24 - 9 = 15, a crit gives 48 - 9 = 39, and against defense 30 the 24
		// hit deals 0.
		double totalDmg = myHit - theirDef;
		totalDmg = System.Math.Floor(totalDmg);
		if (totalDmg < 1)
		{
			totalDmg = 0;
		}
		
		// Any opponent health below 1 counts as a knockout and is pinned to 0, so the bar width
		// and the text both read 0.
		health2 = health2 - totalDmg;
		if (health2 < 1)
		{
			health2 = 0;
			// All four buttons are locked so nothing else can be pressed while the victory request
			// runs.
			meleebutton.interactable = false;
			magicbutton.interactable = false;
			potionbutton.interactable = false;
			surrenderbutton.interactable = false;
			
			// Each log line is a CombatText prefab from Resources. It is named with the running
			// counter, its first Text gets rich text, and it is parented under the object named
			// Content. localScale is reset to 1 after SetParent so the entry keeps unit scale
			// inside the list.
			GameObject combatobject = Instantiate(Resources.Load("CombatText")) as GameObject;
			combatobject.name = i.ToString();
			i = i + 1;
			Text[] textcomponents = combatobject.GetComponentsInChildren<Text>();
			string text = "<color=#0000FFFF>Your melee strike hits for <b>" + totalDmg + "</b></color>";
			if(critchance == 49f)
			{
				text = "<color=#0000FFFF>Your melee strike <b>critically</b> hits for <b>" + totalDmg + "</b></color>";
			}
			textcomponents[0].text = text;
			GameObject scrollwindow = GameObject.Find("Content");
			combatobject.transform.SetParent(scrollwindow.transform);
			combatobject.transform.localScale = new Vector3(1, 1, 1);

			float p2hp_newwidth;
			// The bar width uses the same Monster test as Start, so the divisor matches the
			// maximum set there.
			if(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mname"] == "Monster")
			{
				p2hp_newwidth = (400/(((((float)stamina2) * 5f) + (((float)mlevel) * 5f) + (((float)mlevel) * 5f)) ))*(float)health2;
			}
			else
			{
				p2hp_newwidth = (400/(((float)stamina2 * 5f)))*(float)health2;
			}
			RectTransform p2rect = Health_p2.GetComponent<RectTransform>();
			p2rect.sizeDelta = new Vector2(p2hp_newwidth, p2rect.sizeDelta.y);
			
			string p2healthtext = health2 + " / " + maxhealth2;
			Text Health_p2_text = Health_p2text.GetComponentInChildren<Text>();
			Health_p2_text.text = p2healthtext;

			// One of victory1 to victory3 goes into the second Image found under the victory
			// canvas, because Next(1, 4) returns 1, 2 or 3.
			Image[] canvasimages = Canvas_victory.GetComponentsInChildren<Image>();
			int randvicimages = rng.Next(1, 4);
			string vicimage = "victory" + randvicimages;
			canvasimages[1].sprite = Resources.Load<Sprite>("images/" + vicimage);
			
			
			//Coroutine with timer to let the message sit
			StartCoroutine(awardwinner());
		} 
		else
		{
			// The opponent survived. The hit is logged and the bar redrawn as above, then the turn
			// passes to airetaliation, which re-enables the attack buttons if the player also
			// survives.
			GameObject combatobject = Instantiate(Resources.Load("CombatText")) as GameObject;
			combatobject.name = i.ToString();
			i = i + 1;
			Text[] textcomponents = combatobject.GetComponentsInChildren<Text>();
			string text = "<color=#0000FFFF>Your melee strike hits for <b>" + totalDmg + "</b></color>";
			if(critchance == 49f)
			{
				text = "<color=#0000FFFF>Your melee strike <b>critically</b> hits for <b>" + totalDmg + "</b></color>";
			}
			textcomponents[0].text = text;
			GameObject scrollwindow = GameObject.Find("Content");
			combatobject.transform.SetParent(scrollwindow.transform);
			combatobject.transform.localScale = new Vector3(1, 1, 1);

			float p2hp_newwidth;
			if(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mname"] == "Monster")
			{
				p2hp_newwidth = (400/(((((float)stamina2) * 5f) + (((float)mlevel) * 5f) + (((float)mlevel) * 5f)) ))*(float)health2;
			}
			else
			{
				p2hp_newwidth = (400/(((float)stamina2 * 5f)))*(float)health2;
			}
			RectTransform p2rect = Health_p2.GetComponent<RectTransform>();
			p2rect.sizeDelta = new Vector2(p2hp_newwidth, p2rect.sizeDelta.y);
			
			string p2healthtext = health2 + " / " + maxhealth2;
			Text Health_p2_text = Health_p2text.GetComponentInChildren<Text>();
			Health_p2_text.text = p2healthtext;
			
			airetaliation();
		}
	}
	
	/// <summary>
	/// Mirror of melee with three changes: intellect drives the hit, focus over level sets the crit
	/// threshold, and the opponent's resistance replaces armor for defense. The agility-based block
	/// threshold and the floor and knockout rules are the same.
	/// </summary>
	public void magic()
	{
		meleebutton.interactable = false;
		magicbutton.interactable = false;
			
		double myHit = 2 * (System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalintellect"]));
		double myCrit = 10 * (System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalfocus"])) / (System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level"]));
		double theirBlock = 5 * (System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["magility"])) / (System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mlevel"]));
		// E.g. intellect 15 and resistance 4 give 30 - 6 = 24 damage without a crit, or 60 - 6 =
		// 54 with one.
		double theirDef = 1.5 * (System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mresistance"]));
		System.Random rng = new System.Random();
		int crit = rng.Next(0, 100);
		
		double critchance = 48;
		if (myCrit > crit)
		{
			critchance = 49f;
			if (theirBlock > crit)
			{
				critchance = 48f;
			}
		}
		if (critchance == 49f)
		{
			myHit = 2 * myHit;
		}
		
		double totalDmg = myHit - theirDef;
		totalDmg = System.Math.Floor(totalDmg);
		if (totalDmg < 1)
		{
			totalDmg = 0;
		}
		
		// As in melee, opponent health below 1 ends the fight in the player's favour and starts
		// the delayed victory request.
		health2 = health2 - totalDmg;
		if (health2 < 1)
		{
			health2 = 0;
			meleebutton.interactable = false;
			magicbutton.interactable = false;
			potionbutton.interactable = false;
			surrenderbutton.interactable = false;
			
			GameObject combatobject = Instantiate(Resources.Load("CombatText")) as GameObject;
			combatobject.name = i.ToString();
			i = i + 1;
			Text[] textcomponents = combatobject.GetComponentsInChildren<Text>();
			string text = "<color=#0000FFFF>Your magic attack hits for <b>" + totalDmg + "</b></color>";
			if(critchance == 49f)
			{
				text = "<color=#0000FFFF>Your magic attack <b>critically</b> hits for <b>" + totalDmg + "</b></color>";
			}
			textcomponents[0].text = text;
			GameObject scrollwindow = GameObject.Find("Content");
			combatobject.transform.SetParent(scrollwindow.transform);
			combatobject.transform.localScale = new Vector3(1, 1, 1);

			float p2hp_newwidth;
			if(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mname"] == "Monster")
			{
				p2hp_newwidth = (400/(((((float)stamina2) * 5f) + (((float)mlevel) * 5f) + (((float)mlevel) * 5f)) ))*(float)health2;
			}
			else
			{
				p2hp_newwidth = (400/(((float)stamina2 * 5f)))*(float)health2;
			}
			RectTransform p2rect = Health_p2.GetComponent<RectTransform>();
			p2rect.sizeDelta = new Vector2(p2hp_newwidth, p2rect.sizeDelta.y);
			
			string p2healthtext = health2 + " / " + maxhealth2;
			Text Health_p2_text = Health_p2text.GetComponentInChildren<Text>();
			Health_p2_text.text = p2healthtext;
			
			Image[] canvasimages = Canvas_victory.GetComponentsInChildren<Image>();
			int randvicimages = rng.Next(1, 4);
			string vicimage = "victory" + randvicimages;
			canvasimages[1].sprite = Resources.Load<Sprite>("images/" + vicimage);
			
			
			//Coroutine with timer to let the message sit
			StartCoroutine(awardwinner());
		} 
		else
		{
			GameObject combatobject = Instantiate(Resources.Load("CombatText")) as GameObject;
			combatobject.name = i.ToString();
			i = i + 1;
			Text[] textcomponents = combatobject.GetComponentsInChildren<Text>();
			string text = "<color=#0000FFFF>Your magic attack hits for <b>" + totalDmg + "</b></color>";
			if(critchance == 49f)
			{
				text = "<color=#0000FFFF>Your magic attack <b>critically</b> hits for <b>" + totalDmg + "</b></color>";
			}
			textcomponents[0].text = text;
			GameObject scrollwindow = GameObject.Find("Content");
			combatobject.transform.SetParent(scrollwindow.transform);
			combatobject.transform.localScale = new Vector3(1, 1, 1);

			float p2hp_newwidth;
			if(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mname"] == "Monster")
			{
				p2hp_newwidth = (400/(((((float)stamina2) * 5f) + (((float)mlevel) * 5f) + (((float)mlevel) * 5f)) ))*(float)health2;
			}
			else
			{
				p2hp_newwidth = (400/(((float)stamina2 * 5f)))*(float)health2;
			}
			RectTransform p2rect = Health_p2.GetComponent<RectTransform>();
			p2rect.sizeDelta = new Vector2(p2hp_newwidth, p2rect.sizeDelta.y);
			
			string p2healthtext = health2 + " / " + maxhealth2;
			Text Health_p2_text = Health_p2text.GetComponentInChildren<Text>();
			Health_p2_text.text = p2healthtext;
			
			airetaliation();
		}
	}
	
	
	/// <summary>
	/// Opponent's counter turn, reached only from melee or magic when the opponent survived. An
	/// mrole entry equal to 1 picks the melee counter, and any other number picks the magic
	/// counter. Both use the player's agility over level as the block threshold, and the same roll,
	/// crit flag and floor rules as the player's attacks.
	/// </summary>
	void airetaliation()
	{
		if(System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mrole"]) == 1)
		{
			//ai melee counter
			double myHit = 2 * (System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mstrength"]));
			// E.g. mdexterity 12 at mlevel 3 gives a crit threshold of 40, and player agility 6 at
			// level 3 gives a block threshold of 10, so rolls 10 to 39 crit.
			double myCrit = 10 * (System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mdexterity"])) / (System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mlevel"]));
			double theirBlock = 5 * (System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalagility"])) / (System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level"]));
			// The player's armor sets the defense against the melee counter, at 1.5 times its
			// value.
			double theirDef = 1.5 * (System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalarmor"]));
			System.Random rng = new System.Random();
			int crit = rng.Next(0, 100);
			
			double critchance = 48;
			if (myCrit > crit)
			{
				critchance = 49f;
				if (theirBlock > crit)
				{
					critchance = 48f;
				}
			}
			if (critchance == 49f)
			{
				myHit = 2 * myHit;
			}
			
			double totalDmg = myHit - theirDef;
			totalDmg = System.Math.Floor(totalDmg);
			if (totalDmg < 1)
			{
				totalDmg = 0;
			}
			
			// Player health below 1 ends the fight. Health is pinned to 0, the buttons are locked,
			// and the defeat image is chosen before resetloser sends the defeat request.
			health = health - totalDmg;
			if (health < 1)
			{
				health = 0;
				meleebutton.interactable = false;
				magicbutton.interactable = false;
				potionbutton.interactable = false;
				surrenderbutton.interactable = false;
				
				GameObject combatobject = Instantiate(Resources.Load("CombatText")) as GameObject;
				combatobject.name = i.ToString();
				i = i + 1;
				Text[] textcomponents = combatobject.GetComponentsInChildren<Text>();
				string text = "<color=#FF0000FF>" + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mname"] + "'s melee counter hits for <b>" + totalDmg + "</b></color>";
				if(critchance == 49f)
				{
					text = "<color=#FF0000FF>" + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mname"] + "'s melee counter <b>criticaly</b> hits for <b>" + totalDmg + "</b></color>";
				}
				textcomponents[0].text = text;
				GameObject scrollwindow = GameObject.Find("Content");
				combatobject.transform.SetParent(scrollwindow.transform);
				combatobject.transform.localScale = new Vector3(1, 1, 1);

				float p1hp_newwidth = (400/(((float)stamina * 5f)))*(float)health;
				RectTransform p1rect = Health_p1.GetComponent<RectTransform>();
				p1rect.sizeDelta = new Vector2(p1hp_newwidth, p1rect.sizeDelta.y);
				
				string p1healthtext = health + " / " + maxhealth;
				Text Health_p1_text = Health_p1text.GetComponentInChildren<Text>();
				Health_p1_text.text = p1healthtext;
				
				// One of defeat1 to defeat3 goes into the second Image under the defeat canvas.
				// The canvas itself is enabled later, by fightDefeat.
				Image[] canvasimages = Canvas_defeat.GetComponentsInChildren<Image>();
				int randdefimages = rng.Next(1, 4);
				string defimage = "defeat" + randdefimages;
				canvasimages[1].sprite = Resources.Load<Sprite>("images/" + defimage);
				
				resetloser();
			} 
			else
			{
				// The player survived. The counter is logged, then both sides regenerate in order,
				// player first, each with its own log line and bar redraw.
				GameObject combatobject = Instantiate(Resources.Load("CombatText")) as GameObject;
				combatobject.name = i.ToString();
				i = i + 1;
				Text[] textcomponents = combatobject.GetComponentsInChildren<Text>();
				string text = "<color=#FF0000FF>" + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mname"] + "'s melee counter hits for <b>" + totalDmg + "</b></color>";
				if(critchance == 49f)
				{
					text = "<color=#FF0000FF>" + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mname"] + "'s melee counter <b>criticaly</b> hits for <b>" + totalDmg + "</b></color>";
				}
				textcomponents[0].text = text;
				GameObject scrollwindow = GameObject.Find("Content");
				combatobject.transform.SetParent(scrollwindow.transform);
				combatobject.transform.localScale = new Vector3(1, 1, 1);

				float p1hp_newwidth = (400/(((float)stamina * 5f)))*(float)health;
				RectTransform p1rect = Health_p1.GetComponent<RectTransform>();
				p1rect.sizeDelta = new Vector2(p1hp_newwidth, p1rect.sizeDelta.y);
				
				string p1healthtext = health + " / " + maxhealth;
				Text Health_p1_text = Health_p1text.GetComponentInChildren<Text>();
				Health_p1_text.text = p1healthtext;
				
				// Regeneration is 1.5 times finalregen, floored and capped at the maximum. E.g.
				// regen 3 gives 4, so 58 of 60 rises to 60, not 62. The log line still shows the
				// full amount when the cap cut it.
				double reg = 1.5*(System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalregen"]));
				reg = System.Math.Floor(reg);
				health = health + reg;
				if(health > maxhealth)
				{
					health = maxhealth;
				}
				
				GameObject regcombat = Instantiate(Resources.Load("CombatText")) as GameObject;
				regcombat.name = i.ToString();
				i = i + 1;
				Text[] regtextcomponents = regcombat.GetComponentsInChildren<Text>();
				string regtext = "<color=#08A302FF>You regenerate <b>" + (reg).ToString() + "</b></color>";
				regtextcomponents[0].text = regtext;
				GameObject scrollwindow2 = GameObject.Find("Content");
				regcombat.transform.SetParent(scrollwindow2.transform);
				regcombat.transform.localScale = new Vector3(1, 1, 1);
				
				p1hp_newwidth = (400/(((float)stamina * 5f)))*(float)health;
				p1rect = Health_p1.GetComponent<RectTransform>();
				p1rect.sizeDelta = new Vector2(p1hp_newwidth, p1rect.sizeDelta.y);
				
				p1healthtext = health + " / " + maxhealth;
				Health_p1_text = Health_p1text.GetComponentInChildren<Text>();
				Health_p1_text.text = p1healthtext;
				
				// The opponent regenerates the same way from mregen, capped at maxhealth2.
				double reg2 = 1.5*(System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mregen"]));
				reg2 = System.Math.Floor(reg2);
				health2 = health2 + reg2;
				if(health2 > maxhealth2)
				{
					health2 = maxhealth2;
				}
				
				GameObject regcombat2 = Instantiate(Resources.Load("CombatText")) as GameObject;
				regcombat2.name = i.ToString();
				i = i + 1;
				Text[] regtextcomponents2 = regcombat2.GetComponentsInChildren<Text>();
				string regtext2 = "<color=#08A302FF>" + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mname"] + " regenerates <b>" + (reg2).ToString() + "</b></color>";
				regtextcomponents2[0].text = regtext2;
				GameObject scrollwindow3 = GameObject.Find("Content");
				regcombat2.transform.SetParent(scrollwindow3.transform);
				regcombat2.transform.localScale = new Vector3(1, 1, 1);
				
				float p2hp_newwidth;
				if(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mname"] == "Monster")
				{
					p2hp_newwidth = (400/(((((float)stamina2) * 5f) + (((float)mlevel) * 5f) + (((float)mlevel) * 5f)) ))*(float)health2;
				}
				else
				{
					p2hp_newwidth = (400/(((float)stamina2 * 5f)))*(float)health2;
				}
				RectTransform p2rect = Health_p2.GetComponent<RectTransform>();
				p2rect.sizeDelta = new Vector2(p2hp_newwidth, p2rect.sizeDelta.y);
				
				string p2healthtext = health2 + " / " + maxhealth2;
				Text Health_p2_text = Health_p2text.GetComponentInChildren<Text>();
				Health_p2_text.text = p2healthtext;
				// Re-enabling the attack buttons here closes the turn that melee or magic started.
				meleebutton.interactable = true;
				magicbutton.interactable = true;
			}
		} 
		else
		{
			//ai magic counter
			double myHit = 2 * (System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mintellect"]));
			// Magic counter: mintellect drives the hit, mfocus over mlevel sets the crit
			// threshold, and the player's resistance sets the defense.
			double myCrit = 10 * (System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mfocus"])) / (System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mlevel"]));
			double theirBlock = 5 * (System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalagility"])) / (System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level"]));
			double theirDef = 1.5 * (System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalresistance"]));
			System.Random rng = new System.Random();
			int crit = rng.Next(0, 100);
			
			double critchance = 48;
			if (myCrit > crit)
			{
				critchance = 49f;
				if (theirBlock > crit)
				{
					critchance = 48f;
				}
			}
			if (critchance == 49f)
			{
				myHit = 2 * myHit;
			}
			
			double totalDmg = myHit - theirDef;
			totalDmg = System.Math.Floor(totalDmg);
			if (totalDmg < 1)
			{
				totalDmg = 0;
			}
			
			health = health - totalDmg;
			if (health < 1)
			{
				health = 0;
				meleebutton.interactable = false;
				magicbutton.interactable = false;
				potionbutton.interactable = false;
				surrenderbutton.interactable = false;
				
				GameObject combatobject = Instantiate(Resources.Load("CombatText")) as GameObject;
				combatobject.name = i.ToString();
				i = i + 1;
				Text[] textcomponents = combatobject.GetComponentsInChildren<Text>();
				string text = "<color=#FF0000FF>" + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mname"] + "'s magic counter hits for <b>" + totalDmg + "</b></color>";
				if(critchance == 49f)
				{
					text = "<color=#FF0000FF>" + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mname"] + "'s magic counter <b>criticaly</b> hits for <b>" + totalDmg + "</b></color>";
				}
				textcomponents[0].text = text;
				GameObject scrollwindow = GameObject.Find("Content");
				combatobject.transform.SetParent(scrollwindow.transform);
				combatobject.transform.localScale = new Vector3(1, 1, 1);

				// This branch writes the class fields p1hp_newwidth, hp1, healthtext1 and
				// Health_p1textt instead of locals. The values drawn are the same as in the melee
				// branch.
				p1hp_newwidth = (400/(((float)stamina * 5f)))*(float)health;
				hp1 = Health_p1.GetComponent<RectTransform>();
				hp1.sizeDelta = new Vector2(p1hp_newwidth, hp1.sizeDelta.y);
				
				healthtext1 = health + " / " + maxhealth;
				Health_p1textt = Health_p1text.GetComponentInChildren<Text>();
				Health_p1textt.text = healthtext1;
				
				Image[] canvasimages = Canvas_defeat.GetComponentsInChildren<Image>();
				int randdefimages = rng.Next(1, 4);
				string defimage = "defeat" + randdefimages;
				canvasimages[1].sprite = Resources.Load<Sprite>("images/" + defimage);
				
				resetloser();
			} 
			else
			{
				GameObject combatobject = Instantiate(Resources.Load("CombatText")) as GameObject;
				combatobject.name = i.ToString();
				i = i + 1;
				Text[] textcomponents = combatobject.GetComponentsInChildren<Text>();
				string text = "<color=#FF0000FF>" + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mname"] + "'s magic counter hits for <b>" + totalDmg + "</b></color>";
				if(critchance == 49f)
				{
					text = "<color=#FF0000FF>" + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mname"] + "'s magic counter <b>criticaly</b> hits for <b>" + totalDmg + "</b></color>";
				}
				textcomponents[0].text = text;
				GameObject scrollwindow = GameObject.Find("Content");
				combatobject.transform.SetParent(scrollwindow.transform);
				combatobject.transform.localScale = new Vector3(1, 1, 1);

				p1hp_newwidth = (400/(((float)stamina * 5f)))*(float)health;
				hp1 = Health_p1.GetComponent<RectTransform>();
				hp1.sizeDelta = new Vector2(p1hp_newwidth, hp1.sizeDelta.y);
				
				healthtext1 = health + " / " + maxhealth;
				Health_p1textt = Health_p1text.GetComponentInChildren<Text>();
				Health_p1textt.text = healthtext1;
				
				// Player regeneration follows the same floor and cap rules as in the melee branch.
				double reg = 1.5*(System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalregen"]));
				reg = System.Math.Floor(reg);
				health = health + reg;
				if(health > maxhealth)
				{
					health = maxhealth;
				}
				
				GameObject regcombat = Instantiate(Resources.Load("CombatText")) as GameObject;
				regcombat.name = i.ToString();
				i = i + 1;
				Text[] regtextcomponents = regcombat.GetComponentsInChildren<Text>();
				string regtext = "<color=#08A302FF>You regenerate <b>" + (reg).ToString() + "</b></color>";
				regtextcomponents[0].text = regtext;
				GameObject scrollwindow2 = GameObject.Find("Content");
				regcombat.transform.SetParent(scrollwindow2.transform);
				regcombat.transform.localScale = new Vector3(1, 1, 1);
				
				p1hp_newwidth = (400/(((float)stamina * 5f)))*(float)health;
				hp1 = Health_p1.GetComponent<RectTransform>();
				hp1.sizeDelta = new Vector2(p1hp_newwidth, hp1.sizeDelta.y);
				
				healthtext1 = health + " / " + maxhealth;
				Health_p1textt = Health_p1text.GetComponentInChildren<Text>();
				Health_p1textt.text = healthtext1;
				
				double reg2 = 1.5*(System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mregen"]));
				reg2 = System.Math.Floor(reg2);
				health2 = health2 + reg2;
				if(health2 > maxhealth2)
				{
					health2 = maxhealth2;
				}
				
				GameObject regcombat2 = Instantiate(Resources.Load("CombatText")) as GameObject;
				regcombat2.name = i.ToString();
				i = i + 1;
				Text[] regtextcomponents2 = regcombat2.GetComponentsInChildren<Text>();
				string regtext2 = "<color=#08A302FF>" + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mname"] + " regenerates <b>" + (reg2).ToString() + "</b></color>";
				regtextcomponents2[0].text = regtext2;
				GameObject scrollwindow3 = GameObject.Find("Content");
				regcombat2.transform.SetParent(scrollwindow3.transform);
				regcombat2.transform.localScale = new Vector3(1, 1, 1);
				
				float p2hp_newwidth;
				if(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mname"] == "Monster")
				{
					p2hp_newwidth = (400/(((((float)stamina2) * 5f) + (((float)mlevel) * 5f) + (((float)mlevel) * 5f)) ))*(float)health2;
				}
				else
				{
					p2hp_newwidth = (400/(((float)stamina2 * 5f)))*(float)health2;
				}
				RectTransform p2rect = Health_p2.GetComponent<RectTransform>();
				p2rect.sizeDelta = new Vector2(p2hp_newwidth, p2rect.sizeDelta.y);
				
				string p2healthtext = health2 + " / " + maxhealth2;
				Text Health_p2_text = Health_p2text.GetComponentInChildren<Text>();
				Health_p2_text.text = p2healthtext;
				meleebutton.interactable = true;
				magicbutton.interactable = true;
			}
		}
	}
	
	
	/// <summary>
	/// Asks the server to spend a potion for the user in SceneDataShare.userDataEmail. Health
	/// changes only once fightUsePotion has the reply.
	/// </summary>
	public void potion()
	{
		WWWForm form = new WWWForm();
		form.AddField("UserEmail", SceneDataShare.userDataEmail);
		string url = "https://game.example/unitymmfightusepotion.php";
		WWW w = new WWW(url, form);
		StartCoroutine(fightUsePotion(w));
	}
	
	/// <summary>
	/// Waits for the request, then acts only on the exact reply "use_potion". Health is reset to
	/// stamina * 5, the count drops by one in both the field and the library, and a log line is
	/// added. Any other reply without an error leaves everything unchanged; a transport error loads
	/// Titlescreen.
	/// </summary>
	IEnumerator fightUsePotion(WWW w)
	{
		yield return w;
		if (w.error == null) 
		{
			if(w.text == "use_potion")
			{
				// Stamina is reread from the library, so the full heal uses the current
				// finalstamina entry.
				stamina = System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalstamina"]);
				health = (stamina*5);
				maxhealth = (stamina*5);
				float p1hp_newwidth = (400/(((float)stamina * 5f)))*(float)health;
				RectTransform p1rect = Health_p1.GetComponent<RectTransform>();
				p1rect.sizeDelta = new Vector2(p1hp_newwidth, p1rect.sizeDelta.y);
				string p1healthtext = health + " / " + maxhealth;
				Text Health_p1_text = Health_p1text.GetComponentInChildren<Text>();
				Health_p1_text.text = p1healthtext;
				
				potions = potions - 1;
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["potions"] = (potions).ToString();
				Text Potions_text = Potions.GetComponentInChildren<Text>();
				Potions_text.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["potions"];

				GameObject combatobject = Instantiate(Resources.Load("CombatText")) as GameObject;
				combatobject.name = i.ToString();
				i = i + 1;
				Text[] textcomponents = combatobject.GetComponentsInChildren<Text>();
				string text = "<color=#08A302FF>Potion heals you back to maximum health</color>";
				textcomponents[0].text = text;
				GameObject scrollwindow = GameObject.Find("Content");
				combatobject.transform.SetParent(scrollwindow.transform);
				combatobject.transform.localScale = new Vector3(1, 1, 1);
				
				// Once the count falls below 1, the button is disabled and tinted black, as in
				// Start.
				if (potions < 1)
				{
					potionbutton.interactable = false;
					Image potionbutton_image = potionbutton.GetComponent<Button>().GetComponent<Image>();
					potionbutton_image.color = new Color(0f, 0f, 0f);
				}
			}
		}
		else
		{
			SceneManager.LoadScene("Titlescreen");
		}
	}
	
	/// <summary>
	/// Locks all four buttons and sends the same defeat form as resetloser, with the fight id and
	/// npc entries. A surrender therefore ends through fightDefeat just like a knockout.
	/// </summary>
	public void surrender()
	{
		meleebutton.interactable = false;
		magicbutton.interactable = false;
		potionbutton.interactable = false;
		surrenderbutton.interactable = false;
		WWWForm form = new WWWForm();
		form.AddField("UserEmail", SceneDataShare.userDataEmail);
		form.AddField("targetfightid", GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["targetfightid"]);
		form.AddField("targetfightnpc", GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["targetfightnpc"]);
		string url = "https://game.example/unitymmfightdefeat.php";
		WWW w = new WWW(url, form);
		StartCoroutine(fightDefeat(w));
	}
	
	/// <summary>
	/// After a two-second pause, posts the win with the user, fight id and npc, then hands the
	/// request to fightWinner.
	/// </summary>
	IEnumerator awardwinner()
	{
		yield return new WaitForSeconds(2);

		WWWForm form = new WWWForm();
		form.AddField("UserEmail", SceneDataShare.userDataEmail);
		form.AddField("targetfightid", GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["targetfightid"]);
		form.AddField("targetfightnpc", GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["targetfightnpc"]);
		// potions and stamina come from this class's fields. strength and intellect are the base
		// library entries, not the final ones used in combat.
		form.AddField("potions", potions.ToString());
		form.AddField("stamina", stamina.ToString());
		form.AddField("strength", GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["strength"]);
		form.AddField("intellect", GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["intellect"]);
		form.AddField("mrare", GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mrare"]);
		string url = "https://game.example/unitymmfightwinner.php";
		WWW w = new WWW(url, form);
		StartCoroutine(fightWinner(w));
	}
	
	/// <summary>
	/// Turns the winner reply into coins or an item. The exact text "no item available" means coins
	/// only. Any other reply is read as item data when mrare is above 0, and as coins only
	/// otherwise. A transport error loads Titlescreen.
	/// </summary>
	IEnumerator fightWinner(WWW w)
	{
		yield return w;
		if (w.error == null) 
		{
			if(w.text == "no item available")
			{
				double gold = System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"]);
				double goldwon = System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mcoinswinnable"]);
				gold = gold + goldwon;
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"] = gold.ToString();
				
				// Singular text is used only when exactly 1 coin is won: 1 gives "1 Coin Won" and
				// 5 gives "5 Coins Won".
				if(goldwon == 1)
				{
					Text Canvas_victory_cointext = Canvas_victory.GetComponentInChildren<Text>();
					Canvas_victory_cointext.text = goldwon + " Coin Won";
					Canvas_victory.enabled = true;
				}
				else
				{
					Text Canvas_victory_cointext = Canvas_victory.GetComponentInChildren<Text>();
					Canvas_victory_cointext.text = goldwon + " Coins Won";
					Canvas_victory.enabled = true;
				}
			}
			else
			{
				// In this branch the coins entry is updated only when mrare is 0 or less. With an
				// item, coins are added later, and only by leavefightaswinnerprocessed.
				double gold = System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"]);
				double goldwon = System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mcoinswinnable"]);
				Text Canvas_victory_cointext = Canvas_victory.GetComponentInChildren<Text>();
				Canvas_victory_cointext.text = goldwon + " Coins Won";
				double rare = System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mrare"]);
				if(rare > 0)
				{
					// Item fields are read from the first ';' segment as key:value pairs separated
					// by '|'. Each value is stored under the item slot name plus a suffix, so slot
					// "head" stores its type under "headtype".
					playerDetails = w.text.Split(';');
					string item_slot = GetDataValue(playerDetails[0], "itemslot:");
					string itemtype = item_slot + "type";
					GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemtype] = GetDataValue(playerDetails[0], "type:");
					string itemvalue = item_slot + "itemvalue";
					GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemvalue] = GetDataValue(playerDetails[0], "itemvalue:");
					// currentitem keeps the slot, so leavefightaswinner can send it to the server
					// and leavefightaswinnerprocessed can blank its fields.
					GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["currentitem"] = GetDataValue(playerDetails[0], "itemslot:");
					string itemrare = item_slot + "itemrare";
					GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemrare] = GetDataValue(playerDetails[0], "mrare:");
					string stat1 = item_slot + "stat1";
					GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[stat1] = GetDataValue(playerDetails[0], "stat1:");
					string value1 = item_slot + "value1";
					GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[value1] = GetDataValue(playerDetails[0], "value1:");
					string stat2 = item_slot + "stat2";
					GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[stat2] = GetDataValue(playerDetails[0], "stat2:");
					string value2 = item_slot + "value2";
					GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[value2] = GetDataValue(playerDetails[0], "value2:");
					string stat3 = item_slot + "stat3";
					GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[stat3] = GetDataValue(playerDetails[0], "stat3:");
					string value3 = item_slot + "value3";
					GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[value3] = GetDataValue(playerDetails[0], "value3:");
					string stat4 = item_slot + "stat4";
					GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[stat4] = GetDataValue(playerDetails[0], "stat4:");
					string value4 = item_slot + "value4";
					GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[value4] = GetDataValue(playerDetails[0], "value4:");
					string stat5 = item_slot + "stat5";
					GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[stat5] = GetDataValue(playerDetails[0], "stat5:");
					string value5 = item_slot + "value5";
					GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[value5] = GetDataValue(playerDetails[0], "value5:");
					
					// The sprite name is the item type followed by its rarity. It is loaded from
					// Images/ into the third Image under the rare item canvas.
					string vicimage = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemtype] + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemrare];
					
					Text[] canvascomponents = Canvas_RareItem.GetComponentsInChildren<Text>();
					canvascomponents[1].text = goldwon + " Coins";
					Image[] canvasimages = Canvas_RareItem.GetComponentsInChildren<Image>();
					canvasimages[2].sprite = Resources.Load<Sprite>("Images/" + vicimage);
					
					// The item stats canvas Text components are filled in pairs, stat name then
					// value, for stats 1 to 5 at indices 0 to 9.
					Text[] canvascomponents2 = Canvas_ItemStats.GetComponentsInChildren<Text>();
					canvascomponents2[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[stat1];
					canvascomponents2[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[value1];
					canvascomponents2[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[stat2];
					canvascomponents2[3].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[value2];
					canvascomponents2[4].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[stat3];
					canvascomponents2[5].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[value3];
					canvascomponents2[6].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[stat4];
					canvascomponents2[7].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[value4];
					canvascomponents2[8].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[stat5];
					canvascomponents2[9].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[value5];
					
					// Both the rare item canvas and the victory canvas are shown.
					Canvas_RareItem.enabled = true;
					Canvas_victory.enabled = true;
				}
				else
				{
					gold = gold + goldwon;
					GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"] = gold.ToString();
					Canvas_victory.enabled = true;
				}
			}
		}
		else
		{
			SceneManager.LoadScene("Titlescreen");
		}
	}
	
	/// <summary>
	/// Posts the defeat with the user, fight id and npc, and lets fightDefeat decide what to show.
	/// </summary>
	void resetloser()
	{
		WWWForm form = new WWWForm();
		form.AddField("UserEmail", SceneDataShare.userDataEmail);
		form.AddField("targetfightid", GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["targetfightid"]);
		form.AddField("targetfightnpc", GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["targetfightnpc"]);
		string url = "https://game.example/unitymmfightdefeat.php";
		WWW w = new WWW(url, form);
		StartCoroutine(fightDefeat(w));
	}
	
	/// <summary>
	/// Waits two seconds first so the last log line stays visible, then waits for the request. The
	/// reply must parse as a number: 1 sends the player to Titlescreen, and any other number shows
	/// the defeat canvas. A transport error also loads Titlescreen.
	/// </summary>
	IEnumerator fightDefeat(WWW w)
	{
		yield return new WaitForSeconds(2);
		yield return w;
		if (w.error == null) 
		{
			double maintenance = System.Double.Parse(w.text);
			if(maintenance == 1)
			{
				SceneManager.LoadScene("Titlescreen");
			}
			else
			{
				Canvas_defeat.enabled = true;
			}
		}
		else
		{
			SceneManager.LoadScene("Titlescreen");
		}
	}
	
	/// <summary>
	/// With an item pending (mrare above 0), posts currentitem and waits in
	/// leavefightaswinnerprocessed. Otherwise fightWinner has already added the coins, so this only
	/// marks justfought and loads Main.
	/// </summary>
	public void leavefightaswinner()
	{
		double rare = System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mrare"]);
		if(rare > 0)
		{
			
			WWWForm form = new WWWForm();
			form.AddField("UserEmail", SceneDataShare.userDataEmail);
			form.AddField("currentitem", GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["currentitem"]);
			string url = "https://game.example/unitymmcashnotitem.php";
			WWW w = new WWW(url, form);
			StartCoroutine(leavefightaswinnerprocessed(w));
		}
		else
		{
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justfought"] = "1";
			SceneManager.LoadScene("Main");
		}
	}
	
	/// <summary>
	/// A reply of 1 loads Titlescreen. Any other number sets every field stored under the current
	/// item slot to "blank" or "0", adds the winnable coins, marks justfought and loads Main.
	/// </summary>
	IEnumerator leavefightaswinnerprocessed(WWW w)
	{
		yield return w;
		if (w.error == null) 
		{
			double maintenance = System.Double.Parse(w.text);
			if(maintenance == 1)
			{
				SceneManager.LoadScene("Titlescreen");
			}
			else
			{
				string currentitem = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["currentitem"];
				string itemtype = currentitem + "type";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemtype] = "blank";
				string itemvalue = currentitem + "itemvalue";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemvalue] = "0";
				string itemrare = currentitem + "itemrare";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemrare] = "0";
				string stat1 = currentitem + "stat1";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[stat1] = "blank";
				string value1 = currentitem + "value1";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[value1] = "0";
				string stat2 = currentitem + "stat2";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[stat2] = "blank";
				string value2 = currentitem + "value2";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[value2] = "0";
				string stat3 = currentitem + "stat3";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[stat3] = "blank";
				string value3 = currentitem + "value3";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[value3] = "0";
				string stat4 = currentitem + "stat4";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[stat4] = "blank";
				string value4 = currentitem + "value4";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[value4] = "0";
				string stat5 = currentitem + "stat5";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[stat5] = "blank";
				string value5 = currentitem + "value5";
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[value5] = "0";
				
				// E.g. 120 coins plus 15 winnable stores "135".
				double gold = System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"]);
				double goldwon = System.Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mcoinswinnable"]);
				gold = gold + goldwon;
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"] = gold.ToString();
				
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justfought"] = "1";
				SceneManager.LoadScene("Main");
			}
		}
		else
		{
			SceneManager.LoadScene("Titlescreen");
		}
	}
	
	/// <summary>
	/// Leaves while keeping the item; unlike leavefightaswinnerprocessed, it does not touch the
	/// coins entry.
	/// </summary>
	public void leavefightaswinnerwithitem()
	{
		GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justfought"] = "1";
		SceneManager.LoadScene("Main");
	}
	
	/// <summary>
	/// Sets justfought to "1" and loads Main without any further server request.
	/// </summary>
	public void leavefightasloser()
	{
		GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justfought"] = "1";
		SceneManager.LoadScene("Main");
	}
	
	/// <summary>
	/// Shows the item stats canvas that fightWinner filled.
	/// </summary>
	public void showitemstats()
	{
		Canvas_ItemStats.enabled = true;
	}
	public void closeitemstats()
	{
		Canvas_ItemStats.enabled = false;
	}
	
	/// <summary>
	/// Returns the text after the first occurrence of index, up to the next '|', or to the end when
	/// no '|' follows. E.g. with data "type:sword|itemvalue:40", index "type:" gives "sword" and
	/// index "itemvalue:" gives "40".
	/// </summary>
	private string GetDataValue(string data, string index)
    {
        string value = data.Substring(data.IndexOf(index) + index.Length);
        if (value.Contains("|"))
        {
            value = value.Remove(value.IndexOf("|"));
        }
        return value;
    }
}
