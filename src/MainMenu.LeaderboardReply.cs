/*
 * Handles the server's leaderboard reply for the main menu. A coroutine waits for a WWW request to
 * finish. On success it copies named fields from the reply into the strings table of the
 * TheLibrary component on the scene object "Main Library". Five ranked tables are read, each with
 * ten ranks and three values per rank, plus a country code, so 151 keys are written for each
 * successful reply. It then writes the current month's name into the Text under
 * "Leaderboard_Deadline" and calls showTopLevels, while a failed request only logs a message.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public partial class MainMenu : MonoBehaviour {
/// <summary>
/// Run this with StartCoroutine and pass a WWW request that has already been created. The method
/// returns nothing to its caller. Its whole effect is the library strings it overwrites, the
/// deadline label it sets and the showTopLevels call it makes at the end.
/// </summary>
private System.Collections.IEnumerator Leaderboard(WWW p)
    {
        // Yielding the WWW object suspends the coroutine until Unity finishes the download. Only
        // after that are p.error and p.text read, so neither is looked at while the request is
        // still running.
        yield return p; 

        // For a WWW request, a null error means the download succeeded. Any non-null message sends
        // control to the else branch, and none of the library strings are touched in that case.
        if (p.error == null)
        {
            // Only the first ';'-separated segment, leaderboarddata[0], is read below, and
            // everything after the first ';' is ignored. Split always returns at least one
            // element, so index 0 exists even for empty text. For example, "a;b" gives ["a", "b"]
            // and "" gives [""].
            string[] leaderboarddata = p.text.Split(';');

            // Each store repeats GameObject.Find and GetComponent. If no active object named "Main
            // Library" exists, Find returns null and the GetComponent call throws. That ends the
            // coroutine at that line: earlier keys keep this reply's values, later keys keep
            // whatever they held before, and showTopLevels is not reached. The library key is
            // always the lookup text without its trailing colon, so "topleveldisplayname1:" fills
            // "topleveldisplayname1".
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topleveldisplayname1"] = GetDataValue(leaderboarddata[0], "topleveldisplayname1:");
            // Every rank stores three values: a display name, a ranked value and a prize. In the
            // first table the ranked value uses the key word "level", so rank 1 fills
            // "toplevellevel1".
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevellevel1"] = GetDataValue(leaderboarddata[0], "toplevellevel1:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize1"] = GetDataValue(leaderboarddata[0], "toplevelprize1:");

			// Ranks 2 through 9 follow the same three-key pattern as rank 1, changing only the
			// trailing number. Adding or removing a rank means keeping the reply key and the
			// library key in step here.
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topleveldisplayname2"] = GetDataValue(leaderboarddata[0], "topleveldisplayname2:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevellevel2"] = GetDataValue(leaderboarddata[0], "toplevellevel2:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize2"] = GetDataValue(leaderboarddata[0], "toplevelprize2:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topleveldisplayname3"] = GetDataValue(leaderboarddata[0], "topleveldisplayname3:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevellevel3"] = GetDataValue(leaderboarddata[0], "toplevellevel3:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize3"] = GetDataValue(leaderboarddata[0], "toplevelprize3:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topleveldisplayname4"] = GetDataValue(leaderboarddata[0], "topleveldisplayname4:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevellevel4"] = GetDataValue(leaderboarddata[0], "toplevellevel4:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize4"] = GetDataValue(leaderboarddata[0], "toplevelprize4:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topleveldisplayname5"] = GetDataValue(leaderboarddata[0], "topleveldisplayname5:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevellevel5"] = GetDataValue(leaderboarddata[0], "toplevellevel5:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize5"] = GetDataValue(leaderboarddata[0], "toplevelprize5:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topleveldisplayname6"] = GetDataValue(leaderboarddata[0], "topleveldisplayname6:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevellevel6"] = GetDataValue(leaderboarddata[0], "toplevellevel6:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize6"] = GetDataValue(leaderboarddata[0], "toplevelprize6:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topleveldisplayname7"] = GetDataValue(leaderboarddata[0], "topleveldisplayname7:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevellevel7"] = GetDataValue(leaderboarddata[0], "toplevellevel7:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize7"] = GetDataValue(leaderboarddata[0], "toplevelprize7:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topleveldisplayname8"] = GetDataValue(leaderboarddata[0], "topleveldisplayname8:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevellevel8"] = GetDataValue(leaderboarddata[0], "toplevellevel8:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize8"] = GetDataValue(leaderboarddata[0], "toplevelprize8:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topleveldisplayname9"] = GetDataValue(leaderboarddata[0], "topleveldisplayname9:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevellevel9"] = GetDataValue(leaderboarddata[0], "toplevellevel9:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize9"] = GetDataValue(leaderboarddata[0], "toplevelprize9:");

			// The trailing colon matters for rank 10. "topleveldisplayname1:" is not contained in
			// "topleveldisplayname10:", because the character after the 1 is "0" and not ":", so
			// the rank 1 and rank 10 lookup texts stay distinct.
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topleveldisplayname10"] = GetDataValue(leaderboarddata[0], "topleveldisplayname10:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevellevel10"] = GetDataValue(leaderboarddata[0], "toplevellevel10:");
			// This is the last store of the first table. Whatever reads these entries sees exactly
			// ten ranks, numbered 1 to 10.
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelprize10"] = GetDataValue(leaderboarddata[0], "toplevelprize10:");;

			// The second table uses the prefix "toplevelincrease" with the same fields:
			// displayname, level and prize for ranks 1 to 10. For example, rank 1 fills
			// "toplevelincreasedisplayname1", "toplevelincreaselevel1" and
			// "toplevelincreaseprize1".
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreasedisplayname1"] = GetDataValue(leaderboarddata[0], "toplevelincreasedisplayname1:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaselevel1"] = GetDataValue(leaderboarddata[0], "toplevelincreaselevel1:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize1"] = GetDataValue(leaderboarddata[0], "toplevelincreaseprize1:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreasedisplayname2"] = GetDataValue(leaderboarddata[0], "toplevelincreasedisplayname2:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaselevel2"] = GetDataValue(leaderboarddata[0], "toplevelincreaselevel2:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize2"] = GetDataValue(leaderboarddata[0], "toplevelincreaseprize2:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreasedisplayname3"] = GetDataValue(leaderboarddata[0], "toplevelincreasedisplayname3:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaselevel3"] = GetDataValue(leaderboarddata[0], "toplevelincreaselevel3:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize3"] = GetDataValue(leaderboarddata[0], "toplevelincreaseprize3:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreasedisplayname4"] = GetDataValue(leaderboarddata[0], "toplevelincreasedisplayname4:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaselevel4"] = GetDataValue(leaderboarddata[0], "toplevelincreaselevel4:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize4"] = GetDataValue(leaderboarddata[0], "toplevelincreaseprize4:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreasedisplayname5"] = GetDataValue(leaderboarddata[0], "toplevelincreasedisplayname5:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaselevel5"] = GetDataValue(leaderboarddata[0], "toplevelincreaselevel5:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize5"] = GetDataValue(leaderboarddata[0], "toplevelincreaseprize5:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreasedisplayname6"] = GetDataValue(leaderboarddata[0], "toplevelincreasedisplayname6:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaselevel6"] = GetDataValue(leaderboarddata[0], "toplevelincreaselevel6:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize6"] = GetDataValue(leaderboarddata[0], "toplevelincreaseprize6:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreasedisplayname7"] = GetDataValue(leaderboarddata[0], "toplevelincreasedisplayname7:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaselevel7"] = GetDataValue(leaderboarddata[0], "toplevelincreaselevel7:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize7"] = GetDataValue(leaderboarddata[0], "toplevelincreaseprize7:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreasedisplayname8"] = GetDataValue(leaderboarddata[0], "toplevelincreasedisplayname8:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaselevel8"] = GetDataValue(leaderboarddata[0], "toplevelincreaselevel8:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize8"] = GetDataValue(leaderboarddata[0], "toplevelincreaseprize8:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreasedisplayname9"] = GetDataValue(leaderboarddata[0], "toplevelincreasedisplayname9:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaselevel9"] = GetDataValue(leaderboarddata[0], "toplevelincreaselevel9:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize9"] = GetDataValue(leaderboarddata[0], "toplevelincreaseprize9:");

			// This is rank 10 of the second table, the last one read under the "toplevelincrease"
			// prefix.
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreasedisplayname10"] = GetDataValue(leaderboarddata[0], "toplevelincreasedisplayname10:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaselevel10"] = GetDataValue(leaderboarddata[0], "toplevelincreaselevel10:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["toplevelincreaseprize10"] = GetDataValue(leaderboarddata[0], "toplevelincreaseprize10:");

			// The third table uses the prefix "topcoins". Its ranked value has no extra word, so
			// rank 1 stores "topcoinsdisplayname1", "topcoins1" and "topcoinsprize1".
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsdisplayname1"] = GetDataValue(leaderboarddata[0], "topcoinsdisplayname1:");
			// The ranked value's key is just the prefix followed by the rank number. Because of
			// the colon, "topcoins1:" is a different lookup text from "topcoins10:".
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoins1"] = GetDataValue(leaderboarddata[0], "topcoins1:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize1"] = GetDataValue(leaderboarddata[0], "topcoinsprize1:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsdisplayname2"] = GetDataValue(leaderboarddata[0], "topcoinsdisplayname2:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoins2"] = GetDataValue(leaderboarddata[0], "topcoins2:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize2"] = GetDataValue(leaderboarddata[0], "topcoinsprize2:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsdisplayname3"] = GetDataValue(leaderboarddata[0], "topcoinsdisplayname3:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoins3"] = GetDataValue(leaderboarddata[0], "topcoins3:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize3"] = GetDataValue(leaderboarddata[0], "topcoinsprize3:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsdisplayname4"] = GetDataValue(leaderboarddata[0], "topcoinsdisplayname4:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoins4"] = GetDataValue(leaderboarddata[0], "topcoins4:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize4"] = GetDataValue(leaderboarddata[0], "topcoinsprize4:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsdisplayname5"] = GetDataValue(leaderboarddata[0], "topcoinsdisplayname5:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoins5"] = GetDataValue(leaderboarddata[0], "topcoins5:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize5"] = GetDataValue(leaderboarddata[0], "topcoinsprize5:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsdisplayname6"] = GetDataValue(leaderboarddata[0], "topcoinsdisplayname6:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoins6"] = GetDataValue(leaderboarddata[0], "topcoins6:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize6"] = GetDataValue(leaderboarddata[0], "topcoinsprize6:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsdisplayname7"] = GetDataValue(leaderboarddata[0], "topcoinsdisplayname7:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoins7"] = GetDataValue(leaderboarddata[0], "topcoins7:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize7"] = GetDataValue(leaderboarddata[0], "topcoinsprize7:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsdisplayname8"] = GetDataValue(leaderboarddata[0], "topcoinsdisplayname8:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoins8"] = GetDataValue(leaderboarddata[0], "topcoins8:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize8"] = GetDataValue(leaderboarddata[0], "topcoinsprize8:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsdisplayname9"] = GetDataValue(leaderboarddata[0], "topcoinsdisplayname9:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoins9"] = GetDataValue(leaderboarddata[0], "topcoins9:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize9"] = GetDataValue(leaderboarddata[0], "topcoinsprize9:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsdisplayname10"] = GetDataValue(leaderboarddata[0], "topcoinsdisplayname10:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoins10"] = GetDataValue(leaderboarddata[0], "topcoins10:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize10"] = GetDataValue(leaderboarddata[0], "topcoinsprize10:");

			// The fourth table uses the prefix "topcoinscollected", with the ranked value at
			// "topcoinscollected" plus the rank number. Its keys share their first letters with
			// the "topcoins" keys, but each full key, colon included, is a different string. For
			// example, "topcoins1:" and "topcoinscollected1:".
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollecteddisplayname1"] = GetDataValue(leaderboarddata[0], "topcoinscollecteddisplayname1:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollected1"] = GetDataValue(leaderboarddata[0], "topcoinscollected1:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize1"] = GetDataValue(leaderboarddata[0], "topcoinscollectedprize1:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollecteddisplayname2"] = GetDataValue(leaderboarddata[0], "topcoinscollecteddisplayname2:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollected2"] = GetDataValue(leaderboarddata[0], "topcoinscollected2:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize2"] = GetDataValue(leaderboarddata[0], "topcoinscollectedprize2:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollecteddisplayname3"] = GetDataValue(leaderboarddata[0], "topcoinscollecteddisplayname3:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollected3"] = GetDataValue(leaderboarddata[0], "topcoinscollected3:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize3"] = GetDataValue(leaderboarddata[0], "topcoinscollectedprize3:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollecteddisplayname4"] = GetDataValue(leaderboarddata[0], "topcoinscollecteddisplayname4:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollected4"] = GetDataValue(leaderboarddata[0], "topcoinscollected4:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize4"] = GetDataValue(leaderboarddata[0], "topcoinscollectedprize4:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollecteddisplayname5"] = GetDataValue(leaderboarddata[0], "topcoinscollecteddisplayname5:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollected5"] = GetDataValue(leaderboarddata[0], "topcoinscollected5:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize5"] = GetDataValue(leaderboarddata[0], "topcoinscollectedprize5:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollecteddisplayname6"] = GetDataValue(leaderboarddata[0], "topcoinscollecteddisplayname6:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollected6"] = GetDataValue(leaderboarddata[0], "topcoinscollected6:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize6"] = GetDataValue(leaderboarddata[0], "topcoinscollectedprize6:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollecteddisplayname7"] = GetDataValue(leaderboarddata[0], "topcoinscollecteddisplayname7:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollected7"] = GetDataValue(leaderboarddata[0], "topcoinscollected7:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize7"] = GetDataValue(leaderboarddata[0], "topcoinscollectedprize7:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollecteddisplayname8"] = GetDataValue(leaderboarddata[0], "topcoinscollecteddisplayname8:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollected8"] = GetDataValue(leaderboarddata[0], "topcoinscollected8:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize8"] = GetDataValue(leaderboarddata[0], "topcoinscollectedprize8:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollecteddisplayname9"] = GetDataValue(leaderboarddata[0], "topcoinscollecteddisplayname9:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollected9"] = GetDataValue(leaderboarddata[0], "topcoinscollected9:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize9"] = GetDataValue(leaderboarddata[0], "topcoinscollectedprize9:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollecteddisplayname10"] = GetDataValue(leaderboarddata[0], "topcoinscollecteddisplayname10:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollected10"] = GetDataValue(leaderboarddata[0], "topcoinscollected10:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize10"] = GetDataValue(leaderboarddata[0], "topcoinscollectedprize10:");

			// The fifth table uses the prefix "topscore", laid out like the "topcoins" table. Rank
			// 1 stores "topscoredisplayname1", "topscore1" and "topscoreprize1".
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoredisplayname1"] = GetDataValue(leaderboarddata[0], "topscoredisplayname1:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscore1"] = GetDataValue(leaderboarddata[0], "topscore1:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize1"] = GetDataValue(leaderboarddata[0], "topscoreprize1:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoredisplayname2"] = GetDataValue(leaderboarddata[0], "topscoredisplayname2:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscore2"] = GetDataValue(leaderboarddata[0], "topscore2:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize2"] = GetDataValue(leaderboarddata[0], "topscoreprize2:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoredisplayname3"] = GetDataValue(leaderboarddata[0], "topscoredisplayname3:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscore3"] = GetDataValue(leaderboarddata[0], "topscore3:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize3"] = GetDataValue(leaderboarddata[0], "topscoreprize3:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoredisplayname4"] = GetDataValue(leaderboarddata[0], "topscoredisplayname4:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscore4"] = GetDataValue(leaderboarddata[0], "topscore4:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize4"] = GetDataValue(leaderboarddata[0], "topscoreprize4:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoredisplayname5"] = GetDataValue(leaderboarddata[0], "topscoredisplayname5:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscore5"] = GetDataValue(leaderboarddata[0], "topscore5:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize5"] = GetDataValue(leaderboarddata[0], "topscoreprize5:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoredisplayname6"] = GetDataValue(leaderboarddata[0], "topscoredisplayname6:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscore6"] = GetDataValue(leaderboarddata[0], "topscore6:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize6"] = GetDataValue(leaderboarddata[0], "topscoreprize6:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoredisplayname7"] = GetDataValue(leaderboarddata[0], "topscoredisplayname7:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscore7"] = GetDataValue(leaderboarddata[0], "topscore7:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize7"] = GetDataValue(leaderboarddata[0], "topscoreprize7:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoredisplayname8"] = GetDataValue(leaderboarddata[0], "topscoredisplayname8:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscore8"] = GetDataValue(leaderboarddata[0], "topscore8:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize8"] = GetDataValue(leaderboarddata[0], "topscoreprize8:");

			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoredisplayname9"] = GetDataValue(leaderboarddata[0], "topscoredisplayname9:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscore9"] = GetDataValue(leaderboarddata[0], "topscore9:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize9"] = GetDataValue(leaderboarddata[0], "topscoreprize9:");

			// This rank-10 block is the last of the 150 ranked stores: five tables, times ten
			// ranks, times three values.
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoredisplayname10"] = GetDataValue(leaderboarddata[0], "topscoredisplayname10:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscore10"] = GetDataValue(leaderboarddata[0], "topscore10:");
			GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topscoreprize10"] = GetDataValue(leaderboarddata[0], "topscoreprize10:");

// These three lines write the rank-10 score values to the Unity console. Each calls GetDataValue
// again on the same segment, and they change no stored state.
Debug.Log(GetDataValue(leaderboarddata[0], "topscoredisplayname10:"));
Debug.Log(GetDataValue(leaderboarddata[0], "topscore10:"));
Debug.Log(GetDataValue(leaderboarddata[0], "topscoreprize10:"));
// The country code is the one key outside the ranked tables. It is read from the same first
// segment and brings the total to 151 keys.
GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"] = GetDataValue(leaderboarddata[0], "countrycode:"); 

// The month comes from the device's local clock, not from the server reply. DateTime.Now.Month is
// always between 1 and 12.
int month = DateTime.Now.Month;
// This shifts the month to a zero-based array index in the range 0 to 11. For example, March gives
// 3 - 1 = 2, which selects "MARCH". December gives 12 - 1 = 11, the last valid index.
month--;
// The twelve names are in calendar order starting at January, so index i holds month i + 1.
// Reordering the array would put the wrong month on the label.
string[] month_names = {"JANUARY", "FEBRUARY", "MARCH", "APRIL", "MAY", "JUNE", "JULY", "AUGUST", "SEPTEMBER", "OCTOBER", "NOVEMBER", "DECEMBER"};
// GameObject.Find only returns active objects with this exact name. If the deadline object is
// missing or inactive, the result is null and the next line throws. By then all 151 library
// strings are already stored, but showTopLevels is not called.
GameObject leaderboard_deadline = GameObject.Find("Leaderboard_Deadline");
// GetComponentInChildren checks the object itself first and then its descendants. It returns the
// first Text it finds, and that is the label that gets overwritten.
Text leaderboard_deadline_text = leaderboard_deadline.GetComponentInChildren<Text>();
// The label shows only the month name in upper case, for example "MARCH". It depends on the device
// clock, not on anything in the reply.
leaderboard_deadline_text.text = month_names[month];

			// showTopLevels runs last. By then every library string from this reply and the
			// deadline label have already been set.
			showTopLevels();
		}
        else
        {
		// The failure branch only logs a fixed message and does not include p.error. Library
		// strings from earlier replies stay as they were, and showTopLevels is not called.
		Debug.Log("Leaderboard error");
        }

    }
}
