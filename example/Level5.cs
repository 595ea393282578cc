using System.Collections.Generic;
using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Level 5: the steamer cooks the rice bowl and the fish, the rod dropped on the walnut tree knocks
    /// the walnut down, the walnut dropped into the cabinet is cracked for its seed; red, black and the
    /// sister wait, each with a waiting, pleased and displeased pose. The rod, the walnut and the rice
    /// bowl are given; the two steamer triggers cook. Red wants the rice, black the fish, the sister the
    /// seed; the empty bowl and the live fish fail with anyone. The food is carried and served one child
    /// per dish, the live fish with its struggling picture. The cupboard is stuck and only shakes.
    /// </summary>
    static void Level5(Transform plot)
    {
        plot5 script = plot.GetComponent<plot5>();
        Hidden(script, "steam", "snRod", "snItemWalnut", "snWalnutSeedMask", "fish", "spray");
        foreach (string name in new[] { "red", "black", "sis" })
        {
            GameObject who = Make(name, plot);
            Make(name + "Wait", who.transform);
            Make(name + "Ok", who.transform, false);
            Make(name + "No", who.transform, false);
            typeof(plot5).GetField(name).SetValue(script, who);
        }
        script.showRiceItem = "itemBowlRiceCook";
        script.showFishItem = "itemFishCook";
        script.repeatRiceItem = "itemBowlRice";
        script.repeatFishItem = "itemFish";
        script.repeatBowl = "itemBowl";
        script.itemNameList = new List<string> { "itemBowlRiceCook", "itemFishCook", "itemWalnutSeed", "itemBowl", "itemFish" };
        foreach (string name in new[] { "handfood", "endRed", "endBlack", "endSis" })
        {
            GameObject dishes = Make(name, plot);
            for (int i = 0; i < script.itemNameList.Count; i++) Make(name + i, dishes.transform, false);
            Make(name + "Fish", dishes.transform.GetChild(script.itemNameList.IndexOf("itemFish")));
            if (name == "handfood") script.handfood = dishes.transform;
            else typeof(plot5).GetField(name).SetValue(script, dishes);
        }
        Fill(script);
        Giver(Prop(plot, "rod"), "itemRod");
        Use(Prop(plot, "walnutTree"), "itemRod", "OnGetWalnut");
        Giver(script.snWalnut, "itemWalnut").justHide = true;
        Use(Prop(plot, "cabinet"), "itemWalnut", "OnGetWalnutSeed");
        Giver(Prop(plot, "riceBowl", 2), "itemBowlRice");
        Use(Prop(plot, "riceSteamer", 2), "itemBowlRice", "OnRiceShake");
        Use(Prop(plot, "fishSteamer", 2), "itemFish", "OnFishShake");
        Serving(script.red, ("itemBowlRiceCook", 3), ("itemBowl", 0), ("itemFish", -3));
        Serving(script.black, ("itemFishCook", 3), ("itemBowl", 0), ("itemFish", -3));
        Serving(script.sis, ("itemWalnutSeed", 3), ("itemBowl", 0), ("itemFish", -3));
        Script<shock>(Prop(plot, "cupboard", 2));
    }
}
