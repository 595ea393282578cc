using UnityEngine;

public static partial class Scene
{
    /// <summary>Level 1: the sister reads at first; her other poses start hidden.</summary>
    static void Level1(Transform plot)
    {
        plot1 script = plot.GetComponent<plot1>();
        Hidden(script, "sigh", "hungry", "ok", "no");
    }
}
