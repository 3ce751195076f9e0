/*
 * Runs one ranked, turn-based fight between the player and an opponent, using stats read as
 * strings from the TheLibrary component on the "Main Library" object. Start fills both stat sheets
 * and sets each health to five times stamina. Each player attack (melee or magic) lowers health2;
 * if the opponent survives, airetaliation counterattacks according to "mrole", then both sides
 * regenerate and the attack buttons come back. A knockout on either side disables every button and
 * posts the result to the game server; the reply updates the library score and shows the victory
 * or defeat canvas. Every event adds a "CombatText" prefab under the "Content" object, named from
 * the shared counter i.
 */
using System.Collections;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


/// <summary>
/// Public fields are assigned in the Unity inspector. The public methods are the entry points and
/// are never called from inside this class; the private helpers run only from them.
/// </summary>
public class FightRanked : MonoBehaviour {
	
	//character 1 Information
	
	public GameObject Name_p1;
	/// <summary>
	/// Every stat GameObject here and in the opponent block must have a Text on itself or a child,
	/// because Start writes the stat through GetComponentInChildren&lt;Text&gt;.
	/// </summary>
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
	/// Its child Text shows the potions allowed in this fight, 1 or 0, not the player's total stock
	/// held in the library.
	/// </summary>
	public GameObject Potions;
	/// <summary>
	/// The RectTransform width of this object is the player's health bar, with 400 units meaning
	/// full health. The matching text object shows "health / maxhealth".
	/// </summary>
	public GameObject Health_p1;
	public GameObject Health_p1text;
	/// <summary>
	/// Player's total potion count, parsed from the library's "potions" in Start and lowered by one
	/// after a potion is used. awardwinner sends it to the server as text.
	/// </summary>
	double potions;

	//character 2 Information
	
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
	/// Opponent's health bar, sized like Health_p1 but from health2 and stamina2. For an opponent
	/// named "Monster" the full width is measured against a larger total.
	/// </summary>
	public GameObject Health_p2;
	public GameObject Health_p2text;

	//show and hide scoreboards
	public Canvas Canvas_Character1;
	/// <summary>
	/// Opponent stat sheet, shown or hidden by toggleStatsp2.
	/// </summary>
	public Canvas Canvas_Character2;
	
	//victory and defeat Scoreboards
	public Canvas Canvas_victory;
	/// <summary>
	/// Both are hidden in Start and enabled only when the server answers the win or defeat request.
	/// Each canvas needs at least two Image components in its hierarchy, because the result sprite
	/// goes to index 1.
	/// </summary>
	public Canvas Canvas_defeat;

    //show and hide buttons
    public Button potionbutton;
	public Button meleebutton;
	public Button magicbutton;
	/// <summary>
	/// melee and magic disable the attack buttons at the start of each turn. Only airetaliation
	/// turns them back on, and only when the player survives the counter. Any knockout or surrender
	/// disables all four buttons.
	/// </summary>
	public Button surrenderbutton;

	/// <summary>
	/// Running counter used to name each CombatText entry. It starts at 1 and goes up by one for
	/// every log line: an attack, a counter, or a regeneration.
	/// </summary>
	int i;
	/// <summary>
	/// Player's current and maximum health. Both start at 5 × stamina. health is kept between 0 and
	/// maxhealth by the defeat clamp and the regeneration cap.
	/// </summary>
	double health;
	double maxhealth;
    /// <summary>
    /// Opponent's current and maximum health, 5 × stamina2 at the start. health2 falls to 0 on a
    /// knockout and is capped at maxhealth2 after regeneration.
    /// </summary>
    double health2, maxhealth2;
    /// <summary>
    /// Stamina values divide the health-bar width formula. mlevel is used only in the wider
    /// "Monster" bar formula.
    /// </summary>
    double stamina, stamina2, mlevel;
    /// <summary>
    /// Scratch values the magic-counter path of airetaliation writes while redrawing the player's
    /// bar. Other paths use locals instead.
    /// </summary>
    float p1hp_newwidth, p2hp_newwidth;
    /// <summary>
    /// hp1 is assigned only in the magic-counter defeat branch of airetaliation.
    /// </summary>
    RectTransform hp1, hp2;
    string healthtext1;
    /// <summary>
    /// Player health label reused by the magic-counter path. It is fetched again before each use.
    /// </summary>
    Text Health_p1textt;

    //picture upload
    public GameObject Character_Image_Character_Sheet;
	public GameObject Character_Image_Opponent_Sheet;

    /// <summary>
    /// Reply to the defeat request, split on ';'. Only the first element is read.
    /// </summary>
    private string[] playerDetails;
	
