using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Level 5: the steamer cooks the rice bowl and the fish, the rod dropped on the walnut tree knocks
    /// the walnut down, the walnut dropped into the cabinet is cracked for its seed; red, black and the
    /// sister wait, each with a waiting, pleased and displeased pose. The rod, the walnut and the rice
    /// bowl are given; the two steamer triggers, in the first room, cook. OnFishJump, a button of its
    /// own, gives an empty bowl at each tap and makes the fish jump; the fish is caught by a tap while
    /// it is in the air. Red wants the rice, black the fish, the sister the seed, and each takes the
    /// others' dishes as wrong ones; the empty bowl and the live fish fail with anyone. The food is
    /// carried and served one child per dish, the live fish with its struggling picture. The cupboard
    /// is stuck and only shakes.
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
        Covers(script.snWalnutMask, script.snWalnut);
        Covers(script.snWalnutSeedMask, script.snItemWalnut);
        Use(Prop(plot, "cabinet"), "itemWalnut", "OnGetWalnutSeed");
        Click(script.fish, "OnGetFish");
        NoButton("findScroll");
        Giver(Prop(plot, "riceBowl", 2), "itemBowlRice");
        Use(Prop(plot, "riceSteamer"), "itemBowlRice", "OnRiceShake");
        Use(Prop(plot, "fishSteamer"), "itemFish", "OnFishShake");
        foreach ((GameObject who, string meal) in new[] { (script.red, "itemBowlRiceCook"), (script.black, "itemFishCook"), (script.sis, "itemWalnutSeed") })
            Serving(who, script.itemNameList.Select(dish => (dish, dish == meal ? 3 : dish == "itemBowl" ? 0 : dish == "itemFish" ? -3 : 1)).ToArray());
        Script<shock>(Prop(plot, "cupboard", 2));
    }
}
