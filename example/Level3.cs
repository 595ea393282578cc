using System.Collections.Generic;
using UnityEngine;

public static partial class Scene
{
    /// <summary>Level 3: the poses, the poured water, the egg, the steaming and the brothers start hidden; the thrown egg sits in the playing brother's hand.</summary>
    static void Level3(Transform plot)
    {
        plot3 script = plot.GetComponent<plot3>();
        Hidden(script, "sigh", "hungry", "ok", "no", "angry", "cupWater", "snCupWater", "snEgg", "stemerMount", "steam");
        script.nromalBro = Make("nromalBro", plot, false).transform;
        script.playBro = Make("playBro", plot, false).transform;
        script.egg = Make("egg", script.playBro).transform;
        script.itemNameList = new List<string> { "itemBowlEggWater", "itemBowlEggNoWater" };
    }
}
