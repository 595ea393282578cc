using System.Collections.Generic;
using UnityEngine;

public static partial class Scene
{
    /// <summary>Level 15: the reactions, the plug, the juicer's contents, the book, the pumped bicycle, the rides and the goods start hidden.</summary>
    static void Level15(Transform plot)
    {
        plot15 script = plot.GetComponent<plot15>();
        Hidden(script, "sisYes", "sisNo", "sisQuestion", "spray2", "redYes", "redQuestion", "redCrazy", "spray", "plug",
            "buttonGreen", "innerApple", "innerJuice", "innerMask", "shake", "snBook", "broCheer", "snBicycle", "snBicycleGoods",
            "snRideBicycle", "snRideBicycleB", "snshoes", "goods", "sngoods", "tyrepump", "cola");
        script.itemNameList = new List<string> { "itemCupTea", "itemCola", "itemColaEmpty" };
    }
}