	// Use this for initialization
	void Start () {
		
		//upload pictures

		
		//Get character Attributes from Previous Scene
		string character = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["character"];
		// The portrait sprite is loaded from Resources under "Images/" plus the library's
		// character key. If no sprite has that name, Resources.Load returns null and the image is
		// left with no sprite.
		Image img1 = Character_Image_Character_Sheet.GetComponent<Image>();
		img1.sprite = Resources.Load<Sprite>("Images/"+character);
		
		string mcharacter = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mcharacter"];
		Image img2 = Character_Image_Opponent_Sheet.GetComponent<Image>();
		img2.sprite = Resources.Load<Sprite>("Images/"+mcharacter);

		// Results stay hidden until the server confirms the outcome.
		Canvas_victory.enabled = false;
		Canvas_defeat.enabled = false;

		// Log numbering starts fresh on each load of the fight scene.
		i = 1;

		// Player stats are copied as raw strings from the library. The numeric ones use the
		// "final…" keys, which the combat formulas also read. The opponent's come from the "m…"
		// keys below.
		Text character_name_character_sheet = Name_p1.GetComponentInChildren<Text> ();
		character_name_character_sheet.text = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["displayname"];
		
		Text character_level_character_sheet = Level_p1.GetComponentInChildren<Text> ();
		character_level_character_sheet.text = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["level"];
		
		Text character_strength_character_sheet = Strength_p1.GetComponentInChildren<Text> ();
		character_strength_character_sheet.text = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["finalstrength"];
		
		Text character_dexterity_character_sheet = Dexterity_p1.GetComponentInChildren<Text> ();
		character_dexterity_character_sheet.text = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["finaldexterity"];
		
		Text character_intellect_character_sheet = Intellect_p1.GetComponentInChildren<Text> ();
		character_intellect_character_sheet.text = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["finalintellect"];
		
		Text character_focus_character_sheet = Focus_p1.GetComponentInChildren<Text> ();
		character_focus_character_sheet.text = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["finalfocus"];
		
		Text character_stamina_character_sheet = Stamina_p1.GetComponentInChildren<Text> ();
		character_stamina_character_sheet.text = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["finalstamina"];
		
		Text character_regen_character_sheet = Regen_p1.GetComponentInChildren<Text> ();
		character_regen_character_sheet.text = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["finalregen"];
		
		Text character_agility_character_sheet = Agility_p1.GetComponentInChildren<Text> ();
		character_agility_character_sheet.text = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["finalagility"];
		
		Text character_armor_character_sheet = Armor_p1.GetComponentInChildren<Text> ();
		character_armor_character_sheet.text = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["finalarmor"];
		
		Text character_resistance_character_sheet = Resistance_p1.GetComponentInChildren<Text> ();
		character_resistance_character_sheet.text = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["finalresistance"];
		
		//Calculate Character Health Bar

		stamina = double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["finalstamina"]);
		// Health is 5 × stamina. For example, "finalstamina" = "20" gives 100 / 100. double.Parse
		// throws if the stored string is not a number.
		health = 5*stamina;
		maxhealth = 5*stamina;



		// Bar width is 400 × health / maxhealth, because maxhealth is 5 × stamina. At the start
		// the ratio is 1, so the width is 400. Later, with stamina 20 and health 60, the width is
		// 400 / 100 × 60 = 240.
		float newwidth = ((400.0f / ((float)stamina * 5.0f)) * (float)health);
		RectTransform hp = Health_p1.GetComponent<RectTransform> ();
		hp.sizeDelta = new Vector2 (newwidth, hp.sizeDelta.y);


		// Doubles are joined as text, so a fractional stamina shows decimals here, e.g. 5 × 12.5 =
		// "62.5 / 62.5".
		string healthmaxtext = health + " / " + maxhealth;
		Text healthtext = Health_p1text.GetComponentInChildren<Text> ();
		healthtext.text = healthmaxtext;
		
		//Load Opponent Attributes

		Text ai_name_character_sheet = Name_p2.GetComponentInChildren<Text> ();
		ai_name_character_sheet.text = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mname"];
		
		Text ai_level_character_sheet = Level_p2.GetComponentInChildren<Text> ();
		ai_level_character_sheet.text = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mlevel"];
		
		Text ai_strength_character_sheet = Strength_p2.GetComponentInChildren<Text> ();
		ai_strength_character_sheet.text = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mstrength"];
		
		Text ai_dexterity_character_sheet = Dexterity_p2.GetComponentInChildren<Text> ();
		ai_dexterity_character_sheet.text = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mdexterity"];
		
		Text ai_intellect_character_sheet = Intellect_p2.GetComponentInChildren<Text> ();
		ai_intellect_character_sheet.text = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mintellect"];
		
		Text ai_focus_character_sheet = Focus_p2.GetComponentInChildren<Text> ();
		ai_focus_character_sheet.text = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mfocus"];
		
		Text ai_stamina_character_sheet = Stamina_p2.GetComponentInChildren<Text> ();
		ai_stamina_character_sheet.text = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mstamina"];
		
		Text ai_regen_character_sheet = Regen_p2.GetComponentInChildren<Text> ();
		ai_regen_character_sheet.text = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mregen"];
		
		Text ai_agility_character_sheet = Agility_p2.GetComponentInChildren<Text> ();
		ai_agility_character_sheet.text = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["magility"];
		
		Text ai_armor_character_sheet = Armor_p2.GetComponentInChildren<Text> ();
		ai_armor_character_sheet.text = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["marmor"];
		
		Text ai_resistance_character_sheet = Resistance_p2.GetComponentInChildren<Text> ();
		ai_resistance_character_sheet.text = GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mresistance"];

        // The opponent level is kept as a number only for the "Monster" bar formula used during
        // the fight.
        mlevel = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mlevel"]);

        //Calculate Opponent Health Bar
        stamina2 = double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mstamina"]);

        // The opponent gets the same 5 × stamina rule as the player.
        health2 = 5 * stamina2;
        maxhealth2 = 5 * stamina2;
        // The opponent's starting maximum health is written back into the library as "mhealth", so
        // other code reading the library can see it.
        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mhealth"] = maxhealth2.ToString();


        // The full 400-unit bar at the start uses 5 × stamina2 for every opponent, including
        // "Monster".
        float newwidth2 = ((400.0f / ((float)stamina2 * 5.0f)) * (float)health2);
		RectTransform hp2 = Health_p2.GetComponent<RectTransform> ();
		hp2.sizeDelta = new Vector2 (newwidth2, hp2.sizeDelta.y);
		
		
		string healthmaxtext2 = health2 + " / " + maxhealth2;
		Text healthtext2 = Health_p2text.GetComponentInChildren<Text> ();
		healthtext2.text = healthmaxtext2;

