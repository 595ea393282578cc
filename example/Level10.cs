using System.Linq;
using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Level 10: pebbles and the cup dropped in the pitcher raise its water until the crow drinks,
    /// flies off and drops the key; the tea leaves roast on the pan and go into the teapot. Red, black
    /// and the sister each like one drink (Assam, tea, water) and not the others; a stone thrown at
    /// them or at the crow fails. What the plot shows later starts hidden; each drink is carried and
    /// shown one child per dish.
    /// </summary>
    static void Level10(Transform plot)
    {
        plot10 script = plot.GetComponent<plot10>();
        Hidden(script, "maskAll", "key", "stone1", "stone2", "stone3", "water2", "water3", "water4", "water5", "scissors", "smoke", "teapotTea", "teapotAsamu", "Cup", "snWaterCup", "snTeaCup", "snAsamuCup", "crybro", "angryRed", "angrySis", "angryBlack", "sisBao", "redno", "blackno", "sisno", "reddrink", "blackdrink", "sisdrink");
        Fill(script);
        script.itemNameList.AddRange(new[] { "itemWaterCup", "itemTeaCup", "itemAsamuCup" });
        for (int i = 1; i <= 3; i++) Giver(Prop(plot, "pebble" + i), "itemStone");
        Giver(Prop(plot, "cup"), "itemCup");
        GameObject pitcher = Prop(plot, "pitcher");
        Use(pitcher, "itemStone", "OnPutStone");
        Use(pitcher, "itemCup", "OnPutWater");
        Use(script.crow.gameObject, "itemStone", "OnStoneAttack", "crow");
        Use(script.pan.gameObject, "itemTeaFresh", "OnGetTea");
        Use(script.teapotWater.gameObject, "itemTea", "OnToTea");
        foreach ((string who, string drink) in new[] { ("red", "itemAsamuCup"), ("black", "itemTeaCup"), ("sis", "itemWaterCup") })
        {
            GameObject mount = Prop(plot, who);
            Serving(mount, script.itemNameList.Select(dish => (dish, dish == drink ? 3 : 1)).ToArray());
            Use(mount, "itemStone", "OnStoneAttack", who);
        }
    }
}
