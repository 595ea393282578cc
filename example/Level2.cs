using UnityEngine;

public static partial class Scene
{
    /// <summary>Level 2's food is carried in the hand and put on the table, one child per dish; the poses, the knife and the slices start hidden, and the tomato shows once put on the board.</summary>
    static void Level2(Transform plot)
    {
        plot2 script = plot.GetComponent<plot2>();
        script.itemNameList.Add("itemTomato");
        Hidden(script, "sigh", "hungry", "ok", "no");
        script.knife = Make("knife", plot, false).transform;
        script.tomato = Make("snTomato", plot, false).transform;
        script.tomatoSliced = Make("tomatoSliced", plot, false).transform;
    }
}
