using System.Linq;
using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Level 10: the pebbles and a cup of water poured into the pitcher raise its water until the crow
    /// drinks, flies off and drops the key; the pitcher, by the crow in the second room, hands the cup
    /// back empty. The key opens the lock whose mask covers the tea tree, whose leaves a tap then cuts.
    /// The three empty cups fill at the water teapot; the roasted tea leaves turn it into the tea teapot
    /// and the milk turns that into the Assam one, each filling a cup in turn. Red, black and the sister,
    /// in the second room, each like one drink (Assam, tea, water) and not the others; a stone thrown at
    /// them or at the crow fails. What the plot shows later starts hidden; each drink is carried and
    /// shown one child per dish.
    /// </summary>
    static void Level10(Transform plot)
    {
        plot10 script = plot.GetComponent<plot10>();
        script.itemCup = "itemCupEmpty";
        script.itemWaterCup = "itemCupWater";
        Hidden(script, "maskAll", "key", "stone1", "stone2", "stone3", "water2", "water3", "water4", "water5", "scissors", "smoke", "teapotTea", "teapotAsamu", "Cup", "snWaterCup", "snTeaCup", "snAsamuCup", "crybro", "angryRed", "angrySis", "angryBlack", "sisBao", "redno", "blackno", "sisno", "reddrink", "blackdrink", "sisdrink");
        Fill(script);
        script.itemNameList.AddRange(new[] { "itemCupWater", "itemTeaCup", "itemAsamuCup" });
        for (int i = 1; i <= 3; i++)
        {
            Giver(Prop(plot, "pebble" + i), "itemStone");
            Giver(Prop(plot, "cup" + i), "itemCupEmpty");
        }
        Giver(Prop(plot, "milk"), "itemMilk");
        GameObject pitcher = Prop(plot, "pitcher", 2);
        Use(pitcher, "itemStone", "OnPutStone");
        Use(pitcher, "itemCupWater", "OnPutWater");
        Use(script.crow.gameObject, "itemStone", "OnStoneAttack", "crow");
        Giver(script.key.gameObject, "itemKey");
        Use(script.snlock.gameObject, "itemKey", "OnUnLock");
        GameObject teaTree = Prop(plot, "teaTree");
        Click(teaTree, "OnGetTeaFresh");
        Covers(script.lockMask.gameObject, teaTree);
        Covers(script.maskAll.gameObject, plot.parent.gameObject);
        Use(script.pan.gameObject, "itemTeaFresh", "OnGetTea");
        Use(script.teapotWater.gameObject, "itemCupEmpty", "OnWaterPour");
        Use(script.teapotWater.gameObject, "itemTea", "OnToTea");
        Use(script.teapotTea.gameObject, "itemCupEmpty", "OnTeaPour");
        Use(script.teapotTea.gameObject, "itemMilk", "OnToAsamu");
        Use(script.teapotAsamu.gameObject, "itemCupEmpty", "OnAsamuPour");
        foreach ((string who, string drink) in new[] { ("red", "itemAsamuCup"), ("black", "itemTeaCup"), ("sis", "itemCupWater") })
        {
            GameObject mount = Prop(plot, who, 2);
            Serving(mount, script.itemNameList.Select(dish => (dish, dish == drink ? 3 : 1)).ToArray());
            Use(mount, "itemStone", "OnStoneAttack", who);
        }
    }
}
