/*
 * The start: does Unity's part for the game's scripts. It registers the two scenes (Scenes.cs)
 * with the stand-in's SceneManager, loads scene 0, then reads one command a line from standard
 * input, runs it and prints what a player would now see changed.
 *
 *   wait SECONDS    runs frames           key NAME      a KeyCode goes down for one frame
 *   point PATH      the pointer rests there (point none)
 *   click PATH      points there and presses the left button for one frame
 *   rightclick      presses the right button for one frame
 *
 * PATH is an object's name, or the names of its last parents and its own, as Wool/HotSpot/Panel/Take.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Host host = new Host();
        Console.Write(host.Output);
        for (string line; (line = Console.ReadLine()) != null;)
        {
            if (Console.IsInputRedirected)
            {
                Console.WriteLine("> " + line);
            }
            Console.Write(host.Run(line));
        }
    }
}

public class Host
{
    readonly StringBuilder output = new StringBuilder();
    Dictionary<string, string> seen = new Dictionary<string, string>();
    int loaded = -1;

    public Host()
    {
        SceneManager.AddScene(0, () => Build(0, Scenes.Room));
        SceneManager.AddScene(1, () => Build(1, Scenes.Fight));
        SceneManager.LoadScene(0);
        Frames(1);
    }

    // What the last command printed, or the start before the first.
    public string Output => output.ToString();

    void Build(int index, System.Action build)
    {
        build();
        loaded = index;
    }

    public string Run(string line)
    {
        output.Clear();
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        switch (words.FirstOrDefault())
        {
            case null:
                return "";
            case "wait" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                Frames((int)Math.Round(seconds / Time.deltaTime));
                break;
            case "key" when Enum.TryParse(argument, out KeyCode key):
                Input.PressKey(key);
                Frames(1);
                break;
            case "point" when Point(argument):
                Frames(1);
                break;
            case "click" when Point(argument):
                Input.PressMouseButton(0);
                Frames(1);
                break;
            case "rightclick":
                Input.PressMouseButton(1);
                Frames(1);
                break;
            case "point":
            case "click":
                output.AppendLine("no object " + argument);
                return Output;
            default:
                output.AppendLine("unknown command: " + line.Trim());
                return Output;
        }
        Dictionary<string, string> now = Snapshot();
        // A new object shows its state, not where it stands.
        foreach (KeyValuePair<string, string> entry in now.Where(e => seen.TryGetValue(e.Key, out string was) ? was != e.Value
            : !e.Key.EndsWith("|position") && !e.Key.EndsWith("|angles")))
        {
            output.AppendLine(entry.Key.Replace('|', ' ') + ": " + entry.Value);
        }
        foreach (string gone in seen.Keys.Where(k => !now.ContainsKey(k) && !k.Contains('|')))
        {
            output.AppendLine(gone + ": gone");
        }
        seen = now;
        return Output;
    }

    // A scene that loads is announced, and what changes in it counts from its load.
    void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
            if (loaded >= 0)
            {
                output.AppendLine("scene " + loaded + " loaded");
                loaded = -1;
                seen = Snapshot();
            }
        }
    }

    bool Point(string path)
    {
        if (path == "none")
        {
            Input.pointerOver = null;
            return true;
        }
        string[] names = path.Split('/');
        List<GameObject> matches = Engine.sceneObjects.Where(o => Named(o.transform, names, names.Length - 1)).ToList();
        if (matches.Count > 0)
        {
            Input.pointerOver = matches.FirstOrDefault(o => o.activeInHierarchy) ?? matches[0];
        }
        return matches.Count > 0;
    }

    static bool Named(Transform transform, string[] names, int last) =>
        transform != null && transform.name == names[last] && (last == 0 || Named(transform.parent, names, last - 1));

    static string PathOf(Transform transform) =>
        transform.parent == null ? transform.name : PathOf(transform.parent) + "/" + transform.name;

    // What a player sees, by object path, and by path|aspect.
    static Dictionary<string, string> Snapshot()
    {
        Dictionary<string, string> state = new Dictionary<string, string>();
        foreach (GameObject go in Engine.sceneObjects)
        {
            string path = PathOf(go.transform);
            state[path] = go.activeSelf ? "shown" : "hidden";
            state[path + "|position"] = go.transform.localPosition.ToString();
            state[path + "|angles"] = go.transform.eulerAngles.ToString();
            foreach (Component component in go.GetComponents<Component>())
            {
                switch (component)
                {
                    case Text text:
                        state[path + "|text"] = text.text + (text.color.Equals(Color.white) ? "" : " [" + Colour(text.color) + "]");
                        break;
                    case LineRenderer line:
                        state[path + "|line"] = line.GetPosition(0) + " to " + line.GetPosition(1) + " in " + Colour(line.startColor) + " to " + Colour(line.endColor);
                        break;
                    case Renderer renderer:
                        state[path + "|renderer"] = renderer.enabled ? "on" : "off";
                        break;
                    case Light light:
                        state[path + "|intensity"] = light.intensity.ToString("F2", CultureInfo.InvariantCulture);
                        break;
                    case Animator animator:
                        foreach (KeyValuePair<string, object> value in animator.values)
                        {
                            state[path + "|" + value.Key] = string.Format(CultureInfo.InvariantCulture, "{0:0.##}", value.Value);
                        }
                        break;
                }
            }
        }
        state["cursor"] = Cursor.texture == null ? "arrow" : Cursor.texture.name;
        return state;
    }

    static string Colour(Color colour) => colour.Equals(Color.yellow) ? "yellow" : colour.Equals(Color.white) ? "white" : colour.ToString();
}
