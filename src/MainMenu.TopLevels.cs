/*
 * Fills a ten-row leaderboard panel in the main menu from string values held by the TheLibrary
 * component on the "Main Library" object, in one of two modes: highest-level players, or most
 * levels increased this month. Each mode first rewrites its own ten prize strings in that shared
 * store, appending a space and the "countrycode" value to any prize that is only digits. It then
 * copies a display name, a level and a prize into three Text components under each of the row
 * objects first through tenth. Both modes write to the same rows and the same description label,
 * so the last call decides what is shown.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class MainMenu : MonoBehaviour
{ 
	/// <summary>
	/// Shows the highest-level board. The prize step must run before the row step, because the rows
	/// read the prize strings back from the library after they have been rewritten.
	/// </summary>
	public void showTopLevels(){
		// GameObject.Find only returns active objects and returns null when no name matches, so
		// the description object must be active in the scene or the next line throws.
		GameObject description = GameObject.Find("Leaderboard Description");
        Text descriptiontext = description.GetComponentInChildren<Text>();
		// This label is shared with showTopLevelIncreased, which writes its own heading here, so
		// the text always names the mode that was filled last.
		descriptiontext.text = "Leaderboard: highest level players";
		// The pattern matches only a string made entirely of one or more digits, so an empty prize
		// or one holding any other character is left as it is.
		if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize1"], @"^\d+$"))
		{
			// The new value is stored back into the library, not just shown. For example "250"
			// becomes "250" plus a space plus the countrycode value. On a later call the added
			// space stops the pattern from matching, so the code is appended only once per stored
			// prize.
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize1"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize1"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
		}
		// Same digit check and suffix as prize 1, repeated for each rank through 10 with only the
		// key changing.
		if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize2"], @"^\d+$"))
		{
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize2"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize2"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
		}
		if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize3"], @"^\d+$"))
		{
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize3"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize3"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
		}
		if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize4"], @"^\d+$"))
		{
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize4"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize4"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
		}
		if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize5"], @"^\d+$"))
		{
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize5"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize5"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
		}
		if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize6"], @"^\d+$"))
		{
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize6"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize6"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
		}
		if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize7"], @"^\d+$"))
		{
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize7"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize7"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
		}
		if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize8"], @"^\d+$"))
		{
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize8"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize8"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
		}
		if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize9"], @"^\d+$"))
		{
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize9"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize9"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
		}
		if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize10"], @"^\d+$"))
		{
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize10"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize10"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
		}
		// GetComponentsInChildren returns the Text components in hierarchy order, starting with
		// the object itself if it has one, and skips inactive ones by default. Index 0 is taken as
		// the name, 1 as the level and 2 as the prize, so each row object needs at least three
		// active Text components in that order, or indexing the array throws.
		var texts = first.GetComponentsInChildren<Text>();
		// Each rank n reads the keys topleveldisplayname n, toplevellevel n and toplevelprize n,
		// so all thirty keys must already be present in the library's strings.
		texts[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topleveldisplayname1"];
		texts[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevellevel1"];
		// This reads the prize after the suffix step above, so a purely numeric prize shows with
		// the countrycode value appended.
		texts[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize1"];
		
		// The same three-field fill is repeated for ranks 2 to 10, each pairing one row object
		// with the keys that end in the same number.
		var texts2 = second.GetComponentsInChildren<Text>();
		texts2[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topleveldisplayname2"];
		texts2[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevellevel2"];
		texts2[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize2"];
		
		var texts3 = third.GetComponentsInChildren<Text>();
		texts3[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topleveldisplayname3"];
		texts3[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevellevel3"];
		texts3[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize3"];
		
		var texts4 = fourth.GetComponentsInChildren<Text>();
		texts4[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topleveldisplayname4"];
		texts4[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevellevel4"];
		texts4[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize4"];
		
		var texts5 = fifth.GetComponentsInChildren<Text>();
		texts5[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topleveldisplayname5"];
		texts5[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevellevel5"];
		texts5[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize5"];
		
		var texts6 = sixth.GetComponentsInChildren<Text>();
		texts6[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topleveldisplayname6"];
		texts6[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevellevel6"];
		texts6[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize6"];
		
		var texts7 = seventh.GetComponentsInChildren<Text>();
		texts7[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topleveldisplayname7"];
		texts7[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevellevel7"];
		texts7[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize7"];
		
		var texts8 = eighth.GetComponentsInChildren<Text>();
		texts8[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topleveldisplayname8"];
		texts8[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevellevel8"];
		texts8[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize8"];
		
		var texts9 = ninth.GetComponentsInChildren<Text>();
		texts9[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topleveldisplayname9"];
		texts9[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevellevel9"];
		texts9[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize9"];
		
		// The tenth row is the last one written. No row is cleared or hidden, so the board always
		// shows ten entries, whatever the library holds for each rank.
		var texts10 = tenth.GetComponentsInChildren<Text>();
		texts10[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topleveldisplayname10"];
		texts10[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevellevel10"];
		// This ends the fill with no further refresh. Any prize key changed here stays changed for
		// later readers of the library.
		texts10[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize10"];
	}
	/// <summary>
	/// Shows the board for the most levels increased this month. It follows the same steps as
	/// showTopLevels but reads the keys with the toplevelincrease prefix, and it fills the same ten
	/// row objects and description label.
	/// </summary>
	public void showTopLevelIncreased(){
		GameObject description = GameObject.Find("Leaderboard Description");
        Text descriptiontext = description.GetComponentInChildren<Text>();
		// This overwrites the heading set by showTopLevels, which is how the shared panel tells
		// the player which board is showing.
		descriptiontext.text = "Leaderboard: most levels increased this month";
		// These ten prize checks touch only the toplevelincreaseprize keys. A prize already
		// suffixed by an earlier call has a space in it and fails the digits-only pattern, so it
		// keeps a single suffix.
		if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize1"], @"^\d+$"))
		{
			// For example "40" becomes "40" plus a space plus the countrycode value, and that
			// result replaces the stored prize, so the row below picks it up.
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize1"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize1"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
		}
		if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize2"], @"^\d+$"))
		{
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize2"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize2"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
		}
		if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize3"], @"^\d+$"))
		{
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize3"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize3"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
		}
		if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize4"], @"^\d+$"))
		{
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize4"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize4"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
		}
		if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize5"], @"^\d+$"))
		{
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize5"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize5"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
		}
		if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize6"], @"^\d+$"))
		{
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize6"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize6"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
		}
		if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize7"], @"^\d+$"))
		{
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize7"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize7"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
		}
		if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize8"], @"^\d+$"))
		{
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize8"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize8"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
		}
		if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize9"], @"^\d+$"))
		{
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize9"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize9"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
		}
		if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize10"], @"^\d+$"))
		{
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize10"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize10"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
		}
		// The row layout is the same as in showTopLevels: Text 0 gets the display name, 1 the
		// level value and 2 the prize. Whichever method runs last leaves its values in all three
		// fields of every row.
		var texts = first.GetComponentsInChildren<Text>();
		texts[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreasedisplayname1"];
		texts[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaselevel1"];
		// This is the prize as rewritten by the loop of checks above, so the digit check must stay
		// ahead of these assignments.
		texts[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize1"];
		
		var texts2 = second.GetComponentsInChildren<Text>();
		texts2[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreasedisplayname2"];
		texts2[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaselevel2"];
		texts2[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize2"];
		
		var texts3 = third.GetComponentsInChildren<Text>();
		texts3[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreasedisplayname3"];
		texts3[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaselevel3"];
		texts3[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize3"];
		
		var texts4 = fourth.GetComponentsInChildren<Text>();
		texts4[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreasedisplayname4"];
		texts4[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaselevel4"];
		texts4[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize4"];
		
		var texts5 = fifth.GetComponentsInChildren<Text>();
		texts5[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreasedisplayname5"];
		texts5[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaselevel5"];
		texts5[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize5"];
		
		var texts6 = sixth.GetComponentsInChildren<Text>();
		texts6[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreasedisplayname6"];
		texts6[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaselevel6"];
		texts6[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize6"];
		
		var texts7 = seventh.GetComponentsInChildren<Text>();
		texts7[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreasedisplayname7"];
		texts7[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaselevel7"];
		texts7[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize7"];
		
		var texts8 = eighth.GetComponentsInChildren<Text>();
		texts8[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreasedisplayname8"];
		texts8[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaselevel8"];
		texts8[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize8"];
		
		var texts9 = ninth.GetComponentsInChildren<Text>();
		texts9[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreasedisplayname9"];
		texts9[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaselevel9"];
		texts9[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize9"];
		
		// The tenth row completes the board. Rows are matched to ranks only by the number in the
		// key, so any gap in the library's keys shows up as a failed lookup at that rank.
		var texts10 = tenth.GetComponentsInChildren<Text>();
		texts10[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreasedisplayname10"];
		texts10[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaselevel10"];
		// Nothing here resets the increase prizes, so they keep the countrycode suffix for any
		// later code that reads them from the library.
		texts10[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize10"];
	}
}
