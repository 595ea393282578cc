using UnityEngine;

public static partial class Scene
{
    /// <summary>Level 19's food is carried in the hand and put on the table, one child per dish; the fire, the pot's states, the monkey's and the sister's other poses start hidden.</summary>
    static void Level19(Transform plot)
    {
        plot19 script = plot.GetComponent<plot19>();
        script.itemNameList.AddRange(new[] { "itemStonepotSoup", "itemMushroomFire", "itemMilk" });
        Hidden(script, "fire", "StonePotMask", "insertCook", "StonePotUse", "StonePotMilk", "StonePotMilkM", "monkeyFall", "monkeyRead", "monkeyCook", "toastm", "dumpmilk", "dumpm",
            "sisdirect", "sisswitch", "sisScared", "sisOk", "sisNo", "sisfall", "sisVomit", "plant", "handMilk", "handM");
    }
}
