using System.Collections.Generic;
using UnityEngine;

public static partial class Scene
{
    /// <summary>Level 12: the rods, the pan's contents and the reactions start hidden; the oil bubbles, shown from the start so that its animation is built, play once a restart.</summary>
    static void Level12(Transform plot)
    {
        plot12 script = plot.GetComponent<plot12>();
        Hidden(script, "oil2", "cicada", "fritters", "snRod", "catchc", "siscrazy", "sisok", "sisno",
            "redquestion", "redok", "redno", "bro", "snRod2");
        script.oil = Make("oil", plot).transform;
        DGTAni oil = Add<DGTAni>(script.oil.gameObject);
        oil.spriteList = new List<Sprite> { Sprite.Create("oil0"), Sprite.Create("oil1"), Sprite.Create("oil2") };
        oil.spriteInterval = 0.2f;
        oil.loop = 1;
        script.itemNameList = new List<string> { "itemFriedCicada", "itemFritters", "itemCupWater" };
    }
}
