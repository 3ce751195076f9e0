/*
 * Starts a revenge fight from one of two buttons. Each handler checks local energy, then posts the
 * user's email and a defense number, "1" or "2", to the revenge endpoint and hands the request to
 * one shared coroutine. The coroutine waits for the reply and copies the target fields and both
 * opponent records from the '|'-separated key:value text into the "Main Library" strings. It then
 * returns to the title screen on a network error or maintenance flag 1, or deducts one energy and
 * loads FightPage. The server is told which fight to run only through the defense number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts a revenge fight against one of two listed defenses. There is no unsaved-stat
/// recalculation here. A "no energy" reply zeroes the local energy and shows the no-energy canvas.
/// </summary>
public class Clickable_revengebutton : MonoBehaviour
{	
	/// <summary>
	/// Holds the reply split on ';'; only segment 0 is parsed.
	/// </summary>
	private string[] playerDetails;
	public GameObject Defense1;
	public GameObject Defense2;
	
	/// <summary>
	/// Handler for the first defense; it differs from OnClick_Defense2 only in sending defense "1".
	/// </summary>
	public void OnClick_Defense1()
	{
		
		double energies = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["energy"]);
			
		// Local energy below 1 shows the no-energy canvas and skips the request. Non-numeric
		// stored energy throws in the parse above.
		if(energies < 1)
		{
			GameObject canvasnoenergy = GameObject.Find("Canvas_noenergy");
			Canvas theCanvas = canvasnoenergy.GetComponent<Canvas>();
			theCanvas.enabled = true;
		}
		else
		{
		// No target id or kind is sent here, only the email and the defense number.
		WWWForm form = new WWWForm();
		form.AddField("UserEmail", SceneDataShare.userDataEmail);
		form.AddField("defense", "1");	
		string fightPlayerUrl = "https://game-server.example/unitymmrevenge.php";	
		WWW playerWWW = new WWW(fightPlayerUrl, form);
		// The request starts when constructed; the coroutine waits on it and does all parsing.
		StartCoroutine(fightPlayer(playerWWW));
		}
	}
	/// <summary>
	/// Handler for the second defense, sending defense "2" and otherwise identical.
	/// </summary>
	public void OnClick_Defense2()
	{
		
		double energies = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["energy"]);
			
		if(energies < 1)
		{
			GameObject canvasnoenergy = GameObject.Find("Canvas_noenergy");
			Canvas theCanvas = canvasnoenergy.GetComponent<Canvas>();
			theCanvas.enabled = true;
		}
		else
		{
		WWWForm form = new WWWForm();
		form.AddField("UserEmail", SceneDataShare.userDataEmail);
		form.AddField("defense", "2");	
		string fightPlayerUrl = "https://game-server.example/unitymmrevenge.php";	
		WWW playerWWW = new WWW(fightPlayerUrl, form);
		StartCoroutine(fightPlayer(playerWWW));
		}
	}


	/// <summary>
	/// Resumes once the download completes or fails. A null error means the body is either the
	/// refusal text or fight data.
	/// </summary>
	IEnumerator fightPlayer(WWW w)
	{
		//fight a player
		yield return w;
		
		if(w.error == null)
		{
			
				// As for the fight buttons, a "no energy" reply forces local energy to zero; here
				// the no-energy canvas is shown, as for the local check above.
				if(w.text == "no energy")
				{
					GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["energy"] = "0";
					GameObject.Find("Canvas_noenergy").GetComponent<Canvas>().enabled = true;
					// Ends the coroutine here, so the refusal is neither parsed as fight data nor
					// followed by a scene load.
					yield break;
				}
				// A key absent from segment 0 is not detected; GetDataValue then slices from key
				// length minus one.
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
		
				// Opponent records are read with exact keys. "opponent:" does not occur inside
				// "opponent2:" or "opponentlevel:", so each lookup lands on its own field.
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["opponent"] = GetDataValue(playerDetails[0],"opponent:");	
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["opponentlevel"] = GetDataValue(playerDetails[0],"opponentlevel:");		
				// As for the fight buttons, the "result" slot is filled from the "datetime:" field.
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
				
				// Only exactly 1 sends the player to the title screen without spending energy;
				// non-numeric text throws.
				double tempMaintenance = double.Parse(GetDataValue(playerDetails[0],"maintenance:"));
				if(tempMaintenance == 1)
				{
					SceneManager.LoadScene("Titlescreen");
				}
				else
				{
				// Energy drops by one only after a successful reply: "2" becomes "1" before
				// FightPage loads.
				double energies = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["energy"]);
				energies = energies - 1;
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["energy"] = energies.ToString();
				
				SceneManager.LoadScene("FightPage");
				}
			}
		
		else
		{
			// Network or HTTP errors go to the title screen with energy unchanged.
			SceneManager.LoadScene("Titlescreen");
		}
	}
	
	/// <summary>
	/// Takes the text after the first match of index up to the next '|'. For
	/// "revenged:1|opponent:x", "revenged:" is at 0, the slice from 9 is "1|opponent:x", and the
	/// result is "1".
	/// </summary>
	private string GetDataValue(string data, string index){
		
		string value = data.Substring(data.IndexOf(index)+index.Length);
		if(value.Contains("|")) value = value.Remove(value.IndexOf("|"));
		return value;	
	}
	

}
