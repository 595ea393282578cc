using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Level 16: the food is carried in the hand and shown by the sister, one child per dish; the
    /// buckets, bubbles, other poses and the far room start hidden. Red takes the cola for the
    /// camera, the camera photographs the sleeping sister, and the lollipop lies in the far room:
    /// her meal, the cola is not.
    /// </summary>
    static void Level16(Transform plot)
    {
        plot16 script = plot.GetComponent<plot16>();
        script.itemNameList.AddRange(new[] { "itemLollipop", "itemCola" });
        Hidden(script, "bucketCola", "bucketWater", "sisBubble", "sisBubbleR", "imageCandy", "room3", "head", "sisOk", "sisAngry", "sisAwake", "sbroCry", "blackNo", "redHappy", "blackHappy", "redhead2");
        Use(Prop(plot, "redGirl"), "itemCola", "OnRedCola");
        Use(Prop(plot, "sleepingSis"), "itemCamera", "OnCameraSis");
        Giver(Make("lollipop", script.room3), "itemLollipop");
        Serving(Prop(plot, "sisMount"), ("itemLollipop", 3), ("itemCola", 1));
    }
}
