// The input commands that stand for a person at the machine, one a line:
//   run N [frames]     run N frames of the game
//   click NAME         click the button of that name on the screen (it takes a frame)
//   set NAME VALUE     move a slider, switch a toggle (on/off) or pick a dropdown's option (0, 1, ...);
//                      it takes a frame
//   type NAME TEXT     type the text into the input field of that name (in place of what it held)
//                      and end the edit; it takes a frame
//   hold KEY           press a key and keep it held (a KeyCode name: W, LeftShift, Tab, ...)
//   release KEY        let the key go
//   mouse X Y          move the mouse to that point of the screen (pixels from the bottom left)
//   press BUTTON       press a mouse button (left, right or middle) and keep it held
//   letgo BUTTON       let the mouse button go
//   scroll N           turn the mouse wheel N steps (negative: towards you)
//   screen             print what the screen shows: the open screens and what is on them, and
//                      the parts showing in the world (info panels, name tags, the minimap, the
//                      direction marker)
//   techs              print the techs in play and the loose blocks and chunks near the player
//   quit               end the program
// Names are those of the objects on the screen; only what is showing can be used.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Commands
{
    public static void Execute(string line)
    {
        string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return;
        }
        string rest = string.Join(" ", words.Skip(1));
        switch (words[0].ToLowerInvariant())
        {
            case "run":
                Engine.RunFrames(words.Length > 1 ? int.Parse(words[1]) : 1);
                break;
            case "click":
                Click(rest);
                break;
            case "set":
                Set(string.Join(" ", words.Skip(1).Take(words.Length - 2)), words[words.Length - 1]);
                break;
            case "type":
                Type(words.Length > 1 ? words[1] : "", string.Join(" ", words.Skip(2)));
                break;
            case "hold":
            case "release":
                if (words.Length > 1 && Enum.TryParse(words[1], true, out KeyCode key))
                {
                    Engine.SetKey(key, words[0].ToLowerInvariant() == "hold");
                }
                else
                {
                    Console.WriteLine("Unknown key: " + line);
                }
                break;
            case "mouse":
                Engine.MoveMouse(new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0f));
                break;
            case "press":
            case "letgo":
                Engine.SetMouseButton(Array.IndexOf(new[] { "left", "right", "middle" }, words[1].ToLowerInvariant()), words[0].ToLowerInvariant() == "press");
                break;
            case "scroll":
                Engine.Scroll(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "screen":
                Console.Write(DescribeScreen());
                break;
            case "techs":
                Console.Write(DescribeTechs());
                break;
            case "quit":
                Application.Quit();
                break;
            default:
                Console.WriteLine("Unknown command: " + line);
                break;
        }
    }

    // The showing object of that name that carries a T.
    static T Find<T>(string name) where T : Component
    {
        T found = UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(c => c.gameObject.name == name);
        if (found == null)
        {
            Console.WriteLine("Nothing to use on the screen: " + name);
        }
        return found;
    }

    // What a person does on the user interface reaches it through the event system during the
    // next frame, which this runs.
    static void OnUserInterface(Action action)
    {
        if (EventSystem.current)
        {
            EventSystem.Deliver(action);
            Engine.RunFrame();
        }
        else
        {
            action();
        }
    }

    static void Click(string name)
    {
        Button button = Find<Button>(name);
        if (button != null && button.interactable)
        {
            OnUserInterface(button.onClick.Invoke);
        }
    }

    static void Set(string name, string value)
    {
        Selectable control = Find<Selectable>(name);
        switch (control)
        {
            case Slider slider:
                OnUserInterface(() => slider.value = float.Parse(value, CultureInfo.InvariantCulture));
                break;
            case Toggle toggle:
                OnUserInterface(() => toggle.isOn = value == "on" || value == "true");
                break;
            case Button button when button.GetComponent<UIDropdown>() != null:
                OnUserInterface(() => button.GetComponent<UIDropdown>().Select(int.Parse(value)));
                break;
            case null:
                break;
            default:
                Console.WriteLine("Cannot set " + name);
                break;
        }
    }

    static void Type(string name, string text)
    {
        InputField field = Find<InputField>(name);
        if (field != null && field.interactable)
        {
            OnUserInterface(() => field.TypeAndEndEdit(text));
        }
    }

    // Each open screen with its texts, buttons and controls, in the order they are laid out.
    public static string DescribeScreen()
    {
        var text = new System.Text.StringBuilder();
        // The menu screens, then the HUD and the message to the player when they show anything,
        // then the parts that show in the world.
        var shown = UnityEngine.Object.FindObjectsOfType<UIScreen>().Select(screen => screen.transform)
            .Concat(UnityEngine.Object.FindObjectsOfType<Canvas>().Where(canvas => canvas.name == "HUD").Select(canvas => canvas.transform))
            .Concat(UnityEngine.Object.FindObjectsOfType<Text>().Where(message => message.name == "On Screen Message" && message.text != "").Select(message => message.transform))
            .Concat(UnityEngine.Object.FindObjectsOfType<UIInfoPanel>().Select(panel => panel.transform))
            .Concat(UnityEngine.Object.FindObjectsOfType<UITankDescription>().Select(tag => tag.transform))
            .Concat(UnityEngine.Object.FindObjectsOfType<UIWaypoint>().Select(marker => marker.transform))
            .Concat(UnityEngine.Object.FindObjectsOfType<UIMiniMap>().Select(map => map.transform))
            .Concat(UnityEngine.Object.FindObjectsOfType<DirectionMarker>().Select(marker => marker.transform));
        foreach (Transform screen in shown)
        {
            text.AppendLine("== " + screen.name + " ==");
            foreach (Component c in screen.GetComponentsInChildren<Component>())
            {
                string line = Describe(c);
                if (line != null)
                {
                    text.AppendLine("  " + line);
                }
            }
        }
        return text.ToString();
    }

    static string Describe(Component c)
    {
        switch (c)
        {
            case Text label when label.GetComponentInParent<Button>() == null:
                return label.name + ": " + label.text;
            case UIDropdown dropdown:
                return dropdown.name + ": " + dropdown.m_Label.text + (dropdown.IsOpen ? " (open)" : "");
            case Button button when button.GetComponent<UIDropdown>() == null:
                return "[" + string.Join(" ", button.GetComponentsInChildren<Text>().Select(t => t.text)) + "]" + (button.interactable ? "" : " (disabled)");
            case Slider slider:
                return slider.name + ": " + slider.value.ToString(CultureInfo.InvariantCulture);
            case Toggle toggle:
                return toggle.name + ": " + (toggle.isOn ? "on" : "off");
            case Image icon when icon.name.EndsWith("Icon") && icon.GetComponentInParent<UIMiniMap>() != null:
                return icon.name + " at " + ((RectTransform)icon.transform).anchoredPosition;
            case DirectionMarker marker:
                return "pointing " + Heading(marker.transform.forward) + " degrees";
            case InputField field:
                return field.name + ": " + field.text + (field.characterLimit > 0 ? " (at most " + field.characterLimit + " characters)" : "");
            default:
                return null;
        }
    }

    // Each tech in play, then the loose blocks and chunks within 50 units of the player's tech.
    public static string DescribeTechs()
    {
        var text = new System.Text.StringBuilder();
        foreach (Tank tank in Singleton.Manager<TankManager>.inst.EnumerateTanks())
        {
            text.AppendLine("Tech " + tank.name + (tank.IsPlayer() ? " (player)" : "") + ", team " + tank.Team + ", at " + Place(tank.boundsCentreWorld)
                + ", heading " + Heading(tank.trans.forward) + ", " + tank.blockman.blockCount + " blocks");
        }
        Tank player = Singleton.playerTank;
        foreach (Visible item in UnityEngine.Object.FindObjectsOfType<Visible>()
            .Where(v => v.type == ObjectTypes.Chunk || (v.type == ObjectTypes.Block && !v.block.tank))
            .Where(v => player && (v.centrePosition - player.boundsCentreWorld).magnitude <= 50f)
            .OrderBy(v => (v.centrePosition - player.boundsCentreWorld).sqrMagnitude))
        {
            Module holder = item.holder ? (Module)item.holder : item.holderWIP;
            text.AppendLine((item.type == ObjectTypes.Chunk ? "Chunk " : "Block ") + item.m_ItemType.name + " at " + Place(item.centrePosition)
                + (holder ? ", held by " + holder.block.BlockType + (holder.block.tank ? " on " + holder.block.tank.name : "") : ""));
        }
        return text.ToString();
    }

    static string Place(Vector3 position)
    {
        return string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", position.x, position.y, position.z);
    }

    // Degrees clockwise from the world's forward, seen from above.
    static string Heading(Vector3 forward)
    {
        float degrees = Mathf.Atan2(forward.x, forward.z) * Mathf.Rad2Deg;
        return Mathf.RoundToInt(degrees < 0f ? degrees + 360f : degrees).ToString(CultureInfo.InvariantCulture);
    }
}
