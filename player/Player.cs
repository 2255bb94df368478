// The start: does Unity's part and no more. Builds scene 0, runs the frames, and takes typed commands.
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    /// <summary>Seconds of one frame; `wait` runs frames at this fixed step.</summary>
    public const float Step = 0.05f;

    public static void Start(string saves)
    {
        Directory.CreateDirectory(saves);
        Application.persistentDataPath = saves;
        Engine.SceneBuilder = index => Scene.Build();
        Scene.Build();
    }

    /// <summary>Runs one command; what `show` prints comes back, every other command gives "".</summary>
    public static string Run(string line)
    {
        var parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0) return "";
        string name = parts.Length > 1 ? parts[1] : "";
        switch (parts[0])
        {
            case "show":
                return Show();
            case "wait":
                Act(() => Wait(float.Parse(name)));
                return "";
            case "click":
                Act(() => Find<Button>(name).onClick.Invoke());
                break;
            case "type":
                Act(() => Find<Text>(name).text = parts.Length > 2 ? parts[2] : "");
                break;
            case "toggle":
                Act(() => { var t = Find<Toggle>(name); t.isOn = !t.isOn; });
                break;
            case "slide":
                Act(() => Find<Slider>(name).value = float.Parse(parts[2]));
                break;
            default:
                Console.Error.WriteLine("unknown command: " + parts[0]);
                return "";
        }
        Engine.Frame(Step);
        return "";
    }

    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Step); i++) Engine.Frame(Step);
    }

    static void Act(Action act)
    {
        try { act(); }
        catch (Exception e) { Engine.Report(e); }
    }

    /// <summary>An active object by name or path A/B that has T; else one whose label reads the name.</summary>
    public static T Find<T>(string name) where T : Component
    {
        var g = GameObject.Find(name);
        if (g && g.GetComponent<T>() != null) return g.GetComponent<T>();
        foreach (var o in Engine.ActiveObjects())
            if (o.GetComponent<T>() != null && Label(o) == name) return o.GetComponent<T>();
        throw new ArgumentException("no active " + typeof(T).Name + " named " + name);
    }

    static string Label(GameObject g)
    {
        var t = g.GetComponent<Text>();
        if (t != null) return t.text;
        for (int i = 0; i < g.transform.childCount; i++)
        {
            var c = g.transform.GetChild(i).GetComponent<Text>();
            if (c != null && g.transform.GetChild(i).gameObject.activeSelf) return c.text;
        }
        return null;
    }

    /// <summary>Every active object that has a Text, in hierarchy order, as name: text; buttons as [name] label.</summary>
    public static string Show()
    {
        var sb = new StringBuilder();
        foreach (var g in Engine.ActiveObjects())
        {
            var parent = g.transform.parent;
            if (g.GetComponent<Button>() != null)
                sb.AppendLine("[" + g.name + "] " + string.Join(" ", Enumerable.Range(0, g.transform.childCount).Select(g.transform.GetChild)
                    .Where(c => c.gameObject.activeSelf && c.GetComponent<Text>() != null).Select(c => c.GetComponent<Text>().text)));
            else if (g.GetComponent<Toggle>() != null) sb.AppendLine((g.GetComponent<Toggle>().isOn ? "(x) " : "( ) ") + g.name + " " + Label(g));
            else if (g.GetComponent<Text>() != null && !(parent && (parent.GetComponent<Button>() != null || parent.GetComponent<Toggle>() != null)))
                sb.AppendLine(g.name + ": " + g.GetComponent<Text>().text);
        }
        return sb.ToString();
    }
}
