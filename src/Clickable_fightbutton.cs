/*
 * Handles a click on a fight-list row. With at least 1 energy it recomputes unsaved attribute
 * points, writes the row's target id and kind into the shared "Main Library" string table, and
 * posts them with the user's email to the fight endpoint. The fightPlayer coroutine waits for the
 * reply and copies the target's fields and two opponent records into the same table. It then
 * returns to the title screen on a network error or maintenance flag 1, calls
 * MainMenu.Arena_Activated after a "no energy" reply, or spends one energy locally and loads
 * FightPage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Clickable_fightbutton : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler 
{	
	/// <summary>
	/// Holds the reply split on ';'. Only element 0 is ever read, so every field the coroutine
	/// looks up has to be in the first segment.
	/// </summary>
	private string[] playerDetails;

	/// <summary>
	/// Press and release do nothing; only a full click on the row starts a fight.
	/// </summary>
	public void OnPointerDown(PointerEventData eventData)
	{
	}
	
	/// <summary>
	/// Energy is kept as text in the library and parsed as a double, so non-numeric text throws
	/// here before anything else runs.
	/// </summary>
	public void OnPointerClick(PointerEventData eventData)
	{
		double energies = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["energy"]);
			
		// Any value below 1, such as "0" or "0.5", blocks the fight without a request. "1" or more
		// proceeds.
		if(energies < 1)
		{
			// The no-energy canvas is shown by enabling its Canvas component. GameObject.Find only
			// returns active objects, so this relies on the object being active while its
			// component is disabled; a null result would throw on the next line.
			GameObject canvasnoenergy = GameObject.Find("Canvas_noenergy");
			Canvas theCanvas = canvasnoenergy.GetComponent<Canvas>();
			theCanvas.enabled = true;
		}
		else
		{
			// Runs before the request is built, so the library's "attributes" entry and
			// MainMenu.pointsleft reflect the current temp stats when the fight is sent.
			checkAttributeChangeUnsaved();
		
			// GetComponentsInChildren includes this object and walks the hierarchy in order. Index
			// 1 is read as the fight id and index 2 as the NPC label, and a row with fewer than
			// three Text components throws IndexOutOfRangeException.
			UnityEngine.UI.Text[] rowtexts = this.GetComponentsInChildren<UnityEngine.UI.Text>();
			
			Text tempFightID = rowtexts[1];
			string tempfightid = tempFightID.text;
			Text tempFightNPC = rowtexts[2];
			string tempfightnpc = tempFightNPC.text;
			
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["targetfightid"] = tempfightid;
			// Only the exact label "Monster" is passed through. Every other label, including a
			// player's name, is stored and sent as "name", so the server receives one of two
			// values.
			if(tempfightnpc == "Monster"){GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["targetfightnpc"] = "Monster";}else{GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["targetfightnpc"] = "name";}
			
			//fight the player
			WWWForm form = new WWWForm();
			// The user is identified by the email held in SceneDataShare, not by anything on the
			// row.
			form.AddField("UserEmail", SceneDataShare.userDataEmail);
			form.AddField("targetfightid", tempfightid);	
			form.AddField("targetfightnpc", GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["targetfightnpc"]);	
			string fightPlayerUrl = "https://game-server.example/unitymmfight.php";	
			// The WWW request starts as soon as it is constructed; the coroutine only waits for it
			// to finish.
			WWW playerWWW = new WWW(fightPlayerUrl, form);
			StartCoroutine(fightPlayer(playerWWW));
		}

	}
	
	public void OnPointerUp(PointerEventData eventData)
	{
	}


	/// <summary>
	/// Runs after the click handler has returned. Yielding the WWW suspends until the download
	/// completes or fails. A successful body is either the literal "no energy" or '|'-separated
	/// key:value fields.
	/// </summary>
	IEnumerator fightPlayer(WWW w)
	{
		//fight a player
		yield return w;
		
		if(w.error == null)
		{
			if(w.text == "no energy")
			{
				// The server's refusal overrides local energy with "0", so the next click is
				// stopped by the local check without another request.
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["energy"] = "0";
				GameObject.Find("Main Camera").GetComponent<MainMenu>().Arena_Activated();

			}
			else
			{
				// A key missing from the reply is not reported. IndexOf gives -1, so GetDataValue
				// slices from key length minus one and returns unrelated text.
				playerDetails = w.text.Split(';');
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mname"] = GetDataValue(playerDetails[0],"mname:");
				
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mcharacter"] = GetDataValue(playerDetails[0],"mcharacter:");
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mlevel"] = GetDataValue(playerDetails[0],"mlevel:");
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mrare"] = GetDataValue(playerDetails[0],"mrare:");
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mcoinswinnable"] = GetDataValue(playerDetails[0],"mcoinswinnable:");
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mrole"] = GetDataValue(playerDetails[0],"mrole:");
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mstrength"] = GetDataValue(playerDetails[0],"mstrength:");
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mdexterity"] = GetDataValue(playerDetails[0],"mdexterity:");
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mintellect"] = GetDataValue(playerDetails[0],"mintellect:");
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mfocus"] = GetDataValue(playerDetails[0],"mfocus:");
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mstamina"] = GetDataValue(playerDetails[0],"mstamina:");
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mregen"] = GetDataValue(playerDetails[0],"mregen:");
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["magility"] = GetDataValue(playerDetails[0],"magility:");
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["marmor"] = GetDataValue(playerDetails[0],"marmor:");
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mresistance"] = GetDataValue(playerDetails[0],"mresistance:");
		
				// The second opponent record uses keys ending in "2". Exact-key lookup keeps the
				// records apart because "opponent:" does not occur inside "opponent2:" or
				// "opponentlevel:".
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["opponent"] = GetDataValue(playerDetails[0],"opponent:");	
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["opponentlevel"] = GetDataValue(playerDetails[0],"opponentlevel:");		
				// The "result" slot is filled from the "datetime:" field, and "result2" likewise
				// from "datetime2:".
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["result"] = GetDataValue(playerDetails[0],"datetime:");
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinslost"] = GetDataValue(playerDetails[0],"coinslost:");
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["revenged"] = GetDataValue(playerDetails[0],"revenged:");
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["opponentdisplayname"] = GetDataValue(playerDetails[0],"opponentdisplayname:");
				
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["opponent2"] = GetDataValue(playerDetails[0],"opponent2:");	
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["opponentlevel2"] = GetDataValue(playerDetails[0],"opponentlevel2:");		
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["result2"] = GetDataValue(playerDetails[0],"datetime2:");
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinslost2"] = GetDataValue(playerDetails[0],"coinslost2:");
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["revenged2"] = GetDataValue(playerDetails[0],"revenged2:");
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["opponentdisplayname2"] = GetDataValue(playerDetails[0],"opponentdisplayname2:");
				
				// Exactly 1 aborts to the title screen without spending energy. Any other number
				// continues, and non-numeric text throws in double.Parse.
				double tempMaintenance = double.Parse(GetDataValue(playerDetails[0],"maintenance:"));
				if(tempMaintenance == 1)
				{
					SceneManager.LoadScene("Titlescreen");
				}
				else
				{
					// Energy is spent locally only after the server accepts the fight. For
					// example, "3" is parsed, reduced to 2 and stored back as "2" before the fight
					// scene loads.
					double energies = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["energy"]);
					energies = energies - 1;
					GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["energy"] = energies.ToString();
				
					SceneManager.LoadScene("FightPage");
				}
			}
		}
		
		else
		{
			// A transport or HTTP error also leads to the title screen, leaving local energy and
			// the library fields untouched.
			SceneManager.LoadScene("Titlescreen");
		}
	}
	
	/// <summary>
	/// Returns the text after the first occurrence of index, up to the next '|' or the end. For
	/// "mname:Goblin|mlevel:3", key "mname:" is found at 0, the slice from 6 is "Goblin|mlevel:3",
	/// and cutting at the pipe gives "Goblin". Key "mlevel:" is found at 13, the slice from 20 is
	/// "3", and with no pipe left "3" is returned.
	/// </summary>
	private string GetDataValue(string data, string index){
		
		string value = data.Substring(data.IndexOf(index)+index.Length);
		if(value.Contains("|")) value = value.Remove(value.IndexOf("|"));
		return value;	
	}
	//Used to redetermine if any attributes being sent into the fight are invalid due to a change in gear and an unsaved attribute point (stats)
	private void checkAttributeChangeUnsaved()
	{
			
		
			// Each of the nine stats contributes its MainMenu temp value minus its saved value.
			// Negative differences reduce the total.
			double tempstrength = GameObject.Find("Main Camera").GetComponent<MainMenu>().tempstrength;
			double strength = GameObject.Find("Main Camera").GetComponent<MainMenu>().strength;
			double strengthtosubtract = tempstrength - strength;
			// Only the strength pair and its difference are written to the Unity console.
			Debug.Log(tempstrength);
			Debug.Log(strength);
			Debug.Log(strengthtosubtract);
		
			
			double tempintellect = GameObject.Find("Main Camera").GetComponent<MainMenu>().tempintellect;
			double intellect = GameObject.Find("Main Camera").GetComponent<MainMenu>().intellect;
			double intellecttosubtract = tempintellect - intellect;
			
			double tempdexterity = GameObject.Find("Main Camera").GetComponent<MainMenu>().tempdexterity;
			double dexterity = GameObject.Find("Main Camera").GetComponent<MainMenu>().dexterity;
			double dexteritytosubtract = tempdexterity - dexterity;	
			
			double tempfocus = GameObject.Find("Main Camera").GetComponent<MainMenu>().tempfocus;
			double focus = GameObject.Find("Main Camera").GetComponent<MainMenu>().focus;
			double focustosubtract = tempfocus - focus;
			
			double tempstamina = GameObject.Find("Main Camera").GetComponent<MainMenu>().tempstamina;
			double stamina = GameObject.Find("Main Camera").GetComponent<MainMenu>().stamina;
			double staminatosubtract = tempstamina - stamina;
			
			double tempregen = GameObject.Find("Main Camera").GetComponent<MainMenu>().tempregen;
			double regen = GameObject.Find("Main Camera").GetComponent<MainMenu>().regen;
			double regentosubtract = tempregen - regen;
			
			double tempagility = GameObject.Find("Main Camera").GetComponent<MainMenu>().tempagility;
			double agility = GameObject.Find("Main Camera").GetComponent<MainMenu>().agility;
			double agilitytosubtract = tempagility - agility;
			
			double temparmor = GameObject.Find("Main Camera").GetComponent<MainMenu>().temparmor;
			double armor = GameObject.Find("Main Camera").GetComponent<MainMenu>().armor;
			double armortosubtract = temparmor - armor;
			
			double tempresistance = GameObject.Find("Main Camera").GetComponent<MainMenu>().tempresistance;
			double resistance = GameObject.Find("Main Camera").GetComponent<MainMenu>().resistance;
			double resistancetosubtract = tempresistance - resistance;
			
			// Example: tempstrength 12 against strength 10 and tempagility 6 against agility 5,
			// with the rest equal, gives 2 + 1 = 3.
			double pointssubtracted = strengthtosubtract + intellecttosubtract + dexteritytosubtract + focustosubtract + staminatosubtract + regentosubtract + agilitytosubtract + armortosubtract + resistancetosubtract;
		
			// MainMenu.pointsleft receives the summed difference itself, not a remainder.
			GameObject.Find("Main Camera").GetComponent<MainMenu>().pointsleft = pointssubtracted;
			
			// The library's "attributes" entry becomes MainMenu.attributes minus the sum: with
			// attributes 5 and the sum 3 above, "2" is stored. MainMenu.attributes itself is left
			// unchanged.
			double temppointsleft = GameObject.Find("Main Camera").GetComponent<MainMenu>().attributes - pointssubtracted;
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["attributes"] = temppointsleft.ToString();	
	}
	

}
