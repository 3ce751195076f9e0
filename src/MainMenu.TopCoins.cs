/*
 * Fills a ten-row leaderboard panel from string values held by the TheLibrary component on the
 * scene object "Main Library". It has two modes: coins currently owned and coins collected this
 * month. Each mode first sets the heading text under "Leaderboard Description". It then rewrites
 * every prize value made only of digits by appending a space and the "countrycode" string, storing
 * the result back into the same string table. Only after that does it copy a display name, a coin
 * figure and the prize into the three Text children of each row object first through tenth. Both
 * methods write into the same rows and heading, so the screen shows whichever mode ran last.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;

public partial class MainMenu : MonoBehaviour
{
    /// <summary>
    /// Shows the coins-owned leaderboard. Prize values are rewritten in the shared string table
    /// before any row is filled, so every prize cell reads the already-suffixed value. Running it
    /// again is harmless, because a rewritten prize no longer passes the digits-only test and is
    /// left alone.
    /// </summary>
    public void showTopCoins()
    {
        // GameObject.Find only sees active objects and returns null when none matches. A missing
        // or inactive description object therefore makes the next line throw a
        // NullReferenceException before any row is touched.
        GameObject tc = GameObject.Find("Leaderboard Description");
        Text tct = tc.GetComponentInChildren<Text>();
        tct.text = "Leaderboard: most coins currently owned";
        // The pattern ^\d+$ accepts a value that is one or more digits and nothing else. "250"
        // matches, while "" and "1,250" do not and are shown unchanged. A value that already has
        // the country code after a space also fails. Because $ also matches before one final
        // newline, "250\n" still counts as digits. Because \d covers Unicode decimal digits, it is
        // not limited to ASCII 0 to 9.
        if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize1"], @"^\d+$"))
        {
            // Worked case: a stored "250" becomes "250", then a space, then the countrycode
            // string, and this is written back into the table. On the next call the space stops
            // the regex from matching, so the code is appended at most once however often this
            // method runs.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize1"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize1"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
        }
        // Each rank is tested and rewritten on its own. A prize that is not purely digits at one
        // rank does not affect the handling of the others.
        if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize2"], @"^\d+$"))
        {
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize2"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize2"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
        }
        if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize3"], @"^\d+$"))
        {
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize3"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize3"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
        }
        // Same guard and append for rank 4. The key number here must match the one read for the
        // fourth row further down, or that row would show an unsuffixed prize.
        if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize4"], @"^\d+$"))
        {
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize4"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize4"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
        }
        if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize5"], @"^\d+$"))
        {
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize5"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize5"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
        }
        if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize6"], @"^\d+$"))
        {
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize6"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize6"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
        }
        if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize7"], @"^\d+$"))
        {
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize7"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize7"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
        }
        if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize8"], @"^\d+$"))
        {
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize8"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize8"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
        }
        if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize9"], @"^\d+$"))
        {
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize9"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize9"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
        }
        if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize10"], @"^\d+$"))
        {
            // Rank 10 is the last rewrite. All ten must be done before the row-filling block below
            // reads the prize keys.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize10"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize10"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
        }
        // GetComponentsInChildren<Text>() returns the Text components on the row object and its
        // descendants in hierarchy order, skipping inactive ones by default. Each row must
        // therefore have at least three active Text components, laid out in the order the indices
        // below expect. With fewer, the indexing throws an IndexOutOfRangeException, and any extra
        // components are left untouched.
        Text[] childFirst = first.GetComponentsInChildren<Text>();
        // Index 0 takes the displayname value for this rank. Reordering the row's children in the
        // hierarchy changes which label shows which value.
        childFirst[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsdisplayname1"];
        // Index 1 shows the coin figure exactly as stored. No number formatting or parsing happens
        // here, so the table's text appears as is.
        childFirst[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoins1"];
        // Index 2 reads the prize after the rewrite above. A purely numeric prize therefore
        // appears with the country code attached.
        childFirst[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize1"];
        // The second row repeats the same three-slot mapping with the rank-2 keys. Every row from
        // here to the tenth follows this pattern.
        Text[] childSecond = second.GetComponentsInChildren<Text>();
        childSecond[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsdisplayname2"];
        childSecond[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoins2"];
        childSecond[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize2"];
        Text[] childThird = third.GetComponentsInChildren<Text>();
        childThird[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsdisplayname3"];
        childThird[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoins3"];
        childThird[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize3"];
        Text[] childFourth = fourth.GetComponentsInChildren<Text>();
        childFourth[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsdisplayname4"];
        childFourth[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoins4"];
        childFourth[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize4"];
        Text[] childFifth = fifth.GetComponentsInChildren<Text>();
        childFifth[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsdisplayname5"];
        childFifth[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoins5"];
        childFifth[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize5"];
        Text[] childSixth = sixth.GetComponentsInChildren<Text>();
        childSixth[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsdisplayname6"];
        childSixth[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoins6"];
        childSixth[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize6"];
        Text[] childSeventh = seventh.GetComponentsInChildren<Text>();
        childSeventh[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsdisplayname7"];
        childSeventh[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoins7"];
        childSeventh[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize7"];
        Text[] childEighth = eighth.GetComponentsInChildren<Text>();
        childEighth[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsdisplayname8"];
        childEighth[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoins8"];
        childEighth[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize8"];
        Text[] childNinth = ninth.GetComponentsInChildren<Text>();
        childNinth[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsdisplayname9"];
        childNinth[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoins9"];
        childNinth[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize9"];
        // The tenth row is the last one filled. Rows beyond ten, if the panel had any, would keep
        // whatever text they held before.
        Text[] childTenth = tenth.GetComponentsInChildren<Text>();
        childTenth[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsdisplayname10"];
        childTenth[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoins10"];
        childTenth[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinsprize10"];
    }

    /// <summary>
    /// Shows the coins-collected-this-month leaderboard. It uses the same steps as the owned-coins
    /// view, but reads the "topcoinscollected" key family and sets a different heading. It fills
    /// the same ten row objects and the same description text. Switching between the two views
    /// fully replaces the visible values, as long as each row has its three Text slots.
    /// </summary>
    public void showTopCoinsCollected()
    {
        // As in the owned-coins view, this lookup needs the description object active. Otherwise
        // the component lookup on the next line fails on a null reference.
        GameObject tc = GameObject.Find("Leaderboard Description");
        Text tct = tc.GetComponentInChildren<Text>();
        tct.text = "Leaderboard: most coins collected this month";
        // This prize family is separate from the owned-coins prizes. Rewriting one set does not
        // mark the other as done, and each set gains the country code on its own first display.
        if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize1"], @"^\d+$"))
        {
            // Trace: a stored "100" becomes "100", a space, and the countrycode text. Later calls
            // see the space, skip the append, and keep the value stable across repeated switches
            // between views.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize1"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize1"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
        }
        if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize2"], @"^\d+$"))
        {
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize2"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize2"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
        }
        if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize3"], @"^\d+$"))
        {
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize3"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize3"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
        }
        // The same digits-only guard applies independently at rank 4. A prize already holding
        // text, such as a word or a suffixed value, passes through unchanged.
        if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize4"], @"^\d+$"))
        {
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize4"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize4"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
        }
        if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize5"], @"^\d+$"))
        {
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize5"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize5"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
        }
        if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize6"], @"^\d+$"))
        {
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize6"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize6"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
        }
        if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize7"], @"^\d+$"))
        {
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize7"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize7"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
        }
        if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize8"], @"^\d+$"))
        {
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize8"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize8"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
        }
        if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize9"], @"^\d+$"))
        {
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize9"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize9"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
        }
        // Rank 10 is the final rewrite for the collected family. It must finish before the rows
        // below read the prize keys, or the tenth row would show the bare number.
        if (Regex.IsMatch(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize10"], @"^\d+$"))
        {
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize10"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize10"] + " " + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["countrycode"];
        }
        // The rows are the same objects the owned-coins view fills, with the same index contract:
        // 0 for display name, 1 for count, 2 for prize. Every row needs at least three active Text
        // components in that hierarchy order.
        Text[] childFirst = first.GetComponentsInChildren<Text>();
        // The display name comes from the collected family's own key. A player can appear under a
        // different rank here than in the owned-coins view.
        childFirst[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollecteddisplayname1"];
        // The collected count is shown verbatim from the string table, with no conversion. An
        // empty string in the table yields an empty cell.
        childFirst[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollected1"];
        // Reads the prize after the rewrite loop above, so a numeric prize shows the country code.
        childFirst[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize1"];
        Text[] childSecond = second.GetComponentsInChildren<Text>();
        childSecond[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollecteddisplayname2"];
        childSecond[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollected2"];
        childSecond[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize2"];
        Text[] childThird = third.GetComponentsInChildren<Text>();
        childThird[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollecteddisplayname3"];
        childThird[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollected3"];
        childThird[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize3"];
        Text[] childFourth = fourth.GetComponentsInChildren<Text>();
        childFourth[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollecteddisplayname4"];
        childFourth[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollected4"];
        childFourth[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize4"];
        Text[] childFifth = fifth.GetComponentsInChildren<Text>();
        childFifth[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollecteddisplayname5"];
        childFifth[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollected5"];
        childFifth[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize5"];
        Text[] childSixth = sixth.GetComponentsInChildren<Text>();
        childSixth[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollecteddisplayname6"];
        childSixth[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollected6"];
        childSixth[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize6"];
        Text[] childSeventh = seventh.GetComponentsInChildren<Text>();
        childSeventh[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollecteddisplayname7"];
        childSeventh[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollected7"];
        childSeventh[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize7"];
        Text[] childEighth = eighth.GetComponentsInChildren<Text>();
        childEighth[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollecteddisplayname8"];
        childEighth[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollected8"];
        childEighth[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize8"];
        Text[] childNinth = ninth.GetComponentsInChildren<Text>();
        childNinth[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollecteddisplayname9"];
        childNinth[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollected9"];
        childNinth[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize9"];
        // The tenth row closes the update. Together with the heading change, this leaves the panel
        // fully in collected-coins mode until the other view is shown.
        Text[] childTenth = tenth.GetComponentsInChildren<Text>();
        childTenth[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollecteddisplayname10"];
        childTenth[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollected10"];
        childTenth[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["topcoinscollectedprize10"];
    }
}
