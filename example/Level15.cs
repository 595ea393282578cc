using System.Collections.Generic;
using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Level 15: the reactions, the plug, the juicer's contents, the book, the pumped bicycle, the
    /// rides and the goods start hidden. A tap on the mask over the apple lets it fall from the tree;
    /// the apple is picked up and put in the juicer, the juicer's cord goes into the socket and the
    /// red button juices it. The flat bicycle throws the brother off; his cheer pumps it up, and the
    /// pumped one brings the goods, whose cola he hands over. The juice is the sister's cup and drives
    /// Red crazy, the cola Red's and sprays on the sister; the empty can puzzles Red and displeases
    /// the sister. A bush sways.
    /// </summary>
    static void Level15(Transform plot)
    {
        plot15 script = plot.GetComponent<plot15>();
        Hidden(script, "sisYes", "sisNo", "sisQuestion", "spray2", "redYes", "redQuestion", "redCrazy", "spray", "plug",
            "buttonGreen", "innerApple", "innerJuice", "innerMask", "shake", "snBook", "broCheer", "snBicycle", "snBicycleGoods",
            "snRideBicycle", "snRideBicycleB", "snshoes", "goods", "sngoods", "tyrepump", "cola");
        Fill(script);
        script.itemNameList = new List<string> { "itemCupTea", "itemCola", "itemColaEmpty" };
        Click(script.snAppleMask.gameObject, "OnAppleFall");
        Giver(script.snApple.gameObject, "itemApple").justHide = true;
        Covers(script.snAppleMask.gameObject, script.snApple.gameObject);
        Use(Prop(plot, "juicer"), "itemApple", "OnPutApple");
        Giver(Prop(plot, "cord"), "itemPlug");
        Shows(Prop(plot, "socket"), "itemPlug", script.plug.gameObject);
        Click(script.buttonRed.gameObject, "OnJuicer");
        Giver(script.innerJuice.gameObject, "itemCupTea").justHide = true;
        Covers(script.innerMask.gameObject, script.innerApple.gameObject, script.innerJuice.gameObject);
        Click(script.broNormal.gameObject, "OnCheerup");
        Click(script.snBicycleB.gameObject, "OnRideBicycleB");
        Click(script.snBicycle.gameObject, "OnRideBicycle");
        Click(script.goods.gameObject, "OnCola");
        Giver(Prop(plot, "emptyCan"), "itemColaEmpty");
        Serving(Prop(plot, "sisMount"), ("itemCupTea", 3), ("itemCola", 1), ("itemColaEmpty", 0));
        Serving(Prop(plot, "redMount"), ("itemCola", 3), ("itemCupTea", 1), ("itemColaEmpty", 0));
        Add<fenceMove>(Prop(plot, "bush"));
    }
}
