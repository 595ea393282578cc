using UnityEngine;

public static partial class Scene
{
    /// <summary>Level 14: the bubbles, the litter, the angry and happy passers-by, the brother's and Black's other poses, the wine scene and the god start hidden.</summary>
    static void Level14(Transform plot)
    {
        plot14 script = plot.GetComponent<plot14>();
        Hidden(script, "g1", "g2", "g3", "l1", "l2", "l3", "ap2", "ap3", "ap4", "ap5", "hp2", "hp3", "hp4", "hp5",
            "sisBubble", "sisBubbleR", "imageCandy", "otherBubble", "otherBubbleR", "imageWine", "awkwardBro", "prayerBro", "defenseBro",
            "suitBro", "standBlack", "angryBlack", "shakingBlack", "suitBlack", "comfortSis", "ChewingWine", "hand", "Wine", "bg2",
            "godNormal", "godHit");
    }
}
