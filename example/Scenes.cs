// Unity's part of the game: the root objects of each scene and the three prefabs, as the editor
// would hold them. Everything else in a scene comes into being when the scripts look it up.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    static readonly string[] EquipmentSlots = { "Helm", "Chest", "Legs", "Shield", "Ring", "Belt", "Boots", "Weapon" };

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
            new GameObject("Main Camera").AddComponent<MainMenu>();
            new GameObject("Revenge").AddComponent<Clickable_revengebutton>();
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
