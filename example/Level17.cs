using UnityEngine;

public static partial class Scene
{
    /// <summary>Level 17's chicken jumps and fights through Animation clips and changes in two frames; the food goes to Red and the sister, one child per dish; the other poses start hidden.</summary>
    static void Level17(Transform plot)
    {
        plot17 script = plot.GetComponent<plot17>();
        script.itemNameList.AddRange(new[] { "itemWatermelons", "itemIcecream" });
        foreach (string name in new[] { "jump", "wushuS", "wushuW" })
            typeof(plot17).GetField(name).SetValue(script, Add<Animation>(Make(name, plot, false)).transform);
        foreach (string name in new[] { "snSword", "w1", "w2", "afterwm", "snSword2", "w12", "w22", "snw2Mask", "iceboxD", "eat", "fat", "fatJump", "big", "big2", "cry", "ceyen",
            "browait", "broattack", "broorz", "brosweat", "broplay", "broshock", "siseye", "sisquestion", "sisok", "sisno", "redeye", "redquestion", "redok", "redno", "afterswitch", "eyes" })
            typeof(plot17).GetField(name).SetValue(script, Make(name, plot, false).transform);
        script.cchange = WithChildren("cchange", plot, "cchange0", "cchange1").transform;
        script.cchange.gameObject.SetActive(false);
    }
}
