using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game afresh for a test, as a new run of the program: the example's scene, the test's own saves.</summary>
public static class Game
{
    /// <summary>Builds the scene, after what an earlier run saved, and runs the loop until the title shows.</summary>
    public static void Start(Action saved = null, float seconds = 3)
    {
        foreach (Type type in typeof(init).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition))
        {
            foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsInitOnly && !f.IsLiteral) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            type.TypeInitializer?.Invoke(null, null);
        }
        string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
        Host.Reset(prefs);
        saved?.Invoke();
        Host.Load(Scene.Build);
        Host.Run(seconds);
    }

    /// <summary>Opens level n from the title through the level choice.</summary>
    public static GameObject OpenLevel(int n)
    {
        Host.Tap("startButton");
        Host.Tap("level" + n);
        Host.Run(0.5f);
        return GameObject.Find("level" + n);
    }

    /// <summary>The open level's "plot" object, which carries plotManager, the plot and endControl.</summary>
    public static GameObject Plot() => GameObject.Find("Scroll View").transform.parent.Find("plot").gameObject;

    /// <summary>Taps the open level's giver of an item and the pop-up's mask; returns the item in the bar.</summary>
    public static GameObject Pick(string item)
    {
        uiLimitItem giver = Host.SceneObjects().Select(go => go.GetComponent<uiLimitItem>()).First(g => g != null && g.isActiveAndEnabled && g.itemName == item);
        Host.Tap(giver.gameObject);
        Host.Run(0.5f);
        Host.Tap("itemMask");
        return Slot(itemControl.itemNum - 1);
    }

    /// <summary>Picks an item up and serves it at the level's endTrigger of that name.</summary>
    public static void Serve(string item, string mount = "sisMount")
    {
        Pick(item);
        Program.Drop(item, mount);
    }

    /// <summary>The item in bar slot i.</summary>
    public static GameObject Slot(int i) => GameObject.Find("slot" + i).transform.GetChild(0).gameObject;

    /// <summary>Whether the result overlay shows, and which of its language children (0 success, 1 failure, 2 time-out).</summary>
    public static int Result()
    {
        GameObject over = GameObject.Find("uiLayer").transform.Find("overLayer").gameObject;
        if (!over.activeSelf) return -1;
        Transform texts = over.transform.Find(init.language);
        for (int i = 0; i < 3; i++)
            if (texts.GetChild(i).gameObject.activeSelf) return i;
        return -1;
    }

    /// <summary>What the game prints while it plays: its log, the sounds it plays and the ads.</summary>
    public static string Heard(Action play)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { play(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    public static bool Achieved(int id) => PlayerPrefs.GetString("achievementString")[id] == '1';
}
