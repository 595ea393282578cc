using UnityEngine;

public static partial class Scene
{
    /// <summary>Level 7: what the plot shows later starts hidden; the two windows slide open with materialMove; the food is carried one child per dish.</summary>
    static void Level7(Transform plot)
    {
        plot7 script = plot.GetComponent<plot7>();
        Hidden(script, "snIceBroom", "rope", "ropeTwo", "snRod", "potato", "potatoMask", "snpotato", "leaves", "leavesBroom", "sunShine", "doll", "useIce", "lightf", "windLeft", "windRight", "tremblesis", "sisEat", "sisAngry", "sisHappy");
        foreach (string name in new[] { "windowLeft", "windowRight" })
        {
            GameObject window = Make(name, plot);
            window.AddComponent<UnityEngine.UI.Button>();
            materialMove move = window.AddComponent<materialMove>();
            move.moveX = 100;
            typeof(plot7).GetField(name).SetValue(script, window.transform);
        }
        script.itemNameList.AddRange(new[] { "firePotato", "itemPistachio", "itemIce" });
    }
}
