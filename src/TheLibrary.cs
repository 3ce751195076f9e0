/*
 * Keeps one component alive across scene loads, holding a string-keyed text table of more than
 * five hundred entries plus string-keyed tables for integers and colours. The static instance
 * getter finds and pins the component on first use. Awake either registers the first copy and
 * fills the text table through Library, or destroys any later duplicate. Library rebuilds the text
 * table from scratch and seeds nearly every key with the placeholder "blank", so a lookup by any
 * seeded name finds an entry instead of failing. Keys follow fixed naming patterns built from a
 * prefix, a field name and sometimes a number.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Acts as a singleton. Awake and the instance getter together keep one live copy whose GameObject
/// survives scene changes, so the tables keep their values while scenes load and unload.
/// </summary>
public class TheLibrary : MonoBehaviour
{

    /// <summary>
    /// Text values keyed by exact, case-sensitive names. Assigning through the indexer to a seeded
    /// key replaces its placeholder, while calling Add with a seeded key throws ArgumentException.
    /// </summary>
    public Dictionary<string, string> strings;
    /// <summary>
    /// Looked up by string key like the other tables. Reading a missing key through the indexer
    /// throws KeyNotFoundException, while TryGetValue returns false instead.
    /// </summary>
    public Dictionary<string, int> coinsrequiredtolevel;
    /// <summary>
    /// Backing field for the instance getter. Unity's overloaded equality makes a destroyed
    /// component compare equal to null, so a destroyed copy counts as unset here and in Awake.
    /// </summary>
    static TheLibrary _instance;
    /// <summary>
    /// String-keyed Color32 table, separate from the fixed static colours in SceneDataShare.
    /// </summary>
    public Dictionary<string, Color32> colors;

    /// <summary>
    /// Returns the registered copy. The scene search runs only while no live copy is registered;
    /// after that, each call just returns the cached field.
    /// </summary>
    public static TheLibrary instance
    {
        get
        {
            if (_instance == null) {
                // FindObjectOfType returns an active TheLibrary from the loaded scenes, or null
                // when there is none. The next line needs a result, so a TheLibrary component must
                // exist before the first call.
                _instance = FindObjectOfType<TheLibrary>();
                // Marks the found object to survive scene loads at once, so it persists even when
                // the getter reaches it before that object's own Awake has run.
                DontDestroyOnLoad(_instance.gameObject); }
            return _instance;
        }
    }

    /// <summary>
    /// Example: scene A holds copy X and scene B holds copy Y. X registers and fills its table when
    /// A loads. When B loads, Y finds _instance already set to X and destroys its own GameObject,
    /// so X's values carry over. Anything else attached to Y's GameObject is destroyed with it.
    /// </summary>
    void Awake()
    {
        // The first instance, or the one the accessor already found before this Awake, registers
        // itself, persists and fills the tables. Because only this branch calls Library, the fill
        // happens once per registered instance rather than on every scene load.
        if (_instance == null || _instance == this) { _instance = this; DontDestroyOnLoad(this); Library(); }

        else { Destroy(gameObject); }
    }

    /// <summary>
    /// Replaces strings with a new dictionary and seeds every key, so a second call discards all
    /// values written since the first and restores the placeholders. coinsrequiredtolevel and
    /// colors are not touched here.
    /// </summary>
    public void Library()
    {
        //// Strings
        strings = new Dictionary<string, string>();
        // Add throws ArgumentException on a key already present, so each name may appear only once
        // in this method. A repeated key would stop the fill at that point, and every key after it
        // would be missing.
        strings.Add("countrycode", "blank");
        strings.Add("displayname", "blank");
        strings.Add("character", "blank");
        // Every key starts as the text "blank" except justfought. int.Parse on a value still at
        // "blank" throws FormatException, so numeric reads must happen after a real value is
        // stored.
        strings.Add("score", "blank");
        strings.Add("level", "blank");
        strings.Add("attributes", "blank");
        strings.Add("coins", "blank");
        strings.Add("coinvalue", "blank");
        strings.Add("strength", "blank");
        strings.Add("dexterity", "blank");
        strings.Add("intellect", "blank");
        strings.Add("focus", "blank");
        strings.Add("stamina", "blank");
        strings.Add("regen", "blank");
        strings.Add("agility", "blank");
        strings.Add("armor", "blank");
        strings.Add("resistance", "blank");
        // Only the base group and the "m" group below carry a health key. There is no temphealth,
        // totalhealth or finalhealth.
        strings.Add("health", "blank");
        strings.Add("potions", "blank");
        strings.Add("potionsranked", "blank");
        strings.Add("fightid", "blank");
        strings.Add("energy", "blank");
        strings.Add("firstlogin", "blank");
        strings.Add("justregistered", "blank");
        strings.Add("tsl", "blank");
        strings.Add("showupdates", "blank");
        strings.Add("apkrelease", "blank");
        strings.Add("updates", "blank");
        // Nine attribute names repeat in the same order across the base, temp, total and final
        // groups, so a key is the prefix plus the name. For example, "temp" plus "armor" gives
        // "temparmor"; base keys have no prefix.
        strings.Add("tempstrength", "blank");
        strings.Add("tempdexterity", "blank");
        strings.Add("tempintellect", "blank");
        strings.Add("tempfocus", "blank");
        strings.Add("tempstamina", "blank");
        strings.Add("tempregen", "blank");
        strings.Add("tempagility", "blank");
        strings.Add("temparmor", "blank");
        strings.Add("tempresistance", "blank");
        // Among these groups only the base and total ones also have an aggregate key, "attributes"
        // and "totalattributes". "tempattributes" and "finalattributes" are never added, so
        // building them by prefix fails a lookup.
        strings.Add("totalstrength", "blank");
        strings.Add("totaldexterity", "blank");
        strings.Add("totalintellect", "blank");
        strings.Add("totalfocus", "blank");
        strings.Add("totalstamina", "blank");
        strings.Add("totalregen", "blank");
        strings.Add("totalagility", "blank");
        strings.Add("totalarmor", "blank");
        strings.Add("totalresistance", "blank");
        strings.Add("totalattributes", "blank");
        // Final group, for example "final" plus "regen" gives "finalregen". It closes the four
        // attribute groups, whose nine-name lists total 37 keys together with the two aggregate
        // keys.
        strings.Add("finalstrength", "blank");
        strings.Add("finaldexterity", "blank");
        strings.Add("finalintellect", "blank");
        strings.Add("finalfocus", "blank");
        strings.Add("finalstamina", "blank");
        strings.Add("finalregen", "blank");
        strings.Add("finalagility", "blank");
        strings.Add("finalarmor", "blank");
        strings.Add("finalresistance", "blank");
        // Twelve inventory slots numbered 1 to 12, each with the same thirteen keys: type,
        // itemvalue, itemrare and five stat/value pairs numbered 1 to 5. Slot 7's third pair, for
        // example, is "inventory7stat3" and "inventory7value3". There is no slot 0 and no slot 13,
        // so the slots add 156 keys.
        strings.Add("inventory1type", "blank");
        strings.Add("inventory1itemvalue", "blank");
        strings.Add("inventory1itemrare", "blank");
        strings.Add("inventory1stat1", "blank");
        strings.Add("inventory1value1", "blank");
        strings.Add("inventory1stat2", "blank");
        strings.Add("inventory1value2", "blank");
        strings.Add("inventory1stat3", "blank");
        strings.Add("inventory1value3", "blank");
        strings.Add("inventory1stat4", "blank");
        strings.Add("inventory1value4", "blank");
        strings.Add("inventory1stat5", "blank");
        strings.Add("inventory1value5", "blank");
        strings.Add("inventory2type", "blank");
        strings.Add("inventory2itemvalue", "blank");
        strings.Add("inventory2itemrare", "blank");
        strings.Add("inventory2stat1", "blank");
        strings.Add("inventory2value1", "blank");
        strings.Add("inventory2stat2", "blank");
        strings.Add("inventory2value2", "blank");
        strings.Add("inventory2stat3", "blank");
        strings.Add("inventory2value3", "blank");
        strings.Add("inventory2stat4", "blank");
        strings.Add("inventory2value4", "blank");
        strings.Add("inventory2stat5", "blank");
        strings.Add("inventory2value5", "blank");
        strings.Add("inventory3type", "blank");
        strings.Add("inventory3itemvalue", "blank");
        strings.Add("inventory3itemrare", "blank");
        strings.Add("inventory3stat1", "blank");
        strings.Add("inventory3value1", "blank");
        strings.Add("inventory3stat2", "blank");
        strings.Add("inventory3value2", "blank");
        strings.Add("inventory3stat3", "blank");
        strings.Add("inventory3value3", "blank");
        strings.Add("inventory3stat4", "blank");
        strings.Add("inventory3value4", "blank");
        strings.Add("inventory3stat5", "blank");
        strings.Add("inventory3value5", "blank");
        strings.Add("inventory4type", "blank");
        strings.Add("inventory4itemvalue", "blank");
        strings.Add("inventory4itemrare", "blank");
        strings.Add("inventory4stat1", "blank");
        strings.Add("inventory4value1", "blank");
        strings.Add("inventory4stat2", "blank");
        strings.Add("inventory4value2", "blank");
        strings.Add("inventory4stat3", "blank");
        strings.Add("inventory4value3", "blank");
        strings.Add("inventory4stat4", "blank");
        strings.Add("inventory4value4", "blank");
        strings.Add("inventory4stat5", "blank");
        strings.Add("inventory4value5", "blank");
        strings.Add("inventory5type", "blank");
        strings.Add("inventory5itemvalue", "blank");
        strings.Add("inventory5itemrare", "blank");
        strings.Add("inventory5stat1", "blank");
        strings.Add("inventory5value1", "blank");
        strings.Add("inventory5stat2", "blank");
        strings.Add("inventory5value2", "blank");
        strings.Add("inventory5stat3", "blank");
        strings.Add("inventory5value3", "blank");
        strings.Add("inventory5stat4", "blank");
        strings.Add("inventory5value4", "blank");
        strings.Add("inventory5stat5", "blank");
        strings.Add("inventory5value5", "blank");
        strings.Add("inventory6type", "blank");
        strings.Add("inventory6itemvalue", "blank");
        strings.Add("inventory6itemrare", "blank");
        strings.Add("inventory6stat1", "blank");
        strings.Add("inventory6value1", "blank");
        strings.Add("inventory6stat2", "blank");
        strings.Add("inventory6value2", "blank");
        strings.Add("inventory6stat3", "blank");
        strings.Add("inventory6value3", "blank");
        strings.Add("inventory6stat4", "blank");
        strings.Add("inventory6value4", "blank");
        strings.Add("inventory6stat5", "blank");
        strings.Add("inventory6value5", "blank");
        strings.Add("inventory7type", "blank");
        strings.Add("inventory7itemvalue", "blank");
        strings.Add("inventory7itemrare", "blank");
        strings.Add("inventory7stat1", "blank");
        strings.Add("inventory7value1", "blank");
        strings.Add("inventory7stat2", "blank");
        strings.Add("inventory7value2", "blank");
        strings.Add("inventory7stat3", "blank");
        strings.Add("inventory7value3", "blank");
        strings.Add("inventory7stat4", "blank");
        strings.Add("inventory7value4", "blank");
        strings.Add("inventory7stat5", "blank");
        strings.Add("inventory7value5", "blank");
        strings.Add("inventory8type", "blank");
        strings.Add("inventory8itemvalue", "blank");
        strings.Add("inventory8itemrare", "blank");
        strings.Add("inventory8stat1", "blank");
        strings.Add("inventory8value1", "blank");
        strings.Add("inventory8stat2", "blank");
        strings.Add("inventory8value2", "blank");
        strings.Add("inventory8stat3", "blank");
        strings.Add("inventory8value3", "blank");
        strings.Add("inventory8stat4", "blank");
        strings.Add("inventory8value4", "blank");
        strings.Add("inventory8stat5", "blank");
        strings.Add("inventory8value5", "blank");
        strings.Add("inventory9type", "blank");
        strings.Add("inventory9itemvalue", "blank");
        strings.Add("inventory9itemrare", "blank");
        strings.Add("inventory9stat1", "blank");
        strings.Add("inventory9value1", "blank");
        strings.Add("inventory9stat2", "blank");
        strings.Add("inventory9value2", "blank");
        strings.Add("inventory9stat3", "blank");
        strings.Add("inventory9value3", "blank");
        strings.Add("inventory9stat4", "blank");
        strings.Add("inventory9value4", "blank");
        strings.Add("inventory9stat5", "blank");
        strings.Add("inventory9value5", "blank");
        // From slot 10 on the number has two digits with no zero padding, so slot 10's type is
        // "inventory10type". A key like "inventory01type" never exists, which matters when a slot
        // number is formatted into a key.
        strings.Add("inventory10type", "blank");
        strings.Add("inventory10itemvalue", "blank");
        strings.Add("inventory10itemrare", "blank");
        strings.Add("inventory10stat1", "blank");
        strings.Add("inventory10value1", "blank");
        strings.Add("inventory10stat2", "blank");
        strings.Add("inventory10value2", "blank");
        strings.Add("inventory10stat3", "blank");
        strings.Add("inventory10value3", "blank");
        strings.Add("inventory10stat4", "blank");
        strings.Add("inventory10value4", "blank");
        strings.Add("inventory10stat5", "blank");
        strings.Add("inventory10value5", "blank");
        strings.Add("inventory11type", "blank");
        strings.Add("inventory11itemvalue", "blank");
        strings.Add("inventory11itemrare", "blank");
        strings.Add("inventory11stat1", "blank");
        strings.Add("inventory11value1", "blank");
        strings.Add("inventory11stat2", "blank");
        strings.Add("inventory11value2", "blank");
        strings.Add("inventory11stat3", "blank");
        strings.Add("inventory11value3", "blank");
        strings.Add("inventory11stat4", "blank");
        strings.Add("inventory11value4", "blank");
        strings.Add("inventory11stat5", "blank");
        strings.Add("inventory11value5", "blank");
        // Slot 12 is the last numbered slot, so a loop over inventory keys runs 1 to 12 inclusive.
        strings.Add("inventory12type", "blank");
        strings.Add("inventory12itemvalue", "blank");
        strings.Add("inventory12itemrare", "blank");
        strings.Add("inventory12stat1", "blank");
        strings.Add("inventory12value1", "blank");
        strings.Add("inventory12stat2", "blank");
        strings.Add("inventory12value2", "blank");
        strings.Add("inventory12stat3", "blank");
        strings.Add("inventory12value3", "blank");
        strings.Add("inventory12stat4", "blank");
        strings.Add("inventory12value4", "blank");
        strings.Add("inventory12stat5", "blank");
        strings.Add("inventory12value5", "blank");
        // A thirteen-key block with the same shape as an inventory slot, but prefixed "holder" and
        // without a slot number, for example "holderstat4" and "holdervalue4".
        strings.Add("holdertype", "blank");
        strings.Add("holderitemvalue", "blank");
        strings.Add("holderitemrare", "blank");
        strings.Add("holderstat1", "blank");
        strings.Add("holdervalue1", "blank");
        strings.Add("holderstat2", "blank");
        strings.Add("holdervalue2", "blank");
        strings.Add("holderstat3", "blank");
        strings.Add("holdervalue3", "blank");
        strings.Add("holderstat4", "blank");
        strings.Add("holdervalue4", "blank");
        strings.Add("holderstat5", "blank");
        strings.Add("holdervalue5", "blank");
        strings.Add("currentitem", "blank");
        // The one key in this method seeded with "0" instead of "blank", so it parses as the
        // number 0 before anything overwrites it.
        strings.Add("justfought", "0");
        // Eight equipment slots, helm, chest, legs, shield, ring, belt, boots and weapon, each
        // repeat the thirteen-key item shape with the slot name as prefix, for example
        // "bootsitemrare" or "weaponvalue5". The prefixes "legs" and "boots" are plural, giving
        // "legsstat1" rather than "legstat1". The eight blocks add 104 keys.
        strings.Add("helmtype", "blank");
        strings.Add("helmitemvalue", "blank");
        strings.Add("helmitemrare", "blank");
        strings.Add("helmstat1", "blank");
        strings.Add("helmvalue1", "blank");
        strings.Add("helmstat2", "blank");
        strings.Add("helmvalue2", "blank");
        strings.Add("helmstat3", "blank");
        strings.Add("helmvalue3", "blank");
        strings.Add("helmstat4", "blank");
        strings.Add("helmvalue4", "blank");
        strings.Add("helmstat5", "blank");
        strings.Add("helmvalue5", "blank");
        strings.Add("chesttype", "blank");
        strings.Add("chestitemvalue", "blank");
        strings.Add("chestitemrare", "blank");
        strings.Add("cheststat1", "blank");
        strings.Add("chestvalue1", "blank");
        strings.Add("cheststat2", "blank");
        strings.Add("chestvalue2", "blank");
        strings.Add("cheststat3", "blank");
        strings.Add("chestvalue3", "blank");
        strings.Add("cheststat4", "blank");
        strings.Add("chestvalue4", "blank");
        strings.Add("cheststat5", "blank");
        strings.Add("chestvalue5", "blank");
        strings.Add("legstype", "blank");
        strings.Add("legsitemvalue", "blank");
        strings.Add("legsitemrare", "blank");
        strings.Add("legsstat1", "blank");
        strings.Add("legsvalue1", "blank");
        strings.Add("legsstat2", "blank");
        strings.Add("legsvalue2", "blank");
        strings.Add("legsstat3", "blank");
        strings.Add("legsvalue3", "blank");
        strings.Add("legsstat4", "blank");
        strings.Add("legsvalue4", "blank");
        strings.Add("legsstat5", "blank");
        strings.Add("legsvalue5", "blank");
        strings.Add("shieldtype", "blank");
        strings.Add("shielditemvalue", "blank");
        strings.Add("shielditemrare", "blank");
        strings.Add("shieldstat1", "blank");
        strings.Add("shieldvalue1", "blank");
        strings.Add("shieldstat2", "blank");
        strings.Add("shieldvalue2", "blank");
        strings.Add("shieldstat3", "blank");
        strings.Add("shieldvalue3", "blank");
        strings.Add("shieldstat4", "blank");
        strings.Add("shieldvalue4", "blank");
        strings.Add("shieldstat5", "blank");
        strings.Add("shieldvalue5", "blank");
        strings.Add("ringtype", "blank");
        strings.Add("ringitemvalue", "blank");
        strings.Add("ringitemrare", "blank");
        strings.Add("ringstat1", "blank");
        strings.Add("ringvalue1", "blank");
        strings.Add("ringstat2", "blank");
        strings.Add("ringvalue2", "blank");
        strings.Add("ringstat3", "blank");
        strings.Add("ringvalue3", "blank");
        strings.Add("ringstat4", "blank");
        strings.Add("ringvalue4", "blank");
        strings.Add("ringstat5", "blank");
        strings.Add("ringvalue5", "blank");
        strings.Add("belttype", "blank");
        strings.Add("beltitemvalue", "blank");
        strings.Add("beltitemrare", "blank");
        strings.Add("beltstat1", "blank");
        strings.Add("beltvalue1", "blank");
        strings.Add("beltstat2", "blank");
        strings.Add("beltvalue2", "blank");
        strings.Add("beltstat3", "blank");
        strings.Add("beltvalue3", "blank");
        strings.Add("beltstat4", "blank");
        strings.Add("beltvalue4", "blank");
        strings.Add("beltstat5", "blank");
        strings.Add("beltvalue5", "blank");
        strings.Add("bootstype", "blank");
        strings.Add("bootsitemvalue", "blank");
        strings.Add("bootsitemrare", "blank");
        strings.Add("bootsstat1", "blank");
        strings.Add("bootsvalue1", "blank");
        strings.Add("bootsstat2", "blank");
        strings.Add("bootsvalue2", "blank");
        strings.Add("bootsstat3", "blank");
        strings.Add("bootsvalue3", "blank");
        strings.Add("bootsstat4", "blank");
        strings.Add("bootsvalue4", "blank");
        strings.Add("bootsstat5", "blank");
        strings.Add("bootsvalue5", "blank");
        // Weapon is the last of the eight full blocks; the blocks after it carry fewer stat pairs.
        strings.Add("weapontype", "blank");
        strings.Add("weaponitemvalue", "blank");
        strings.Add("weaponitemrare", "blank");
        strings.Add("weaponstat1", "blank");
        strings.Add("weaponvalue1", "blank");
        strings.Add("weaponstat2", "blank");
        strings.Add("weaponvalue2", "blank");
        strings.Add("weaponstat3", "blank");
        strings.Add("weaponvalue3", "blank");
        strings.Add("weaponstat4", "blank");
        strings.Add("weaponvalue4", "blank");
        strings.Add("weaponstat5", "blank");
        strings.Add("weaponvalue5", "blank");
        // Shortened item blocks. randomwhite has one stat/value pair and randomgreen has two, so
        // "randomwhitestat2" and "randomgreenstat3" are never added, and reading them through the
        // indexer throws KeyNotFoundException.
        strings.Add("randomwhitetype", "blank");
        strings.Add("randomwhiteitemvalue", "blank");
        strings.Add("randomwhiteitemrare", "blank");
        strings.Add("randomwhitestat1", "blank");
        strings.Add("randomwhitevalue1", "blank");
        strings.Add("randomgreentype", "blank");
        strings.Add("randomgreenitemvalue", "blank");
        strings.Add("randomgreenitemrare", "blank");
        strings.Add("randomgreenstat1", "blank");
        strings.Add("randomgreenvalue1", "blank");
        strings.Add("randomgreenstat2", "blank");
        strings.Add("randomgreenvalue2", "blank");
        // These target keys are separate entries from "fightid" above, so writing one leaves the
        // other unchanged.
        strings.Add("targetfightid", "blank");
        strings.Add("targetfightnpc", "blank");
        // Seventeen keys prefixed "m": name, ranked, character, level, rare, coinswinnable, role,
        // the nine attribute names in the same order as the base group, and health. "mattributes"
        // is not among them.
        strings.Add("mname", "blank");
        strings.Add("mranked", "blank");
        strings.Add("mcharacter", "blank");
        strings.Add("mlevel", "blank");
        strings.Add("mrare", "blank");
        strings.Add("mcoinswinnable", "blank");
        strings.Add("mrole", "blank");
        strings.Add("mstrength", "blank");
        strings.Add("mdexterity", "blank");
        strings.Add("mintellect", "blank");
        strings.Add("mfocus", "blank");
        strings.Add("mstamina", "blank");
        strings.Add("mregen", "blank");
        strings.Add("magility", "blank");
        strings.Add("marmor", "blank");
        strings.Add("mresistance", "blank");
        strings.Add("mhealth", "blank");
        // Two records of six keys each. The first record's keys carry no number and the second's
        // end in "2", so the first result is "result", not "result1", and the second is "result2".
        strings.Add("opponent", "blank");
        strings.Add("opponentlevel", "blank");
        strings.Add("result", "blank");
        strings.Add("coinslost", "blank");
        strings.Add("revenged", "blank");
        strings.Add("opponentdisplayname", "blank");
        // Second record, using the same six names with the suffix 2, for example
        // "opponentdisplayname2" and "coinslost2".
        strings.Add("opponent2", "blank");
        strings.Add("opponentlevel2", "blank");
        strings.Add("result2", "blank");
        strings.Add("coinslost2", "blank");
        strings.Add("revenged2", "blank");
        strings.Add("opponentdisplayname2", "blank");
        // Five leaderboards of ten ranks each, every rank with displayname, value and prize keys,
        // named as the Leaderboard coroutine and the boards read them. The value key is "level"
        // on the two level boards and bare on the others, for example rank 4 on the coins board is
        // "topcoinsdisplayname4", "topcoins4" and "topcoinsprize4". Ranks run from 1 to 10 with
        // no rank 0.
        strings.Add("topleveldisplayname1", "blank");
        // Each board adds thirty keys, three for each of its ten ranks, so the five boards
        // together add 150 entries.
        strings.Add("toplevellevel1", "blank");
        strings.Add("toplevelprize1", "blank");
        strings.Add("topleveldisplayname2", "blank");
        strings.Add("toplevellevel2", "blank");
        strings.Add("toplevelprize2", "blank");
        strings.Add("topleveldisplayname3", "blank");
        strings.Add("toplevellevel3", "blank");
        strings.Add("toplevelprize3", "blank");
        strings.Add("topleveldisplayname4", "blank");
        strings.Add("toplevellevel4", "blank");
        strings.Add("toplevelprize4", "blank");
        strings.Add("topleveldisplayname5", "blank");
        strings.Add("toplevellevel5", "blank");
        strings.Add("toplevelprize5", "blank");
        strings.Add("topleveldisplayname6", "blank");
        strings.Add("toplevellevel6", "blank");
        strings.Add("toplevelprize6", "blank");
        strings.Add("topleveldisplayname7", "blank");
        strings.Add("toplevellevel7", "blank");
        strings.Add("toplevelprize7", "blank");
        strings.Add("topleveldisplayname8", "blank");
        strings.Add("toplevellevel8", "blank");
        strings.Add("toplevelprize8", "blank");
        strings.Add("topleveldisplayname9", "blank");
        strings.Add("toplevellevel9", "blank");
        strings.Add("toplevelprize9", "blank");
        strings.Add("topleveldisplayname10", "blank");
        strings.Add("toplevellevel10", "blank");
        strings.Add("toplevelprize10", "blank");
        // Rank 1 here is "topcoins1", which sits beside the separate coins-collected board below;
        // the two boards never share a key.
        strings.Add("topcoinsdisplayname1", "blank");
        strings.Add("topcoins1", "blank");
        strings.Add("topcoinsprize1", "blank");
        strings.Add("topcoinsdisplayname2", "blank");
        strings.Add("topcoins2", "blank");
        strings.Add("topcoinsprize2", "blank");
        strings.Add("topcoinsdisplayname3", "blank");
        strings.Add("topcoins3", "blank");
        strings.Add("topcoinsprize3", "blank");
        strings.Add("topcoinsdisplayname4", "blank");
        strings.Add("topcoins4", "blank");
        strings.Add("topcoinsprize4", "blank");
        strings.Add("topcoinsdisplayname5", "blank");
        strings.Add("topcoins5", "blank");
        strings.Add("topcoinsprize5", "blank");
        strings.Add("topcoinsdisplayname6", "blank");
        strings.Add("topcoins6", "blank");
        strings.Add("topcoinsprize6", "blank");
        strings.Add("topcoinsdisplayname7", "blank");
        strings.Add("topcoins7", "blank");
        strings.Add("topcoinsprize7", "blank");
        strings.Add("topcoinsdisplayname8", "blank");
        strings.Add("topcoins8", "blank");
        strings.Add("topcoinsprize8", "blank");
        strings.Add("topcoinsdisplayname9", "blank");
        strings.Add("topcoins9", "blank");
        strings.Add("topcoinsprize9", "blank");
        strings.Add("topcoinsdisplayname10", "blank");
        strings.Add("topcoins10", "blank");
        strings.Add("topcoinsprize10", "blank");
        // This prefix begins with "topcoins" but is longer, so "topcoinscollectedprize1" and
        // "topcoinsprize1" are different entries, and updating one leaves the other untouched.
        strings.Add("topcoinscollecteddisplayname1", "blank");
        strings.Add("topcoinscollected1", "blank");
        strings.Add("topcoinscollectedprize1", "blank");
        strings.Add("topcoinscollecteddisplayname2", "blank");
        strings.Add("topcoinscollected2", "blank");
        strings.Add("topcoinscollectedprize2", "blank");
        strings.Add("topcoinscollecteddisplayname3", "blank");
        strings.Add("topcoinscollected3", "blank");
        strings.Add("topcoinscollectedprize3", "blank");
        strings.Add("topcoinscollecteddisplayname4", "blank");
        strings.Add("topcoinscollected4", "blank");
        strings.Add("topcoinscollectedprize4", "blank");
        strings.Add("topcoinscollecteddisplayname5", "blank");
        strings.Add("topcoinscollected5", "blank");
        strings.Add("topcoinscollectedprize5", "blank");
        strings.Add("topcoinscollecteddisplayname6", "blank");
        strings.Add("topcoinscollected6", "blank");
        strings.Add("topcoinscollectedprize6", "blank");
        strings.Add("topcoinscollecteddisplayname7", "blank");
        strings.Add("topcoinscollected7", "blank");
        strings.Add("topcoinscollectedprize7", "blank");
        strings.Add("topcoinscollecteddisplayname8", "blank");
        strings.Add("topcoinscollected8", "blank");
        strings.Add("topcoinscollectedprize8", "blank");
        strings.Add("topcoinscollecteddisplayname9", "blank");
        strings.Add("topcoinscollected9", "blank");
        strings.Add("topcoinscollectedprize9", "blank");
        strings.Add("topcoinscollecteddisplayname10", "blank");
        strings.Add("topcoinscollected10", "blank");
        strings.Add("topcoinscollectedprize10", "blank");
        // The value key reads "toplevelincreaselevel" plus the rank, for example
        // "toplevelincreaselevel2" for rank 2.
        strings.Add("toplevelincreasedisplayname1", "blank");
        strings.Add("toplevelincreaselevel1", "blank");
        strings.Add("toplevelincreaseprize1", "blank");
        strings.Add("toplevelincreasedisplayname2", "blank");
        strings.Add("toplevelincreaselevel2", "blank");
        strings.Add("toplevelincreaseprize2", "blank");
        strings.Add("toplevelincreasedisplayname3", "blank");
        strings.Add("toplevelincreaselevel3", "blank");
        strings.Add("toplevelincreaseprize3", "blank");
        strings.Add("toplevelincreasedisplayname4", "blank");
        strings.Add("toplevelincreaselevel4", "blank");
        strings.Add("toplevelincreaseprize4", "blank");
        strings.Add("toplevelincreasedisplayname5", "blank");
        strings.Add("toplevelincreaselevel5", "blank");
        strings.Add("toplevelincreaseprize5", "blank");
        strings.Add("toplevelincreasedisplayname6", "blank");
        strings.Add("toplevelincreaselevel6", "blank");
        strings.Add("toplevelincreaseprize6", "blank");
        strings.Add("toplevelincreasedisplayname7", "blank");
        strings.Add("toplevelincreaselevel7", "blank");
        strings.Add("toplevelincreaseprize7", "blank");
        strings.Add("toplevelincreasedisplayname8", "blank");
        strings.Add("toplevelincreaselevel8", "blank");
        strings.Add("toplevelincreaseprize8", "blank");
        strings.Add("toplevelincreasedisplayname9", "blank");
        strings.Add("toplevelincreaselevel9", "blank");
        strings.Add("toplevelincreaseprize9", "blank");
        strings.Add("toplevelincreasedisplayname10", "blank");
        strings.Add("toplevelincreaselevel10", "blank");
        strings.Add("toplevelincreaseprize10", "blank");
        // The score board's value keys run from "topscore1" to "topscore10" and are distinct from
        // the single "score" key at the top of the table.
        strings.Add("topscoredisplayname1", "blank");
        strings.Add("topscore1", "blank");
        strings.Add("topscoreprize1", "blank");
        strings.Add("topscoredisplayname2", "blank");
        strings.Add("topscore2", "blank");
        strings.Add("topscoreprize2", "blank");
        strings.Add("topscoredisplayname3", "blank");
        strings.Add("topscore3", "blank");
        strings.Add("topscoreprize3", "blank");
        strings.Add("topscoredisplayname4", "blank");
        strings.Add("topscore4", "blank");
        strings.Add("topscoreprize4", "blank");
        strings.Add("topscoredisplayname5", "blank");
        strings.Add("topscore5", "blank");
        strings.Add("topscoreprize5", "blank");
        strings.Add("topscoredisplayname6", "blank");
        strings.Add("topscore6", "blank");
        strings.Add("topscoreprize6", "blank");
        strings.Add("topscoredisplayname7", "blank");
        strings.Add("topscore7", "blank");
        strings.Add("topscoreprize7", "blank");
        strings.Add("topscoredisplayname8", "blank");
        strings.Add("topscore8", "blank");
        strings.Add("topscoreprize8", "blank");
        strings.Add("topscoredisplayname9", "blank");
        strings.Add("topscore9", "blank");
        strings.Add("topscoreprize9", "blank");
        strings.Add("topscoredisplayname10", "blank");
        strings.Add("topscore10", "blank");
        // After this last Add every name above exists, so lookups by these exact names succeed
        // until Library runs again and replaces the dictionary.
        strings.Add("topscoreprize10", "blank");
    }
}
