/*
 * Handles several main-menu actions for the player: applying a level-up reply, listing available
 * fights, rewarded adverts, renaming the character, and drawing and toggling equipment slots. Each
 * request builds a WWWForm keyed by SceneDataShare.userDataEmail, posts it, and passes the WWW to
 * a coroutine that yields until the reply arrives. The shared state is the strings map on the
 * TheLibrary component of the "Main Library" object. Each handler writes that map first and then
 * copies the value into every Text that shows it, such as the three coin labels and the three
 * level labels. Any network error sends the player back to the "Titlescreen" scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public partial class MainMenu : MonoBehaviour {
/// <summary>
/// Coroutine that takes a request started elsewhere and runs only when the server replies exactly
/// "levelisago". Any other error-free reply leaves all state unchanged.
/// </summary>
IEnumerator upgradeLevel(WWW w) // this function will increase the level of the player
{
yield return w;
if (w.error == null)
{
// Order matters here: the cost is computed from the current level field before level is reassigned
// further down, so the deduction charges the level being left, not the new one.
if (w.text == "levelisago") // if the level up was successful, update the library, set the character values, check to enable tsl button and check on availability of further upgrades
{
double coinsspent = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"]);
// Cost is floor(level*((level-1)*(1/level+0.5))+5), using double division. For level 5:
// (4)*(0.2+0.5)=2.8, times 5 is 14, plus 5 gives 19. Level 1 always costs 5 because the (level-1)
// factor is zero.
coinsforupgrade = System.Math.Floor(((level)*(((level-1)*((1/level)+.5))))+5);
// The new balance goes into the library first, and the three coin labels (main, shop, arena) are
// then filled from that stored string so they all match it.
coinsspent = coinsspent-coinsforupgrade;
GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"] = coinsspent.ToString();
Text gamecoins = Coins.GetComponentInChildren<Text>();
gamecoins.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"];
Text Gold = CoinsInShop.GetComponentInChildren<Text>();
Gold.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"];
Text ArenaGold = CoinsInArena.GetComponentInChildren<Text>();
ArenaGold.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"];
// The new level is read back from the library string and incremented, rather than from the level
// field, and the result is written to the library and to all three level labels.
level = (double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level"])) + 1;
GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level"] = level.ToString();
Text gamelevel = Level.GetComponentInChildren<Text>();
gamelevel.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level"];
Text gamelevel2 = Levelarena.GetComponentInChildren<Text>();
gamelevel2.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level"];
Text gamelevel3 = Levelranked.GetComponentInChildren<Text>();
gamelevel3.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level"];
// Each level-up grants three attribute points on top of any left unspent.
pointsleft = pointsleft+3;
Text points = PointsLeft.GetComponentInChildren<Text>();
points.text = pointsleft.ToString();
// Recomputed with the new level so the label shows the price of the next upgrade. At level 10, for
// example: 9*(0.1+0.5)=5.4, times 10 is 54, plus 5 gives 59.
coinsforupgrade = System.Math.Floor(((level)*(((level-1)*((1/level)+.5))))+5);
Text coinschange = CoinsNeeded.GetComponentInChildren<Text>();
coinschange.text = coinsforupgrade.ToString();
// From level 10 on, the claim button is turned on. It is then turned off again with "Already
// Claimed" if the library's "tsl" value parses to 1, so both checks must run in this order.
if (level >= 10)
{
TSL_Button.interactable = true;
Text tsl = TSL_Button.GetComponentInChildren<Text>();
tsl.text = "Claim";
double tsl2 = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["tsl"]);
if (tsl2 == 1)
{
TSL_Button.interactable = false;
tsl = TSL_Button.GetComponentInChildren<Text>();
tsl.text = "Already Claimed";
}
}
// With points to spend, the image and button are shown on each of the nine attribute upgrade
// arrows, found by object name. Each of those objects must exist in the scene, or Find returns
// null and the following line fails.
if (pointsleft > 0)
{
GameObject arrow1 = GameObject.Find("UpgradeStrength");
Image image = arrow1.GetComponentInChildren<Image>();
image.enabled = true;
Button button = arrow1.GetComponentInChildren<Button>();
button.enabled = true;
GameObject arrow2 = GameObject.Find("UpgradeDexterity");
Image image2 = arrow2.GetComponentInChildren<Image>();
image2.enabled = true;
Button button2 = arrow2.GetComponentInChildren<Button>();
button2.enabled = true;
GameObject arrow3 = GameObject.Find("UpgradeIntellect");
Image image3 = arrow3.GetComponentInChildren<Image>();
image3.enabled = true;
Button button3 = arrow3.GetComponentInChildren<Button>();
button3.enabled = true;
GameObject arrow4 = GameObject.Find("UpgradeFocus");
Image image4 = arrow4.GetComponentInChildren<Image>();
image4.enabled = true;
Button button4 = arrow4.GetComponentInChildren<Button>();
button4.enabled = true;
GameObject arrow5 = GameObject.Find("UpgradeStamina");
Image image5 = arrow5.GetComponentInChildren<Image>();
image5.enabled = true;
Button button5 = arrow5.GetComponentInChildren<Button>();
button5.enabled = true;
GameObject arrow6 = GameObject.Find("UpgradeRegen");
Image image6 = arrow6.GetComponentInChildren<Image>();
image6.enabled = true;
Button button6 = arrow6.GetComponentInChildren<Button>();
button6.enabled = true;
GameObject arrow7 = GameObject.Find("UpgradeAgility");
Image image7 = arrow7.GetComponentInChildren<Image>();
image7.enabled = true;
Button button7 = arrow7.GetComponentInChildren<Button>();
button7.enabled = true;
GameObject arrow8 = GameObject.Find("UpgradeArmor");
Image image8 = arrow8.GetComponentInChildren<Image>();
image8.enabled = true;
Button button8 = arrow8.GetComponentInChildren<Button>();
button8.enabled = true;
GameObject arrow9 = GameObject.Find("UpgradeResistance");
Image image9 = arrow9.GetComponentInChildren<Image>();
image9.enabled = true;
Button button9 = arrow9.GetComponentInChildren<Button>();
button9.enabled = true;
}
// Runs after every successful level-up so the arena page reflects the new coin total and level.
upgradeButtononArenaPage();
}
}
else
{
SceneManager.LoadScene("Titlescreen");
}
}

/// <summary>
/// Starts the fetch. getFights rebuilds the fight list and also refreshes the coin labels and the
/// advert buttons.
/// </summary>
public void fetchfights() // get all of the user's available fights from the database and attempt to show the remaining
{
WWWForm form = new WWWForm();
form.AddField("UserEmail", SceneDataShare.userDataEmail);
string url =  "https://game-server.example/unitymmgetfights.php";
WWW post = new WWW(url, form);
StartCoroutine(getFights(post));
}
/// <summary>
/// Coroutine that replaces the fight list with entries parsed from a reply. The reply holds records
/// split by ';', and each record is a set of "key:value" pairs split by '|'.
/// </summary>
IEnumerator getFights(WWW w)
{
yield return w;
if (w.error == null)
{
GameObject fightsViewport = GameObject.Find("AvailableFightsViewport");
int contCount = fightsViewport.transform.childCount;
// childCount is captured before the loop. Destroy only takes effect at the end of the frame, so
// GetChild(i) still finds every original child while the loop runs.
for(int i = 0; i < contCount;i++)
{
Transform child = fightsViewport.transform.GetChild(i);
Destroy(child.gameObject);
}
fightDetails = w.text.Split(';');
int numberoffights = fightDetails.Length;
string[] targetsid = new string[numberoffights];
string[] targetsdisplayname = new string[numberoffights];
string[] targetsnpcname = new string[numberoffights];
string[] targetslevel = new string[numberoffights];
string[] targetsrare = new string[numberoffights];
string[] targetscoins = new string[numberoffights];
string[] targetsname = new string[numberoffights];
string[] playercoins = new string[numberoffights];
// The loop stops one short of the split length, so the text after the last ';' is never parsed. A
// reply with no ';' creates no entries and leaves the stored coin value as it was.
for (int i = 0;i<numberoffights-1;i++)
{
targetsid[i] = GetDataValue (fightDetails[i],"targets_id:");
targetsdisplayname[i] = GetDataValue (fightDetails[i],"targets_displayname:");
targetsnpcname[i] = GetDataValue (fightDetails[i],"targets_npcname:");
targetslevel[i] = GetDataValue (fightDetails[i],"targets_level:");
targetsrare[i] = GetDataValue (fightDetails[i],"targets_rare:");
targetscoins[i] = GetDataValue (fightDetails[i],"targets_coins:");
playercoins[i] = GetDataValue (fightDetails[i],"players_coins:");
// targets_rare must parse as a number, or double.Parse throws and the coroutine stops partway
// through the list.
double rareornot = double.Parse(targetsrare[i]);
// The shown name joins the display name and the NPC name directly, with no separator.
targetsname[i] = targetsdisplayname[i]+targetsnpcname[i];
// Each entry is a fresh copy of the "AvailableFight" resource, named by its row index. The Text
// children are filled by position: 0 level, 1 and 5 name, 2 coins, 4 id. Child 6 is shown only
// when the rare value is above zero, and child 3 is left alone.
GameObject availablefight = Instantiate(Resources.Load("AvailableFight")) as GameObject;
availablefight.name = i.ToString();
Text[] stats = availablefight.GetComponentsInChildren<Text>();
stats[0].text = targetslevel[i];
if (rareornot > 0)
{
stats[6].enabled = true;
}
else
{
stats[6].enabled = false;
}
stats[1].text = targetsname[i]; 
stats[2].text = targetscoins[i];
stats[4].text = targetsid[i];
stats[5].text = targetsname[i];
availablefight.transform.SetParent(fightsViewport.transform);
// The scale is reset to 1 after re-parenting so the entry is not resized by the viewport's
// transform.
availablefight.transform.localScale= new Vector3(1f, 1f, 1f);
// Every record carries the player's coins, so the library ends up holding the value from the last
// parsed record.
GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"] = playercoins[i];
}
Text gamecoins = Coins.GetComponentInChildren<Text>();
gamecoins.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"];
Text Gold = CoinsInShop.GetComponentInChildren<Text>();
Gold.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"];
Text ArenaGold = CoinsInArena.GetComponentInChildren<Text>();
ArenaGold.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"];
upgradeButtononArenaPage();
Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", true);
// The rewarded-video buttons are enabled only if an advert is ready to show. Otherwise the extra
// text is shown and the buttons are disabled.
if(Advertisement.IsReady("rewardedVideo")){
rewardedVideo2text.enabled = false;
rewardedVideo.interactable = true;
rewardedVideo2.interactable = true;
}
else
{
rewardedVideo2text.enabled = true;
rewardedVideo.interactable = false;
rewardedVideo2.interactable = false;
}
}
else
{
SceneManager.LoadScene("Titlescreen");
}
}
/// <summary>
/// Returns the text after the first match of the key, cut at the next '|'. For
/// "targets_id:7|targets_level:3", the key "targets_level:" gives "3" and the key "targets_id:"
/// gives "7". If the key is absent, IndexOf returns -1 and the substring starts at key length minus
/// one.
/// </summary>
private string GetDataValue(string data, string index)
{
    string value = data.Substring(data.IndexOf(index)+index.Length);
    if (value.Contains("|"))
    {
      value = value.Remove(value.IndexOf("|"));
    }
    return value;
  }
/// <summary>
/// All three advert buttons are disabled before the advert plays, so it cannot be started twice.
/// HandleShowResult or videoWatched turns them back on once the result is known.
/// </summary>
public void watchadvert()
{
      rewardedVideo.interactable = false;
      rewardedVideo2.interactable = false;
      rewardedVideo3.interactable = false;
  var options = new ShowOptions { resultCallback = HandleShowResult };
  Advertisement.Show("rewardedVideo", options);
}
  /// <summary>
  /// Posts the same watched-video request that HandleShowResult sends when an advert finishes.
  /// </summary>
  void videoCompleted()
  {
    WWWForm form = new WWWForm();
    form.AddField("UserEmail", SceneDataShare.userDataEmail);
    string url =  "https://game-server.example/unitymmvideowatched.php";

    WWW post = new WWW(url, form);
    StartCoroutine(videoWatched(post));
  }
  /// <summary>
  /// Only a finished advert sends the reward request. A skipped or failed advert just sets the
  /// three buttons and the helper text again based on whether another advert is ready.
  /// </summary>
  void HandleShowResult (ShowResult result)
  {
    if (result == ShowResult.Finished) {
WWWForm form = new WWWForm();
form.AddField("UserEmail", SceneDataShare.userDataEmail);
string url =  "https://game-server.example/unitymmvideowatched.php";
WWW post = new WWW(url, form);
StartCoroutine(videoWatched(post));
    }
    else if (result == ShowResult.Skipped) {
if(Advertisement.IsReady("rewardedVideo")){
rewardedVideo2text.enabled = false;
rewardedVideo.interactable = true;
rewardedVideo2.interactable = true;
rewardedVideo3.interactable = true;
}
else
{
rewardedVideo2text.enabled = true;
rewardedVideo.interactable = false;
rewardedVideo2.interactable = false;
rewardedVideo3.interactable = false;
}
    }
    else if (result == ShowResult.Failed) {
if(Advertisement.IsReady("rewardedVideo")){
rewardedVideo2text.enabled = false;
rewardedVideo.interactable = true;
rewardedVideo2.interactable = true;
rewardedVideo3.interactable = true;
}
else
{
rewardedVideo2text.enabled = true;
rewardedVideo.interactable = false;
rewardedVideo2.interactable = false;
rewardedVideo3.interactable = false;
}
    }
  }
/// <summary>
/// Adds 10 energy once the server accepts the watched video. The new total goes into the library
/// and both energy labels.
/// </summary>
IEnumerator videoWatched(WWW w)
{
yield return w;
if (w.error == null)
{
double energy = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["energy"]);
energy = energy + 10;
GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["energy"] = energy.ToString();
Text gameenergy = Energy.GetComponentInChildren<Text>();
gameenergy.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["energy"];
Text gameenergy2 = Energyranked.GetComponentInChildren<Text>();
gameenergy2.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["energy"];
// Both branches hide the no-energy canvas; only the button states depend on whether another advert
// is ready.
if(Advertisement.IsReady("rewardedVideo")){
rewardedVideo2text.enabled = false;
rewardedVideo.interactable = true;
rewardedVideo2.interactable = true;
rewardedVideo3.interactable = true;
Canvas_noenergy.enabled = false;
}
else
{
rewardedVideo2text.enabled = true;
rewardedVideo.interactable = false;
rewardedVideo2.interactable = false;
rewardedVideo3.interactable = false;
Canvas_noenergy.enabled = false;
}
}
else
{
SceneManager.LoadScene("Titlescreen");
}
}
/// <summary>
/// Only opens the rename panel; nothing is sent until SubmitNewName is called.
/// </summary>
public void ChangeName() // enables name change canvas
{
Canvas_ChangeName.enabled = true;
}
public void SubmitNewName() // collects all information for name change and sends to function
{
// The new name is sent exactly as typed, with no trimming or length check.
string name_new = NewCharacterName.GetComponent<InputField>().text;
WWWForm form = new WWWForm();
form.AddField("UserEmail", SceneDataShare.userDataEmail);
form.AddField("NewName", name_new);
string url =  "https://game-server.example/unitymmchangename.php";
WWW post = new WWW(url, form);
StartCoroutine(nameChange(post));

}
public void CancelNewName() // disables name change canvas
{
Canvas_ChangeName.enabled = false;
}
/// <summary>
/// Coroutine that only treats the exact reply "Name Updated" as success. Any other error-free reply
/// is taken as a name clash.
/// </summary>
IEnumerator nameChange(WWW z)
{
yield return z;
if (z.error == null)
{
if (z.text == "Name Updated") // if the name change was successful, update the library, update the screen, disable canvas
{
// The input field is read again when the reply arrives, so editing it while the request is pending
// changes the name that is stored and shown.
string name_new = NewCharacterName.GetComponent<InputField>().text;
GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["displayname"] = name_new;
Text newName = CharacterName.GetComponentInChildren<Text>();
newName.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["displayname"];
Canvas_ChangeName.enabled = false;
}
else
{
// The message is written into the input field itself, replacing what the player typed, and the
// panel stays open.
NewCharacterName.GetComponent<InputField>().text = "Name Already Taken";
}
}
else
{
SceneManager.LoadScene("Titlescreen");
}
}
/// <summary>
/// Fills every slot object with its item's sprite and stat lines from the library. The two arrays
/// are parallel: index i of availableslots is drawn from the keys that start with itemslots[i], so
/// their lengths and order must stay in step.
/// </summary>
void showEquipment() // visually show current user's equipment
{
GameObject[] availableslots = { Inventory1, Inventory2, Inventory3, Inventory4, Inventory5, Inventory6, Inventory7, Inventory8, Inventory9, Inventory10, Inventory11, Inventory12, Helm, Chest, Legs, Shield, Ring, Belt, Boots, Weapon };
string[] itemslots = { "inventory1", "inventory2", "inventory3", "inventory4", "inventory5", "inventory6", "inventory7", "inventory8", "inventory9", "inventory10", "inventory11", "inventory12", "helm", "chest", "legs", "shield", "ring", "belt", "boots", "weapon" };
for (int i = 0; i < itemslots.Length; i++)
{
string itemslot = itemslots [i];
string itemslotname = itemslot+"itemvalue";
string itemslotvalue = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemslotname];
// An item value of "0" marks an empty slot. It loads "Images/" as the sprite and blanks all ten
// Text children, so each slot object needs at least ten of them.
if (itemslotvalue == "0")
{
GameObject displayed = availableslots[i];
Image[] emptyslot = displayed.GetComponentsInChildren<Image>();
emptyslot[0].sprite = Resources.Load <Sprite>("Images/"); 
Text[] emptynumbers = displayed.GetComponentsInChildren<Text>();
emptynumbers[0].text = string.Empty;
emptynumbers[1].text = string.Empty;
emptynumbers[2].text = string.Empty;
emptynumbers[3].text = string.Empty;
emptynumbers[4].text = string.Empty;
emptynumbers[5].text = string.Empty;
emptynumbers[6].text = string.Empty;
emptynumbers[7].text = string.Empty;
emptynumbers[8].text = string.Empty;
emptynumbers[9].text = string.Empty;
}
else
{
string itemrare = itemslot+"itemrare";
string stat1a = itemslot+"stat1";
string value1a = itemslot+"value1";
string stat2a = itemslot+"stat2";
string value2a = itemslot+"value2";
string stat3a = itemslot+"stat3";
string value3a = itemslot+"value3";
string stat4a = itemslot+"stat4";
string value4a = itemslot+"value4";
string stat5a = itemslot+"stat5";
string value5a = itemslot+"value5";
string typeofitem = itemslot+"type";
string typeofitem2 =GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[typeofitem];
// The sprite name is the item type followed by the rarity value. For example, type "A" with rarity
// "1" loads "Images/A1".
string imagename = typeofitem2 + GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemrare];
GameObject displayed = availableslots[i];
Image[] image = displayed.GetComponentsInChildren<Image>();
image[0].sprite = Resources.Load <Sprite>("Images/"+imagename);
// The ten texts alternate between stat name and stat value for the five stats: 0/1 is
// stat1/value1, and so on up to 8/9 for stat5/value5.
Text[] texts = displayed.GetComponentsInChildren<Text>();
texts[0].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[stat1a];
texts[1].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[value1a];
texts[2].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[stat2a];
texts[3].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[value2a];
texts[4].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[stat3a];
texts[5].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[value3a];
texts[6].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[stat4a];
texts[7].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[value4a];
texts[8].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[stat5a];
texts[9].text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[value5a];

}
}
}
/// <summary>
/// Every toggle below follows the same pattern. An empty slot (item value "0") forces its canvas
/// closed; otherwise each call flips the canvas between shown and hidden.
/// </summary>
public void toggleHelm() // show the stats of the helm if it isn't empty
{
    string itemslotname = "helmitemvalue";
    string itemslotvalue = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemslotname];
            if (itemslotvalue == "0")
            {
            Canvas_Helm.enabled = false;
            }
            else
            {
            if (Canvas_Helm.enabled == true)
            {
            Canvas_Helm.enabled = false;
            }
            else
            {
            Canvas_Helm.enabled = true;
            }
            }
}
/// <summary>
/// Reads "chestitemvalue"; only Canvas_Chest is affected, and other open item panels stay as they
/// are.
/// </summary>
public void toggleChest() // show the stats of the chest if it isn't empty
{
    string itemslotname = "chestitemvalue";
    string itemslotvalue = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemslotname];
            if (itemslotvalue == "0")
            {
            Canvas_Chest.enabled = false;
            }
            else
            {
            if (Canvas_Chest.enabled == true)
            {
            Canvas_Chest.enabled = false;
            }
            else
            {
            Canvas_Chest.enabled = true;
            }
            }
}
/// <summary>
/// Reads "legsitemvalue" and flips Canvas_Legs unless that slot is empty.
/// </summary>
public void toggleLegs() // show the stats of the legs if it isn't empty
{
    string itemslotname = "legsitemvalue";
    string itemslotvalue = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemslotname];
            if (itemslotvalue == "0")
            {
            Canvas_Legs.enabled = false;
            }
            else
            {
            if (Canvas_Legs.enabled == true)
            {
            Canvas_Legs.enabled = false;
            }
            else
            {
            Canvas_Legs.enabled = true;
            }
            }
}
/// <summary>
/// Reads "shielditemvalue" and flips Canvas_Shield unless that slot is empty.
/// </summary>
public void toggleShield() // show the stats of the shield if it isn't empty
{
    string itemslotname = "shielditemvalue";
    string itemslotvalue = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemslotname];
            if (itemslotvalue == "0")
            {
            Canvas_Shield.enabled = false;
            }
            else
            {
            if (Canvas_Shield.enabled == true)
            {
            Canvas_Shield.enabled = false;
            }
            else
            {
            Canvas_Shield.enabled = true;
            }
            }
}
/// <summary>
/// Reads "ringitemvalue" and flips Canvas_Ring unless that slot is empty.
/// </summary>
public void toggleRing() // show the stats of the ring if it isn't empty
{
    string itemslotname = "ringitemvalue";
    string itemslotvalue = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemslotname];
            if (itemslotvalue == "0")
            {
            Canvas_Ring.enabled = false;
            }
            else
            {
            if (Canvas_Ring.enabled == true)
            {
            Canvas_Ring.enabled = false;
            }
            else
            {
            Canvas_Ring.enabled = true;
            }
            }
}
/// <summary>
/// Reads "beltitemvalue" and flips Canvas_Belt unless that slot is empty.
/// </summary>
public void toggleBelt() // show the stats of the belt if it isn't empty
{
    string itemslotname = "beltitemvalue";
    string itemslotvalue = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemslotname];
            if (itemslotvalue == "0")
            {
            Canvas_Belt.enabled = false;
            }
            else
            {
            if (Canvas_Belt.enabled == true)
            {
            Canvas_Belt.enabled = false;
            }
            else
            {
            Canvas_Belt.enabled = true;
            }
            }
}
/// <summary>
/// Reads "bootsitemvalue" and flips Canvas_Boots unless that slot is empty.
/// </summary>
public void toggleBoots() // show the stats of the boots if it isn't empty
{
    string itemslotname = "bootsitemvalue";
    string itemslotvalue = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemslotname];
            if (itemslotvalue == "0")
            {
            Canvas_Boots.enabled = false;
            }
            else
            {
            if (Canvas_Boots.enabled == true)
            {
            Canvas_Boots.enabled = false;
            }
            else
            {
            Canvas_Boots.enabled = true;
            }
            }
}
/// <summary>
/// Reads "weaponitemvalue" and flips Canvas_Weapon unless that slot is empty.
/// </summary>
public void toggleWeapon() // show the stats of the weapon if it isn't empty
{
    string itemslotname = "weaponitemvalue";
    string itemslotvalue = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemslotname];
            if (itemslotvalue == "0")
            {
            Canvas_Weapon.enabled = false;
            }
            else
            {
            if (Canvas_Weapon.enabled == true)
            {
            Canvas_Weapon.enabled = false;
            }
            else
            {
            Canvas_Weapon.enabled = true;
            }
            }
}
/// <summary>
/// Inventory toggles use the same keys that showEquipment reads, so a slot drawn as empty cannot
/// open a stats panel.
/// </summary>
public void toggleInventory1() // show the stats of the inventory1 if it isn't empty
{
    string itemslotname = "inventory1itemvalue";
    string itemslotvalue = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemslotname];
            if (itemslotvalue == "0")
            {
            Canvas_Inventory1.enabled = false;
            }
            else
            {
            if (Canvas_Inventory1.enabled == true)
            {
            Canvas_Inventory1.enabled = false;
            }
            else
            {
            Canvas_Inventory1.enabled = true;
            }
            }
}
/// <summary>
/// Reads "inventory2itemvalue" and flips Canvas_Inventory2 unless that slot is empty.
/// </summary>
public void toggleInventory2() // show the stats of the inventory2 if it isn't empty
{
    string itemslotname = "inventory2itemvalue";
    string itemslotvalue = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemslotname];
            if (itemslotvalue == "0")
            {
            Canvas_Inventory2.enabled = false;
            }
            else
            {
            if (Canvas_Inventory2.enabled == true)
            {
            Canvas_Inventory2.enabled = false;
            }
            else
            {
            Canvas_Inventory2.enabled = true;
            }
            }
}
/// <summary>
/// Reads "inventory3itemvalue" and flips Canvas_Inventory3 unless that slot is empty.
/// </summary>
public void toggleInventory3() // show the stats of the inventory3 if it isn't empty
{
    string itemslotname = "inventory3itemvalue";
    string itemslotvalue = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemslotname];
            if (itemslotvalue == "0")
            {
            Canvas_Inventory3.enabled = false;
            }
            else
            {
            if (Canvas_Inventory3.enabled == true)
            {
            Canvas_Inventory3.enabled = false;
            }
            else
            {
            Canvas_Inventory3.enabled = true;
            }
            }
}
/// <summary>
/// Reads "inventory4itemvalue" and flips Canvas_Inventory4 unless that slot is empty.
/// </summary>
public void toggleInventory4() // show the stats of the inventory4 if it isn't empty
{
    string itemslotname = "inventory4itemvalue";
    string itemslotvalue = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemslotname];
            if (itemslotvalue == "0")
            {
            Canvas_Inventory4.enabled = false;
            }
            else
            {
            if (Canvas_Inventory4.enabled == true)
            {
            Canvas_Inventory4.enabled = false;
            }
            else
            {
            Canvas_Inventory4.enabled = true;
            }
            }
}
/// <summary>
/// Reads "inventory5itemvalue" and flips Canvas_Inventory5 unless that slot is empty.
/// </summary>
public void toggleInventory5() // show the stats of the inventory5 if it isn't empty
{
    string itemslotname = "inventory5itemvalue";
    string itemslotvalue = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemslotname];
            if (itemslotvalue == "0")
            {
            Canvas_Inventory5.enabled = false;
            }
            else
            {
            if (Canvas_Inventory5.enabled == true)
            {
            Canvas_Inventory5.enabled = false;
            }
            else
            {
            Canvas_Inventory5.enabled = true;
            }
            }
}
/// <summary>
/// Reads "inventory6itemvalue" and flips Canvas_Inventory6 unless that slot is empty.
/// </summary>
public void toggleInventory6() // show the stats of the inventory6 if it isn't empty
{
    string itemslotname = "inventory6itemvalue";
    string itemslotvalue = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemslotname];
            if (itemslotvalue == "0")
            {
            Canvas_Inventory6.enabled = false;
            }
            else
            {
            if (Canvas_Inventory6.enabled == true)
            {
            Canvas_Inventory6.enabled = false;
            }
            else
            {
            Canvas_Inventory6.enabled = true;
            }
            }
}
/// <summary>
/// Reads "inventory7itemvalue" and flips Canvas_Inventory7 unless that slot is empty.
/// </summary>
public void toggleInventory7() // show the stats of the inventory7 if it isn't empty
{
    string itemslotname = "inventory7itemvalue";
    string itemslotvalue = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemslotname];
            if (itemslotvalue == "0")
            {
            Canvas_Inventory7.enabled = false;
            }
            else
            {
            if (Canvas_Inventory7.enabled == true)
            {
            Canvas_Inventory7.enabled = false;
            }
            else
            {
            Canvas_Inventory7.enabled = true;
            }
            }
}
/// <summary>
/// Reads "inventory8itemvalue" and flips Canvas_Inventory8 unless that slot is empty.
/// </summary>
public void toggleInventory8() // show the stats of the inventory8 if it isn't empty
{
    string itemslotname = "inventory8itemvalue";
    string itemslotvalue = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[itemslotname];
            if (itemslotvalue == "0")
            {
            Canvas_Inventory8.enabled = false;
            }
            else
            {
            if (Canvas_Inventory8.enabled == true)
            {
            Canvas_Inventory8.enabled = false;
            }
            else
            {
            Canvas_Inventory8.enabled = true;
            }
            }
}
}
