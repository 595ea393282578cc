using UnityEngine;

public static partial class Scene
{
    /// <summary>Level 2's food is carried in the hand and put on the table, one child per dish.</summary>
    static void Level2(Transform plot)
    {
        plot2 script = plot.GetComponent<plot2>();
        script.itemNameList.Add("itemTomato");
    }
}
