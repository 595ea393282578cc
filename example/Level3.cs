using System.Collections.Generic;
using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Level 3: the poses, the poured water, the egg, the steaming and the brothers start hidden; the
    /// thrown egg sits in the playing brother's hand. The kitchen gives the empty cup, which the faucet
    /// fills, and the raw egg; the steamer takes the cup's water and then the egg, which it steams. The
    /// egg steamed with water is her meal, the dry one is thrown, the raw one is not eaten.
    /// </summary>
    static void Level3(Transform plot)
    {
        plot3 script = plot.GetComponent<plot3>();
        Hidden(script, "sigh", "hungry", "ok", "no", "angry", "cupWater", "snCupWater", "snEgg", "stemerMount", "steam");
        script.nromalBro = Make("nromalBro", plot, false).transform;
        script.playBro = Make("playBro", plot, false).transform;
        script.egg = Make("egg", script.playBro).transform;
        script.itemNameList = new List<string> { "itemBowlEggWater", "itemBowlEggNoWater", "itemEgg" };
        Fill(script);
        Giver(Prop(plot, "cup", 2), "itemCupEmpty");
        hsTrigger faucet = Shows(Prop(plot, "faucet", 2), "itemCupEmpty");
        faucet.showItem = "itemCupWater";
        Giver(Prop(plot, "eggs", 2), "itemEgg");
        Use(script.snSteamer, "itemCupWater", "OnPourWater");
        Use(script.snSteamer, "itemEgg", "OnShake");
        Serving(Prop(plot, "sisMount"), ("itemBowlEggWater", 3), ("itemBowlEggNoWater", 1), ("itemEgg", 0));
    }
}
