using System.Collections.Generic;
using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Level 15: the reactions, the plug, the juicer's contents, the book, the pumped bicycle, the
    /// rides and the goods start hidden. The apple that falls from the tree is picked up and put in
    /// the juicer; the juicer's cord goes into the socket; the juice it makes is the sister's cup,
    /// the cola Red's; the cola sprays on the sister and the empty can puzzles Red. A bush sways.
    /// </summary>
    static void Level15(Transform plot)
    {
        plot15 script = plot.GetComponent<plot15>();
        Hidden(script, "sisYes", "sisNo", "sisQuestion", "spray2", "redYes", "redQuestion", "redCrazy", "spray", "plug",
            "buttonGreen", "innerApple", "innerJuice", "innerMask", "shake", "snBook", "broCheer", "snBicycle", "snBicycleGoods",
            "snRideBicycle", "snRideBicycleB", "snshoes", "goods", "sngoods", "tyrepump", "cola");
        Fill(script);
        script.itemNameList = new List<string> { "itemCupTea", "itemCola", "itemColaEmpty" };
        Giver(script.snApple.gameObject, "itemApple").justHide = true;
        Use(Prop(plot, "juicer"), "itemApple", "OnPutApple");
        Giver(Prop(plot, "cord"), "itemPlug");
        Shows(Prop(plot, "socket"), "itemPlug", script.plug.gameObject);
        Giver(script.innerJuice.gameObject, "itemCupTea").justHide = true;
        Giver(Prop(plot, "emptyCan"), "itemColaEmpty");
        Serving(Prop(plot, "sisMount"), ("itemCupTea", 3), ("itemCola", 1));
        Serving(Prop(plot, "redMount"), ("itemCola", 3), ("itemColaEmpty", 0));
        Add<fenceMove>(Prop(plot, "bush"));
    }
}
