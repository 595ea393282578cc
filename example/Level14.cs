using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Level 14: the bubbles, the litter, the angry and happy passers-by, the brother's and Black's
    /// other poses, the wine scene and the god start hidden. The coin and the suit lie in the market;
    /// the sister, put beside Black, comforts him, and the suit given to Black shakes him until she
    /// does.
    /// </summary>
    static void Level14(Transform plot)
    {
        plot14 script = plot.GetComponent<plot14>();
        Hidden(script, "g1", "g2", "g3", "l1", "l2", "l3", "ap2", "ap3", "ap4", "ap5", "hp2", "hp3", "hp4", "hp5",
            "sisBubble", "sisBubbleR", "imageCandy", "otherBubble", "otherBubbleR", "imageWine", "awkwardBro", "prayerBro", "defenseBro",
            "suitBro", "standBlack", "angryBlack", "shakingBlack", "suitBlack", "comfortSis", "ChewingWine", "hand", "Wine", "bg2",
            "godNormal", "godHit");
        Fill(script);
        Giver(script.coin.gameObject, "itemCoin");
        Giver(Prop(plot, "suit"), "itemSuit");
        Giver(Prop(plot, "sister"), "itemSis");
        hsTrigger comfort = Shows(Prop(plot, "comfort"), "itemSis", script.comfortSis.gameObject);
        comfort.hideSn = script.normalSis.gameObject;
        Use(Prop(plot, "black"), "itemSuit", "OnBlackSuit");
    }
}
