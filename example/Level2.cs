using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Level 2: the tomato put on the board shows there and the knife, tapped, cuts it and goes;
    /// tapped with no tomato there, it gives a knife. The sliced tomato is her meal, the whole one is
    /// not. The food is carried in the hand and put on the table, one child per dish; the poses and
    /// the slices start hidden.
    /// </summary>
    static void Level2(Transform plot)
    {
        plot2 script = plot.GetComponent<plot2>();
        script.itemNameList.AddRange(new[] { "itemTomatoSliced", "itemTomato" });
        Hidden(script, "sigh", "hungry", "ok", "no");
        script.knife = Make("knife", plot).transform;
        Click(script.knife.gameObject, "OnClickKnife");
        script.tomato = Make("snTomato", plot, false).transform;
        script.tomatoSliced = Make("tomatoSliced", plot, false).transform;
        Giver(Prop(plot, "tomato"), "itemTomato");
        Shows(Prop(plot, "board"), "itemTomato", script.tomato.gameObject);
        Giver(script.tomatoSliced.gameObject, "itemTomatoSliced");
        Serving(Prop(plot, "sisMount"), ("itemTomatoSliced", 3), ("itemTomato", 1));
    }
}
