/*
 * The start: does the host's part of Unity for the game. It builds the scene, starts it with init
 * and runs the loop, reading commands until the end of its input:
 *   click NAME     tap the active button NAME
 *   wait SECONDS   let the game run
 *   pause, resume  the app goes to the background and back
 * It prints the game's log, sounds and ads, and after each command the objects that appeared (+)
 * and disappeared (-).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Host.Reset();
        Host.Load(Scene.Build);
        HashSet<GameObject> shown = Visible();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 2);
            try
            {
                switch (words[0])
                {
                    case "click": Host.Tap(words[1]); break;
                    case "wait": Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
                    case "pause": Host.Pause(true); break;
                    case "resume": Host.Pause(false); break;
                    case "": continue;
                    default: Console.WriteLine("commands: click NAME, wait SECONDS, pause, resume"); continue;
                }
            }
            catch (InvalidOperationException e)
            {
                Console.WriteLine(e.Message);
            }
            HashSet<GameObject> now = Visible();
            Print("+ ", now, shown);
            Print("- ", shown, now);
            shown = now;
        }
    }

    static HashSet<GameObject> Visible() => new HashSet<GameObject>(Host.SceneObjects().Where(go => go.activeInHierarchy));

    /// <summary>The topmost of the objects in one set and not the other, by path.</summary>
    static void Print(string sign, HashSet<GameObject> these, HashSet<GameObject> notThose)
    {
        foreach (GameObject go in these)
        {
            Transform parent = go ? go.transform.parent : null;
            if (notThose.Contains(go) || parent != null && these.Contains(parent.gameObject) && !notThose.Contains(parent.gameObject)) continue;
            Console.WriteLine(sign + Path(go));
        }
    }

    static string Path(GameObject go)
    {
        if (!go) return go.name;
        string path = go.name;
        for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
        return path;
    }
}
