// Unity's part of the game: the root objects of each scene and the three prefabs, as the editor
// would hold them. Everything else in a scene comes into being when the scripts look it up.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    static readonly string[] EquipmentSlots = { "Helm", "Chest", "Legs", "Shield", "Ring", "Belt", "Boots", "Weapon" };
    static readonly string[] Stats = { "Strength", "Dexterity", "Intellect", "Focus", "Stamina", "Regen", "Agility", "Armor", "Resistance" };

    /// <summary>The Main scene's buttons that the scripts switch off, by the method their OnClick calls.</summary>
    public static readonly Dictionary<string, Button> Wired = new Dictionary<string, Button>();

    public static void Register()
    {
        StandIn.RegisterScene("Titlescreen", () =>
        {
            Login login = new GameObject("Login").AddComponent<Login>();
            login.emailtext = login.email;
            login.passwordtext = login.password;
        });
        StandIn.RegisterScene("LoggingIn", () => new GameObject("LoggingIn").AddComponent<LoggingIn>());
        StandIn.RegisterScene("Main", () =>
        {
            for (int i = 1; i <= 12; i++) Slot("inventory" + i, "Canvas_Inventory" + i).AddComponent<Draggable>();
            foreach (string slot in EquipmentSlots) Slot(slot, "Canvas_" + slot).AddComponent<EquipmentDropZone>();
            MainMenu menu = new GameObject("Main Camera").AddComponent<MainMenu>();
            // Arrival and a drop write the equipment bonuses to one panel, the equipped<Stat> objects.
            foreach (string stat in Stats.Append("Attributes"))
                typeof(MainMenu).GetField("equip" + stat).SetValue(menu, GameObject.Find("equipped" + stat));
            new GameObject("Revenge").AddComponent<Clickable_revengebutton>();
            // The upgrade arrows and the save button start hidden; the scripts show them.
            foreach (string stat in Stats)
            {
                Wired["Upgrade_" + stat] = Arrow("Upgrade" + stat);
                Wired["Upgrade_" + stat + "_Reverse"] = Arrow("Upgrade" + stat + "Reverse");
            }
            Wired["UpgradeAttributes"] = menu.saveAttributesButton.GetComponent<Button>();
            Wired["UpgradeAttributes"].interactable = false;
            menu.saveAttributesButton.GetComponent<Image>().enabled = false;
            menu.saveAttributesButton.GetComponentInChildren<Text>().enabled = false;
            Wired["Click_TSL_Confirm"] = menu.TSL_Button;
            Wired["OnClick_Defense1"] = menu.Defense1.GetComponentInChildren<Button>();
            Wired["OnClick_Defense2"] = menu.Defense2.GetComponentInChildren<Button>();
            Wired["watchadvert"] = menu.rewardedVideo;
            Wired["purchaseReset"] = GameObject.Find("ResetButton").GetComponent<Button>();
        });
        StandIn.RegisterScene("FightPage", () => new GameObject("Fight").AddComponent<Fight>());
        StandIn.RegisterScene("FightPageRanked", () => new GameObject("FightRanked").AddComponent<FightRanked>());

        StandIn.RegisterPrefab("AvailableFight", FightRow<Clickable_fightbutton>("AvailableFight"));
        StandIn.RegisterPrefab("AvailableFightRanked", FightRow<Clickable_fightbuttonranked>("AvailableFightRanked"));
        GameObject combatText = new GameObject("CombatText");
        combatText.AddComponent<Text>();
        StandIn.RegisterPrefab("CombatText", combatText);
    }

    // An item slot: its picture, and the canvas with its stats as a child.
    static GameObject Slot(string name, string statsCanvas)
    {
        GameObject slot = new GameObject(name);
        slot.AddComponent<Image>();
        Child(slot, statsCanvas).AddComponent<Canvas>();
        return slot;
    }

    // An upgrade or undo arrow: its picture and its button, both off.
    static Button Arrow(string name)
    {
        GameObject arrow = new GameObject(name);
        arrow.AddComponent<Image>().enabled = false;
        Button button = arrow.AddComponent<Button>();
        button.enabled = false;
        return button;
    }

    // A row of seven Texts: level, name, coins or score, the fight button's label, target id and
    // target name, then the rare marker.
    static GameObject FightRow<TButton>(string name) where TButton : Component
    {
        GameObject row = new GameObject(name);
        Label(row, "Level");
        Label(row, "Name");
        Label(row, "Reward");
        GameObject button = Child(row, "FightButton");
        button.AddComponent<Button>();
        button.AddComponent<TButton>();
        Label(button, "Label").text = "Fight";
        Label(button, "TargetId");
        Label(button, "TargetName");
        Label(row, "Rare").text = "Rare";
        return row;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    static Text Label(GameObject parent, string name) => Child(parent, name).AddComponent<Text>();
}
