using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Level 16: the food is carried in the hand and shown by the sister, one child per dish; the
    /// buckets, bubbles, other poses and the far room start hidden. The sleeping sister dreams when
    /// tapped, the brother rushes and cries. The well and the faucet have no objects of their own:
    /// their buttons stay. Red takes the well's cola for the camera, the camera photographs the
    /// sleeping sister, and the photo makes Black and Red laugh; while they laugh the brother crosses
    /// to the far room and back, where the lollipop lies: her meal, the cola is not. Black refuses the
    /// well's pot and hands back a pot of water; Red refuses that and hands over a cola.
    /// </summary>
    static void Level16(Transform plot)
    {
        plot16 script = plot.GetComponent<plot16>();
        script.itemNameList.AddRange(new[] { "itemLollipop", "itemCola" });
        Hidden(script, "bucketCola", "bucketWater", "sisBubble", "sisBubbleR", "imageCandy", "room3", "head", "sisOk", "sisAngry", "sisAwake", "sbroCry", "blackNo", "redHappy", "blackHappy", "redhead2", "roomMask");
        Fill(script);
        Covers(script.roomMask.gameObject, plot.parent.gameObject);
        Click(script.sisNormal.gameObject, "OnBubble1");
        Click(script.sbroNormal.gameObject, "OnRush");
        GameObject red = Prop(plot, "redGirl", 2);
        Use(red, "itemCola", "OnRedCola");
        Use(red, "itemPotWater", "OnRedNo");
        Use(script.blackNormal.gameObject, "itemPot", "OnBlackDrink");
        Use(script.blackNormal.gameObject, "itemPictureSis", "OnTwoHappy");
        Click(script.blackHappy.gameObject, "OnCrossing");
        Use(Prop(plot, "sleepingSis"), "itemCamera", "OnCameraSis");
        Giver(Make("lollipop", script.room3), "itemLollipop");
        Serving(Prop(plot, "sisMount"), ("itemLollipop", 3), ("itemCola", 1));
    }
}
