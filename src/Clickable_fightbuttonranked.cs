/*
 * Runs the ranked fight from a clicked row. With at least 1 local energy it recomputes unsaved
 * attribute points, stores the row's target id and kind in the "Main Library" strings, and posts
 * them with the user's email to the ranked fight endpoint. The fightPlayer coroutine then unpacks
 * the '|'-separated key:value reply into the same table and picks the next screen. It goes to the
 * title screen on a network error or maintenance flag 1, calls the MainMenu arena after a "no
 * energy" reply, and otherwise deducts one energy and loads FightPageRanked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Clickable_fightbuttonranked : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler 
{	
	/// <summary>
	/// Receives the reply split on ';'; every lookup below reads segment 0 only.
	/// </summary>
	private string[] playerDetails;

	/// <summary>
	/// Pointer down and up are no-ops; the fight starts on a complete click.
	/// </summary>
	public void OnPointerDown(PointerEventData eventData)
	{
	}
	
	/// <summary>
	/// Gate, recalculation, row read and request all happen synchronously in this handler, before
	/// the coroutine's first resume.
	/// </summary>
	public void OnPointerClick(PointerEventData eventData)
	{
		double energies = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["energy"]);
			
		// Stored energy under 1 shows the no-energy canvas and sends nothing. The parse throws if
		// the stored text is not a number.
		if(energies < 1)
		{
			// The canvas object has to be active for GameObject.Find to see it. Only its Canvas
			// component is toggled to show it.
			GameObject canvasnoenergy = GameObject.Find("Canvas_noenergy");
			Canvas theCanvas = canvasnoenergy.GetComponent<Canvas>();
			theCanvas.enabled = true;
		}
		else
		{
		// Recomputes the library's "attributes" entry and MainMenu.pointsleft from the temp stats
		// before the row is read or the request is built.
		checkAttributeChangeUnsaved();	
		// Text components come back in hierarchy order, including any on this object. The second
		// is taken as the fight id and the third as the NPC label, so rows need at least three.
		UnityEngine.UI.Text[] rowtexts = this.GetComponentsInChildren<UnityEngine.UI.Text>();
			
			Text tempFightID = rowtexts[1];
			string tempfightid = tempFightID.text;
			Text tempFightNPC = rowtexts[2];
			string tempfightnpc = tempFightNPC.text;
			
		GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["targetfightid"] = tempfightid;
		// The kind sent is normalised to "Monster" for that exact label and to "name" for anything
		// else.
		if(tempfightnpc == "Monster"){GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["targetfightnpc"] = "Monster";}else{GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["targetfightnpc"] = "name";}
			
		//fight the player
		WWWForm form = new WWWForm();
		// The email comes from SceneDataShare and the target fields from the row.
		form.AddField("UserEmail", SceneDataShare.userDataEmail);
		form.AddField("targetfightid", tempfightid);	
		form.AddField("targetfightnpc", GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["targetfightnpc"]);	
		string fightPlayerUrl = "https://game-server.example/unitymmfightranked.php";	
		// Construction starts the POST; the coroutine below only waits on it.
		WWW playerWWW = new WWW(fightPlayerUrl, form);
		StartCoroutine(fightPlayer(playerWWW));
}
	}
	
	public void OnPointerUp(PointerEventData eventData)
	{
	}


	/// <summary>
	/// Suspends until the request finishes. A null error means the body is either "no energy" or
	/// the fight data.
	/// </summary>
	IEnumerator fightPlayer(WWW w)
	{
		
		//fight a player
		yield return w;
		
		if(w.error == null)
		{
			if(w.text == "no energy")
			{
				// Local energy is forced to "0" to match the server, so later clicks are blocked
				// locally.
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["energy"] = "0";
				GameObject.Find("Main Camera").GetComponent<MainMenu>().Arena_Activated();

			}
			else
			{
				// Fields missing from segment 0 are not detected. The lookup slices from an offset
				// derived from -1 and stores whatever text results.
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
		
				// Two opponent records are copied. The second uses keys suffixed with 2, and
				// "opponent:" does not match inside "opponent2:", so the records stay separate.
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["opponent"] = GetDataValue(playerDetails[0],"opponent:");	
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["opponentlevel"] = GetDataValue(playerDetails[0],"opponentlevel:");		
				// The "result" and "result2" entries take the reply's "datetime:" and "datetime2:"
				// values.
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
				
				// The value is parsed as a number, so non-numeric text throws. Only exactly 1
				// sends the player to the title screen, and no energy is spent on that path.
				double tempMaintenance = double.Parse(GetDataValue(playerDetails[0],"maintenance:"));
				if(tempMaintenance == 1)
				{
					SceneManager.LoadScene("Titlescreen");
				}
				else
				{
				// One energy is deducted only on an accepted fight. For example, stored "1"
				// becomes 0 and is saved as "0" before FightPageRanked loads.
				double energies = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["energy"]);
				energies = energies - 1;
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["energy"] = energies.ToString();
				
				SceneManager.LoadScene("FightPageRanked");
				}
			}
		}
		
		else
		{
			// Network or HTTP failure returns to the title screen without touching energy or the
			// fight fields.
			SceneManager.LoadScene("Titlescreen");
		}
	}
	
	/// <summary>
	/// Finds the first occurrence of index and returns what follows it, stopping at the next '|'.
	/// In "mrole:Tank|mlevel:4", "mrole:" sits at 0, the slice from 6 is "Tank|mlevel:4", and
	/// cutting at the pipe yields "Tank".
	/// </summary>
	private string GetDataValue(string data, string index){
		
		string value = data.Substring(data.IndexOf(index)+index.Length);
		if(value.Contains("|")) value = value.Remove(value.IndexOf("|"));
		return value;	
	}
	
	//Used to redetermine if any attributes being sent into the fight are invalid due to a change in gear and an unsaved attribute point (stats)
	private void checkAttributeChangeUnsaved()
	{
			
		
			// Each stat's difference is the MainMenu temp value minus the saved one; a value below
			// the saved one counts negatively.
			double tempstrength = GameObject.Find("Main Camera").GetComponent<MainMenu>().tempstrength;
			double strength = GameObject.Find("Main Camera").GetComponent<MainMenu>().strength;
			double strengthtosubtract = tempstrength - strength;
		
			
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
			
			// Example: temparmor 7 against armor 4 and tempfocus 2 against focus 3, all else
			// equal, sums to 3 + (-1) = 2.
			double pointssubtracted = strengthtosubtract + intellecttosubtract + dexteritytosubtract + focustosubtract + staminatosubtract + regentosubtract + agilitytosubtract + armortosubtract + resistancetosubtract;
		
			GameObject.Find("Main Camera").GetComponent<MainMenu>().pointsleft = pointssubtracted;
			
			// The library's "attributes" entry is MainMenu.attributes minus the sum: attributes 6
			// with sum 2 stores "4". pointsleft above receives the sum itself.
			double temppointsleft = GameObject.Find("Main Camera").GetComponent<MainMenu>().attributes - pointssubtracted;
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["attributes"] = temppointsleft.ToString();	
	}
	

}
