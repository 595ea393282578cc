using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Level 6: the brother stands bareheaded by the plant; his other poses, the barrel, the dead plant
    /// and the cola hand start hidden. The iced can is given: dumped into the tub it gives the empty
    /// can, which the brother wears on his head, and dropped on the brother it freezes him. Tapped, the
    /// brother walks as a zombie and beats the plant, once: the mask shown then keeps him from a second
    /// walk. The corn the plant leaves goes into the popcorn machine. The sister likes the popcorn, is
    /// cross at the raw corn and dislikes the iced can; tapping the TV off angers her. The ladle's corns, shot when the brother walks, hurt him where they hit him,
    /// unless he wears the can. She drinks her cola and the ladle shoots by the plot's own calls.
    /// </summary>
    static void Level6(Transform plot)
    {
        plot6 script = plot.GetComponent<plot6>();
        Hidden(script, "barrel", "broIce", "broStayHead", "broWalk", "broWalkHead", "broWalkSad", "broAttack", "broDie", "cornMonDead", "mask", "coloHand");
        script.itemBarrel = "itemIroncan";
        Fill(script);
        foreach (Transform corn in script.ladle.transform)
        {
            corn.name = "snCorn";
            corn.gameObject.AddComponent<BoxCollider2D>();
            drag flying = Add<drag>(corn.gameObject);
            flying.endFlag = true;
            flying.mountPoint = -1;
        }
        Use(script.broWalk, "snCorn", "OnCornHead");
        NoButton("OnDrinkCola", "shoot");
        Click(script.broStay, "OnZombies");
        Covers(script.mask, script.broStay);
        Covers(script.coloHandMask, script.coloHand);
        Covers(script.coloDeskMask, script.coloDesk);
        Click(script.TV.gameObject, "OnTvClose");
        Giver(Prop(plot, "icedCan", 2), "itemIroncanIce");
        Use(Prop(plot, "tub", 2), "itemIroncanIce", "OnDump");
        Use(script.broStay, "itemIroncanIce", "OnBroice");
        Use(script.machine, "itemCorn", "OnPopcorn");
        Shows(Prop(plot, "broHead", 3), "itemIroncan", script.broStayHead);
        Serving(Prop(plot, "sisMount"), ("itemPopcorn", 3), ("itemCorn", 1), ("itemIroncanIce", 0));
    }
}
