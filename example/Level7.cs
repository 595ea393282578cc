using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Level 7: the broom from the yard knocks the icicle off the eaves, sweeps the leaves that a tap
    /// drops into a pile and shakes the nut off its tree; the fallen icicle and nut are taken by a
    /// tap. The sunny doll hung on the windowsill brings the sun. The potato shaken out of the cane by
    /// three taps is buried in the pile and the icicle lights it; the baked potato is her meal, the
    /// nut second best, the icicle the worst. The two windows of her room start shut, side by side; a
    /// tap slides one across onto the other's half and the next tap back (materialMove): the left
    /// one open lets the wind in from the left, the right one from the right. The curtain lets a
    /// drag scroll the rooms. What the plot shows later starts hidden; the food is carried one child
    /// per dish.
    /// </summary>
    static void Level7(Transform plot)
    {
        plot7 script = plot.GetComponent<plot7>();
        script.repeatBroom = "itemBroom";
        script.itemIce = script.repeatIce = "itemIcicle";
        script.repeatPotato = "itemSweetPotato";
        script.firePotato = "itemSweetPotatoBaked";
        Hidden(script, "snIceBroom", "rope", "ropeTwo", "snRod", "potato", "potatoMask", "snpotato", "leaves", "leavesBroom", "sunShine", "doll", "useIce", "lightf", "windLeft", "windRight", "tremblesis", "sisEat", "sisAngry", "sisHappy");
        foreach ((string name, float x) in new[] { ("leftWindow", -100f), ("rightWindow", 100f) })
        {
            GameObject window = Prop(plot, name);
            window.transform.localPosition = new Vector3(x, 0, 0);
            window.AddComponent<UnityEngine.UI.Button>();
            materialMove move = window.AddComponent<materialMove>();
            move.moveX = -x;
            move.resetMoveX = x;
            typeof(plot7).GetField(x < 0 ? "windowLeft" : "windowRight").SetValue(script, window.transform);
        }
        Fill(script);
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
        Covers(script.potatoMask.gameObject, script.potato.gameObject);
        Click(script.snIce.gameObject, "OnGetIce");
        Click(script.leafMount.gameObject, "OnLeafDrop");
        Click(script.cane.gameObject, "OnGetPotato");
        Click(script.snNut.gameObject, "OnGetPistachio");
    }
}
