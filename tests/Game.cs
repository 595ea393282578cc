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
}
