using System.Collections.Generic;
using UnityEngine;

public static partial class Scene
{
    /// <summary>Level 5: the steamer cooks the rice bowl and the fish, the rod knocks the walnut down, the cabinet holds its seed; red, black and the sister wait, each with a waiting, pleased and displeased pose.</summary>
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
        script.itemNameList = new List<string> { "itemBowlRiceCook", "itemFishCook", "itemWalnutSeed" };
    }
}
