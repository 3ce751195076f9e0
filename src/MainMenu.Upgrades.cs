/*
 * Lets the player place and take back points in agility, armor and resistance, then send every
 * pending attribute value to a server and, once it accepts, fold the changes into the stored
 * stats. Each Upgrade_ method raises a temp value by one point taken from pointsleft, and each
 * _Reverse method gives one point back. Both keep the attributes count, its string copy in
 * TheLibrary, the save button and that attribute's Reverse control in step. UpgradeAttributes
 * posts all nine temp values, and upgradeAttempt waits for the reply; on "upgradeisago" it adds
 * each temp-minus-base difference to the base and final strings held by the "Main Library"
 * object's TheLibrary, resets every temp value to its base and hides the Reverse and save
 * controls. A request error sends the player to the title screen, while Upgrade_Level posts only
 * the account email and passes the request to upgradeLevel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.Monetization;

public partial class MainMenu : MonoBehaviour {

	/// <summary>
	/// Places one point in agility, but only as a pending value: tempagility rises while agility,
	/// the base, stays put until upgradeAttempt applies an accepted save. For example, with
	/// pointsleft 3, tempagility 10 and attributes 4, one call gives tempagility 11, pointsleft 2
	/// and attributes 5, and each label is refreshed to show the new number.
	/// </summary>
	public void Upgrade_Agility (){
		// The empty branch makes the call do nothing at all when fewer than one point is left, so
		// no counter, label or control changes in that case.
		if (pointsleft < 1){
		}else {
			tempagility = tempagility + 1;
			Text myText = Agility.GetComponentInChildren<Text>();
			myText.text = tempagility.ToString();
			pointsleft = pointsleft - 1;
			Text myText2 = PointsLeft.GetComponentInChildren<Text>();
			myText2.text = pointsleft.ToString();
			// attributes goes up with every point placed and down with every point taken back, so
			// it tracks the net change since the last load or save.
			attributes = attributes + 1; 
			// The string copy in TheLibrary under "attributes" is rewritten on every change so
			// that anything reading the library sees the same count as this field.
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["attributes"] = attributes.ToString();
			Text myText3 = Attributes.GetComponentInChildren<Text>();
			myText3.text = attributes.ToString();
			// The save control needs all three changes to work: the Button must be interactable,
			// and its Image and Text must be enabled, or it stays hidden or does not respond.
			Button mybuttonattris = saveAttributesButton.GetComponent<Button>();
 			mybuttonattris.interactable = true;
	 		Image savebutton = saveAttributesButton.GetComponent<Image>();
	 		savebutton.enabled = true;
	 		Text savebuttontext = saveAttributesButton.GetComponentInChildren<Text>();
	 		savebuttontext.enabled = true;
			// The Reverse control is found by name, and only its Image and Button components are
			// switched on or off, never the GameObject itself; GameObject.Find returns only active
			// objects, so deactivating the object would make later lookups fail.
			GameObject UpgradeAgilityReverse = GameObject.Find("UpgradeAgilityReverse");
			Image myImageAttributes = UpgradeAgilityReverse.GetComponentInChildren<Image>();
			myImageAttributes.enabled = true;
			Button mybuttonattributes = UpgradeAgilityReverse.GetComponentInChildren<Button>();
			mybuttonattributes.enabled = true;
		}
	}

	/// <summary>
	/// Takes back one pending agility point and returns it to pointsleft. The method has no
	/// lower-bound check of its own; the limit comes from the Reverse control, which is disabled
	/// once tempagility is back down to agility.
	/// </summary>
	public void Upgrade_Agility_Reverse (){
		tempagility = tempagility - 1;
		Text myText = Agility.GetComponentInChildren<Text>();
		myText.text = tempagility.ToString();
		pointsleft = pointsleft + 1;
		Text myText2 = PointsLeft.GetComponentInChildren<Text>();
		myText2.text = pointsleft.ToString();
		attributes = attributes - 1; 
		GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["attributes"] = attributes.ToString();
		Text myText3 = Attributes.GetComponentInChildren<Text>();
		myText3.text = attributes.ToString();
		// The save control is turned on even when this undo brings every value back to its base,
		// so saving after a full undo posts values that equal the stored ones.
		Button mybuttonattris = saveAttributesButton.GetComponent<Button>();
 		mybuttonattris.interactable = true;
 		Image savebutton = saveAttributesButton.GetComponent<Image>();
 		savebutton.enabled = true;
 		Text savebuttontext = saveAttributesButton.GetComponentInChildren<Text>();
 		savebuttontext.enabled = true;
		// The difference between the pending value and the base decides whether more undoing is
		// allowed. With agility 10 and tempagility 12, one reverse leaves 11, and since 11 - 10 =
		// 1 the control stays on; a second reverse leaves 10, and 0 < 1 hides it.
		if (tempagility - agility < 1){ // Turn Reverse off because you back at the original
			GameObject UpgradeAgilityReverse = GameObject.Find("UpgradeAgilityReverse");
			Image myImageAttributes = UpgradeAgilityReverse.GetComponentInChildren<Image>();
			myImageAttributes.enabled = false;
			Button mybuttonattributes = UpgradeAgilityReverse.GetComponentInChildren<Button>();
			mybuttonattributes.enabled = false;
		} else { // Turn Reverse on because you upgraded something
			GameObject UpgradeAgilityReverse = GameObject.Find("UpgradeAgilityReverse");
			Image myImageAttributes = UpgradeAgilityReverse.GetComponentInChildren<Image>();
			myImageAttributes.enabled = true;
			Button mybuttonattributes = UpgradeAgilityReverse.GetComponentInChildren<Button>();
			mybuttonattributes.enabled = true;
		}
	}
	/// <summary>
	/// Does the same as Upgrade_Agility, but for temparmor and the Armor label, and shows the
	/// UpgradeArmorReverse control afterwards.
	/// </summary>
	public void Upgrade_Armor (){
		if (pointsleft < 1){
		}else {
			// armor itself is left unchanged here, so temparmor - armor counts the armor points
			// placed since the last accepted save.
			temparmor = temparmor + 1;
			Text myText = Armor.GetComponentInChildren<Text>();
			myText.text = temparmor.ToString();
			pointsleft = pointsleft - 1;
			Text myText2 = PointsLeft.GetComponentInChildren<Text>();
			myText2.text = pointsleft.ToString();
			attributes = attributes + 1; 
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["attributes"] = attributes.ToString();
			Text myText3 = Attributes.GetComponentInChildren<Text>();
			myText3.text = attributes.ToString();
			Button mybuttonattris = saveAttributesButton.GetComponent<Button>();
 			mybuttonattris.interactable = true;
	 		Image savebutton = saveAttributesButton.GetComponent<Image>();
	 		savebutton.enabled = true;
	 		Text savebuttontext = saveAttributesButton.GetComponentInChildren<Text>();
	 		savebuttontext.enabled = true;
			GameObject UpgradeArmorReverse = GameObject.Find("UpgradeArmorReverse");
			Image myImageAttributes = UpgradeArmorReverse.GetComponentInChildren<Image>();
			myImageAttributes.enabled = true;
			Button mybuttonattributes = UpgradeArmorReverse.GetComponentInChildren<Button>();
			mybuttonattributes.enabled = true;
		}
	}

	/// <summary>
	/// Mirrors Upgrade_Agility_Reverse for armor, giving one pending point back to pointsleft and
	/// lowering attributes by one.
	/// </summary>
	public void Upgrade_Armor_Reverse (){
		temparmor = temparmor - 1;
		Text myText = Armor.GetComponentInChildren<Text>();
		myText.text = temparmor.ToString();
		pointsleft = pointsleft + 1;
		Text myText2 = PointsLeft.GetComponentInChildren<Text>();
		myText2.text = pointsleft.ToString();
		attributes = attributes - 1; 
		GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["attributes"] = attributes.ToString();
		Text myText3 = Attributes.GetComponentInChildren<Text>();
		myText3.text = attributes.ToString();
		Button mybuttonattris = saveAttributesButton.GetComponent<Button>();
 		mybuttonattris.interactable = true;
 		Image savebutton = saveAttributesButton.GetComponent<Image>();
 		savebutton.enabled = true;
 		Text savebuttontext = saveAttributesButton.GetComponentInChildren<Text>();
 		savebuttontext.enabled = true;
		// With armor 5 and temparmor 6 before the call, the decrement leaves 5, so 5 - 5 = 0 < 1
		// and the UpgradeArmorReverse control is hidden.
		if (temparmor - armor < 1){ // Turn Reverse off because you back at the original
			GameObject UpgradeArmorReverse = GameObject.Find("UpgradeArmorReverse");
			Image myImageAttributes = UpgradeArmorReverse.GetComponentInChildren<Image>();
			myImageAttributes.enabled = false;
			Button mybuttonattributes = UpgradeArmorReverse.GetComponentInChildren<Button>();
			mybuttonattributes.enabled = false;
		} else { // Turn Reverse on because you upgraded something
			GameObject UpgradeArmorReverse = GameObject.Find("UpgradeArmorReverse");
			Image myImageAttributes = UpgradeArmorReverse.GetComponentInChildren<Image>();
			myImageAttributes.enabled = true;
			Button mybuttonattributes = UpgradeArmorReverse.GetComponentInChildren<Button>();
			mybuttonattributes.enabled = true;
		}
	}
	/// <summary>
	/// Does the same as Upgrade_Agility, but for tempresistance and the Resistance label, and shows
	/// UpgradeResistanceReverse afterwards.
	/// </summary>
	public void Upgrade_Resistance (){
		if (pointsleft < 1){
		}else {
			tempresistance = tempresistance + 1;
			Text myText = Resistance.GetComponentInChildren<Text>();
			myText.text = tempresistance.ToString();
			pointsleft = pointsleft - 1;
			Text myText2 = PointsLeft.GetComponentInChildren<Text>();
			myText2.text = pointsleft.ToString();
			attributes = attributes + 1; 
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["attributes"] = attributes.ToString();
			Text myText3 = Attributes.GetComponentInChildren<Text>();
			myText3.text = attributes.ToString();
			Button mybuttonattris = saveAttributesButton.GetComponent<Button>();
 			mybuttonattris.interactable = true;
	 		Image savebutton = saveAttributesButton.GetComponent<Image>();
	 		savebutton.enabled = true;
	 		Text savebuttontext = saveAttributesButton.GetComponentInChildren<Text>();
	 		savebuttontext.enabled = true;
			GameObject UpgradeResistanceReverse = GameObject.Find("UpgradeResistanceReverse");
			Image myImageAttributes = UpgradeResistanceReverse.GetComponentInChildren<Image>();
			myImageAttributes.enabled = true;
			Button mybuttonattributes = UpgradeResistanceReverse.GetComponentInChildren<Button>();
			mybuttonattributes.enabled = true;
		}
	}

	/// <summary>
	/// Mirrors Upgrade_Agility_Reverse for resistance, using the resistance base to decide whether
	/// UpgradeResistanceReverse stays available.
	/// </summary>
	public void Upgrade_Resistance_Reverse (){
		tempresistance = tempresistance - 1;
		Text myText = Resistance.GetComponentInChildren<Text>();
		myText.text = tempresistance.ToString();
		pointsleft = pointsleft + 1;
		Text myText2 = PointsLeft.GetComponentInChildren<Text>();
		myText2.text = pointsleft.ToString();
		attributes = attributes - 1; 
		GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["attributes"] = attributes.ToString();
		Text myText3 = Attributes.GetComponentInChildren<Text>();
		myText3.text = attributes.ToString();
		Button mybuttonattris = saveAttributesButton.GetComponent<Button>();
 		mybuttonattris.interactable = true;
 		Image savebutton = saveAttributesButton.GetComponent<Image>();
 		savebutton.enabled = true;
 		Text savebuttontext = saveAttributesButton.GetComponentInChildren<Text>();
 		savebuttontext.enabled = true;
		// The Reverse control stays on while at least one pending resistance point sits above the
		// stored base.
		if (tempresistance - resistance < 1){ // Turn Reverse off because you back at the original
			GameObject UpgradeResistanceReverse = GameObject.Find("UpgradeResistanceReverse");
			Image myImageAttributes = UpgradeResistanceReverse.GetComponentInChildren<Image>();
			myImageAttributes.enabled = false;
			Button mybuttonattributes = UpgradeResistanceReverse.GetComponentInChildren<Button>();
			mybuttonattributes.enabled = false;
		} else { // Turn Reverse on because you upgraded something
			GameObject UpgradeResistanceReverse = GameObject.Find("UpgradeResistanceReverse");
			Image myImageAttributes = UpgradeResistanceReverse.GetComponentInChildren<Image>();
			myImageAttributes.enabled = true;
			Button mybuttonattributes = UpgradeResistanceReverse.GetComponentInChildren<Button>();
			mybuttonattributes.enabled = true;
		}
	}

	// Send Attributes to the server
	public void UpgradeAttributes() {
		// All nine temp values go into one form, so a single save covers every attribute changed
		// since the last accepted save, not only the three handled by the methods above.
		WWWForm form = new WWWForm();
		// The account is identified only by the email held in SceneDataShare; the server reply
		// decides whether the values are kept.
		form.AddField ("UserEmail", SceneDataShare.userDataEmail);
		form.AddField ("tempstrength", tempstrength.ToString());
		form.AddField ("tempdexterity", tempdexterity.ToString());
		form.AddField ("tempintellect", tempintellect.ToString());
		form.AddField ("tempfocus", tempfocus.ToString());
		form.AddField ("tempstamina", tempstamina.ToString());
		form.AddField ("tempregen", tempregen.ToString());
		form.AddField ("tempagility", tempagility.ToString());
		form.AddField ("temparmor", temparmor.ToString());
		form.AddField ("tempresistance", tempresistance.ToString());
		string url = "https://game-server.example/unitymmupgrade.php";
		// Constructing WWW starts the POST at once; this method then returns without waiting, and
		// the result is handled later in upgradeAttempt.
		WWW w = new WWW(url, form);
		StartCoroutine(upgradeAttempt(w));
	}

	/// <summary>
	/// Waits for the upgrade request and, when it succeeds, applies the same steps to each of the
	/// nine attributes in a fixed order: strength, dexterity, intellect, focus, stamina, regen,
	/// agility, armor and resistance.
	/// </summary>
	IEnumerator upgradeAttempt(WWW w) {
		// Yielding the WWW object suspends the coroutine until the download finishes, so w.error
		// and w.text are complete when read below.
		yield return w;
		// A null error means the request itself completed; the reply body is checked separately.
		if (w.error == null) {
			// Only the exact body "upgradeisago" counts as accepted. Any other body changes
			// nothing, so the temp values, labels and the save control stay as they were.
			if (w.text == "upgradeisago") {
				// Update Final Strength = oldfinalstrength + (tempstrength - strength)
				double plusstrength = tempstrength - strength;
				// The final value is raised by the same difference as the base. For example, a
				// stored finalstrength of "25" with strength 10 and tempstrength 13 gives a
				// difference of 3 and a new finalstrength of "28". double.Parse and ToString both
				// use the current culture, so these strings round-trip on the same machine.
				double updatedfinalstrength = double.Parse (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalstrength"]) + plusstrength;
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalstrength"] = updatedfinalstrength.ToString();			
				// Update strength
				strength = double.Parse (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["strength"]) + plusstrength;
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["strength"] = strength.ToString();
				// The library's temp copy is set to the new base, so the stored pending and base
				// values agree after the save.
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tempstrength"] = strength.ToString();
				Text myText4 = Strength.GetComponentInChildren<Text>();
				myText4.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["strength"];
				// Re-reading tempstrength from the base string makes tempstrength - strength equal
				// 0, so later upgrades count from the saved value.
				tempstrength = double.Parse (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["strength"]);
				// Nothing is left to undo after the save, so the strength Reverse control is
				// switched off.
				GameObject UpgradeStrengthReverse = GameObject.Find("UpgradeStrengthReverse");
				Image myImageUpgradeStrengthReverse = UpgradeStrengthReverse.GetComponentInChildren<Image>();
				myImageUpgradeStrengthReverse.enabled = false;
				Button myButtonUpgradeStrengthReverse = UpgradeStrengthReverse.GetComponentInChildren<Button>();
				myButtonUpgradeStrengthReverse.enabled = false;
				// Update Final Dexterity = oldfinaldexterity + (tempdexterity - dexterity)
				double plusdexterity = tempdexterity - dexterity;
				double updatedfinaldexterity = double.Parse (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finaldexterity"]) + plusdexterity;
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finaldexterity"] = updatedfinaldexterity.ToString();			
				// Update dexterity
				dexterity = double.Parse (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dexterity"]) + plusdexterity;
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dexterity"] = dexterity.ToString();
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tempdexterity"] = dexterity.ToString();
				Text myText5 = Dexterity.GetComponentInChildren<Text>();
				myText5.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dexterity"];
				tempdexterity = double.Parse (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dexterity"]);
				GameObject UpgradeDexterityReverse = GameObject.Find("UpgradeDexterityReverse");
				Image myImageUpgradeDexterityReverse = UpgradeDexterityReverse.GetComponentInChildren<Image>();
				myImageUpgradeDexterityReverse.enabled = false;
				Button myButtonUpgradeDexterityReverse = UpgradeDexterityReverse.GetComponentInChildren<Button>();
				myButtonUpgradeDexterityReverse.enabled = false;				
				// Update Final Intellect = oldfinalintellect + (tempintellect - intellect)
				double plusintellect = tempintellect - intellect;
				double updatedfinalintellect = double.Parse (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalintellect"]) + plusintellect;
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalintellect"] = updatedfinalintellect.ToString();			
				// Update intellect
				intellect = double.Parse (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["intellect"]) + plusintellect;
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["intellect"] = intellect.ToString();
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tempintellect"] = intellect.ToString();
				Text myText6 = Intellect.GetComponentInChildren<Text>();
				myText6.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["intellect"];
				tempintellect = double.Parse (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["intellect"]);
				GameObject UpgradeIntellectReverse = GameObject.Find("UpgradeIntellectReverse");
				Image myImageUpgradeIntellectReverse = UpgradeIntellectReverse.GetComponentInChildren<Image>();
				myImageUpgradeIntellectReverse.enabled = false;
				Button myButtonUpgradeIntellectReverse = UpgradeIntellectReverse.GetComponentInChildren<Button>();
				myButtonUpgradeIntellectReverse.enabled = false;
				// Update Final Focus = oldfinalfocus + (tempfocus - focus)
				double plusfocus = tempfocus - focus;
				double updatedfinalfocus = double.Parse (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalfocus"]) + plusfocus;
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalfocus"] = updatedfinalfocus.ToString();			
				// Update focus
				focus = double.Parse (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["focus"]) + plusfocus;
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["focus"] = focus.ToString();
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tempfocus"] = focus.ToString();
				Text myText7 = Focus.GetComponentInChildren<Text>();
				myText7.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["focus"];
				tempfocus = double.Parse (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["focus"]);
				GameObject UpgradeFocusReverse = GameObject.Find("UpgradeFocusReverse");
				Image myImageUpgradeFocusReverse = UpgradeFocusReverse.GetComponentInChildren<Image>();
				myImageUpgradeFocusReverse.enabled = false;
				Button myButtonUpgradeFocusReverse = UpgradeFocusReverse.GetComponentInChildren<Button>();
				myButtonUpgradeFocusReverse.enabled = false;
				// Update Final Stamina = oldfinalstamina + (tempstamina - stamina)
				double plusstamina = tempstamina - stamina;
				double updatedfinalstamina = double.Parse (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalstamina"]) + plusstamina;
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalstamina"] = updatedfinalstamina.ToString();			
				// Update stamina
				stamina = double.Parse (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["stamina"]) + plusstamina;
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["stamina"] = stamina.ToString();
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tempstamina"] = stamina.ToString();
				Text myText8 = Stamina.GetComponentInChildren<Text>();
				myText8.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["stamina"];
				tempstamina = double.Parse (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["stamina"]);
				GameObject UpgradeStaminaReverse = GameObject.Find("UpgradeStaminaReverse");
				Image myImageUpgradeStaminaReverse = UpgradeStaminaReverse.GetComponentInChildren<Image>();
				myImageUpgradeStaminaReverse.enabled = false;
				Button myButtonUpgradeStaminaReverse = UpgradeStaminaReverse.GetComponentInChildren<Button>();
				myButtonUpgradeStaminaReverse.enabled = false;
				// Update Final Regen = oldfinalregen + (tempregen - regen)
				double plusregen = tempregen - regen;
				double updatedfinalregen = double.Parse (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalregen"]) + plusregen;
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalregen"] = updatedfinalregen.ToString();			
				// Update regen
				regen = double.Parse (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["regen"]) + plusregen;
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["regen"] = regen.ToString();
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tempregen"] = regen.ToString();
				Text myText9 = Regen.GetComponentInChildren<Text>();
				myText9.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["regen"];
				tempregen = double.Parse (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["regen"]);
				GameObject UpgradeRegenReverse = GameObject.Find("UpgradeRegenReverse");
				Image myImageUpgradeRegenReverse = UpgradeRegenReverse.GetComponentInChildren<Image>();
				myImageUpgradeRegenReverse.enabled = false;
				Button myButtonUpgradeRegenReverse = UpgradeRegenReverse.GetComponentInChildren<Button>();
				myButtonUpgradeRegenReverse.enabled = false;				
				// Update Final Agility = oldfinalagility + (tempagility - agility)
				double plusagility = tempagility - agility;
				double updatedfinalagility = double.Parse (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalagility"]) + plusagility;
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalagility"] = updatedfinalagility.ToString();			
				// Update agility
				agility = double.Parse (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["agility"]) + plusagility;
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["agility"] = agility.ToString();
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tempagility"] = agility.ToString();
				Text myText10 = Agility.GetComponentInChildren<Text>();
				myText10.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["agility"];
				tempagility = double.Parse (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["agility"]);
				GameObject UpgradeAgilityReverse = GameObject.Find("UpgradeAgilityReverse");
				Image myImageUpgradeAgilityReverse = UpgradeAgilityReverse.GetComponentInChildren<Image>();
				myImageUpgradeAgilityReverse.enabled = false;
				Button myButtonUpgradeAgilityReverse = UpgradeAgilityReverse.GetComponentInChildren<Button>();
				myButtonUpgradeAgilityReverse.enabled = false;
				// Update Final Armor = oldfinalarmor + (temparmor - armor)
				double plusarmor = temparmor - armor;
				double updatedfinalarmor = double.Parse (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalarmor"]) + plusarmor;
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalarmor"] = updatedfinalarmor.ToString();			
				// Update armor
				armor = double.Parse (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["armor"]) + plusarmor;
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["armor"] = armor.ToString();
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["temparmor"] = armor.ToString();
				Text myText11 = Armor.GetComponentInChildren<Text>();
				myText11.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["armor"];
				temparmor = double.Parse (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["armor"]);
				GameObject UpgradeArmorReverse = GameObject.Find("UpgradeArmorReverse");
				Image myImageUpgradeArmorReverse = UpgradeArmorReverse.GetComponentInChildren<Image>();
				myImageUpgradeArmorReverse.enabled = false;
				Button myButtonUpgradeArmorReverse = UpgradeArmorReverse.GetComponentInChildren<Button>();
				myButtonUpgradeArmorReverse.enabled = false;
				// Update Final Resistance = oldfinalresistance + (tempresistance - resistance)
				double plusresistance = tempresistance - resistance;
				double updatedfinalresistance = double.Parse (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalresistance"]) + plusresistance;
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalresistance"] = updatedfinalresistance.ToString();			
				// Update resistance
				resistance = double.Parse (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["resistance"]) + plusresistance;
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["resistance"] = resistance.ToString();
				GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tempresistance"] = resistance.ToString();
				Text myText12 = Resistance.GetComponentInChildren<Text>();
				myText12.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["resistance"];
				tempresistance = double.Parse (GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["resistance"]);
				GameObject UpgradeResistanceReverse = GameObject.Find("UpgradeResistanceReverse");
				Image myImageUpgradeResistanceReverse = UpgradeResistanceReverse.GetComponentInChildren<Image>();
				myImageUpgradeResistanceReverse.enabled = false;
				Button myButtonUpgradeResistanceReverse = UpgradeResistanceReverse.GetComponentInChildren<Button>();
				myButtonUpgradeResistanceReverse.enabled = false;
				// The save control is hidden again until the next upgrade or reverse turns it back
				// on.
				Button mybuttonattris = saveAttributesButton.GetComponent<Button>();
				mybuttonattris.interactable = false;
				Image savebutton = saveAttributesButton.GetComponent<Image>();
				savebutton.enabled = false;
				Text savebuttontext = saveAttributesButton.GetComponentInChildren<Text>();
				savebuttontext.enabled = false;
				// If points remain, the upgrade buttons stay usable; at zero or below, every
				// upgrade button is disabled so no further points can be placed.
				if (pointsleft < 1){
					turnoffupgrades();
				}
			}
		}else{
			// Any request error leaves the stored stats unchanged and loads the "Titlescreen"
			// scene instead of showing an error.
			SceneManager.LoadScene("Titlescreen");
		}
	}

	/// <summary>
	/// Disables the Image and Button of each of the nine upgrade objects, found by name. Their
	/// GameObjects stay active, so GameObject.Find can still locate them if they are switched back
	/// on. The Reverse controls are not affected here.
	/// </summary>
	void turnoffupgrades() { // Hide all the upgrades so the user cant put more points in that they dont have
			// Each lookup expects an active object with this exact name; if one is missing, the
			// following GetComponentInChildren call fails with a null reference.
			GameObject UpgradeStrength = GameObject.Find("UpgradeStrength");
			Image myImageUpgradeStrength = UpgradeStrength.GetComponentInChildren<Image>();
			myImageUpgradeStrength.enabled = false;
			Button myButtonUpgradeStrength = UpgradeStrength.GetComponentInChildren<Button>();
			myButtonUpgradeStrength.enabled = false;
			GameObject UpgradeDexterity = GameObject.Find("UpgradeDexterity");
			Image myImageUpgradeDexterity = UpgradeDexterity.GetComponentInChildren<Image>();
			myImageUpgradeDexterity.enabled = false;
			Button myButtonUpgradeDexterity = UpgradeDexterity.GetComponentInChildren<Button>();
			myButtonUpgradeDexterity.enabled = false;
			GameObject UpgradeIntellect = GameObject.Find("UpgradeIntellect");
			Image myImageUpgradeIntellect = UpgradeIntellect.GetComponentInChildren<Image>();
			myImageUpgradeIntellect.enabled = false;
			Button myButtonUpgradeIntellect = UpgradeIntellect.GetComponentInChildren<Button>();
			myButtonUpgradeIntellect.enabled = false;
			GameObject UpgradeFocus = GameObject.Find("UpgradeFocus");
			Image myImageUpgradeFocus = UpgradeFocus.GetComponentInChildren<Image>();
			myImageUpgradeFocus.enabled = false;
			Button myButtonUpgradeFocus = UpgradeFocus.GetComponentInChildren<Button>();
			myButtonUpgradeFocus.enabled = false;
			GameObject UpgradeStamina = GameObject.Find("UpgradeStamina");
			Image myImageUpgradeStamina = UpgradeStamina.GetComponentInChildren<Image>();
			myImageUpgradeStamina.enabled = false;
			Button myButtonUpgradeStamina = UpgradeStamina.GetComponentInChildren<Button>();
			myButtonUpgradeStamina.enabled = false;
			GameObject UpgradeRegen = GameObject.Find("UpgradeRegen");
			Image myImageUpgradeRegen = UpgradeRegen.GetComponentInChildren<Image>();
			myImageUpgradeRegen.enabled = false;
			Button myButtonUpgradeRegen = UpgradeRegen.GetComponentInChildren<Button>();
			myButtonUpgradeRegen.enabled = false;
			GameObject UpgradeAgility = GameObject.Find("UpgradeAgility");
			Image myImageUpgradeAgility = UpgradeAgility.GetComponentInChildren<Image>();
			myImageUpgradeAgility.enabled = false;
			Button myButtonUpgradeAgility = UpgradeAgility.GetComponentInChildren<Button>();
			myButtonUpgradeAgility.enabled = false;
			GameObject UpgradeArmor = GameObject.Find("UpgradeArmor");
			Image myImageUpgradeArmor = UpgradeArmor.GetComponentInChildren<Image>();
			myImageUpgradeArmor.enabled = false;
			Button myButtonUpgradeArmor = UpgradeArmor.GetComponentInChildren<Button>();
			myButtonUpgradeArmor.enabled = false;
			GameObject UpgradeResistance = GameObject.Find("UpgradeResistance");
			Image myImageUpgradeResistance = UpgradeResistance.GetComponentInChildren<Image>();
			myImageUpgradeResistance.enabled = false;
			Button myButtonUpgradeResistance = UpgradeResistance.GetComponentInChildren<Button>();
			myButtonUpgradeResistance.enabled = false;
	}

	// Upgrade Level
	public void Upgrade_Level() {
		// The level request sends only the account email, with no level or point values.
		WWWForm form = new WWWForm();
		form.AddField ("UserEmail", SceneDataShare.userDataEmail);
		string url = "https://game-server.example/unitymmupgradelevel.php";
		WWW w = new WWW(url, form);
		// The reply is handled by the upgradeLevel coroutine, so this method returns before the
		// server answers.
		StartCoroutine(upgradeLevel(w));
	}

}
