using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Level 7: the broom from the yard knocks the icicle off the eaves, sweeps the fallen leaves
    /// into a pile and shakes the nut off its tree; the sunny doll hung on the windowsill brings the
    /// sun. The potato shaken out of the cane is buried in the pile and the icicle lights it; the
    /// baked potato is her meal, the nut second best, the icicle the worst. The two windows slide
    /// open with materialMove; the curtain lets a drag scroll the rooms. What the plot shows later
    /// starts hidden; the food is carried one child per dish.
    /// </summary>
    static void Level7(Transform plot)
    {
        plot7 script = plot.GetComponent<plot7>();
        script.repeatBroom = "itemBroom";
        script.itemIce = script.repeatIce = "itemIcicle";
        script.repeatPotato = "itemSweetPotato";
        script.firePotato = "itemSweetPotatoBaked";
        Hidden(script, "snIceBroom", "rope", "ropeTwo", "snRod", "potato", "potatoMask", "snpotato", "leaves", "leavesBroom", "sunShine", "doll", "useIce", "lightf", "windLeft", "windRight", "tremblesis", "sisEat", "sisAngry", "sisHappy");
        foreach (string name in new[] { "windowLeft", "windowRight" })
        {
            GameObject window = Make(name, plot);
            window.AddComponent<UnityEngine.UI.Button>();
            materialMove move = window.AddComponent<materialMove>();
            move.moveX = 100;
            typeof(plot7).GetField(name).SetValue(script, window.transform);
        }
        script.itemNameList.AddRange(new[] { "itemSweetPotatoBaked", "itemPistachio", "itemIcicle" });
        Giver(Prop(plot, "sunnyDoll"), "itemSunnyDoll1");
        Use(Prop(plot, "windowsill"), "itemSunnyDoll1", "OnSunny");
        Add<penetration>(Prop(plot, "curtain"));
        Serving(Prop(plot, "sisMount"), ("itemSweetPotatoBaked", 3), ("itemPistachio", 2), ("itemIcicle", 1));
        Giver(Prop(plot, "broom", 2), "itemBroom");
        Use(Prop(plot, "eaves", 2), "itemBroom", "OnFallIce");
        Use(Prop(plot, "nutTree", 2), "itemBroom", "OnNutDrop");
        GameObject yard = Prop(plot, "yard", 2);
        Use(yard, "itemBroom", "OnBroomLeaf");
        Use(yard, "itemSweetPotato", "OnBuriedPotato");
        Use(yard, "itemIcicle", "OnFire");
        Giver(script.potato.gameObject, "itemSweetPotato");
    }
}
