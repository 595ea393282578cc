using System.Collections.Generic;
using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Level 11: the sister's poses and the wrench's effects start hidden; a tap on her makes her work
    /// out, twice, then she wipes her sweat. A tap on the melon smashes it with the wrench, which then
    /// goes into the bar, and leaves pieces to pick up; the wrench dropped on the scales breaks them,
    /// dropped on the sister hurts her. The water after her workout is her meal, the melon and the mume
    /// are not.
    /// </summary>
    static void Level11(Transform plot)
    {
        plot11 script = plot.GetComponent<plot11>();
        Hidden(script, "workout", "sad", "success", "angry", "pimple", "wiping", "eat", "lemon", "lemonMask", "afterLemon",
            "watermelon", "wrench1", "melons", "melonMask", "wrench2", "bad", "shock", "smoke", "wrench3", "Trajectory");
        Fill(script);
        DGTAni workout = Add<DGTAni>(script.workout.gameObject);
        workout.spriteList = new List<Sprite> { Sprite.Create("workout0"), Sprite.Create("workout1") };
        workout.spriteInterval = 0.3f;
        workout.loop = 2;
        workout.endGameObject = script.wiping.gameObject;
        script.itemNameList = new List<string> { "itemCupWater", "itemWatermelons", "itemMume" };
        Giver(Prop(plot, "cup"), "itemCupWater");
        Giver(Prop(plot, "mume"), "itemMume");
        Giver(script.melons.gameObject, "itemWatermelons");
        Click(script.normal.gameObject, "OnWork");
        Click(script.melon.gameObject, "OnAttackWatermelon");
        Covers(script.melonMask.gameObject, script.melon.gameObject);
        Covers(script.lemonMask.gameObject, script.lemon.gameObject);
        Use(Prop(plot, "scales"), "itemWrench", "OnAttackScales");
        GameObject sis = Prop(plot, "sisMount");
        Serving(sis, ("itemCupWater", 3), ("itemWatermelons", 2), ("itemMume", 1));
        Use(sis, "itemWrench", "OnAttackSis");
    }
}
