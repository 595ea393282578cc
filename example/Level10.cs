using UnityEngine;

public static partial class Scene
{
    /// <summary>Level 10: what the plot shows later starts hidden; each drink is carried and shown one child per dish.</summary>
    static void Level10(Transform plot)
    {
        plot10 script = plot.GetComponent<plot10>();
        Hidden(script, "maskAll", "key", "stone1", "stone2", "stone3", "water2", "water3", "water4", "water5", "scissors", "smoke", "teapotTea", "teapotAsamu", "Cup", "snWaterCup", "snTeaCup", "snAsamuCup", "crybro", "angryRed", "angrySis", "angryBlack", "sisBao", "redno", "blackno", "sisno", "reddrink", "blackdrink", "sisdrink");
        script.itemNameList.AddRange(new[] { "itemWaterCup", "itemTeaCup", "itemAsamuCup" });
    }
}
