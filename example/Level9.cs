using UnityEngine;

public static partial class Scene
{
    /// <summary>Level 9: the fridge stands open and unplugged, Red is hot; what the plot shows later starts hidden; the food is carried one child per dish.</summary>
    static void Level9(Transform plot)
    {
        plot9 script = plot.GetComponent<plot9>();
        foreach (string name in new[] { "sisNo", "sisYes", "mask", "knife", "boxopen", "boxopennone", "poenHand", "door1", "door2", "wire", "normalCola", "coldCola", "shakingHead", "normal", "drink", "playLang", "playShort", "langShadow", "shortShadow", "sizeMount", "redShy" })
        {
            GameObject go = Make(name, plot, false);
            for (int i = 0; i < 3; i++) Make(name + i, go.transform, false);
            System.Reflection.FieldInfo f = typeof(plot9).GetField(name);
            f.SetValue(script, f.FieldType == typeof(GameObject) ? (object)go : go.transform);
        }
        script.itemNameList.AddRange(new[] { "itemIceCream", "itemEmpty", "itemCoin" });
    }
}
