/*
 * Switches the main menu between its full-screen pages and lets the player hand out attribute
 * points one at a time before saving them. Each page method turns its own Canvas on and the others
 * off, writes "2" into TheLibrary's "firstlogin" entry, and sets the state of the ad buttons.
 * Arena, Ranked and Leaderboard then call a fetch method. Each Upgrade_ method moves one point
 * from pointsleft into a pending temp value, and each _Reverse method moves it back. Both keep the
 * attributes field and its copy in TheLibrary in step, and switch the matching reverse control by
 * comparing the temp value with its base value.
 */
using System;
using UnityEngine;
using System.Security.Cryptography;
using System.Security.Policy;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public partial class MainMenu : MonoBehaviour
{

    //Action for the Shop 
    public void Shop_Activated()
    {
        // Both values are read from TheLibrary's string table, which is found by name on every
        // call. double.Parse uses the current culture and throws if the stored text is not a
        // number.
        double coins = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["coins"]);
        double lvl = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["level"]);
        // The reset is offered only when coins are strictly greater than the level. With coins 12
        // and level 12 the button is disabled; with coins 13 it is enabled. In both cases the
        // button label shows the level as the price.
        if (coins > lvl)
        {
            Button myButton = GameObject.Find("ResetButton").GetComponent<Button>();
            // This turns the Button component on or off, which controls whether it reacts to
            // clicks. The ad buttons further down use interactable instead.
            myButton.enabled = true;
            Text resetprice = myButton.GetComponentInChildren<Text>();
            resetprice.text = lvl.ToString();
        }
        else
        {
            // This uses the same lookup as the branch above and differs only in the enabled flag,
            // so the price label is refreshed in both cases.
            Button myButton = GameObject.Find("ResetButton").GetComponent<Button>();
            myButton.enabled = false;
            Text resetprice = myButton.GetComponentInChildren<Text>();
            resetprice.text = lvl.ToString();
        }
        // Exactly one page canvas is drawn at a time. The shop also hides Canvas_noenergy, which
        // Arena_Activated can leave switched on.
        Canvas_Character.enabled = false;
        Canvas_Equipment.enabled = false;
        Canvas_Money.enabled = false;
        Canvas_Arena.enabled = false;
        Canvas_Ranked.enabled = false;
        Canvas_Shop.enabled = true;
        Canvas_DailyReward.enabled = false;
        Canvas_ChangeName.enabled = false;
        Canvas_Leaderboard.enabled = false;
        Canvas_noenergy.enabled = false;
        Canvas_Bonuses.enabled = false;
        // Each page method in this file writes the same "2" into the shared "firstlogin" entry, so
        // opening any of these pages leaves that entry at "2".
        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["firstlogin"] = "2";
        // The first two ad buttons are made non-interactable while the shop is shown.
        // rewardedVideo3 is not changed here and keeps its last state.
        rewardedVideo.interactable = false;
        rewardedVideo2.interactable = false;
    }

    //Action for the Arena
    public void Arena_Activated()
    {
        // Canvas_noenergy is not in this list. It is switched on further down only when energy is
        // below one, and otherwise keeps whatever state it already had.
        Canvas_Character.enabled = false;
        Canvas_Equipment.enabled = false;
        Canvas_Money.enabled = false;
        Canvas_Arena.enabled = true;
        Canvas_Ranked.enabled = false;
        Canvas_Shop.enabled = false;
        Canvas_DailyReward.enabled = false;
        Canvas_ChangeName.enabled = false;
        Canvas_Leaderboard.enabled = false;
        Canvas_Bonuses.enabled = false;
        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["firstlogin"] = "2";
        // The energy is parsed once for the comparison below. Both labels are filled from the raw
        // stored string, so they show exactly the text TheLibrary holds.
        double energy = double.Parse(GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["energy"]);
        Text energytext = Energy.GetComponentInChildren<Text>();
        energytext.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["energy"];
        Text energyrankedtext = Energyranked.GetComponentInChildren<Text>();
        energyrankedtext.text = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["energy"];
        // "Below one" covers zero, negative values and fractions such as 0.5. The overlay is drawn
        // in addition to the Arena canvas, which stays enabled underneath it.
        if (energy < 1)
        {
            Canvas_noenergy.enabled = true;
        }
        // Advertisement.IsReady asks Unity Ads whether the "rewardedVideo" placement has an ad
        // ready to show. All three ad buttons follow that single answer.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            rewardedVideo.interactable = true;
            rewardedVideo2.interactable = true;
            rewardedVideo3.interactable = true;
        }
        else
        {
            rewardedVideo.interactable = false;
            rewardedVideo2.interactable = false;
            rewardedVideo3.interactable = false;
        }
        // The fights are fetched only after the canvases and buttons are set, so the Arena page is
        // already visible when fetchfights runs.
        fetchfights();
    }

    //Action for the Ranked battle
    public void Ranked_Activated()
    {
        // Ranked follows the same pattern as Arena but shows Canvas_Ranked. It leaves
        // Canvas_noenergy untouched and does no energy check or label refresh.
        Canvas_Character.enabled = false;
        Canvas_Equipment.enabled = false;
        Canvas_Money.enabled = false;
        Canvas_Arena.enabled = false;
        Canvas_Ranked.enabled = true;
        Canvas_Shop.enabled = false;
        Canvas_DailyReward.enabled = false;
        Canvas_ChangeName.enabled = false;
        Canvas_Leaderboard.enabled = false;
        Canvas_Bonuses.enabled = false;
        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["firstlogin"] = "2";
        // The readiness check is repeated on every visit, because an ad that was not ready when
        // another page opened may be ready now.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            rewardedVideo.interactable = true;
            rewardedVideo2.interactable = true;
            rewardedVideo3.interactable = true;
        }
        else
        {
            rewardedVideo.interactable = false;
            rewardedVideo2.interactable = false;
            rewardedVideo3.interactable = false;
        }
        // fetchrankedfights runs last, after the ranked page and its ad buttons have been set up.
        fetchrankedfights();
    }

   

    //Action for the Leaderboard
    public void Leaderboard_Activated()
    {
        // The leaderboard hides every other canvas, including the no-energy overlay, so no other
        // page stays on top of it.
        Canvas_Character.enabled = false;
        Canvas_Equipment.enabled = false;
        Canvas_Money.enabled = false;
        Canvas_Arena.enabled = false;
        Canvas_Ranked.enabled = false;
        Canvas_Shop.enabled = false;
        Canvas_DailyReward.enabled = false;
        Canvas_ChangeName.enabled = false;
        Canvas_Leaderboard.enabled = true;
        Canvas_noenergy.enabled = false;
        Canvas_Bonuses.enabled = false;
        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["firstlogin"] = "2";
        // As in the shop, only the first two ad buttons are disabled here. rewardedVideo3 keeps
        // its last state.
        rewardedVideo.interactable = false;
        rewardedVideo2.interactable = false;
        // fetchLeaderboard is called on each visit, so the list is requested again every time this
        // page opens.
        fetchLeaderboard();
    }

    /// <summary>
    /// Moves one point from pointsleft into the pending tempstrength. The base strength value is
    /// not changed here; Upgrade_Strength_Reverse compares against it to decide how far the player
    /// can undo.
    /// </summary>
    public void Upgrade_Strength()
    {
        // With no points left the click does nothing. No counter, label or button state changes.
        if (pointsleft < 1)
        {
            return;
        }
        tempstrength = tempstrength + 1;
        Text strengthtext = Strength.GetComponentInChildren<Text>();
        strengthtext.text = tempstrength.ToString();
        pointsleft = pointsleft - 1;
        Text pointsleftext = PointsLeft.GetComponentInChildren<Text>();
        pointsleftext.text = pointsleft.ToString();
        // attributes goes up by one with every upgrade of any stat and down by one with every
        // reverse. Its text is copied into TheLibrary's "attributes" entry, so the library and the
        // label below always show the same number.
        attributes = attributes + 1;
        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["attributes"] = attributes.ToString();
        Text attributestext = Attributes.GetComponentInChildren<Text>();
        attributestext.text = attributes.ToString();
        // The save control is made usable and visible by turning on its Button, Image and Text
        // together. No method here turns them off again.
        Button saveButton = saveAttributesButton.GetComponent<Button>();
        saveButton.interactable = true;
        Image saveButtonImage = saveAttributesButton.GetComponent<Image>();
        saveButtonImage.enabled = true;
        Text saveButtonText = saveAttributesButton.GetComponentInChildren<Text>();
        saveButtonText.enabled = true;
        // The reverse control is looked up by name each time. GameObject.Find skips inactive
        // objects, so this code switches only the Image and Button components and leaves the
        // GameObject itself active.
        GameObject Strengthreverse = GameObject.Find("UpgradeStrengthReverse");
        Image Strengthreversecolor = Strengthreverse.GetComponentInChildren<Image>();
        Strengthreversecolor.enabled = true;
        Button Strengthreversebutton = Strengthreverse.GetComponentInChildren<Button>();
        Strengthreversebutton.enabled = true;
    }

    /// <summary>
    /// Undoes one strength point: tempstrength and attributes each drop by one and pointsleft rises
    /// by one. There is no check in this method itself. The lower bound is kept by disabling the
    /// reverse control once tempstrength is back at strength.
    /// </summary>
    public void Upgrade_Strength_Reverse()
    {

        tempstrength = tempstrength - 1;
        Text strengthtext = Strength.GetComponentInChildren<Text>();
        strengthtext.text = tempstrength.ToString();
        pointsleft = pointsleft + 1;
        Text pointsleftext = PointsLeft.GetComponentInChildren<Text>();
        pointsleftext.text = pointsleft.ToString();
        attributes = attributes - 1;
        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["attributes"] = attributes.ToString();
        Text attributestext = Attributes.GetComponentInChildren<Text>();
        attributestext.text = attributes.ToString();
        // The save control is switched on even when this step brings every value back to its base.
        Button saveButton = saveAttributesButton.GetComponent<Button>();
        saveButton.interactable = true;
        Image saveButtonImage = saveAttributesButton.GetComponent<Image>();
        saveButtonImage.enabled = true;
        Text saveButtonText = saveAttributesButton.GetComponentInChildren<Text>();
        saveButtonText.enabled = true;

        // The reverse control stays available only while tempstrength is still above strength.
        // Example: with strength 5 and tempstrength 7, one reverse gives 6, and 6 − 5 = 1 keeps
        // the control on. A second reverse gives 5, and 0 < 1 hides it.
        if (tempstrength - strength < 1)
        {
            // The Image and Button are switched off together, so the control both disappears and
            // stops taking clicks.
            GameObject Strengthreverse = GameObject.Find("UpgradeStrengthReverse");
            Image Strengthreversecolor = Strengthreverse.GetComponentInChildren<Image>();
            Strengthreversecolor.enabled = false;
            Button Strengthreversebutton = Strengthreverse.GetComponentInChildren<Button>();
            Strengthreversebutton.enabled = false;
        }
        else
        {
            GameObject Strengthreverse = GameObject.Find("UpgradeStrengthReverse");
            Image Strengthreversecolor = Strengthreverse.GetComponentInChildren<Image>();
            Strengthreversecolor.enabled = true;
            Button Strengthreversebutton = Strengthreverse.GetComponentInChildren<Button>();
            Strengthreversebutton.enabled = true;
        }

    }

    /// <summary>
    /// This follows the same flow as Upgrade_Strength, applied to tempdexterity, the Dexterity
    /// label and the UpgradeDexterityReverse control.
    /// </summary>
    public void Upgrade_Dexterity()
    {
        // pointsleft is one pool shared by all six stats, so a point spent here leaves one fewer
        // for the others.
        if (pointsleft < 1)
        {
            return;
        }
        tempdexterity = tempdexterity + 1;
        Text dexteritytext = Dexterity.GetComponentInChildren<Text>();
        dexteritytext.text = tempdexterity.ToString();
        pointsleft = pointsleft - 1;
        Text pointsleftext = PointsLeft.GetComponentInChildren<Text>();
        pointsleftext.text = pointsleft.ToString();
        attributes = attributes + 1;
        // The library entry is overwritten with the running total on every click, not only when
        // the points are saved.
        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["attributes"] = attributes.ToString();
        Text attributestext = Attributes.GetComponentInChildren<Text>();
        attributestext.text = attributes.ToString();
        Button saveButton = saveAttributesButton.GetComponent<Button>();
        saveButton.interactable = true;
        Image saveButtonImage = saveAttributesButton.GetComponent<Image>();
        saveButtonImage.enabled = true;
        Text saveButtonText = saveAttributesButton.GetComponentInChildren<Text>();
        saveButtonText.enabled = true;
        // The reverse control is always switched on here, because this step has just added a point
        // that can be taken back.
        GameObject Dexterityreverse = GameObject.Find("UpgradeDexterityReverse");
        Image Dexteritycolor = Dexterityreverse.GetComponentInChildren<Image>();
        Dexteritycolor.enabled = true;
        Button Dexteritybutton = Dexterityreverse.GetComponentInChildren<Button>();
        Dexteritybutton.enabled = true;
    }

    /// <summary>
    /// This is the dexterity version of the reverse step. Like the other reverse methods, it relies
    /// on the state of its reverse control to stop tempdexterity going below dexterity.
    /// </summary>
    public void Upgrade_Dexterity_Reverse()
    {

        tempdexterity = tempdexterity - 1;
        Text dexteritytext = Dexterity.GetComponentInChildren<Text>();
        dexteritytext.text = tempdexterity.ToString();
        pointsleft = pointsleft + 1;
        Text pointsleftext = PointsLeft.GetComponentInChildren<Text>();
        pointsleftext.text = pointsleft.ToString();
        attributes = attributes - 1;
        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["attributes"] = attributes.ToString();
        Text attributestext = Attributes.GetComponentInChildren<Text>();
        attributestext.text = attributes.ToString();
        Button saveButton = saveAttributesButton.GetComponent<Button>();
        saveButton.interactable = true;
        Image saveButtonImage = saveAttributesButton.GetComponent<Image>();
        saveButtonImage.enabled = true;
        Text saveButtonText = saveAttributesButton.GetComponentInChildren<Text>();
        saveButtonText.enabled = true;

        // Example: with dexterity 3 and tempdexterity 4 before the click, tempdexterity is now 3.
        // Since 3 − 3 = 0 is below 1, the reverse control is hidden.
        if (tempdexterity - dexterity < 1)
        {
            GameObject Dexterityreverse = GameObject.Find("UpgradeDexterityReverse");
            Image Dexteritycolor = Dexterityreverse.GetComponentInChildren<Image>();
            Dexteritycolor.enabled = false;
            Button Dexteritybutton = Dexterityreverse.GetComponentInChildren<Button>();
            Dexteritybutton.enabled = false;
        }
        else
        {
            // While at least one pending point remains above the base, the control is switched on
            // again explicitly. This restores it even if its components had been turned off.
            GameObject Dexterityreverse = GameObject.Find("UpgradeDexterityReverse");
            Image Dexteritycolor = Dexterityreverse.GetComponentInChildren<Image>();
            Dexteritycolor.enabled = true;
            Button Dexteritybutton = Dexterityreverse.GetComponentInChildren<Button>();
            Dexteritybutton.enabled = true;
        }
    }

    /// <summary>
    /// This is the intellect version of the upgrade step. The pointsleft check and the attributes
    /// bookkeeping are the same as for the other stats.
    /// </summary>
    public void Upgrade_Intellect()
    {
        if (pointsleft < 1)
        {
            return;
        }
        tempintellect = tempintellect + 1;
        Text intellecttext = Intellect.GetComponentInChildren<Text>();
        intellecttext.text = tempintellect.ToString();
        pointsleft = pointsleft - 1;
        Text pointsleftext = PointsLeft.GetComponentInChildren<Text>();
        pointsleftext.text = pointsleft.ToString();
        attributes = attributes + 1;
        // The library stores attributes as text, so anything that reads it back has to parse the
        // string.
        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["attributes"] = attributes.ToString();
        Text attributestext = Attributes.GetComponentInChildren<Text>();
        attributestext.text = attributes.ToString();
        Button saveButton = saveAttributesButton.GetComponent<Button>();
        saveButton.interactable = true;
        Image saveButtonImage = saveAttributesButton.GetComponent<Image>();
        saveButtonImage.enabled = true;
        Text saveButtonText = saveAttributesButton.GetComponentInChildren<Text>();
        saveButtonText.enabled = true;
        // After this click the pending intellect is one higher, so the undo control for intellect
        // is shown.
        GameObject Intellectreverse = GameObject.Find("UpgradeIntellectReverse");
        Image Intellectcolor = Intellectreverse.GetComponentInChildren<Image>();
        Intellectcolor.enabled = true;
        Button Intellectbutton = Intellectreverse.GetComponentInChildren<Button>();
        Intellectbutton.enabled = true;
    }

    /// <summary>
    /// Takes back one pending intellect point. This changes tempintellect, pointsleft and
    /// attributes by one each, in the opposite direction to Upgrade_Intellect.
    /// </summary>
    public void Upgrade_Intellect_Reverse()
    {

        tempintellect = tempintellect - 1;
        Text intellecttext = Intellect.GetComponentInChildren<Text>();
        intellecttext.text = tempintellect.ToString();
        pointsleft = pointsleft + 1;
        Text pointsleftext = PointsLeft.GetComponentInChildren<Text>();
        pointsleftext.text = pointsleft.ToString();
        attributes = attributes - 1;
        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["attributes"] = attributes.ToString();
        Text attributestext = Attributes.GetComponentInChildren<Text>();
        attributestext.text = attributes.ToString();
        Button saveButton = saveAttributesButton.GetComponent<Button>();
        saveButton.interactable = true;
        Image saveButtonImage = saveAttributesButton.GetComponent<Image>();
        saveButtonImage.enabled = true;
        Text saveButtonText = saveAttributesButton.GetComponentInChildren<Text>();
        saveButtonText.enabled = true;

        // A difference of zero or less hides the control. A difference of one or more keeps it
        // available. Example: intellect 4, tempintellect 6 before the click gives 5 − 4 = 1, so
        // the control stays on.
        if (tempintellect - intellect < 1)
        {
            GameObject Intellectreverse = GameObject.Find("UpgradeIntellectReverse");
            Image Intellectcolor = Intellectreverse.GetComponentInChildren<Image>();
            Intellectcolor.enabled = false;
            Button Intellectbutton = Intellectreverse.GetComponentInChildren<Button>();
            Intellectbutton.enabled = false;
        }
        else
        {
            GameObject Intellectreverse = GameObject.Find("UpgradeIntellectReverse");
            Image Intellectcolor = Intellectreverse.GetComponentInChildren<Image>();
            Intellectcolor.enabled = true;
            Button Intellectbutton = Intellectreverse.GetComponentInChildren<Button>();
            Intellectbutton.enabled = true;
        }
    }

    /// <summary>
    /// This is the focus version of the upgrade step, using tempfocus, the Focus label and the
    /// UpgradeFocusReverse control.
    /// </summary>
    public void Upgrade_Focus()
    {
        if (pointsleft < 1)
        {
            return;
        }
        tempfocus = tempfocus + 1;
        Text focustext = Focus.GetComponentInChildren<Text>();
        focustext.text = tempfocus.ToString();
        pointsleft = pointsleft - 1;
        Text pointsleftext = PointsLeft.GetComponentInChildren<Text>();
        pointsleftext.text = pointsleft.ToString();
        attributes = attributes + 1;
        // This keeps TheLibrary's "attributes" entry equal to the attributes field after the
        // increment.
        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["attributes"] = attributes.ToString();
        Text attributestext = Attributes.GetComponentInChildren<Text>();
        attributestext.text = attributes.ToString();
        Button saveButton = saveAttributesButton.GetComponent<Button>();
        saveButton.interactable = true;
        Image saveButtonImage = saveAttributesButton.GetComponent<Image>();
        saveButtonImage.enabled = true;
        Text saveButtonText = saveAttributesButton.GetComponentInChildren<Text>();
        saveButtonText.enabled = true;
        // The reverse control is switched on after every successful focus upgrade.
        GameObject Focusreverse = GameObject.Find("UpgradeFocusReverse");
        Image Focuscolor = Focusreverse.GetComponentInChildren<Image>();
        Focuscolor.enabled = true;
        Button Focusbutton = Focusreverse.GetComponentInChildren<Button>();
        Focusbutton.enabled = true;
    }

    /// <summary>
    /// Takes back one pending focus point and refreshes the Focus, PointsLeft and Attributes labels
    /// from the new values.
    /// </summary>
    public void Upgrade_Focus_Reverse()
    {

        tempfocus = tempfocus - 1;
        Text focustext = Focus.GetComponentInChildren<Text>();
        focustext.text = tempfocus.ToString();
        pointsleft = pointsleft + 1;
        Text pointsleftext = PointsLeft.GetComponentInChildren<Text>();
        pointsleftext.text = pointsleft.ToString();
        attributes = attributes - 1;
        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["attributes"] = attributes.ToString();
        Text attributestext = Attributes.GetComponentInChildren<Text>();
        attributestext.text = attributes.ToString();
        Button saveButton = saveAttributesButton.GetComponent<Button>();
        saveButton.interactable = true;
        Image saveButtonImage = saveAttributesButton.GetComponent<Image>();
        saveButtonImage.enabled = true;
        Text saveButtonText = saveAttributesButton.GetComponentInChildren<Text>();
        saveButtonText.enabled = true;

        // Example: with focus 2 and tempfocus 4 before the click, tempfocus becomes 3. Since 3 − 2
        // = 1, the reverse control stays on for one more undo.
        if (tempfocus - focus < 1)
        {
            GameObject Focusreverse = GameObject.Find("UpgradeFocusReverse");
            Image Focuscolor = Focusreverse.GetComponentInChildren<Image>();
            Focuscolor.enabled = false;
            Button Focusbutton = Focusreverse.GetComponentInChildren<Button>();
            Focusbutton.enabled = false;
        }
        else
        {
            GameObject Focusreverse = GameObject.Find("UpgradeFocusReverse");
            Image Focuscolor = Focusreverse.GetComponentInChildren<Image>();
            Focuscolor.enabled = true;
            Button Focusbutton = Focusreverse.GetComponentInChildren<Button>();
            Focusbutton.enabled = true;
        }

    }

    /// <summary>
    /// This is the stamina version of the upgrade step, using tempstamina, the Stamina label and
    /// the UpgradeStaminaReverse control.
    /// </summary>
    public void Upgrade_Stamina()
    {
        // A click with pointsleft at 0 returns before anything is changed.
        if (pointsleft < 1)
        {
            return;
        }
        tempstamina = tempstamina + 1;
        Text staminatext = Stamina.GetComponentInChildren<Text>();
        staminatext.text = tempstamina.ToString();
        pointsleft = pointsleft - 1;
        Text pointsleftext = PointsLeft.GetComponentInChildren<Text>();
        pointsleftext.text = pointsleft.ToString();
        attributes = attributes + 1;
        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["attributes"] = attributes.ToString();
        Text attributestext = Attributes.GetComponentInChildren<Text>();
        attributestext.text = attributes.ToString();
        Button saveButton = saveAttributesButton.GetComponent<Button>();
        saveButton.interactable = true;
        Image saveButtonImage = saveAttributesButton.GetComponent<Image>();
        saveButtonImage.enabled = true;
        Text saveButtonText = saveAttributesButton.GetComponentInChildren<Text>();
        saveButtonText.enabled = true;
        // The reverse control is looked up by name here and found again the same way in the
        // reverse method.
        GameObject Staminareverse = GameObject.Find("UpgradeStaminaReverse");
        Image Staminacolor = Staminareverse.GetComponentInChildren<Image>();
        Staminacolor.enabled = true;
        Button Staminabutton = Staminareverse.GetComponentInChildren<Button>();
        Staminabutton.enabled = true;
    }

    /// <summary>
    /// Takes back one pending stamina point, returning it to pointsleft and lowering attributes by
    /// one.
    /// </summary>
    public void Upgrade_Stamina_Reverse()
    {

        tempstamina = tempstamina - 1;
        Text staminatext = Stamina.GetComponentInChildren<Text>();
        staminatext.text = tempstamina.ToString();
        pointsleft = pointsleft + 1;
        Text pointsleftext = PointsLeft.GetComponentInChildren<Text>();
        pointsleftext.text = pointsleft.ToString();
        attributes = attributes - 1;
        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["attributes"] = attributes.ToString();
        Text attributestext = Attributes.GetComponentInChildren<Text>();
        attributestext.text = attributes.ToString();
        Button saveButton = saveAttributesButton.GetComponent<Button>();
        saveButton.interactable = true;
        Image saveButtonImage = saveAttributesButton.GetComponent<Image>();
        saveButtonImage.enabled = true;
        Text saveButtonText = saveAttributesButton.GetComponentInChildren<Text>();
        saveButtonText.enabled = true;

        // The reverse control is hidden once tempstamina is no longer above stamina. Example: with
        // stamina 10 and tempstamina 11 before the click, the result is 10 − 10 = 0, so the
        // control is hidden.
        if (tempstamina - stamina < 1)
        {
            GameObject Staminareverse = GameObject.Find("UpgradeStaminaReverse");
            Image Staminacolor = Staminareverse.GetComponentInChildren<Image>();
            Staminacolor.enabled = false;
            Button Staminabutton = Staminareverse.GetComponentInChildren<Button>();
            Staminabutton.enabled = false;
        }
        else
        {
            GameObject Staminareverse = GameObject.Find("UpgradeStaminaReverse");
            Image Staminacolor = Staminareverse.GetComponentInChildren<Image>();
            Staminacolor.enabled = true;
            Button Staminabutton = Staminareverse.GetComponentInChildren<Button>();
            Staminabutton.enabled = true;
        }

    }

    /// <summary>
    /// This is the regen version of the upgrade step, using tempregen, the Regen label and the
    /// UpgradeRegenReverse control.
    /// </summary>
    public void Upgrade_Regen()
    {
        if (pointsleft < 1)
        {
            return;
        }
        tempregen = tempregen + 1;
        Text regentext = Regen.GetComponentInChildren<Text>();
        regentext.text = tempregen.ToString();
        pointsleft = pointsleft - 1;
        Text pointsleftext = PointsLeft.GetComponentInChildren<Text>();
        pointsleftext.text = pointsleft.ToString();
        attributes = attributes + 1;
        // As with the other stats, the running attributes total is written to the library straight
        // after the change.
        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["attributes"] = attributes.ToString();
        Text attributestext = Attributes.GetComponentInChildren<Text>();
        attributestext.text = attributes.ToString();
        Button saveButton = saveAttributesButton.GetComponent<Button>();
        saveButton.interactable = true;
        Image saveButtonImage = saveAttributesButton.GetComponent<Image>();
        saveButtonImage.enabled = true;
        Text saveButtonText = saveAttributesButton.GetComponentInChildren<Text>();
        saveButtonText.enabled = true;
        // Switching on the reverse control lets the player undo this regen point.
        GameObject Regenreverse = GameObject.Find("UpgradeRegenReverse");
        Image Regencolor = Regenreverse.GetComponentInChildren<Image>();
        Regencolor.enabled = true;
        Button Regenbutton = Regenreverse.GetComponentInChildren<Button>();
        Regenbutton.enabled = true;
    }

    /// <summary>
    /// Takes back one pending regen point. Together with Upgrade_Regen, this keeps tempregen −
    /// regen equal to the number of regen points spent since the base was set.
    /// </summary>
    public void Upgrade_Regen_Reverse()
    {

        tempregen = tempregen - 1;
        Text regentext = Regen.GetComponentInChildren<Text>();
        regentext.text = tempregen.ToString();
        pointsleft = pointsleft + 1;
        Text pointsleftext = PointsLeft.GetComponentInChildren<Text>();
        pointsleftext.text = pointsleft.ToString();
        attributes = attributes - 1;
        GameObject.Find("Main Library").GetComponent<TheLibrary>().strings["attributes"] = attributes.ToString();
        Text attributestext = Attributes.GetComponentInChildren<Text>();
        attributestext.text = attributes.ToString();
        Button saveButton = saveAttributesButton.GetComponent<Button>();
        saveButton.interactable = true;
        Image saveButtonImage = saveAttributesButton.GetComponent<Image>();
        saveButtonImage.enabled = true;
        Text saveButtonText = saveAttributesButton.GetComponentInChildren<Text>();
        saveButtonText.enabled = true;

        // When tempregen falls back to regen, the control is hidden. Example: with regen 1 and
        // tempregen 2 before the click, the result is 1 − 1 = 0, so it is hidden.
        if (tempregen - regen < 1)
        {
            GameObject Regenreverse = GameObject.Find("UpgradeRegenReverse");
            Image Regencolor = Regenreverse.GetComponentInChildren<Image>();
            Regencolor.enabled = false;
            Button Regenbutton = Regenreverse.GetComponentInChildren<Button>();
            Regenbutton.enabled = false;
        }
        else
        {
            // With points still pending above the base, the Image and Button are turned on so the
            // player can keep undoing.
            GameObject Regenreverse = GameObject.Find("UpgradeRegenReverse");
            Image Regencolor = Regenreverse.GetComponentInChildren<Image>();
            Regencolor.enabled = true;
            Button Regenbutton = Regenreverse.GetComponentInChildren<Button>();
            Regenbutton.enabled = true;
        }
    }
}
