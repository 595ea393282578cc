using UnityEngine;

public static partial class Scene
{
    /// <summary>Level 16's food is carried in the hand and shown by the sister, one child per dish; the buckets, bubbles, other poses and the far room start hidden.</summary>
    static void Level16(Transform plot)
    {
        plot16 script = plot.GetComponent<plot16>();
        script.itemNameList.AddRange(new[] { "itemLollipop", "itemCola" });
        Hidden(script, "bucketCola", "bucketWater", "sisBubble", "sisBubbleR", "imageCandy", "room3", "head", "sisOk", "sisAngry", "sisAwake", "sbroCry", "blackNo", "redHappy", "blackHappy", "redhead2");
    }
}
