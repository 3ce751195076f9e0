// Unity's part of the game: the player's input and the screen. Each typed command is followed by
// frames until nothing is pending (replies, waits, a scene load).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Player
{
    // In the game these run only from the store's purchase callbacks (coins_100 and its twins),
    // which the store stand-in never makes: no button reaches them.
    static readonly string[] StoreOnly = { "coins100", "coins500", "coins1000", "coins5000", "coins10000" };

    public const string Help = "commands: type OBJECT TEXT | toggle OBJECT | press KEY | click METHOD | tap OBJECT | drag ITEM SLOT | show | quit";

    public static string Do(string line)
    {
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return string.Empty;
        string command = words[0], target = words.Length > 1 ? words[1] : string.Empty;
        try
        {
            switch (command)
            {
                case "type":
                    InputField field = GameObject.Find(target).GetComponent<InputField>();
                    StandIn.Focus(field);
                    field.text = words.Length > 2 ? words[2] : string.Empty;
                    break;
                case "toggle":
                    Toggle toggle = GameObject.Find(target).GetComponent<Toggle>();
                    toggle.isOn = !toggle.isOn;
                    break;
                case "press":
                    if (!Enum.TryParse(target, true, out KeyCode key)) return "no key " + target;
                    StandIn.PressKey(key);
                    break;
                case "click":
                    if (!Click(target)) return "nothing here has " + target;
                    break;
                case "tap":
                    Tap(GameObject.Find(target));
                    break;
                case "drag":
                    if (words.Length < 3) return Help;
                    Drag(GameObject.Find(target), GameObject.Find(words[2]));
                    break;
                case "show":
                    return Screen();
                case "quit":
                    Application.Quit();
                    return string.Empty;
                default:
                    return Help;
            }
        }
        catch (Exception e)
        {
            StandIn.Report(e is TargetInvocationException t ? t.InnerException : e);
        }
        StandIn.Frame();
        StandIn.RunUntilIdle();
        return string.Empty;
    }

    // A button's OnClick: the public method of that name on the scene's script that has it.
    static bool Click(string method)
    {
        if (StoreOnly.Contains(method)) return false;
        foreach (MonoBehaviour script in StandIn.Components.OfType<MonoBehaviour>())
        {
            MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null);
            if (m is null || m.DeclaringType.Assembly == typeof(MonoBehaviour).Assembly) continue;
            // The button wired to the method (in the fight scenes, the script's field named after
            // it: meleebutton for melee) calls nothing while it can't be pressed.
            Button b = Scenes.Wired.GetValueOrDefault(method) ?? script.GetType().GetField(method + "button")?.GetValue(script) as Button;
            if (b != null && (!b.interactable || !b.enabled)) return true;
            m.Invoke(script, null);
            return true;
        }
        return false;
    }

    static void Tap(GameObject target)
    {
        Component[] parts = StandIn.ComponentsOf(target).ToArray();
        PointerEventData pointer = new PointerEventData();
        foreach (IPointerDownHandler h in parts.OfType<IPointerDownHandler>()) h.OnPointerDown(pointer);
        foreach (IPointerUpHandler h in parts.OfType<IPointerUpHandler>()) h.OnPointerUp(pointer);
        foreach (IPointerClickHandler h in parts.OfType<IPointerClickHandler>()) h.OnPointerClick(pointer);
    }

    static void Drag(GameObject item, GameObject slot)
    {
        Draggable draggable = item.GetComponent<Draggable>();
        draggable.Dragging();
        PointerEventData pointer = new PointerEventData { pointerDrag = item };
        foreach (IDropHandler h in StandIn.Components.Where(c => c.gameObject == slot).OfType<IDropHandler>()) h.OnDrop(pointer);
        draggable.EndDrag();
    }

    // The screen: the scene, the enabled canvases, each shown Text and each input field holding
    // text with its object's path, and the buttons that can't be pressed.
    public static string Screen()
    {
        var all = StandIn.Components;
        StringBuilder screen = new StringBuilder("scene: " + StandIn.Scene + "\n");
        screen.Append("canvases: ").AppendLine(string.Join(", ", all.OfType<Canvas>().Where(c => c.enabled).Select(c => c.name)));
        foreach (Text text in all.OfType<Text>().Where(t => t.enabled && t.text.Trim().Length > 0))
            screen.Append("  ").Append(StandIn.PathOf(text.gameObject)).Append(": ")
                .AppendLine(Regex.Replace(text.text, "<[^>]*>", string.Empty).Replace("\n", " ").Trim());
        foreach (InputField field in all.OfType<InputField>().Where(f => !string.IsNullOrEmpty(f.text)))
            screen.Append("  ").Append(StandIn.PathOf(field.gameObject)).Append(": ").AppendLine(field.text);
        screen.Append("can't be pressed: ").Append(string.Join(", ",
            all.OfType<Button>().Where(b => !b.interactable || !b.enabled).Select(b => StandIn.PathOf(b.gameObject))));
        return screen.ToString();
    }
}
