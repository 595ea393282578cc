using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Level 13: the reactions, the brother's kneading poses, the steam and the cooked rice start hidden. The bowl of rice
    /// cooks in the steamer; a bowl dropped on the cooked rice is kneaded into a rice ball, on the rice turned green by the
    /// cylinder rice into a mustard one. The sister's meal is the plain ball, Black's the mustard one, Red's the triangle rice;
    /// each takes the other two dishes too and says no to them, but the mustard ball is only too hot for the sister. The
    /// three stand in room 1, where their reactions sound.
    /// </summary>
    static void Level13(Transform plot)
    {
        plot13 script = plot.GetComponent<plot13>();
        Hidden(script, "sisOk", "sisNo", "sishot", "redOk", "redNo", "blackOk", "blackNo", "blackhot",
            "ten", "ten2", "divide", "gas1", "gas2", "rubbing");
        script.steam = Make("steam", plot, false);
        script.potRice = Make("potRice", plot, false);
        script.itemNameList = new List<string> { "itemBallRice", "itemBallRiceMustard", "itemTriangleRice" };
        Fill(script);
        GameObject potRiceGreen = Make("potRiceGreen", plot, false);
        Giver(Prop(plot, "riceBowl"), "itemBowlRice");
        Use(script.steamer, "itemBowlRice", "OnRiceShake");
        Giver(Prop(plot, "bowl"), "itemBowl");
        Giver(Prop(plot, "cylinderRice"), "itemCylinderRice");
        Shows(script.potRice, "itemCylinderRice", potRiceGreen);
        Use(script.potRice, "itemBowl", "OnChange", "normal");
        Use(potRiceGreen, "itemBowl", "OnChange", "mustard");
        Giver(Prop(plot, "triangleRice"), "itemTriangleRice");
        foreach ((string mount, string meal) in new[] { ("sisMount", "itemBallRice"), ("redMount", "itemTriangleRice"), ("blackMount", "itemBallRiceMustard") })
            Serving(Prop(plot, mount), script.itemNameList.Select(dish => (dish, dish == meal ? 3 : mount == "sisMount" && dish == "itemBallRiceMustard" ? 1 : 0)).ToArray());
    }
}
