using UnityEngine;

public static partial class Scene
{
    /// <summary>Level 9: the fridge stands open and unplugged, Red is hot; what the plot shows later starts hidden; the food is carried one child per dish.</summary>
    static void Level9(Transform plot)
    {
        plot9 script = plot.GetComponent<plot9>();
        Hidden(script, "sisNo", "sisYes", "mask", "knife", "boxopen", "boxopennone", "poenHand", "door1", "door2", "wire", "normalCola", "coldCola", "shakingHead", "normal", "drink", "playLang", "playShort", "langShadow", "shortShadow", "sizeMount", "redShy");
        script.itemNameList.AddRange(new[] { "itemIceCream", "itemEmpty", "itemCoin" });
    }
}
