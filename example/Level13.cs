using System.Collections.Generic;
using UnityEngine;

public static partial class Scene
{
    /// <summary>Level 13: the reactions, the brother's kneading poses, the steam and the cooked rice start hidden.</summary>
    static void Level13(Transform plot)
    {
        plot13 script = plot.GetComponent<plot13>();
        Hidden(script, "sisOk", "sisNo", "sishot", "redOk", "redNo", "blackOk", "blackNo", "blackhot",
            "ten", "ten2", "divide", "gas1", "gas2", "rubbing");
        script.steam = Make("steam", plot, false);
        script.potRice = Make("potRice", plot, false);
        script.itemNameList = new List<string> { "itemBallRice", "itemBallRiceMustard", "itemTriangleRice" };
    }
}