        // Potion availability depends on the stored stock. Any positive count allows exactly one
        // potion in this fight, and none allows zero.
        potions = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["potions"]);
        if (potions > 0)
        {
            // "potionsranked" records that one potion is usable in this fight. fightUsePotion sets
            // it back to "0" after use.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["potionsranked"] = "1";
            Text pMax = Potions.GetComponentInChildren<Text>();
            pMax.text = "1";
            // The button is made clickable and its image tint set to full white. The else branch
            // disables it and tints it black.
            potionbutton.interactable = true;
            Image pColor = potionbutton.GetComponent<Image>();
            pColor.color = new Color(1f, 1f, 1f);
        }
        else
        {
            // With no stock, the counter shows 0 and the button stays disabled for the whole
            // fight. Nothing in this class enables it later.
            Text pMax = Potions.GetComponentInChildren<Text>();
            pMax.text = "0";
            potionbutton.interactable = false;
            Image pColor = potionbutton.GetComponent<Image>();
            pColor.color = new Color(0f, 0f, 0f);
        }      
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	/// <summary>
	/// Flips the player stat canvas between shown and hidden on each call.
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
	/// Same toggle for the opponent's stat canvas.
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
	/// Player melee turn. Damage comes from strength against the opponent's armor, with a roll for
	/// a doubled hit. Then the opponent is either knocked out (win flow) or counterattacks through
	/// airetaliation.
	/// </summary>
	public void melee()
	{

		// Both attack buttons go off first, so a second attack cannot start while this turn and
		// the counter are resolved.
		meleebutton.interactable = false;
		magicbutton.interactable = false;
		
		//calculate attack bonuses melee

		double attack = 2*double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["finalstrength"]);
		// Precision is 10 × dexterity / level and acts as a percent threshold for a doubled hit.
		// For example, dexterity 30 at level 10 gives 30. A level of 0 makes the division
		// infinite, or NaN when dexterity is also 0.
		double precision = 10*double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["finaldexterity"])/double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["level"]);
		// The opponent's evasion threshold is 5 × magility / mlevel. For example, magility 8 at
		// mlevel 4 gives 10.
		double agility = 5*double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["magility"])/double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mlevel"]);
		// The opponent's armor is subtracted from the attack, weighted by 1.5. For example, marmor
		// 8 gives 12.
		double resistance = 1.5*double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["marmor"]);
		System.Random aa = new System.Random();
		// One roll from 0 to 99 is checked against both thresholds.
		int ab = aa.Next(0, 100);
		double crit = 48;
		// The hit is doubled only when the roll is below precision but not below agility. With
		// precision 30 and agility 10, rolls 10–29 double the attack (20 of 100 outcomes). A roll
		// below 10 is cancelled by the opponent's agility.
		if(precision > ab)
		{
			crit = 49;
			if(agility> ab)
			{
				crit = 48;
			}
			
		}
		
		// The value 49 set above selects both the doubled attack and the "critically" log text.
		if(crit == 49)
		{
			attack = 2 * attack;
		}
		// Damage is attack minus resistance, rounded down. For example, strength 15 gives attack
		// 30, and 30 − 12 = 18; a doubled hit gives 60 − 12 = 48. Anything below 1, including
		// negatives, becomes 0, so an attack never heals.
		double result = attack - resistance;
		result = System.Math.Floor(result);
		if(result < 1.0)
		{
			result = 0.0;
		}
		
		health2 = health2 - result;
		// Any health below 1 counts as a knockout, and health is clamped to 0 for display.
		if(health2 < 1)
		{
			health2 = 0.0;
			// Every button is disabled, so no further turns or potion use can happen while the win
			// is reported.
			meleebutton.interactable = false;
			magicbutton.interactable = false;
			potionbutton.interactable = false;
            surrenderbutton.interactable = false;
            // Each log entry is a fresh CombatText prefab from Resources. Its first Text child
            // gets a rich-text string with the damage in bold.
            GameObject myprefab = Instantiate(Resources.Load("CombatText")) as GameObject;
            myprefab.name = i.ToString();
            i=i+1;
            Text[] text_Combat = myprefab.GetComponentsInChildren<Text>();
            string itext = "<color=#0000FFFF>Your melee strike hits for <b>" + result + "</b></color>";
            //critical hit
            if(crit == 49)
            {
				itext = "<color=#0000FFFF>Your melee strike <b>critically</b> hits for <b>" + result + "</b></color>";
			}

			text_Combat[0].text = itext;
			// The log list is found by the object name "Content". It must exist in the scene.
			GameObject flist = GameObject.Find("Content");
			myprefab.transform.SetParent(flist.transform);
			// SetParent keeps the world transform by default, which can change the entry's local
			// scale under a scaled parent. Resetting it to 1 keeps entries at their prefab size.
			myprefab.transform.localScale = new Vector3 (1f, 1f, 1f);

            //Adjust Opponent health bar							
            float newwidth;
            // For an opponent named exactly "Monster", the full bar is measured against 5 ×
            // (stamina2 + 2 × mlevel). For example, stamina2 10 and mlevel 3 give 80, so health2
            // 40 draws 200 units. Any other name uses 5 × stamina2.
            if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mname"] == "Monster")
            {
                newwidth = ((400.0f / ((float)(stamina2 + mlevel + mlevel) * 5.0f)) * (float)health2);
            }
            else
            {
                newwidth = ((400.0f / ((float)stamina2 * 5.0f)) * (float)health2);
            }
            RectTransform hp = Health_p2.GetComponent<RectTransform> ();
			hp.sizeDelta = new Vector2 (newwidth, hp.sizeDelta.y);		
			
			// The text always shows maxhealth2 (5 × stamina2), whichever bar formula was used
			// above.
			string healthmaxtext = health2 + " / " + maxhealth2;
			Text healthtext = Health_p2text.GetComponentInChildren<Text> ();
			healthtext.text = healthmaxtext;

			//Win the Fight!!
			Image[] images = Canvas_victory.GetComponentsInChildren<Image> ();
			// Next(1, 4) returns 1, 2 or 3, so one of "victory1" to "victory3" is loaded into the
			// second Image of the victory canvas.
			int randomResult = aa.Next(1, 4);
			string ImageName = "victory" + randomResult.ToString ();
			images [1].sprite = Resources.Load<Sprite>("images/" + ImageName);

            // The win is reported after a delay in awardwinner. No counterattack follows, and the
            // victory canvas appears only when the server replies.
            StartCoroutine(awardwinner());
		}
		else
		{
            // The opponent survived: the hit is logged, the bar is redrawn, and then the
            // counterattack runs in the same call.
            GameObject myprefab = Instantiate(Resources.Load("CombatText")) as GameObject;
            myprefab.name = i.ToString();
            i=i+1;
            Text[] text_Combat = myprefab.GetComponentsInChildren<Text>();
           
            string itext = "<color=#0000FFFF>Your melee strike hits for <b>" + result + "</b></color>";
			//critical hit
			if(crit == 49)
			{
				itext = "<color=#0000FFFF>Your melee strike <b>critically</b> hits for <b>" + result + "</b></color>";
			}			
			text_Combat[0].text = itext;
			
			GameObject flist = GameObject.Find("Content");
			myprefab.transform.SetParent(flist.transform);
			myprefab.transform.localScale = new Vector3 (1f, 1f, 1f);
			//Adjust Opponent health bar								
			float newwidth;
            if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mname"] == "Monster")
            {
                newwidth = ((400.0f / ((float)(stamina2 + mlevel + mlevel) * 5.0f)) * (float)health2);
            }
            else
            {
                newwidth = ((400.0f / ((float)stamina2 * 5.0f)) * (float)health2);
            }
            RectTransform hp = Health_p2.GetComponent<RectTransform> ();
			hp.sizeDelta = new Vector2 (newwidth, hp.sizeDelta.y);		
			
			string healthmaxtext = health2 + " / " + maxhealth2;
			Text healthtext = Health_p2text.GetComponentInChildren<Text> ();
			healthtext.text = healthmaxtext;
			// The counterattack resolves at once, in the same frame as the player's hit.
			airetaliation();
			
		}

		
	}
	
	
	/// <summary>
	/// Player magic turn. It uses the same roll, damage and win/counter flow as melee, with
	/// intellect for attack, focus for precision, and the opponent's "mresistance" in place of
	/// armor.
	/// </summary>
	public void magic()
	{
		
		// Disabled until airetaliation re-enables them on a surviving turn.
		meleebutton.interactable = false;
		magicbutton.interactable = false;
		
		//calculate attack bonuses magic
		
		double attack = 2*double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["finalintellect"]);
		// Same precision formula as melee, with focus in place of dexterity: 10 × focus / level.
		double precision = 10*double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["finalfocus"])/double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["level"]);
		double agility = 5*double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["magility"])/double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mlevel"]);
		// Magic is reduced by the opponent's resistance stat, not armor. For example, mresistance
		// 6 gives 9.
		double resistance = 1.5*double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mresistance"]);
		System.Random aa = new System.Random();
		int ab = aa.Next(0, 100);
		double crit = 48;
		if(precision > ab)
		{
			crit = 49;
			if(agility> ab)
			{
				crit = 48;
			}
			
		}
		
		// A doubled attack happens before resistance is subtracted, so it more than doubles the
		// final damage. For example, 2 × 20 − 9 = 31 against 20 − 9 = 11.
		if(crit == 49)
		{
			attack = 2 * attack;
		}		
		double result = attack - resistance;
		result = System.Math.Floor(result);
		if(result < 1.0)
		{
			result = 0.0;
		}
		
		health2 = health2 - result;
		// Knockout threshold and clamp are the same as for melee.
		if(health2 < 1)
		{
			health2 = 0.0;
			meleebutton.interactable = false;
            magicbutton.interactable = false;
            potionbutton.interactable = false;
            surrenderbutton.interactable = false;
            GameObject myprefab = Instantiate(Resources.Load("CombatText")) as GameObject;
            myprefab.name = i.ToString();
            i=i+1;
            Text[] text_Combat = myprefab.GetComponentsInChildren<Text>();
            string itext = "<color=#0000FFFF>Your magic attack hits for <b>" + result + "</b></color>";
			//critical hit
			if(crit == 49)
			{
				itext = "<color=#0000FFFF>Your magic attack <b>critically</b> hits for <b>" + result + "</b></color>";
			}
			
			text_Combat[0].text = itext;
			GameObject flist = GameObject.Find("Content");
			myprefab.transform.SetParent(flist.transform);
			myprefab.transform.localScale = new Vector3 (1f, 1f, 1f);

			//Adjust Opponent health bar	
			
			float newwidth;
            if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mname"] == "Monster")
            {
                newwidth = ((400.0f / ((float)(stamina2 + mlevel + mlevel) * 5.0f)) * (float)health2);
            }
            else
            {
                newwidth = ((400.0f / ((float)stamina2 * 5.0f)) * (float)health2);
            }
            RectTransform hp = Health_p2.GetComponent<RectTransform> ();
			hp.sizeDelta = new Vector2 (newwidth, hp.sizeDelta.y);		
			
			string healthmaxtext = health2 + " / " + maxhealth2;
			Text healthtext = Health_p2text.GetComponentInChildren<Text> ();
			healthtext.text = healthmaxtext;

			//Win the Fight!!
			Image[] images = Canvas_victory.GetComponentsInChildren<Image> ();
			// The victory image is chosen from the same three names as in melee.
			int randomResult = aa.Next(1, 4);
			string ImageName = "victory" + randomResult.ToString ();
			images [1].sprite = Resources.Load<Sprite>("images/" + ImageName);
            // The win is reported after the delay inside awardwinner.
            StartCoroutine(awardwinner());

        }
		else
		{
            GameObject myprefab = Instantiate(Resources.Load("CombatText")) as GameObject;
            myprefab.name = i.ToString();
            i=i+1;
            Text[] text_Combat = myprefab.GetComponentsInChildren<Text>();
            string itext = "<color=#0000FFFF>Your magic attack hits for <b>" + result + "</b></color>";
			//critical hit
			if(crit == 49)
			{
				itext = "<color=#0000FFFF>Your magic attack <b>critically</b> hits for <b>" + result + "</b></color>";
			}
			
			text_Combat[0].text = itext;
			GameObject flist = GameObject.Find("Content");
			myprefab.transform.SetParent(flist.transform);
			myprefab.transform.localScale = new Vector3 (1f, 1f, 1f);
			//Adjust Opponent health bar								
			float newwidth;
            if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mname"] == "Monster")
            {
                newwidth = ((400.0f / ((float)(stamina2 + mlevel + mlevel) * 5.0f)) * (float)health2);
            }
            else
            {
                newwidth = ((400.0f / ((float)stamina2 * 5.0f)) * (float)health2);
            }
            RectTransform hp = Health_p2.GetComponent<RectTransform> ();
			hp.sizeDelta = new Vector2 (newwidth, hp.sizeDelta.y);		
			
			string healthmaxtext = health2 + " / " + maxhealth2;
			Text healthtext = Health_p2text.GetComponentInChildren<Text> ();
			healthtext.text = healthmaxtext;
			// The opponent counters only while it has health of 1 or more.
			airetaliation();
			
		}

	}
	
	/// <summary>
	/// Opponent counter turn, called only after the player's attack leaves the opponent standing. A
	/// numeric "mrole" of 1 selects a melee counter against the player's armor; any other number
	/// selects magic against the player's resistance. If the player survives, both sides regenerate
	/// (player first) and the attack buttons come back.
	/// </summary>
	void airetaliation()
	{
		//AI chooses to perform a melee or magic attack
		if(double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mrole"]) == 1)
		{
			//AI performs melee attack		
			
			double attack = 2*double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mstrength"]);
			// The opponent's crit threshold is 10 × mdexterity / mlevel, mirroring the player's
			// precision.
			double precision = 10*double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mdexterity"])/double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mlevel"]);
			// The player's evasion threshold is 5 × finalagility / level and can cancel the
			// opponent's doubled hit.
			double agility = 5*double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["finalagility"])/double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["level"]);
			// The player's armor reduces melee counters by 1.5 × armor.
			double resistance = 1.5*double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["finalarmor"]);
			System.Random aa = new System.Random();
			// The counter uses the same crit rule as the player's attacks.
			int ab = aa.Next(0, 100);
			double crit = 48;
			if(precision > ab)
			{
				crit = 49;
				if(agility> ab)
				{
					crit = 48;
				}
				
			}
			
			if(crit == 49)
			{
				attack = 2 * attack;
			}			
			// Damage is rounded down and never below zero, as for the player's attacks.
			double result = attack - resistance;
			result = System.Math.Floor(result);
			if(result < 1.0)
			{
				result = 0.0;
			}
			
			// The counter is applied before any regeneration, so a hit that takes health below 1
			// is final even if regeneration could have covered it.
			health = health - result;			
			
			//check for player defeated
			if(health < 1)
			{
				// Player knockout: health is clamped to 0 and all buttons are disabled before the
				// defeat is reported.
				health = 0.0;
				meleebutton.interactable = false;
                magicbutton.interactable = false;
                potionbutton.interactable = false;
                surrenderbutton.interactable = false;
                GameObject myprefab = Instantiate(Resources.Load("CombatText")) as GameObject;
                myprefab.name = i.ToString();
                i=i+1;
                Text[] text_Combat = myprefab.GetComponentsInChildren<Text>();
                // The opponent's "mname" from the library is put into the log text.
                string itext = "<color=#FF0000FF>" + GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mname"] + "'s melee counter hits for <b>" + result + "</b></color>";
				//critical hit
				if(crit == 49)
				{
					itext = "<color=#FF0000FF>" + GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mname"] + "'s melee counter <b>criticaly</b> hits for <b>" + result + "</b></color>";
				}
				
				text_Combat[0].text = itext;
				GameObject flist = GameObject.Find("Content");
				myprefab.transform.SetParent(flist.transform);
				myprefab.transform.localScale = new Vector3 (1f, 1f, 1f);

				//Adjust character health bar					
				
				float newwidth = ((400.0f / ((float)stamina * 5.0f)) * (float)health);
				RectTransform hp = Health_p1.GetComponent<RectTransform> ();
				hp.sizeDelta = new Vector2 (newwidth, hp.sizeDelta.y);		
				
				string healthmaxtext = health + " / " + maxhealth;
				Text healthtext = Health_p1text.GetComponentInChildren<Text> ();
				healthtext.text = healthmaxtext;					

				//Lost the Fight!!
				Image[] images = Canvas_defeat.GetComponentsInChildren<Image> ();
				// One of "defeat1" to "defeat3" is shown, picked the same way as the victory
				// image.
				int randomResult = aa.Next(1, 4);
				string ImageName = "defeat" + randomResult.ToString ();

				images [1].sprite = Resources.Load<Sprite>("images/" + ImageName);
				// Posts the loss. The defeat canvas appears only after the reply, in fightDefeat.
				resetloser();
				
				
				
			}
			else
			{
                // The player survived the melee counter. The hit is logged and drawn, then
                // regeneration runs.
                GameObject myprefab = Instantiate(Resources.Load("CombatText")) as GameObject;
                myprefab.name = i.ToString();
                i=i+1;
                Text[] text_Combat = myprefab.GetComponentsInChildren<Text>();
                string itext = "<color=#FF0000FF>" + GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mname"] + "'s melee counter hits for <b>" + result + "</b></color>";
				//critical hit
				if(crit == 49)
				{
					itext = "<color=#FF0000FF>" + GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mname"] + "'s melee counter <b>criticaly</b> hits for <b>" + result + "</b></color>";
				}
				
				text_Combat[0].text = itext;
				GameObject flist = GameObject.Find("Content");
				myprefab.transform.SetParent(flist.transform);
				myprefab.transform.localScale = new Vector3 (1f, 1f, 1f);
				//Adjust character health bar											
				float newwidth = ((400.0f / ((float)stamina * 5.0f)) * (float)health);
				RectTransform hp = Health_p1.GetComponent<RectTransform> ();
				hp.sizeDelta = new Vector2 (newwidth, hp.sizeDelta.y);		
				
				string healthmaxtext = health + " / " + maxhealth;
				Text healthtext = Health_p1text.GetComponentInChildren<Text> ();
				healthtext.text = healthmaxtext;
										
				//regeneration time for player									
				
				double regen = 1.5*double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["finalregen"]);
				regen = System.Math.Floor(regen);
				
				// Healing is capped at maxhealth. For example, 95 + 7 with a maximum of 100 leaves
				// 100. The log still reports the full 7.
				health = health + regen;
				if(health > maxhealth)
				{
					health = maxhealth;
				}

				// Regeneration gets its own log line and number from i, after the hit's entry.
				GameObject regenprefab = Instantiate(Resources.Load("CombatText")) as GameObject;
				regenprefab.name = i.ToString();
				i=i+1;
				Text[] text_Regen = regenprefab.GetComponentsInChildren<Text>();
				string rtext = "<color=#08A302FF>You regenerate <b>" + regen + "</b></color>";
				text_Regen[0].text = rtext;
				GameObject rlist = GameObject.Find("Content");
				regenprefab.transform.SetParent(rlist.transform);
				regenprefab.transform.localScale = new Vector3 (1f, 1f, 1f);

				//Adjust character health bar					
				
				newwidth = ((400.0f / ((float)stamina * 5.0f)) * (float)health);
				hp = Health_p1.GetComponent<RectTransform> ();
				hp.sizeDelta = new Vector2 (newwidth, hp.sizeDelta.y);		
				
				healthmaxtext = health + " / " + maxhealth;
				healthtext = Health_p1text.GetComponentInChildren<Text> ();
				healthtext.text = healthmaxtext;				
				
				//regeneration time for ai
				
				double mregen = 1.5*double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mregen"]);
				mregen = System.Math.Floor(mregen);
				
				health2 = health2 + mregen;
				if(health2 > maxhealth2)
				{
					health2 = maxhealth2;
				}
                GameObject regenprefab2 = Instantiate(Resources.Load("CombatText")) as GameObject;
                regenprefab2.name = i.ToString();
                i=i+1;
                Text[] text_Regen2 = regenprefab2.GetComponentsInChildren<Text>();
                string rtext2 = "<color=#08A302FF>" + GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mname"] + " regenerates <b>" + mregen + "</b></color>";
                text_Regen2[0].text = rtext2;
                GameObject rlist2 = GameObject.Find("Content");
				regenprefab2.transform.SetParent(rlist2.transform);
				regenprefab2.transform.localScale = new Vector3 (1f, 1f, 1f);

				//Adjust Opponent health bar							
				float newwidth2;
                // The "Monster" bar formula from the attack methods is reused here.
                if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mname"] == "Monster")
                {
                    newwidth2 = ((400.0f / ((float)(stamina2 + mlevel + mlevel) * 5.0f)) * (float)health2);
                }
                else
                {
                    newwidth2 = ((400.0f / ((float)stamina2 * 5.0f)) * (float)health2);
                }
                RectTransform hp2 = Health_p2.GetComponent<RectTransform> ();
				hp2.sizeDelta = new Vector2 (newwidth2, hp2.sizeDelta.y);		
				
				string healthmaxtext2 = health2 + " / " + maxhealth2;
				Text healthtext2 = Health_p2text.GetComponentInChildren<Text> ();
				healthtext2.text = healthmaxtext2;
				
				
				// Re-enabling here ends the turn. The potion and surrender buttons are never
				// disabled on a surviving turn.
				meleebutton.interactable = true;
				magicbutton.interactable = true;				
			}
			
			
		}
		else
		{
			//AI performs magic attack		
			
			double attack = 2*double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mintellect"]);
			// The magic counter uses mintellect for attack and mfocus for the crit threshold.
			double precision = 10*double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mfocus"])/double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mlevel"]);
			double agility = 5*double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["finalagility"])/double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["level"]);
			// The player's resistance, not armor, reduces magic counters.
			double resistance = 1.5*double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["finalresistance"]);
			System.Random aa = new System.Random();
			int ab = aa.Next(0, 100);
			double crit = 48;
			if(precision > ab)
			{
				crit = 49;
				if(agility> ab)
				{
					crit = 48;
				}
				
			}
			
			if(crit == 49)
			{
				attack = 2 * attack;
			}			
			double result = attack - resistance;
			result = System.Math.Floor(result);
			if(result < 1.0)
			{
				result = 0.0;
			}
			
			
			
			// As with the melee counter, damage lands before any regeneration.
			health = health - result;
			
			
			
			//check for player defeated
			if(health < 1)
			{
				// The defeat flow matches the melee counter's knockout branch.
				health = 0.0;
				meleebutton.interactable = false;
                magicbutton.interactable = false;
                potionbutton.interactable = false;
                surrenderbutton.interactable = false;
                GameObject myprefab = Instantiate(Resources.Load("CombatText")) as GameObject;
                myprefab.name = i.ToString();
                i=i+1;
                Text[] text_Combat = myprefab.GetComponentsInChildren<Text>();
                string itext = "<color=#FF0000FF>" + GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mname"] + "'s magic counter hits for <b>" + result + "</b></color>";
				//critical hit
				if(crit == 49)
				{
					itext = "<color=#FF0000FF>" + GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mname"] + "'s magic counter <b>criticaly</b> hits for <b>" + result + "</b></color>";
				}
				
				text_Combat[0].text = itext;
				GameObject flist = GameObject.Find("Content");
				myprefab.transform.SetParent(flist.transform);
				myprefab.transform.localScale = new Vector3 (1f, 1f, 1f);
				//Adjust character health bar				
				
				p1hp_newwidth = ((400.0f / ((float)stamina * 5.0f)) * (float)health);
				// Only this branch stores the player's bar RectTransform in the hp1 field.
				hp1 = Health_p1.GetComponent<RectTransform> ();
				hp1.sizeDelta = new Vector2 (p1hp_newwidth, hp1.sizeDelta.y);		
				
				healthtext1 = health + " / " + maxhealth;
                Health_p1textt = Health_p1text.GetComponentInChildren<Text> ();
                Health_p1textt.text = healthtext1;					
				//Lost the Fight!!
				Image[] images = Canvas_defeat.GetComponentsInChildren<Image> ();
				int randomResult = aa.Next(1, 4);
				string ImageName = "defeat" + randomResult.ToString ();
				images [1].sprite = Resources.Load<Sprite>("images/" + ImageName);
                // The defeat is reported to the server. The canvas waits for the reply.
                resetloser();

            }
            else
            {
                // The player survived the magic counter. It is logged, then both sides regenerate
                // as on the melee path.
                GameObject myprefab = Instantiate(Resources.Load("CombatText")) as GameObject;
                myprefab.name = i.ToString();
                i = i + 1;
                Text[] text_Combat = myprefab.GetComponentsInChildren<Text>();
                string itext = "<color=#FF0000FF>" + GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mname"] + "'s magic counter hits for <b>" + result + "</b></color>";
				//critical hit
				if(crit == 49)
				{
					itext = "<color=#FF0000FF>" + GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mname"] + "'s magic counter <b>criticaly</b> hits for <b>" + result + "</b></color>";
				}
				
				text_Combat[0].text = itext;
				GameObject flist = GameObject.Find("Content");
				myprefab.transform.SetParent(flist.transform);
				myprefab.transform.localScale = new Vector3 (1f, 1f, 1f);
				//Adjust character health bar									
				p1hp_newwidth = ((400.0f / ((float)stamina * 5.0f)) * (float)health);
				RectTransform hp = Health_p1.GetComponent<RectTransform> ();
				hp.sizeDelta = new Vector2 (p1hp_newwidth, hp.sizeDelta.y);		
				
				healthtext1 = health + " / " + maxhealth;
				Health_p1textt = Health_p1text.GetComponentInChildren<Text> ();
				Health_p1textt.text = healthtext1;							
				//regeneration time for player				
				
				double regen = 1.5*double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["finalregen"]);
				regen = System.Math.Floor(regen);
				
				health = health + regen;
				if(health > maxhealth)
				{
					health = maxhealth;
				}				

				GameObject regenprefab = Instantiate(Resources.Load("CombatText")) as GameObject;
				regenprefab.name = i.ToString();
				i=i+1;
				Text[] text_Regen = regenprefab.GetComponentsInChildren<Text>();
				string rtext = "<color=#08A302FF>You regenerate <b>" + regen + "</b></color>";
				text_Regen[0].text = rtext;
				GameObject rlist = GameObject.Find("Content");
				regenprefab.transform.SetParent(rlist.transform);
				regenprefab.transform.localScale = new Vector3 (1f, 1f, 1f);
				//Adjust character health bar									
				p1hp_newwidth = ((400.0f / ((float)stamina * 5.0f)) * (float)health);
				hp = Health_p1.GetComponent<RectTransform> ();
				hp.sizeDelta = new Vector2 (p1hp_newwidth, hp.sizeDelta.y);		
				
				healthtext1 = health + " / " + maxhealth;
				Health_p1textt = Health_p1text.GetComponentInChildren<Text> ();
				Health_p1textt.text = healthtext1;
				
				//regeneration time for ai
				
				double mregen = 1.5*double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mregen"]);
				mregen = System.Math.Floor(mregen);
				
				health2 = health2 + mregen;
				if(health2 > maxhealth2)
				{
					health2 = maxhealth2;
				}

				GameObject regenprefab2 = Instantiate(Resources.Load("CombatText")) as GameObject;
				regenprefab2.name = i.ToString();
				i=i+1;
				Text[] text_Regen2 = regenprefab2.GetComponentsInChildren<Text>();
				string rtext2 = "<color=#08A302FF>" + GameObject.Find ("Main Library").GetComponent<TheLibrary>().strings["mname"] + " regenerates <b>" + mregen + "</b></color>";
				text_Regen2[0].text = rtext2;
				GameObject rlist2 = GameObject.Find("Content");
				regenprefab2.transform.SetParent(rlist2.transform);
				regenprefab2.transform.localScale = new Vector3 (1f, 1f, 1f);
				//Adjust Opponent health bar							
				float newwidth2;
                if (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mname"] == "Monster")
                {
                    newwidth2 = ((400.0f / ((float)(stamina2 + mlevel + mlevel) * 5.0f)) * (float)health2);
                }
                else
                {
                    newwidth2 = ((400.0f / ((float)stamina2 * 5.0f)) * (float)health2);
                }
                RectTransform hp2 = Health_p2.GetComponent<RectTransform> ();
				hp2.sizeDelta = new Vector2 (newwidth2, hp2.sizeDelta.y);		
				
				string healthmaxtext2 = health2 + " / " + maxhealth2;
				Text healthtext2 = Health_p2text.GetComponentInChildren<Text> ();
				healthtext2.text = healthmaxtext2;
				
				// Turn finished: the player may attack again.
				meleebutton.interactable = true;
				magicbutton.interactable = true;
				
			}
			
			
		}		
		
	}
	
	/// <summary>
	/// Asks the server to spend a potion for this account. The form carries only the stored user
	/// email. The heal happens only after the reply, in fightUsePotion.
	/// </summary>
	public void potion()
	{
		WWWForm form = new WWWForm();
		form.AddField("UserEmail", SceneDataShare.userDataEmail);
		string url = "https://game-server.example/unitymmfightusepotionranked.php";
		WWW w = new WWW(url,form);
		// The request starts when WWW is constructed. The coroutine only waits for its result.
		StartCoroutine(fightUsePotion(w));
	}
	
	/// <summary>
	/// Heals only when the reply body is exactly "use_potion". Any other successful reply changes
	/// nothing, and a network error sends the player to the title screen.
	/// </summary>
	IEnumerator fightUsePotion(WWW w)
	{
		yield return w;
		if(w.error == null)
		{
			if(w.text == "use_potion")
			{
				// Stamina is read again from the library, and health and maxhealth are reset to 5
				// × stamina, so the potion restores full health.
				stamina = double.Parse (GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["finalstamina"]);
				health = 5 * stamina;
				maxhealth = 5 * stamina;
				
				float newwidth = ((400.0f / ((float)stamina * 5.0f)) * (float)health);
				RectTransform hp = Health_p1.GetComponent<RectTransform> ();
				hp.sizeDelta = new Vector2 (newwidth, hp.sizeDelta.y);		
				
				
				string healthmaxtext = health + " / " + maxhealth;
				Text healthtext = Health_p1text.GetComponentInChildren<Text> ();
				healthtext.text = healthmaxtext;
				
				//reduce potions in total

				potions = double.Parse(GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["potions"]) - 1;
                // The library's total potions drop by one. "potionsranked" becomes "0" because
                // only one potion is allowed per ranked fight.
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["potions"] = potions.ToString();
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["potionsranked"] = "0";
                Text pMax = Potions.GetComponentInChildren<Text>();
                pMax.text = "0";
                //combat text output
                GameObject myprefab = Instantiate(Resources.Load("CombatText")) as GameObject;
                myprefab.name = i.ToString();
                i=i+1;
                Text[] text_Combat = myprefab.GetComponentsInChildren<Text>();
                string itext = "<color=#08A302FF>Potion heals you back to maximum health</color>";
				text_Combat[0].text = itext;
				GameObject flist = GameObject.Find("Content");
				myprefab.transform.SetParent(flist.transform);
				myprefab.transform.localScale = new Vector3 (1f, 1f, 1f);

                //deactivate potion button
                potionbutton.interactable = false;
                // The button is tinted black and stays disabled for the rest of the fight.
                Image pColor = potionbutton.GetComponent<Image>();
                pColor.color = new Color(0f, 0f, 0f);
            }
			
		}
		else
		{	
			// Any request error leaves the fight for the title screen.
			SceneManager.LoadScene ("Titlescreen");
		}
		
	}
	
	/// <summary>
	/// Surrender counts as a loss: every button is disabled and the defeat request is posted, with
	/// no damage applied.
	/// </summary>
	public void surrender()
	{
		meleebutton.interactable = false;
		magicbutton.interactable = false;
		potionbutton.interactable = false;
		surrenderbutton.interactable = false;
		resetloser();

    }
	
	/// <summary>
	/// Waits 2 seconds after a knockout, then posts the win with fight ids and the player's
	/// potions, stamina, base strength, intellect and score. fightWinner handles the reply.
	/// </summary>
	IEnumerator awardwinner()
	{
        yield return new WaitForSeconds(2f);
        WWWForm form = new WWWForm();
        form.AddField("UserEmail", SceneDataShare.userDataEmail);
        form.AddField("targetfightid", GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["targetfightid"]);
        form.AddField("targetfightnpc", GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["targetfightnpc"]);
        // These come from local fields, so potions reflects any potion used in this fight, and
        // stamina is the parsed "finalstamina".
        form.AddField("potions", potions.ToString());
        form.AddField("stamina", stamina.ToString());
        form.AddField("strength", GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["strength"]);
        form.AddField("intellect", GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["intellect"]);
        form.AddField("score", GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["score"]);
        string url = "https://game-server.example/unitymmfightwinnerranked.php";
        WWW w = new WWW(url, form);
        StartCoroutine(fightWinner(w));
    }
    /// <summary>
    /// The reply body must be a plain number of points won. double.Parse throws on anything else.
    /// </summary>
    IEnumerator fightWinner(WWW w)
    {
        yield return w;
        if (w.error == null)
        {
            // The points are added to the stored score. For example, score "120" and reply "15"
            // store "135" and show "15 Points Won".
            double score = double.Parse(w.text);
            double nscore = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["score"]) + score;
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["score"] = nscore.ToString();
            Text txt = Canvas_victory.GetComponentInChildren<Text>();
            txt.text = score + " Points Won";
            // The victory canvas appears only now, after the score is updated.
            Canvas_victory.enabled = true;
        }
        else
        {
            SceneManager.LoadScene("Titlescreen");
        }
    }

    /// <summary>
    /// Posts the loss with the user email and fight ids. The request starts at once and fightDefeat
    /// waits for it.
    /// </summary>
    void resetloser()
    {
        //reset
        WWWForm form = new WWWForm();
        form.AddField("UserEmail", SceneDataShare.userDataEmail);
        form.AddField("targetfightid", GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["targetfightid"]);
        form.AddField("targetfightnpc", GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["targetfightnpc"]);
        string url = "https://game-server.example/unitymmfightdefeatranked.php";
        WWW w = new WWW(url, form);
        StartCoroutine(fightDefeat(w));
    }
    IEnumerator fightDefeat(WWW w)
	{
		
		// The 2-second pause comes first, so the defeat canvas appears at least 2 seconds after
		// the knockout even if the reply is already in.
		yield return new WaitForSeconds(2f);
		yield return w;
		if(w.error == null)
		{
            // The first ';'-separated section holds '|'-separated "key:value" fields, read with
            // GetDataValue.
            playerDetails = w.text.Split(';');
            // A maintenance value of 1 ends the fight at the title screen without changing the
            // score.
            double maint = double.Parse(GetDataValue(playerDetails[0], "maintenance:"));
            if(maint == 1)
            {
                SceneManager.LoadScene("Titlescreen");
            }
            else
            {
                // The score is lowered by "scorechange". For example, score 120 and scorechange 10
                // store "110" and show "10 Points Lost".
                double loss = double.Parse(GetDataValue(playerDetails[0], "scorechange:"));
                double nscore = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["score"]) - loss;
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["score"] = nscore.ToString();
                Text txt = Canvas_defeat.GetComponentInChildren<Text>();
                txt.text = loss + " Points Lost";
                Canvas_defeat.enabled = true;
            }

		}
		else
		{
			SceneManager.LoadScene ("Titlescreen");
		
		}
	}
	
	/// <summary>
	/// Marks the library with "justfought" = "2" and loads the "Main" scene.
	/// </summary>
	public void leavefightaswinner()
	{	
		
		GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justfought"] = "2";
		
		SceneManager.LoadScene ("Main");
		
	}
	
	/// <summary>
	/// Sets the same "justfought" value as the winner exit, then loads "Main".
	/// </summary>
	public void leavefightasloser()
	{
		
		GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justfought"] = "2";
		
		SceneManager.LoadScene ("Main");
		
	}

    /// <summary>
    /// Returns the text after the first occurrence of index, up to the next '|' or the end. For
    /// example, "maintenance:0|scorechange:15" with "scorechange:" gives "15", and with
    /// "maintenance:" gives "0".
    /// </summary>
    private string GetDataValue(string data, string index)
    {
        // If index is absent, IndexOf returns −1, so the cut starts at index.Length − 1 instead of
        // failing the lookup.
        string value = data.Substring(data.IndexOf(index) + index.Length);
        if (value.Contains("|"))
        {
            value = value.Remove(value.IndexOf("|"));
        }
        return value;
    }
}
