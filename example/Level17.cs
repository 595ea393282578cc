using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Level 17's chicken jumps and fights through Animation clips and changes in two frames, its
    /// eye circling; the other poses start hidden. A tap on the first melon cuts it and gives the
    /// sword, which cuts the second melon and attacks the chicken, the fat chicken or, given to the
    /// brother, whichever of them stands. A tap on the chicken feeds it fat, one on its eye starts its
    /// wushu, one on the brother its wushu that beats him. The sister and Red hand over their
    /// switches when tapped; a switch is played at the table, or by the brother. Each cut melon gives
    /// a half; a tap opens the icebox, whose ice cream leaves it open and empty. Red wants the melon,
    /// the sister the ice cream; the food goes to them one child per dish.
    /// </summary>
    static void Level17(Transform plot)
    {
        plot17 script = plot.GetComponent<plot17>();
        script.itemNameList.AddRange(new[] { "itemWatermelons", "itemIcecream" });
        Hidden(script, "jump", "wushuS", "wushuW", "snSword", "w1", "w2", "afterwm", "snSword2", "w12", "w22", "snw2Mask", "iceboxD", "eat", "fat", "fatJump", "big", "big2", "cry", "ceyen",
            "browait", "broattack", "broorz", "brosweat", "broplay", "broshock", "siseye", "sisquestion", "sisok", "sisno", "redeye", "redquestion", "redok", "redno", "afterswitch", "eyes");
        foreach (Transform animated in new[] { script.jump, script.wushuS, script.wushuW }) animated.gameObject.AddComponent<Animation>();
        script.cchange = WithChildren("cchange", plot, "cchange0", "cchange1").transform;
        script.cchange.gameObject.SetActive(false);
        Fill(script);
        chickenEye eye = Add<chickenEye>(script.ceye.gameObject);
        eye.r = 5;
        eye.speed = 2;
        Click(script.snw.gameObject, "OnCutWatermelan");
        Use(script.snw2.gameObject, "itemExcalibur", "OnCutWatermelan2");
        Covers(script.snw2Mask.gameObject, script.snw2.gameObject);
        Use(script.cnormal.gameObject, "itemExcalibur", "OnAttackC");
        Click(script.cnormal.gameObject, "OnCEat");
        Click(script.ceye.gameObject, "OnWushuS");
        Use(script.fat.gameObject, "itemExcalibur", "OnAttackFatC");
        Use(script.bronormal.gameObject, "itemExcalibur", "OnBroAttack");
        Use(script.bronormal.gameObject, "itemSwitch", "OnBroPlay");
        Click(script.bronormal.gameObject, "OnWushuW");
        Click(script.sisplay.gameObject, "OnSisGet");
        Click(script.redplay.gameObject, "OnRedGet");
        Use(script.switchtable.gameObject, "itemSwitch", "OnPlaySwitch");
        Giver(script.w1.gameObject, "itemWatermelons").justHide = true;
        Giver(script.w12.gameObject, "itemWatermelons").justHide = true;
        Script<iceboxClick>(Prop(plot, "icebox")).itemShow = script.iceboxD.gameObject;
        uiLimitItem icecream = Giver(Make("icecream", script.iceboxD), "itemIcecream");
        icecream.hideSn = script.iceboxD.gameObject;
        icecream.showSn = Prop(plot, "open", 1, false);
        Serving(Prop(plot, "redMount"), ("itemWatermelons", 3), ("itemIcecream", 2));
        Serving(Prop(plot, "sisMount"), ("itemIcecream", 3), ("itemWatermelons", 1));
    }
}
