using UnityEngine;

public static partial class Scene
{
    /// <summary>Level 17's chicken jumps and fights through Animation clips and changes in two frames; the food goes to Red and the sister, one child per dish; the other poses start hidden.</summary>
    static void Level17(Transform plot)
    {
        plot17 script = plot.GetComponent<plot17>();
        script.itemNameList.AddRange(new[] { "itemWatermelons", "itemIcecream" });
        Hidden(script, "jump", "wushuS", "wushuW", "snSword", "w1", "w2", "afterwm", "snSword2", "w12", "w22", "snw2Mask", "iceboxD", "eat", "fat", "fatJump", "big", "big2", "cry", "ceyen",
            "browait", "broattack", "broorz", "brosweat", "broplay", "broshock", "siseye", "sisquestion", "sisok", "sisno", "redeye", "redquestion", "redok", "redno", "afterswitch", "eyes");
        foreach (Transform animated in new[] { script.jump, script.wushuS, script.wushuW }) animated.gameObject.AddComponent<Animation>();
        script.cchange = WithChildren("cchange", plot, "cchange0", "cchange1").transform;
        script.cchange.gameObject.SetActive(false);
    }
}
