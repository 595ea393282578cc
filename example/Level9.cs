using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Level 9: the fridge stands open and unplugged, Red is hot. The knife cuts the box open; the plug,
    /// taken from the open box, goes into the socket; the cola put into the fridge comes out cold. Red
    /// refuses the warm cola, drinks the cold one and leaves the empty can, which the junk collector
    /// pays a coin for, taken from his hand; the coin buys her ice cream. While she plays with it, a tap
    /// on her long pose makes it short and on the short one long; a tap on the ice cream in either pose
    /// makes her hold it out, to be taken from her. The ice cream is the sister's meal, the coin second
    /// best, the can the worst. What the plot shows later starts hidden; the food is carried one child
    /// per dish.
    /// </summary>
    static void Level9(Transform plot)
    {
        plot9 script = plot.GetComponent<plot9>();
        script.itemEmpty = "itemColaEmpty";
        script.itemIceCream = "itemIcecream";
        Hidden(script, "sisNo", "sisYes", "mask", "knife", "boxopen", "boxopennone", "poenHand", "door1", "door2", "wire", "normalCola", "coldCola", "shakingHead", "normal", "drink", "playLang", "playShort", "langShadow", "shortShadow", "sizeMount", "redShy");
        script.itemNameList.AddRange(new[] { "itemIcecream", "itemColaEmpty", "itemCoin" });
        Giver(Prop(plot, "knifeRack"), "itemKnife");
        Use(Prop(plot, "box"), "itemKnife", "OnCupOpen");
        Giver(Prop(plot, "cola"), "itemCola");
        Use(Prop(plot, "fridge"), "itemCola", "OnPutCola");
        Use(Prop(plot, "socket"), "itemPlug", "OnWire");
        Giver(script.coldCola.gameObject, "itemIceCola").justHide = true;
        Serving(Prop(plot, "sisMount"), ("itemIcecream", 3), ("itemCoin", 2), ("itemColaEmpty", 1));
        GameObject red = Prop(plot, "redGirl", 2);
        Use(red, "itemCola", "OnRedDeny");
        Use(red, "itemIceCola", "OnRedDrink");
        Use(red, "itemCoin", "OnPlayIceCream");
        Use(Prop(plot, "junkCollector", 2), "itemColaEmpty", "OnShowCoin");
        Click(script.boxopen.gameObject, "OnGetPlug");
        Covers(script.mask.gameObject, script.boxopen.gameObject);
        Click(script.poenHand.gameObject, "OnGetCoin");
        Click(script.playLang.gameObject, "OnToShort");
        Click(script.playShort.gameObject, "OnToLang");
        foreach (Transform play in new[] { script.playLang, script.playShort })
            Click(Make("iceCream", play), "OnSize");
        Click(script.sizeMount.gameObject, "OnGetIcecream");
    }
}
