using UnityEngine;

public static partial class Scene
{
    /// <summary>Level 20's food is carried in the hand and put before the sister, Red and Black, one child per dish; the cakes' toppings, the other poses and seasons, the bee's fates, the ice, fire and smoke start hidden.</summary>
    static void Level20(Transform plot)
    {
        plot20 script = plot.GetComponent<plot20>();
        script.itemNameList.AddRange(new[] { "itemSakuraCake", "itemFragransCake", "itemIcicle" });
        Hidden(script, "cakeF", "cakeS", "honeyF", "honeyS", "sisOk", "sisNo", "sisQuestion", "redOk", "redNo", "redQuesion", "blackOk", "blackNo", "blackMagic", "blackQuestion",
            "broFlower", "broCry", "broBee", "broShy2", "snHoneycomb2", "snHoney", "broThrow", "broShy", "meat", "meat2", "summerTree", "autumnTree", "winterTree", "winterS", "winterEaves",
            "beeAngry", "beeDied", "snIceF", "snIceRod", "fire", "useIce", "lightf", "smoke", "stoneBranchWater");
    }
}
