using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Level 8: the sword drawn from the stone by a tap shakes the apple off its tree, and the fallen
    /// apple is taken by a tap; the apple is pressed in the juicer, beside the sister, by its red
    /// button, and the basin brought to the juicer takes the juice onto what the slime's jump (a tap
    /// on it) and the fridge (a tap on its open door) have made. The sword dropped on the slime makes
    /// the brother attack it, and the slime beats him. The frozen slime jelly is her meal; the
    /// unfrozen one and the plain juice bring the slimes, the plain apple is refused. What the plot
    /// shows later starts hidden; the food is carried one child per dish, four of them.
    /// </summary>
    static void Level8(Transform plot)
    {
        plot8 script = plot.GetComponent<plot8>();
        Hidden(script, "ok", "no", "sisslime1", "sisslime2", "snbasinEmpty", "snbasinApple", "snbasinSlime", "snbasinSlimeApple", "ready", "attack", "attacked", "buttonGreen", "innerApple", "innerJuice", "shake", "close1", "close2", "snBasinEmpty", "snBasinApple", "snBasinSlimeice", "snBasinSlimeAppleice", "excalibur", "slimeBlue", "slimeGreen", "snBlue", "snGreen");
        Fill(script);
        Make("handfood3", script.handfood, false);
        Make("tablefood3", script.tablefood, false);
        script.itemNameList.AddRange(new[] { "basinSlimeAppleIce", "basinSlimeApple", "basinApple", "itemApple" });
        Use(Prop(plot, "appleTree"), "itemExcalibur", "OnAppleFall");
        Serving(Prop(plot, "sisMount"), ("basinSlimeAppleIce", 3), ("basinSlimeApple", 2), ("basinApple", 0), ("itemApple", 1));
        GameObject juicer = Prop(plot, "juicer");
        Use(juicer, "itemApple", "OnPutApple");
        Use(juicer, "itemBasinEmpty", "OnGetJuicer", "itemBasinEmpty");
        Giver(Prop(plot, "basin", 2), "itemBasinEmpty");
        Click(script.snExcalibur.gameObject, "OnGetExcalibur");
        Click(script.snApple.gameObject, "OnGetApple");
        Click(script.buttonRed.gameObject, "OnJuicer");
        Click(script.slime.gameObject, "OnSlimeJump");
        Covers(script.jumpMask.gameObject, script.snbasinEmpty.gameObject, script.snbasinApple.gameObject);
        Use(script.slime.gameObject, "itemExcalibur", "OnAttack");
        Click(script.open1.gameObject, "OnPut");
    }
}
