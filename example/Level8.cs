using UnityEngine;

public static partial class Scene
{
    /// <summary>Level 8: what the plot shows later starts hidden; the food is carried one child per dish.</summary>
    static void Level8(Transform plot)
    {
        plot8 script = plot.GetComponent<plot8>();
        Hidden(script, "ok", "no", "sisslime1", "sisslime2", "snbasinEmpty", "snbasinApple", "snbasinSlime", "snbasinSlimeApple", "ready", "attack", "attacked", "buttonGreen", "innerApple", "innerJuice", "shake", "close1", "close2", "snBasinEmpty", "snBasinApple", "snBasinSlimeice", "snBasinSlimeAppleice", "excalibur", "slimeBlue", "slimeGreen", "snBlue", "snGreen");
        script.itemNameList.AddRange(new[] { "basinSlimeAppleIce", "basinSlimeApple", "basinApple" });
    }
}
