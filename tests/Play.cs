using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test builds scene 0 through the player, with a fresh save folder and a fixed Random.</summary>
public abstract class Play : IDisposable
{
    protected readonly string Saves = Path.Combine(Path.GetTempPath(), "author-test-" + Guid.NewGuid().ToString("N"));

    /// <summary>The engine's log: what `print` and the exceptions it reports write.</summary>
    protected readonly StringWriter Log = new StringWriter();

    protected Play()
    {
        Console.SetError(Log);
        UnityEngine.Random.InitState(7);
        Player.Start(Saves);
    }

    public void Dispose()
    {
        Engine.Reset();
        Directory.Delete(Saves, true);
    }

    protected static void Run(params string[] lines)
    {
        foreach (var l in lines) Player.Run(l);
    }

    protected static string Show() => Player.Show();

    /// <summary>Runs frames until the condition holds, at most the given seconds.</summary>
    protected static void Until(System.Func<bool> done, float seconds = 60)
    {
        for (float t = 0; t < seconds && !done(); t += Player.Step) Engine.Frame(Player.Step);
        Assert.True(done(), "did not happen in " + seconds + " s:\n" + Show());
    }

    /// <summary>Runs frames, paging every notice, until one says the text; returns all they said.</summary>
    protected static string UntilNotice(string text, float seconds = 60)
    {
        string said = "";
        for (float t = 0; t < seconds && !said.Contains(text); t += Player.Step)
        {
            said += Notices();
            Engine.Frame(Player.Step);
        }
        Assert.Contains(text, said);
        return said;
    }

    protected static void SetHour(int hour)
    {
        Main.S.time = hour;
        Main.S.time2 = hour;
    }

    protected static string TextOf(string name) => GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text;

    protected static bool Has(string name) => GameObject.Find(name);

    /// <summary>Pages through every open notice, returning what they said.</summary>
    protected static string Notices()
    {
        string said = "";
        while (Has("TongNext"))
        {
            said += TextOf("TongText") + "\n";
            Run("click TongNext");
        }
        return said;
    }

    protected static void NewAuthor()
    {
        Run("click StartBtn", "type Pname 小明", "click Male", "click RoleOK");
        Notices();
    }

    protected static void OpenMenu()
    {
        if (!Menumanerge.Open_Menu) Run("click MenuControl");
        Notices();
    }

    /// <summary>A draft of 言情/都市, confirmed through the creation window.</summary>
    protected static void Draft()
    {
        OpenMenu();
        Run("click CreatBtn", "toggle Type_言情", "toggle Theme_都市", "click CreatOK", "click CloseAdd");
        Notices();
    }

    protected static void Publish(string name = "我的书")
    {
        Draft();
        TheCreating.S.PPS = 30;
        Run("wait 0.1", "click Upload", "type BookNameIn " + name, "click UploadOK", "click CloseAdd");
    }
}
