/*
 * Handles a UI drop onto an equipment slot by swapping the dragged inventory item with whatever
 * the slot holds, all inside the string table of the "Main Library" object's TheLibrary component.
 * The drop zone's own GameObject name selects the slot, and the dragged object's name selects the
 * inventory entry. Both names become key prefixes for the same set of fields: type, value, rarity
 * and five stat/value pairs. After the swap, the slot and the inventory object are redrawn from
 * the table, and the change is posted to a server with the player's email from SceneDataShare. A
 * coroutine then reads the reply, stores equipment totals and final stats in the table, and either
 * refreshes the bonus labels or returns to the title screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// Goes on each equipment slot object; Unity calls OnDrop through IDropHandler when a dragged UI
/// object is released over it. The code reacts only to the slot names Helm, Chest, Legs, Shield,
/// Ring, Belt, Boots and Weapon.
/// </summary>
public class EquipmentDropZone : MonoBehaviour, IDropHandler
{
    /// <summary>
    /// Lowercase key prefix of the target slot, set in OnDrop and also sent to the server as the
    /// "slot" field; it keeps its value from one drop to the next.
    /// </summary>
    private string slot;
    /// <summary>
    /// Reply from the equip request, split on ';'; logchange reads only element 0.
    /// </summary>
    private string[] playerDetails;
    /// <summary>
    /// Flag used as 0 when the item fits the slot and 1 when it does not.
    /// </summary>
    double wrongitem;

    /// <summary>
    /// Runs when a dragged item is released over this slot. The item's fields are read under keys
    /// built from its name and checked against the slot. They are then swapped through a set of
    /// "holder" keys, and the UI for both ends is rebuilt before the server call starts.
    /// </summary>
    public void OnDrop(PointerEventData eventData)
    {
        // The dragged object's name is the key prefix for all its fields, e.g. a drag of "inv3"
        // reads "inv3type", "inv3stat1", "inv3value1" and so on. The same name is used later to
        // find the object again and is sent to the server as the "inventory" field.
        string itemname = eventData.pointerDrag.name;
        string itemtype = itemname + "type";
        string itemvalue = itemname + "itemvalue";
        string itemrare = itemname + "itemrare";
        string itemstat1 = itemname + "stat1";
        string itemvalue1 = itemname + "value1";
        string itemstat2 = itemname + "stat2";
        string itemvalue2 = itemname + "value2";
        string itemstat3 = itemname + "stat3";
        string itemvalue3 = itemname + "value3";
        string itemstat4 = itemname + "stat4";
        string itemvalue4 = itemname + "value4";
        string itemstat5 = itemname + "stat5";
        string itemvalue5 = itemname + "value5";

        // The item's type string decides whether it may go in this slot; the lookup happens before
        // any slot check, so it runs on every drop.
        string itemselected = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemtype];

        // The drop zone's own name decides which slot is targeted, and it is reused below to find
        // the slot object in the scene.
        string slotselected = gameObject.name;

        // Cleared on every drop so a rejection from an earlier drop does not carry over.
        wrongitem = 0;

        // Each of the seven armor blocks follows one pattern: the slot name picks the lowercase
        // prefix, and the item type must equal the slot name exactly, so a "Helm" item dropped on
        // "Chest" sets the flag to 1.
        if (slotselected == "Helm")
        {
            slot = "helm";
            if (itemselected != "Helm")
            {
                wrongitem = 1;
            }
        }

        if (slotselected == "Chest")
        {
            slot = "chest";
            if (itemselected != "Chest")
            {
                wrongitem = 1;
            }
        }

        if (slotselected == "Legs")
        {
            slot = "legs";
            if (itemselected != "Legs")
            {
                wrongitem = 1;
            }
        }

        if (slotselected == "Shield")
        {
            slot = "shield";
            if (itemselected != "Shield")
            {
                wrongitem = 1;
            }
        }

        if (slotselected == "Ring")
        {
            slot = "ring";
            if (itemselected != "Ring")
            {
                wrongitem = 1;
            }
        }

        if (slotselected == "Belt")
        {
            slot = "belt";
            if (itemselected != "Belt")
            {
                wrongitem = 1;
            }
        }

        if (slotselected == "Boots")
        {
            slot = "boots";
            if (itemselected != "Boots")
            {
                wrongitem = 1;
            }
        }

        // The weapon slot is the one slot that accepts several types: Axe, Sword or Staff pass,
        // and any other type is rejected.
        if (slotselected == "Weapon")
        {
            slot = "weapon";
            if (itemselected == "Axe" || itemselected == "Sword" || itemselected == "Staff")
            {
                wrongitem = 0;
            }
            else
            {
                wrongitem = 1;
            }
        }

        // Only an accepted item changes the table, the UI or the server; otherwise the drop is
        // just logged and nothing moves.
        if (wrongitem == 0)
        {

            // Keys of the equipped item, built the same way as the item keys but from the slot
            // prefix, e.g. slot "helm" gives "helmtype", "helmstat1", "helmvalue1".
            string equiptype = slot + "type";
            string equipitemvalue = slot + "itemvalue";
            string equiprare = slot + "itemrare";
            string equipitemstat1 = slot + "stat1";
            string equipitemvalue1 = slot + "value1";
            string equipitemstat2 = slot + "stat2";
            string equipitemvalue2 = slot + "value2";
            string equipitemstat3 = slot + "stat3";
            string equipitemvalue3 = slot + "value3";
            string equipitemstat4 = slot + "stat4";
            string equipitemvalue4 = slot + "value4";
            string equipitemstat5 = slot + "stat5";
            string equipitemvalue5 = slot + "value5";

            //stores current equip for swap
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["holdertype"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equiptype];
            // The holder copy that starts one line up must finish before the equipped keys are
            // overwritten below. Without it, the old item would be lost and the inventory would
            // get back a copy of the new one. The holder keys live in the shared table and are
            // overwritten on every accepted drop.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["holdervalue"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemvalue];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["holderrare"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equiprare];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["holderstat1"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemstat1];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["holdervalue1"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemvalue1];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["holderstat2"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemstat2];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["holdervalue2"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemvalue2];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["holderstat3"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemstat3];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["holdervalue3"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemvalue3];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["holderstat4"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemstat4];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["holdervalue4"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemvalue4];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["holderstat5"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemstat5];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["holdervalue5"] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemvalue5];

            //Swaps item from inventory to equip
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equiptype] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemtype];
            // Second step of the three-way swap: the slot keys take the dragged item's fields,
            // e.g. "helmtype" now holds the value read from "inv3type".
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemvalue] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemvalue];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equiprare] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemrare];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemstat1] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemstat1];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemvalue1] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemvalue1];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemstat2] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemstat2];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemvalue2] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemvalue2];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemstat3] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemstat3];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemvalue3] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemvalue3];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemstat4] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemstat4];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemvalue4] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemvalue4];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemstat5] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemstat5];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemvalue5] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemvalue5];

            //Equips old item into inventory
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemtype] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["holdertype"];
            // Third step: the inventory keys get the saved old equipment, so the dragged entry now
            // describes what used to be in the slot. Whatever values the slot held, blank ones
            // included, are copied as they are.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemvalue] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["holdervalue"];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemrare] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["holderrare"];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemstat1] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["holderstat1"];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemvalue1] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["holdervalue1"];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemstat2] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["holderstat2"];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemvalue2] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["holdervalue2"];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemstat3] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["holderstat3"];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemvalue3] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["holdervalue3"];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemstat4] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["holderstat4"];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemvalue4] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["holdervalue4"];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemstat5] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["holderstat5"];
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemvalue5] = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["holdervalue5"];

            //relocate slot equip image
            GameObject slothere = GameObject.Find(slotselected);
            string type = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equiptype];
            // The sprite name joins the type and rarity of the newly equipped item, e.g. type
            // "Helm" with rarity "2" loads "Images/Helm2" from a Resources folder.
            string resourcefile = type + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equiprare];
            // GetComponentsInChildren also returns components on the object itself, in hierarchy
            // order, so index 0 is the slot's own Image if it has one, otherwise its first child
            // Image.
            Image[] slotimages = slothere.GetComponentsInChildren<Image>();
            slotimages[0].sprite = Resources.Load<Sprite>("Images/" + resourcefile);

            //relocate slot equip stats
            Text[] slotstats = slothere.GetComponentsInChildren<Text>();
            // The ten Text components are filled in hierarchy order with alternating stat name and
            // value. The slot's layout must therefore keep five name/value pairs as its first ten
            // Text components.
            slotstats[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemstat1];
            slotstats[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemvalue1];
            slotstats[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemstat2];
            slotstats[3].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemvalue2];
            slotstats[4].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemstat3];
            slotstats[5].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemvalue3];
            slotstats[6].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemstat4];
            slotstats[7].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemvalue4];
            slotstats[8].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemstat5];
            slotstats[9].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[equipitemvalue5];

            //relocate inventory item image
            GameObject inventory = GameObject.Find(itemname);
            string inventorytype = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemtype];
            // Same sprite naming as for the slot, built from the fields the inventory entry now
            // holds.
            string resourcefileinv = inventorytype + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemrare];
            Image[] inventoryimages = inventory.GetComponentsInChildren<Image>();
            inventoryimages[0].sprite = Resources.Load<Sprite>("Images/" + resourcefileinv);


            //relocate inventory item stats
            Text[] inventorystats = inventory.GetComponentsInChildren<Text>();
            // Same layout rule as the slot: Texts 0 to 9 take stat1, value1 through stat5, value5
            // of the inventory entry.
            inventorystats[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemstat1];
            inventorystats[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemvalue1];
            inventorystats[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemstat2];
            inventorystats[3].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemvalue2];
            inventorystats[4].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemstat3];
            inventorystats[5].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemvalue3];
            inventorystats[6].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemstat4];
            inventorystats[7].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemvalue4];
            inventorystats[8].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemstat5];
            inventorystats[9].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemvalue5];

            //report equip change to server
            WWWForm form = new WWWForm();
            form.AddField("UserEmail", SceneDataShare.userDataEmail);
            form.AddField("inventory", itemname);
            form.AddField("slot", slot);

            //post variables to php file
            string URL = "https://game-server.example/unitymmequip.php";

            // WWW starts the POST at once, and logchange waits for it. The table and both UI ends
            // above are therefore already updated before any reply arrives.
            WWW www = new WWW(URL, form);
            // The coroutine runs on this component, so it stops if this object is deactivated or
            // destroyed before the reply comes.
            StartCoroutine(logchange(www));
        }
        else
        {
            Debug.Log("wrong item");
        }
        
    }

    /// <summary>
    /// Waits for the equip request, then copies the equipment totals from the reply into the table.
    /// It works out final stats as base plus equipment, and either shows the bonuses or returns to
    /// the title screen.
    /// </summary>
    IEnumerator logchange(WWW z)
    {
        // Yielding a WWW suspends the coroutine until the download has finished.
        yield return z;

        // Only a reply without an error is parsed; an error goes to the else branch below.
        if (z.error == null)
        {
            // Only the first ';' piece is used. Inside it, fields look like "name:value" separated
            // by '|', which is how GetDataValue cuts them.
            playerDetails = z.text.Split(';');

            // Each total is stored as the raw string from the reply; the totals are parsed to
            // numbers only further down.
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalstrength"] = GetDataValue(playerDetails[0], "totalstrength:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totaldexterity"] = GetDataValue(playerDetails[0], "totaldexterity:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalintellect"] = GetDataValue(playerDetails[0], "totalintellect:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalfocus"] = GetDataValue(playerDetails[0], "totalfocus:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalstamina"] = GetDataValue(playerDetails[0], "totalstamina:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalagility"] = GetDataValue(playerDetails[0], "totalagility:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalregen"] = GetDataValue(playerDetails[0], "totalregen:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalarmor"] = GetDataValue(playerDetails[0], "totalarmor:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalresistance"] = GetDataValue(playerDetails[0], "totalresistance:");
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalattributes"] = GetDataValue(playerDetails[0], "totalattributes:");

            // The final value is base stat plus equipment total, e.g. "strength" "10" and
            // "totalstrength" "4" store "finalstrength" as "14". double.Parse uses the current
            // culture, so the stored strings must be in its number format. Attributes have a total
            // but no final stat.
            double tpstr = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["strength"]) + double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalstrength"]);
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalstrength"] = tpstr.ToString();

            double tpdex = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["dexterity"]) + double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totaldexterity"]);
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finaldexterity"] = tpdex.ToString();

            double tpint = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["intellect"]) + double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalintellect"]);
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalintellect"] = tpint.ToString();

            double tpfoc = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["focus"]) + double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalfocus"]);
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalfocus"] = tpfoc.ToString();

            double tpsta = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["stamina"]) + double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalstamina"]);
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalstamina"] = tpsta.ToString();

            double tpreg = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["regen"]) + double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalregen"]);
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalregen"] = tpreg.ToString();

            double tpagi = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["agility"]) + double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalagility"]);
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalagility"] = tpagi.ToString();

            double tparm = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["armor"]) + double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalarmor"]);
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalarmor"] = tparm.ToString();

            double tpres = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["resistance"]) + double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalresistance"]);
            GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["finalresistance"] = tpres.ToString();

            // The maintenance flag is read after the stats are stored, so those table writes still
            // happen when the player is sent away.
            double maintenance = double.Parse(GetDataValue(playerDetails[0], "maintenance:"));

            // A value of exactly 1 loads the title screen and skips the label refresh; any other
            // number continues.
            if (maintenance == 1)
            {
                SceneManager.LoadScene("Titlescreen");
            }
            else
            {

                // Each bonus label below follows one pattern: a positive total is shown with a
                // plus sign, e.g. 5 becomes "+5", while zero or a negative total clears the label.
                double equipstr = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalstrength"]);

                if (equipstr > 0)
                {
                    GameObject slothere = GameObject.Find("equippedStrength");
                    Text playerstats = slothere.GetComponentInChildren<Text>();
                    playerstats.text = "+" + equipstr;
                }
                else
                {
                    GameObject slothere = GameObject.Find("equippedStrength");
                    Text playerstats = slothere.GetComponentInChildren<Text>();
                    playerstats.text = string.Empty;
                }

                // Labels are found by fixed scene names such as "equippedDexterity"; the first
                // Text on that object or its children gets the bonus.
                double equipdex = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totaldexterity"]);

                if (equipdex > 0)
                {
                    GameObject slothere = GameObject.Find("equippedDexterity");
                    Text playerstats = slothere.GetComponentInChildren<Text>();
                    playerstats.text = "+" + equipdex;
                }
                else
                {
                    GameObject slothere = GameObject.Find("equippedDexterity");
                    Text playerstats = slothere.GetComponentInChildren<Text>();
                    playerstats.text = string.Empty;
                }

                double equipint = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalintellect"]);

                if (equipint > 0)
                {
                    GameObject slothere = GameObject.Find("equippedIntellect");
                    Text playerstats = slothere.GetComponentInChildren<Text>();
                    playerstats.text = "+" + equipint;
                }
                else
                {
                    GameObject slothere = GameObject.Find("equippedIntellect");
                    Text playerstats = slothere.GetComponentInChildren<Text>();
                    playerstats.text = string.Empty;
                }

                double equipfoc = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalfocus"]);

                if (equipfoc > 0)
                {
                    GameObject slothere = GameObject.Find("equippedFocus");
                    Text playerstats = slothere.GetComponentInChildren<Text>();
                    playerstats.text = "+" + equipfoc;
                }
                else
                {
                    GameObject slothere = GameObject.Find("equippedFocus");
                    Text playerstats = slothere.GetComponentInChildren<Text>();
                    playerstats.text = string.Empty;
                }

                double equipsta = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalstamina"]);

                if (equipsta > 0)
                {
                    GameObject slothere = GameObject.Find("equippedStamina");
                    Text playerstats = slothere.GetComponentInChildren<Text>();
                    playerstats.text = "+" + equipsta;
                }
                else
                {
                    GameObject slothere = GameObject.Find("equippedStamina");
                    Text playerstats = slothere.GetComponentInChildren<Text>();
                    playerstats.text = string.Empty;
                }

                // Regen, agility, armor and resistance repeat the same rule, each with its own
                // total and label.
                double equipreg = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalregen"]);

                if (equipreg > 0)
                {
                    GameObject slothere = GameObject.Find("equippedRegen");
                    Text playerstats = slothere.GetComponentInChildren<Text>();
                    playerstats.text = "+" + equipreg;
                }
                else
                {
                    GameObject slothere = GameObject.Find("equippedRegen");
                    Text playerstats = slothere.GetComponentInChildren<Text>();
                    playerstats.text = string.Empty;
                }

                double equipagi = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalagility"]);

                if (equipagi > 0)
                {
                    GameObject slothere = GameObject.Find("equippedAgility");
                    Text playerstats = slothere.GetComponentInChildren<Text>();
                    playerstats.text = "+" + equipagi;
                }
                else
                {
                    GameObject slothere = GameObject.Find("equippedAgility");
                    Text playerstats = slothere.GetComponentInChildren<Text>();
                    playerstats.text = string.Empty;
                }

                double equiparm = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalarmor"]);

                if (equiparm > 0)
                {
                    GameObject slothere = GameObject.Find("equippedArmor");
                    Text playerstats = slothere.GetComponentInChildren<Text>();
                    playerstats.text = "+" + equiparm;
                }
                else
                {
                    GameObject slothere = GameObject.Find("equippedArmor");
                    Text playerstats = slothere.GetComponentInChildren<Text>();
                    playerstats.text = string.Empty;
                }

                double equipres = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalresistance"]);

                if (equipres > 0)
                {
                    GameObject slothere = GameObject.Find("equippedResistance");
                    Text playerstats = slothere.GetComponentInChildren<Text>();
                    playerstats.text = "+" + equipres;
                }
                else
                {
                    GameObject slothere = GameObject.Find("equippedResistance");
                    Text playerstats = slothere.GetComponentInChildren<Text>();
                    playerstats.text = string.Empty;
                }

                // The attributes total gets a label like the others even though no final value is
                // computed for it.
                double equipatt = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["totalattributes"]);

                if (equipatt > 0)
                {
                    GameObject slothere = GameObject.Find("equippedAttributes");
                    Text playerstats = slothere.GetComponentInChildren<Text>();
                    playerstats.text = "+" + equipatt;
                }
                else
                {
                    GameObject slothere = GameObject.Find("equippedAttributes");
                    Text playerstats = slothere.GetComponentInChildren<Text>();
                    playerstats.text = string.Empty;
                }
            }
        }
        else
        {
            // A failed request also loads the title screen, but unlike maintenance, no table
            // values are written first.
            SceneManager.LoadScene("Titlescreen");
        }
    }

    /// <summary>
    /// Returns the text after the first match of index in data, cut at the next '|'. E.g. data
    /// "totalstrength:12|totaldexterity:3" with index "totalstrength:" gives IndexOf 0 and start
    /// 14, leaving "12|totaldexterity:3", which is cut to "12". The last field needs no trailing
    /// '|'.
    /// </summary>
    private string GetDataValue(string data, string index)
    {
        // The start is the key's position plus its length, so the value begins right after the
        // colon that ends each key.
        string value = data.Substring(data.IndexOf(index) + index.Length);

        // Without a '|', the whole remainder is the value.
        if (value.Contains("|")) value = value.Remove(value.IndexOf("|"));

        return value;
    }

    public void Dropped()
    {

    }
}
