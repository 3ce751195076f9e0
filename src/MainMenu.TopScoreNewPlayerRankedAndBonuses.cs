/*
 * Drives several main-menu panels: the top-score leaderboard, new-player character and name setup,
 * the ranked fights list, the updates panel and a bonus claim. Most shared state lives in the
 * strings dictionary of the TheLibrary component on the "Main Library" object, which these methods
 * look up again on every access and read or write by key. Server calls post the player's email
 * from SceneDataShare in a WWWForm and start a coroutine that yields on the WWW request; on any
 * network error that coroutine loads the Titlescreen scene. A character must be picked before the
 * name is submitted, because SubmitName sends and nameSubmit applies the character field that the
 * picker methods set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using System.Net.Mail;
using System.Text.RegularExpressions;


using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Dynamic;
using UnityEngine.Networking;


public partial class MainMenu : MonoBehaviour
{
	/// <summary>
	/// Fills the ten leaderboard rows from library keys numbered 1 to 10, first tagging any purely
	/// numeric prize value with the country code.
	/// </summary>
	public void showTopScore()
	{
		GameObject GO_Leaderboard = GameObject.Find("Leaderboard Description");
		Text LD = GO_Leaderboard.GetComponentInChildren<Text>();
		LD.text = "Leaderboard: highest ranked match score";
		// A prize made only of digits gets a space and the countrycode value appended, and the
		// library entry itself is overwritten. For example "1500" becomes "1500 " plus the code.
		// On a later call the space stops the pattern from matching, so the code is not appended
		// twice.
		if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize1"], @"^\d+$"))
		{
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize1"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize1"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
		}
		if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize2"], @"^\d+$"))
		{
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize2"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize2"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
		}
		if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize3"], @"^\d+$"))
		{
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize3"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize3"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
		}
		if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize4"], @"^\d+$"))
		{
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize4"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize4"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
		}
		if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize5"], @"^\d+$"))
		{
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize5"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize5"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
		}
		if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize6"], @"^\d+$"))
		{
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize6"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize6"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
		}
		if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize7"], @"^\d+$"))
		{
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize7"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize7"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
		}
		if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize8"], @"^\d+$"))
		{
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize8"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize8"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
		}
		if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize9"], @"^\d+$"))
		{
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize9"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize9"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
		}
		if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize10"], @"^\d+$"))
		{
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize10"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize10"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
		}



		// Each row object's Text children are taken in hierarchy order: index 0 shows the display
		// name, 1 the score and 2 the prize. A row with fewer than three Text children throws an
		// index error here.
		Text[] firstnames = first.GetComponentsInChildren<Text> ();
		firstnames[0].text=GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["topscoredisplayname1"];
		firstnames[1].text=GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["topscore1"];
		firstnames[2].text=GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["topscoreprize1"];
		Text[] secondnames = second.GetComponentsInChildren<Text> ();
		secondnames[0].text=GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["topscoredisplayname2"];
		secondnames[1].text=GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["topscore2"];
		secondnames[2].text=GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["topscoreprize2"];
		Text[] thirdnames = third.GetComponentsInChildren<Text> ();
		thirdnames[0].text=GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["topscoredisplayname3"];
		thirdnames[1].text=GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["topscore3"];
		thirdnames[2].text=GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["topscoreprize3"];
		Text[] fourthnames = fourth.GetComponentsInChildren<Text> ();
		fourthnames[0].text=GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["topscoredisplayname4"];
		fourthnames[1].text=GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["topscore4"];
		fourthnames[2].text=GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["topscoreprize4"];
		Text[] fifthnames = fifth.GetComponentsInChildren<Text> ();
		fifthnames[0].text=GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["topscoredisplayname5"];
		fifthnames[1].text=GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["topscore5"];
		fifthnames[2].text=GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["topscoreprize5"];
		Text[] sixthnames = sixth.GetComponentsInChildren<Text> ();
		sixthnames[0].text=GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["topscoredisplayname6"];
		sixthnames[1].text=GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["topscore6"];
		sixthnames[2].text=GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["topscoreprize6"];
		Text[] seventhnames = seventh.GetComponentsInChildren<Text> ();
		seventhnames[0].text=GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["topscoredisplayname7"];
		seventhnames[1].text=GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["topscore7"];
		seventhnames[2].text=GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["topscoreprize7"];
		Text[] eigthnames = eighth.GetComponentsInChildren<Text> ();
		eigthnames[0].text=GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["topscoredisplayname8"];
		eigthnames[1].text=GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["topscore8"];
		eigthnames[2].text=GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["topscoreprize8"];
		Text[] ninthnames = ninth.GetComponentsInChildren<Text> ();
		ninthnames[0].text=GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["topscoredisplayname9"];
		ninthnames[1].text=GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["topscore9"];
		ninthnames[2].text=GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["topscoreprize9"];
		Text[] tenthnames = tenth.GetComponentsInChildren<Text> ();
		tenthnames[0].text=GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["topscoredisplayname10"];
		tenthnames[1].text=GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["topscore10"];
		tenthnames[2].text=GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["topscoreprize10"];
	}
    /// <summary>
    /// Character picker: hides the new-player canvas, previews the chosen sprite, stores the choice
    /// in character for SubmitName and nameSubmit, and then opens the set-name canvas.
    /// </summary>
    public void male1()
    {
		Canvas_NewPlayer.enabled = false;
		Image YouAppearToBeNewImage = Just_Registered_Image_Selected.GetComponent<Image>();
		// The path is relative to a Resources folder, so the sprite asset must be named male1
		// under Resources/Images. Resources.Load gives null if it is missing.
		YouAppearToBeNewImage.sprite = Resources.Load<Sprite>("Images/male1");
		character = "male1";
		Canvas_SetName.enabled = true;
    }
    /// <summary>
    /// Same flow as male1 with the male2 sprite and character value.
    /// </summary>
    public void male2()
    {
		Canvas_NewPlayer.enabled = false;
		Image YouAppearToBeNewImage = Just_Registered_Image_Selected.GetComponent<Image>();
		YouAppearToBeNewImage.sprite = Resources.Load<Sprite>("Images/male2");
		character = "male2";
		Canvas_SetName.enabled = true;
    }
    /// <summary>
    /// Same flow as male1 with the male3 sprite and character value.
    /// </summary>
    public void male3()
    {
		Canvas_NewPlayer.enabled = false;
		Image YouAppearToBeNewImage = Just_Registered_Image_Selected.GetComponent<Image>();
		YouAppearToBeNewImage.sprite = Resources.Load<Sprite>("Images/male3");
		character = "male3";
		Canvas_SetName.enabled = true;
    }
    /// <summary>
    /// Same flow as male1 with the female1 sprite and character value.
    /// </summary>
    public void female1()
    {
		Canvas_NewPlayer.enabled = false;
		Image YouAppearToBeNewImage = Just_Registered_Image_Selected.GetComponent<Image>();
		YouAppearToBeNewImage.sprite = Resources.Load<Sprite>("Images/female1");
		character = "female1";
		Canvas_SetName.enabled = true;
    }
    /// <summary>
    /// Same flow as male1 with the female2 sprite and character value.
    /// </summary>
    public void female2()
    {
		Canvas_NewPlayer.enabled = false;
		Image YouAppearToBeNewImage = Just_Registered_Image_Selected.GetComponent<Image>();
		YouAppearToBeNewImage.sprite = Resources.Load<Sprite>("Images/female2");
		character = "female2";
		Canvas_SetName.enabled = true;
    }
    /// <summary>
    /// Same flow as male1 with the female3 sprite and character value.
    /// </summary>
    public void female3()
    {
		Canvas_NewPlayer.enabled = false;
		Image YouAppearToBeNewImage = Just_Registered_Image_Selected.GetComponent<Image>();
		YouAppearToBeNewImage.sprite = Resources.Load<Sprite>("Images/female3");
		character = "female3";
		Canvas_SetName.enabled = true;
    }
	/// <summary>
	/// Sends the typed name together with the chosen character. An empty field sends nothing and
	/// shows a prompt in the placeholder.
	/// </summary>
	public void SubmitName(){
		var InputName = FirstCharacterName.GetComponent<InputField> ().text;

		// Only an exactly empty string is rejected. A name made of spaces passes and is sent.
		if (InputName != string.Empty) {
			WWWForm form = new WWWForm ();
			form.AddField ("UserEmail", SceneDataShare.userDataEmail);
			form.AddField ("NewName", InputName);
			form.AddField ("Character", character);
			string url = "https://game-server.example/unitymmchangename.php";
			// Creating the WWW starts the request at once; the coroutine only waits for it to
			// finish.
			WWW w = new WWW (url,form);
			StartCoroutine (nameSubmit (w));
		} else {
			FirstCharacterName.GetComponent<InputField> ().text = string.Empty;
			FirstCharacterName.GetComponent<InputField>().placeholder.GetComponent<Text>().text = "Please Enter A Username"; 

		}
	}
	/// <summary>
	/// Applies the server's answer to a name change. Only the exact reply "Name Updated" commits
	/// the new name and character locally.
	/// </summary>
	IEnumerator nameSubmit(WWW w){
		// The name is read from the input field as the request starts, before the first yield, so
		// it is the value that was sent even if the field is edited while the request is pending.
		string InputName = FirstCharacterName.GetComponent<InputField> ().text;
		yield return w;
		if (w.error == null) {
			if (w.text == "Name Updated") {
				// The library holds the name and character only after the server has accepted
				// them, so a rejected name leaves the earlier values in place.
				GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["displayname"] = InputName;
				Text CN = CharacterName.GetComponentInChildren<Text>();
				CN.text = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["displayname"];
				GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["character"] = character;
				string desiredCharacter = GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["character"];
				Image ChimgCS = Character_Image_Character_Sheet.GetComponent<Image> ();
				// The same sprite path "Images/<character>" is applied to all five sheets, as Start does.
				// character must match a sprite name under Resources/Images.
				ChimgCS.sprite = Resources.Load<Sprite> ("Images/" + desiredCharacter);
				Image ChimgES = Character_Image_Equipment_Sheet.GetComponent<Image> ();
				ChimgES.sprite = Resources.Load<Sprite> ("Images/" + desiredCharacter);
				Image ChimgMS = Character_Image_Money_Sheet.GetComponent<Image> ();
				ChimgMS.sprite = Resources.Load<Sprite> ("Images/" + desiredCharacter);
				Image ChimgAS = Character_Image_Arena_Sheet.GetComponent<Image> ();
				ChimgAS.sprite = Resources.Load<Sprite> ("Images/" + desiredCharacter);
				Image ChimgRS = Character_Image_Ranked_Sheet.GetComponent<Image> ();
				ChimgRS.sprite = Resources.Load<Sprite> ("Images/" + desiredCharacter);
				// Sets justregistered to "1" in the library, and closing the set-name canvas ends
				// the new-player flow.
				GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["justregistered"] = "1";
				Canvas_SetName.enabled = false;
			} else {
				// Any other successful reply is treated as a name that is taken: the field is
				// cleared so the message shows in the placeholder.
				FirstCharacterName.GetComponent<InputField> ().text = string.Empty;
				FirstCharacterName.GetComponent<InputField>().placeholder.GetComponent<Text>().text = "Name Already Taken"; 
			}
		} else {
			// A network error sends the player back to the title screen, not to a retry.
			SceneManager.LoadScene("Titlescreen");
		}
	}

	/// <summary>
	/// Asks the server for ranked opponents; getrankedFights rebuilds the list from the reply.
	/// </summary>
	public void fetchrankedfights()
	{
		WWWForm form = new WWWForm ();
		form.AddField ("UserEmail", SceneDataShare.userDataEmail);
		string url = "https://game-server.example/unitymmgetrankedfights.php";
		WWW w = new WWW (url, form);
		StartCoroutine (getrankedFights (w));
	}
	/// <summary>
	/// Replaces the ranked-fight list with one prefab row per opponent in the reply, then sets the
	/// rewarded-video buttons by ad readiness.
	/// </summary>
	IEnumerator getrankedFights(WWW w){
		yield return w;
		if (w.error == null) {
			GameObject GO_Panel = GameObject.Find ("AvailableFightsViewport_Ranked");
			// The child count is taken before the loop. Destroy takes effect at the end of the
			// frame, so indexes stay valid while the loop runs, and the old rows are still present
			// during this frame.
			int panelCount = GO_Panel.transform.childCount;
			for (int i = 0; i < panelCount; i++) {
				Transform getChild = GO_Panel.transform.GetChild (i);
				GameObject.Destroy (getChild.gameObject);
			}
			// The reply is a list of records, each ending in ';', with fields pulled out by
			// GetDataValue using labels such as "targets_id:". The result is also kept in the
			// fightDetails field.
			fightDetails = w.text.Split (';');
			int detailCount = fightDetails.Length;
			string[] targetsid = new string[detailCount];
			string[] targetsdisplayname = new string[detailCount];
			string[] targetslevel = new string[detailCount];
			string[] targetsscore = new string[detailCount];
			// The last piece after the final ';' is skipped. For example "a;b;" splits into three
			// parts and builds two rows.
			int detailsCount = detailCount - 1;
			for (int i = 0; i < detailsCount; i++) {
				targetsid [i] = GetDataValue (fightDetails [i], "targets_id:");
				targetsdisplayname [i] = GetDataValue (fightDetails [i], "targets_displayname:");
				targetslevel [i] = GetDataValue (fightDetails [i], "targets_level:");
				targetsscore [i] = GetDataValue (fightDetails [i], "targets_score:");
				// A score that double.Parse can't read throws a FormatException, which stops the
				// coroutine before later rows and the ad check.
				double xScore = double.Parse(targetsscore [i]);
				// Rows are named by their index, starting at "0", in reply order.
				GameObject newObject = Instantiate (Resources.Load ("AvailableFightRanked")) as GameObject;
				newObject.name = i.ToString ();
				// The Text indexes depend on the AvailableFightRanked prefab's child order. Index
				// 6 is hidden, index 3 is left unchanged, and the display name is written to both
				// 1 and 5.
				Text[] TS = newObject.GetComponentsInChildren<Text> ();
				TS [0].text = targetslevel [i];
				TS [6].enabled = false;
				TS [1].text = targetsdisplayname [i];
				TS [2].text = targetsscore [i];
				TS [4].text = targetsid [i];
				TS [5].text = targetsdisplayname [i];
				// SetParent keeps world scale by default, so the local scale is reset to 1 to stop
				// the viewport's scaling from shrinking or stretching the row.
				newObject.transform.SetParent (GO_Panel.transform);
				newObject.transform.localScale = new Vector3 (1, 1, 1);
			}
			// Ads are initialized each time the list loads. The three reward buttons are enabled
			// only when the "rewardedVideo" placement is ready, and otherwise the notice text is
			// shown.
			Advertisement.Initialize("YOUR_GAME_ID", true);
			if (Advertisement.IsReady("rewardedVideo"))
			{
				rewardedVideo2text.enabled=false;
				rewardedVideo.interactable =true;
				rewardedVideo2.interactable =true;
				rewardedVideo3.interactable =true;
			}
			else
			{
				rewardedVideo2text.enabled=true;
				rewardedVideo.interactable =false;
				rewardedVideo2.interactable =false;
				rewardedVideo3.interactable =false;
			}

		} else {			
			SceneManager.LoadScene("Titlescreen");
		}
	}
	/// <summary>
	/// Hides the updates canvas and stores showupdates as "0" in the library.
	/// </summary>
	public void Close_Updates()
	{
		Canvas_Updates.enabled = false;
		GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["showupdates"] = "0";
	}
	public void Show_Updates()
	{
		Canvas_Updates.enabled = true;
	}
	/// <summary>
	/// Toggles the bonuses canvas. The early return stops the second check from turning it straight
	/// back on.
	/// </summary>
	public void Bonuses()
	{
		if (Canvas_Bonuses.enabled == true) {
			Canvas_Bonuses.enabled = false;
			return;
		}
		if (Canvas_Bonuses.enabled == false) {
			Canvas_Bonuses.enabled = true;
			return;
		}
	}
	/// <summary>
	/// Opens the site root in the system browser; Click_TSL_Confirm is the separate step that
	/// claims the reward.
	/// </summary>
	public void Click_TSL()
	{
		Application.OpenURL ("https://game-server.example");
	}
	/// <summary>
	/// Locks the button and shows "Processing" before the request, so a second tap can't send a
	/// second claim while this one is pending.
	/// </summary>
	public void Click_TSL_Confirm()
	{
		TSL_Button.interactable = false;
		Text TSLT = TSL_Button.GetComponentInChildren<Text>();
		TSLT.text = "Processing";
		WWWForm form = new WWWForm ();
		form.AddField ("UserEmail", SceneDataShare.userDataEmail);
		string url = "https://game-server.example/unitymmandtsl.php";
		WWW w = new WWW (url, form);
		StartCoroutine (mmandtsl (w));
		
	}
	/// <summary>
	/// Handles the claim reply. Any reply other than "do not award" is taken as the item slot
	/// prefix that receives the reward item.
	/// </summary>
	IEnumerator mmandtsl(WWW w){
		yield return w;
		if (w.error == null) {
			// On "do not award" nothing changes, so the button stays disabled and still reads
			// "Processing".
			if (w.text == "do not award") {
			} else {
				GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings ["tsl"] = "1";
				Text TSLT = TSL_Button.GetComponentInChildren<Text>();
				TSLT.text = "Claimed";
				// The reply text is used as the key prefix. A reply X fills X + "type", X +
				// "itemvalue", X + "itemrare", and five pairs X + "stat1".."stat5" with X +
				// "value1".."value5", creating the keys if they are absent.
				string itemslot = w.text;
				string tempname1 = itemslot + "type";
				GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [tempname1] = "Shield";
				string tempname2 = itemslot + "itemvalue";
				GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [tempname2] = "10";
				string tempname3 = itemslot + "itemrare";
				GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [tempname3] = "5";
				string tempname4 = itemslot + "stat1";
				GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [tempname4] = "Stamina";
				string tempname5 = itemslot + "value1";
				GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [tempname5] = "5";
				string tempname6 = itemslot + "stat2";
				GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [tempname6] = "Regen";
				string tempname7 = itemslot + "value2";
				GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [tempname7] = "5";
				string tempname8 = itemslot + "stat3";
				GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [tempname8] = "Agility";
				string tempname9 = itemslot + "value3";
				GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [tempname9] = "5";
				string tempname10 = itemslot + "stat4";
				GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [tempname10] = "Armor";
				string tempname11 = itemslot + "value4";
				GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [tempname11] = "5";
				string tempname12 = itemslot + "stat5";
				GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [tempname12] = "Resistance";
				string tempname13 = itemslot + "value5";
				GameObject.Find ("Main Library").GetComponent<TheLibrary> ().strings [tempname13] = "5";
				// Bonuses toggles, so this closes the bonuses canvas if it is open and opens it if
				// it is closed.
				Bonuses ();
			}
		} else {
			SceneManager.LoadScene("Titlescreen");
		}
	}

}
