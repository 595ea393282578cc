/*
 * The start: does the host's part of Unity for the game. It builds the scene, starts it with init
 * and runs the loop, reading commands until the end of its input:
 *   click NAME     tap the active object NAME
 *   drag NAME DX   a finger drags the scene object NAME sideways by DX and lets go
 *   drop ITEM NAME drag the bar's ITEM onto the scene object NAME and let go there
 *   hit NAME TARGET the flying scene object NAME reaches the trigger TARGET
 *   look NAME      print the active objects under NAME, with their texts, sprites and places
 *   wait SECONDS   let the game run
 *   pause, resume  the app goes to the background and back
 * It prints the game's log, sounds and ads, and after each command the objects that appeared (+)
 * and disappeared (-), each subtree once by its topmost object.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Host.Reset();
        Host.Load(Scene.Build);
        Dictionary<GameObject, (GameObject parent, string path)> shown = Visible();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 2);
            string rest = words.Length > 1 ? words[1] : "";
            int last = rest.LastIndexOf(' '), first = rest.IndexOf(' ');
            try
            {
                switch (words[0])
                {
                    case "click": Host.Tap(rest); break;
                    case "drag": Drag(rest.Substring(0, last), float.Parse(rest.Substring(last + 1), CultureInfo.InvariantCulture)); break;
                    case "drop": Drop(rest.Substring(0, first), rest.Substring(first + 1)); break;
                    case "hit": Hit(rest.Substring(0, first), rest.Substring(first + 1)); break;
                    case "look": Look(rest); continue;
                    case "wait": Host.Run(float.Parse(rest, CultureInfo.InvariantCulture)); break;
                    case "pause": Host.Pause(true); break;
                    case "resume": Host.Pause(false); break;
                    case "": continue;
                    default: Console.WriteLine("commands: click NAME, drag NAME DX, drop ITEM NAME, hit NAME TARGET, look NAME, wait SECONDS, pause, resume"); continue;
                }
            }
            catch (InvalidOperationException e)
            {
                Console.WriteLine(e.Message);
            }
            Dictionary<GameObject, (GameObject parent, string path)> now = Visible();
            Print("+ ", now, shown);
            Print("- ", shown, now);
            shown = now;
        }
    }

    /// <summary>A finger drags the active object sideways and lets go.</summary>
    public static void Drag(string name, float dx)
    {
        GameObject go = Active(name);
        Host.BeginDrag(go);
        Host.DragBy(go, new Vector2(dx, 0));
        Host.EndDrag(go);
    }

    /// <summary>Drags the item of the bar onto the active object and lets go there.</summary>
    public static void Drop(string item, string target)
    {
        GameObject carried = Active("itemMount").transform.Cast<Transform>().Where(slot => slot.childCount > 0)
            .Select(slot => slot.GetChild(0).gameObject).FirstOrDefault(go => go.name == item);
        if (carried == null) throw new InvalidOperationException("no " + item + " in the item bar");
        Host.Drop(carried, Active(target));
    }

    /// <summary>The active flying object reaches the active trigger, as the engine's physics would tell it.</summary>
    public static void Hit(string flying, string target) => Host.Hit(Active(flying), Active(target));

    static void Look(string name)
    {
        foreach (Transform t in Scene.Tree(Active(name).transform).Where(t => t.gameObject.activeInHierarchy))
        {
            Text text = t.GetComponent<Text>();
            Image image = t.GetComponent<Image>();
            Console.WriteLine(Path(t.gameObject) + (text != null ? " \"" + text.text + "\"" : "") + (image != null && image.sprite != null ? " [" + image.sprite.name + "]" : "") + Placed(t));
        }
    }

    /// <summary>Where an object has moved, grown or turned to, so that a player can see it animate.</summary>
    static string Placed(Transform t)
    {
        Vector3 at = t.localPosition, scale = t.localScale;
        float turned = t.localEulerAngles.z;
        return (at.x != 0 || at.y != 0 ? FormattableString.Invariant($" at ({at.x:0.#}, {at.y:0.#})") : "")
            + (scale != Vector3.one ? FormattableString.Invariant($" scale ({scale.x:0.##}, {scale.y:0.##})") : "")
            + (turned != 0 ? FormattableString.Invariant($" turned {turned:0.#}") : "");
    }

    static GameObject Active(string name) => GameObject.Find(name) ?? throw new InvalidOperationException("no active object " + name);

    /// <summary>The active objects with their parents and paths, kept for when they are destroyed.</summary>
    static Dictionary<GameObject, (GameObject parent, string path)> Visible() =>
        Host.SceneObjects().Where(go => go.activeInHierarchy).ToDictionary(go => go, go => (go.transform.parent?.gameObject, Path(go)));

    /// <summary>The topmost of the objects in one set and not the other, by path.</summary>
    static void Print(string sign, Dictionary<GameObject, (GameObject parent, string path)> these, Dictionary<GameObject, (GameObject parent, string path)> notThose)
    {
        foreach (KeyValuePair<GameObject, (GameObject parent, string path)> entry in these)
        {
            GameObject parent = entry.Value.parent;
            if (notThose.ContainsKey(entry.Key) || parent is object && these.ContainsKey(parent) && !notThose.ContainsKey(parent)) continue;
            Console.WriteLine(sign + entry.Value.path);
        }
    }

    static string Path(GameObject go)
    {
        string path = go.name;
        for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
        return path;
    }
}
