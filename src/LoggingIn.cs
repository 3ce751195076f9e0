/*
 * Runs the loading screen after login: it shows a random tip, posts the player's email to a
 * game-data endpoint, and copies many key:value fields from the reply into the strings of the
 * TheLibrary component on the object named "Main Library". Start shows the tip and calls GameData,
 * which starts the getData coroutine. getData stores base stats, twenty equipment slots, equipment
 * totals, computed final stats, two random items, the two latest fight results and update info. A
 * nonzero fightid makes it post a second request, and fightResumed stores the opponent fields and
 * opens a fight scene; otherwise the Main scene loads. A failed request sends the player to
 * Titlescreen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

/// <summary>
/// Needs a scene object named SceneLoader with a Text among its children, and an object named Main
/// Library with a TheLibrary component. GameObject.Find returns null for a missing name, and the
/// GetComponent call chained on that result then throws.
/// </summary>
public class LoggingIn : MonoBehaviour
{
    /// <summary>
    /// Found by name in Start and used only to reach its child Text.
    /// </summary>
    private GameObject loadingscreen;
    /// <summary>
    /// The first Text returned by GetComponentInChildren under SceneLoader; it shows the chosen tip
    /// while the requests run.
    /// </summary>
    private Text loadingText;
    /// <summary>
    /// Reply text split on ';'. Both coroutines overwrite it and read only element 0, so anything
    /// after the first ';' in a reply is ignored; a reply with no ';' is used whole.
    /// </summary>
    private string[] playerDetails;

    /// <summary>
    /// Tips shown one at a time on the loading screen, 16 entries as initialised. The field is
    /// public, so values serialized in the Inspector replace this initializer, and an empty array
    /// would make the index in Start fail.
    /// </summary>
    public string[] Descriptions = {

		"Click your player name on the account tab to change it.",

		"Watching a video awards 10 energy.",

		"The shop has new random items each day.",

		"If beaten by another player you gain protection for 12 hours.",

		"Attacking another player removes your protection.",

		"90% of a player's coins are protected from attack.",

		"You can only win 10% of another players coins.",

		"Beating rare monsters gives the option of coins or equipment.",

		"There are 5 ranks of equipment; common, uncommon, rare, epic and legendary.",

		"Health Potions heal you for 100% health.",

		"Equipment items sell for the amount of coins you would have won when you received the item.",

		"The higher your level the more points you can win in ranked matches.",

		"You cannot win coins in ranked matches.",

		"In ranked matches beating players higher level than you awards bonus points. The bigger the level difference the bigger the bonus.",

		"High quality items can be won from ranked battle rankings.",

		"Item levels are equal to your character level at the time of purchase."
	};

    /// <summary>
    /// Shows the tip first so that text is visible while the network request started by GameData is
    /// still in flight.
    /// </summary>
    void Start()
    {
        // GameData sets this flag again, so it still holds when GameData is called directly.
        enabled = true;

        loadingscreen = GameObject.Find ("SceneLoader");
        loadingText = loadingscreen.GetComponentInChildren<Text> ();

        // The int overload of Random.Range excludes its upper bound, so with 16 tips the index
        // runs from 0 to 15 and never goes past the end.
        string Description = Descriptions[UnityEngine.Random.Range(0, Descriptions.Length)];

        loadingText.text = Description;

        // Starts the data request. Scene changes happen only later, in the coroutines.
        GameData();
    }

    /// <summary>
    /// Public entry that posts the login email and hands the pending request to getData; it returns
    /// at once, before any data arrives.
    /// </summary>
    public void GameData ()
    {
        enabled = true;

        WWWForm form = new WWWForm();
        // The email saved in SceneDataShare is the only field sent, so the server must identify
        // the player from it alone.
        form.AddField("UserEmail", SceneDataShare.userDataEmail);

        var url = "https://game-api.example/unitymmgamedata.php";

        // Passing a WWWForm makes this a POST, and the request starts as soon as the object is
        // built.
        WWW w = new WWW(url, form);

        // getData runs as a coroutine on this component and yields until the request has finished.
        StartCoroutine(getData(w));
    }

    /// <summary>
    /// Waits for the game-data reply, stores every field in the library strings, derives the final
    /// stats, then chooses between the Main scene and resuming a fight.
    /// </summary>
    private IEnumerator getData (WWW w)
    {
        // Yielding a WWW suspends the coroutine until the download completes or fails.
        yield return w;
        // A null error means a reply arrived. Any error skips all parsing and goes to the else
        // branch at the end.
        if (w.error == null)
        {
            // Every lookup below searches only this first segment.
            playerDetails = w.text.Split(';');

            //BASIC PLAYER INFO
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["displayname"] = GetDataValue(playerDetails[0], "displayname:");
            // Each stored key is the field name without its colon. Values stay raw text; nothing
            // here checks or converts them except the stats parsed further down.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["character"] = GetDataValue(playerDetails[0], "character:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["score"] = GetDataValue(playerDetails[0], "score:");
            // GetDataValue uses the first match in the text, so "level:" would also match inside
            // "opponentlevel:". Which value is read depends on where the server puts these fields.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level"] = GetDataValue(playerDetails[0], "level:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"] = GetDataValue(playerDetails[0], "coins:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinvalue"] = GetDataValue(playerDetails[0], "coinvalue:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["attributes"] = GetDataValue(playerDetails[0], "attributes:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["strength"] = GetDataValue(playerDetails[0], "strength:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dexterity"] = GetDataValue(playerDetails[0], "dexterity:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["intellect"] = GetDataValue(playerDetails[0], "intellect:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["focus"] = GetDataValue(playerDetails[0], "focus:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["stamina"] = GetDataValue(playerDetails[0], "stamina:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["regen"] = GetDataValue(playerDetails[0], "regen:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["agility"] = GetDataValue(playerDetails[0], "agility:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["armor"] = GetDataValue(playerDetails[0], "armor:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["resistance"] = GetDataValue(playerDetails[0], "resistance:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["potions"] = GetDataValue(playerDetails[0], "potions:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["fightid"] = GetDataValue(playerDetails[0], "fightid:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["energy"] = GetDataValue(playerDetails[0], "energy:");
            // These flags are stored as text for later code and are not read again in this class.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["firstlogin"] = GetDataValue(playerDetails[0], "firstlogin:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["justregistered"] = GetDataValue(playerDetails[0], "justregistered:");

            //TEMP BASIC PLAYER INFO

            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tempstrength"] = GetDataValue(playerDetails[0], "strength:");
            // The temp keys read the same fields as the base stats above. Right after login each
            // temp value therefore equals its base value.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tempdexterity"] = GetDataValue(playerDetails[0], "dexterity:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tempintellect"] = GetDataValue(playerDetails[0], "intellect:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tempfocus"] = GetDataValue(playerDetails[0], "focus:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tempstamina"] = GetDataValue(playerDetails[0], "stamina:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tempregen"] = GetDataValue(playerDetails[0], "regen:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tempagility"] = GetDataValue(playerDetails[0], "agility:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["temparmor"] = GetDataValue(playerDetails[0], "armor:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tempresistance"] = GetDataValue(playerDetails[0], "resistance:");
            
            //INVENTORY

            string[] slots = {"inventory1","inventory2","inventory3","inventory4","inventory5","inventory6","inventory7","inventory8","inventory9","inventory10","inventory11","inventory12","helm","chest","legs","shield","ring","belt","boots","weapon"};

            // Twenty slots, twelve inventory places plus eight worn positions, and thirteen fields
            // per slot, so the loop writes 260 keys.
            for ( int i = 0; i < slots.Length; i++ )
            {
                // The wire field is the stored key plus a colon. For slot "helm" this reads
                // "helmtype:" and stores the result under "helmtype".
                string siitemtypetype = slots[i] + "type:";
                string siitemtype = slots[i] + "type";
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[siitemtype] = GetDataValue(playerDetails[0], siitemtypetype);

                string siitemvaluetype = slots[i] + "itemvalue:";
                string siitemvalue = slots[i] + "itemvalue";
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[siitemvalue] = GetDataValue(playerDetails[0], siitemvaluetype);

                string siitemraretype = slots[i] + "itemrare:";
                string siitemrare = slots[i] + "itemrare";
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[siitemrare] = GetDataValue(playerDetails[0], siitemraretype);

                // Stat names and their values come in five numbered pairs per slot, for example
                // "ringstat3:" paired with "ringvalue3:". Empty or absent pairs are stored as
                // whatever GetDataValue returns.
                string isstat1type = slots[i] + "stat1:";
                string isstat1 = slots[i] + "stat1";
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[isstat1] = GetDataValue(playerDetails[0], isstat1type);

                string isvalue1type = slots[i] + "value1:";
                string isvalue1 = slots[i] + "value1";
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[isvalue1] = GetDataValue(playerDetails[0], isvalue1type);

                string isstat2type = slots[i] + "stat2:";
                string isstat2 = slots[i] + "stat2";
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[isstat2] = GetDataValue(playerDetails[0], isstat2type);

                string isvalue2type = slots[i] + "value2:";
                string isvalue2 = slots[i] + "value2";
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[isvalue2] = GetDataValue(playerDetails[0], isvalue2type);

                string isstat3type = slots[i] + "stat3:";
                string isstat3 = slots[i] + "stat3";
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[isstat3] = GetDataValue(playerDetails[0], isstat3type);

                string isvalue3type = slots[i] + "value3:";
                string isvalue3 = slots[i] + "value3";
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[isvalue3] = GetDataValue(playerDetails[0], isvalue3type);

                string isstat4type = slots[i] + "stat4:";
                string isstat4 = slots[i] + "stat4";
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[isstat4] = GetDataValue(playerDetails[0], isstat4type);

                string isvalue4type = slots[i] + "value4:";
                string isvalue4 = slots[i] + "value4";
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[isvalue4] = GetDataValue(playerDetails[0], isvalue4type);

                string isstat5type = slots[i] + "stat5:";
                string isstat5 = slots[i] + "stat5";
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[isstat5] = GetDataValue(playerDetails[0], isstat5type);

                string isvalue5type = slots[i] + "value5:";
                string isvalue5 = slots[i] + "value5";
                GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[isvalue5] = GetDataValue(playerDetails[0], isvalue5type);
            }

            //EQUIPMENT

            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalstrength"] = GetDataValue(playerDetails[0], "totalstrength:");
            // These equipment totals come straight from the server. The slot values read above are
            // not summed here.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totaldexterity"] = GetDataValue(playerDetails[0], "totaldexterity:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalintellect"] = GetDataValue(playerDetails[0], "totalintellect:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalfocus"] = GetDataValue(playerDetails[0], "totalfocus:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalstamina"] = GetDataValue(playerDetails[0], "totalstamina:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalagility"] = GetDataValue(playerDetails[0], "totalagility:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalregen"] = GetDataValue(playerDetails[0], "totalregen:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalarmor"] = GetDataValue(playerDetails[0], "totalarmor:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalresistance"] = GetDataValue(playerDetails[0], "totalresistance:");

            //CALCULATED ATTRIBUTES

            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalattributes"] = GetDataValue(playerDetails[0], "totalattributes:");
            // Final stat = base + equipment total. For example, strength "12" and totalstrength
            // "5.5" give finalstrength "17.5". Double.Parse throws on an empty or non-numeric
            // field, and that exception ends the coroutine before any scene is loaded.
            double valuestrength = Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["strength"]);
            double valueequipmentstrength = Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalstrength"]);
            double finalstrength = valuestrength + valueequipmentstrength;
            // ToString and Double.Parse both use the current culture, so the decimal separator
            // written here matches the one the parse accepts on the same device.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalstrength"] = finalstrength.ToString();

            double valuedexterity = Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dexterity"]);
            double valueequipmentdexterity = Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totaldexterity"]);
            double finaldexterity = valuedexterity + valueequipmentdexterity;
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finaldexterity"] = finaldexterity.ToString();

            double valueintellect = Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["intellect"]);
            double valueequipmentintellect = Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalintellect"]);
            double finalintellect = valueintellect + valueequipmentintellect;
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalintellect"] = finalintellect.ToString();

            double valuefocus = Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["focus"]);
            double valueequipmentfocus = Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalfocus"]);
            double finalfocus = valuefocus + valueequipmentfocus;
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalfocus"] = finalfocus.ToString();

            double valuestamina = Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["stamina"]);
            double valueequipmentstamina = Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalstamina"]);
            double finalstamina = valuestamina + valueequipmentstamina;
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalstamina"] = finalstamina.ToString();

            double valueregen = Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["regen"]);
            double valueequipmentregen = Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalregen"]);
            double finalregen = valueregen + valueequipmentregen;
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalregen"] = finalregen.ToString();

            double valueagility = Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["agility"]);
            double valueequipmentagility = Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalagility"]);
            double finalagility = valueagility + valueequipmentagility;
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalagility"] = finalagility.ToString();

            double valuearmor = Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["armor"]);
            double valueequipmentarmor = Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalarmor"]);
            double finalarmor = valuearmor + valueequipmentarmor;
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalarmor"] = finalarmor.ToString();

            double valueresistance = Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["resistance"]);
            double valueequipmentresistance = Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalresistance"]);
            double finalresistance = valueresistance + valueequipmentresistance;
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalresistance"] = finalresistance.ToString();

            //RANDOM ITEMS

            //RANDOM WHITE ITEM
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomwhitetype"] = GetDataValue(playerDetails[0], "whiteitemslot:");
            // Stored keys differ from the field names here. The slot field goes to
            // randomwhitetype, and rarity is read from the field spelled "whitemrare:". The white
            // item has one stat pair.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomwhiteitemvalue"] = GetDataValue(playerDetails[0], "whiteitemvalue:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomwhiteitemrare"] = GetDataValue(playerDetails[0], "whitemrare:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomwhitestat1"] = GetDataValue(playerDetails[0], "whitestat1:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomwhitevalue1"] = GetDataValue(playerDetails[0], "whitevalue1:");

            //RANDOM GREEN ITEM
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomgreentype"] = GetDataValue(playerDetails[0], "greenitemslot:");
            // The green item follows the same pattern with the field "greenmrare:" but carries two
            // stat pairs.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomgreenitemvalue"] = GetDataValue(playerDetails[0], "greenitemvalue:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomgreenitemrare"] = GetDataValue(playerDetails[0], "greenmrare:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomgreenstat1"] = GetDataValue(playerDetails[0], "greenstat1:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomgreenvalue1"] = GetDataValue(playerDetails[0], "greenvalue1:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomgreenstat2"] = GetDataValue(playerDetails[0], "greenstat2:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["randomgreenvalue2"] = GetDataValue(playerDetails[0], "greenvalue2:");

            //RESULTS
            //MOST RECENT RVB
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["opponent"] = GetDataValue(playerDetails[0], "opponent:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["opponentlevel"] = GetDataValue(playerDetails[0], "opponentlevel:");
            // The key "result" holds the text of the "datetime:" field, not a win or loss flag.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["result"] = GetDataValue(playerDetails[0], "datetime:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinslost"] = GetDataValue(playerDetails[0], "coinslost:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["revenged"] = GetDataValue(playerDetails[0], "revenged:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["opponentdisplayname"] = GetDataValue(playerDetails[0], "opponentdisplayname:");
            //PREVIOUS RVB
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["opponent2"] = GetDataValue(playerDetails[0], "opponent2:");
            // Fields with suffix 2 describe the earlier of the two stored fights. Their keys also
            // end in 2, so they don't overwrite the most recent ones.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["opponentlevel2"] = GetDataValue(playerDetails[0], "opponentlevel2:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["result2"] = GetDataValue(playerDetails[0], "datetime2:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coinslost2"] = GetDataValue(playerDetails[0], "coinslost2:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["revenged2"] = GetDataValue(playerDetails[0], "revenged2:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["opponentdisplayname2"] = GetDataValue(playerDetails[0], "opponentdisplayname2:");
            //NEWEST UPDATE
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tsl"] = GetDataValue(playerDetails[0], "tsl:");
            // Update-notice fields stored as text; "updates" comes from the "updatestext:" field.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["showupdates"] = GetDataValue(playerDetails[0], "showupdates:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["apkrelease"] = GetDataValue(playerDetails[0], "apkrelease:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["updates"] = GetDataValue(playerDetails[0], "updatestext:");


            //IF THERE IS A FIGHT UID THEN TAKE TO RESUME FIGHT

            double dfightid = Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["fightid"]);

            // A fightid that parses to 0 means no fight to resume. A non-numeric fightid throws on
            // the line above, so neither branch runs.
            if (dfightid == 0)
            {
                // Keeps the loading screen and its tip up for two seconds before the scene switch.
                yield return new WaitForSeconds(2f);
                // LoadScene by name needs "Main" in the build's scene list.
                SceneManager.LoadScene("Main");
            }
            else
            {
                // The resume request sends the same email plus the fight id. dfightid.ToString()
                // sends, for example, 42 as "42".
                WWWForm form = new WWWForm();
                form.AddField("UserEmail", SceneDataShare.userDataEmail);
                form.AddField("fightid", dfightid.ToString());

                var url = "https://game-api.example/unitymmfightresumes.php";

                // A new request object. The first reply's text has already been fully read.
                WWW x = new WWW(url, form);

                // fightResumed runs as its own coroutine. getData ends right after starting it,
                // and the scene change is left to fightResumed.
                StartCoroutine(fightResumed(x));
            }
        }
        else
        {
            // A failed game-data request sends the player back to the title screen without storing
            // anything.
            SceneManager.LoadScene("Titlescreen");
        }
    }

    /// <summary>
    /// Waits for the fight-resume reply, stores the opponent fields under keys prefixed with "m",
    /// then opens the ranked or normal fight scene.
    /// </summary>
    private IEnumerator fightResumed(WWW y)
    {
        yield return y;
        // As in getData, only a null error counts as success.
        if (y.error == null)
        {
            // Overwrites the player reply kept in the field. Every player value has already been
            // copied into the library strings.
            playerDetails = y.text.Split(';');
            // Each opponent stat has its own "m" field name, so these lookups don't collide with
            // the player keys stored earlier.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mname"] = GetDataValue(playerDetails[0], "mname:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mranked"] = GetDataValue(playerDetails[0], "mranked:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mcharacter"] = GetDataValue(playerDetails[0], "mcharacter:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mlevel"] = GetDataValue(playerDetails[0], "mlevel:"); 
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mrare"] = GetDataValue(playerDetails[0], "mrare:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mcoinswinnable"] = GetDataValue(playerDetails[0], "mcoinswinnable:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mrole"] = GetDataValue(playerDetails[0], "mrole:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mstrength"] = GetDataValue(playerDetails[0], "mstrength:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mdexterity"] = GetDataValue(playerDetails[0], "mdexterity:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mintellect"] = GetDataValue(playerDetails[0], "mintellect:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mfocus"] = GetDataValue(playerDetails[0], "mfocus:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mstamina"] = GetDataValue(playerDetails[0], "mstamina:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mregen"] = GetDataValue(playerDetails[0], "mregen:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["magility"] = GetDataValue(playerDetails[0], "magility:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["marmor"] = GetDataValue(playerDetails[0], "marmor:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mresistance"] = GetDataValue(playerDetails[0], "mresistance:");

            // Same two-second pause as the non-fight path before the scene switch.
            yield return new WaitForSeconds(2f);

            // Only an mranked value that parses to exactly 1 opens the ranked scene. Any other
            // number opens FightPage, and non-numeric text throws here.
            if (Double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["mranked"]) == 1)
            {
                SceneManager.LoadScene("FightPageRanked");
            }
            else
            {
                SceneManager.LoadScene("FightPage");
            }
        }
        else
        {
            // A failed resume request also returns to the title screen, although the player data
            // from the first reply stays stored.
            SceneManager.LoadScene("Titlescreen");
        }
    }

    /// <summary>
    /// Returns the text that follows the first occurrence of key index in data, cut at the next
    /// '|'. For data "level:7|coins:300", "coins:" is found at 8, the substring starts at 14 and
    /// gives "300"; "level:" gives "7|coins:300", which the '|' cut reduces to "7".
    /// </summary>
    private string GetDataValue(string data, string index)
    {
        // The match is a plain substring search, so "strength:" also matches inside
        // "totalstrength:" or "mstrength:", and whichever comes first in the text wins. If the key
        // is absent, IndexOf returns -1 and the substring starts at index.Length - 1.
        string value = data.Substring(data.IndexOf(index) + index.Length);
        // Only the next '|' ends a value, so the last field in a segment runs to the segment's
        // end.
        if (value.Contains("|")) value = value.Remove(value.IndexOf("|"));
        return value;
    }

    void Update()
    {
        
    }
}
