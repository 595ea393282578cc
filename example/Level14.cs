using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Level 14: the bubbles, the litter, the angry and happy passers-by, the brother's and Black's
    /// other poses, the wine scene and the god start hidden. The coin and the suit lie in the market;
    /// tapped, the sister dreams of candy, the brother is hit by the god and the rice bowl is taken in
    /// prayer. Black sits in room 2, where his puzzled voice sounds; the plot brings the view back to
    /// room 1 once he wears the suit. Tapped, he stands up angry; the sister, put beside him, comforts
    /// him, and the suit given to him shakes him until she does. Black in the suit, tapped, treats the
    /// market to the wine; the suit dropped on the brother gets him pelted.
    /// </summary>
    static void Level14(Transform plot)
    {
        plot14 script = plot.GetComponent<plot14>();
        Hidden(script, "g1", "g2", "g3", "l1", "l2", "l3", "ap2", "ap3", "ap4", "ap5", "hp2", "hp3", "hp4", "hp5",
            "sisBubble", "sisBubbleR", "imageCandy", "otherBubble", "otherBubbleR", "imageWine", "awkwardBro", "prayerBro", "defenseBro",
            "suitBro", "standBlack", "angryBlack", "shakingBlack", "suitBlack", "comfortSis", "ChewingWine", "hand", "Wine", "bg2",
            "godNormal", "godHit");
        Fill(script);
        NoButton("SetBroN", "SetPN", "SetAPY", "SetHPY");
        Giver(script.coin.gameObject, "itemCoin");
        Giver(Prop(plot, "suit"), "itemSuit");
        Giver(Prop(plot, "sister"), "itemSis");
        Click(script.normalSis.gameObject, "OnBubble1");
        Click(script.normalBro.gameObject, "OnHit");
        Click(script.riceBowl.gameObject, "OnGetRice");
        Use(Prop(plot, "brother"), "itemSuit", "OnBroSuit");
        Click(script.normalBlack.gameObject, "OnBlackPaper");
        hsTrigger comfort = Shows(Prop(plot, "comfort", 2), "itemSis", script.comfortSis.gameObject);
        comfort.hideSn = script.normalSis.gameObject;
        Use(Prop(plot, "black", 2), "itemSuit", "OnBlackSuit");
        Click(script.suitBlack.gameObject, "OnSuccess");
    }
}
