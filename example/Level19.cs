using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Level 19: in the sister's room the light switch turns the lamp's glow (light1, light2) off, the sister
    /// tapped from behind goes to her Switch, where milk or a mushroom given to her makes her cook and the dishes
    /// are served to her; in the kitchen the branches hide the lighter that lights the hearth, the stone pot
    /// tapped goes to the stove and tapped again is taken, the caterpillar under it can be picked, the sitting
    /// monkey tapped falls and reads, and reading squeaks when tapped and takes the milk, the mushroom, raw or
    /// roast, and the caterpillar. The soup is her meal, the roast mushroom and the milk are not. The food is
    /// carried in the hand and put on the table, one child per dish; the fire, the pot's states, the monkey's
    /// and the sister's other poses start hidden.
    /// </summary>
    static void Level19(Transform plot)
    {
        plot19 script = plot.GetComponent<plot19>();
        script.itemNameList.AddRange(new[] { "itemStonepotSoup", "itemMushroomFire", "itemMilk" });
        Hidden(script, "fire", "StonePotMask", "insertCook", "StonePotUse", "StonePotMilk", "StonePotMilkM", "monkeyFall", "monkeyRead", "monkeyCook", "toastm", "dumpmilk", "dumpm",
            "sisdirect", "sisswitch", "sisScared", "sisOk", "sisNo", "sisfall", "sisVomit", "plant", "handMilk", "handM");
        Fill(script);
        GameObject lampLight = Prop(plot, "lampLight");
        script.light1 = Make("light1", lampLight.transform).transform;
        script.light2 = Make("light2", lampLight.transform).transform;
        Script<switchClick>(Prop(plot, "lightSwitch")).itemClose = lampLight;
        Click(script.sisback.gameObject, "OnPlaySwitch");
        Use(script.sisswitch.gameObject, "itemMilk", "OnSisCook", "itemMilk");
        Use(script.sisswitch.gameObject, "itemMushroom", "OnSisCook", "itemMushroom");
        Serving(Make("sisMount", script.sisswitch), ("itemStonepotSoup", 3), ("itemMushroomFire", 2), ("itemMilk", 1));

        GameObject lighter = Prop(plot, "lighter", 2, false);
        Giver(lighter, "itemLighter");
        Giver(Prop(plot, "branch", 2), "itemBranch").showSn = lighter;
        Giver(Prop(plot, "milk", 2), "itemMilk");
        Giver(Prop(plot, "mushroom", 2), "itemMushroom");
        Click(script.StonePot.gameObject, "OnStonePot");
        Covers(script.StonePotMask.gameObject, script.StonePot.gameObject);
        Giver(script.insert.gameObject, "itemCaterpillar").justHide = true;
        Use(Prop(plot, "hearth", 2), "itemLighter", "OnFire");
        Shows(Prop(plot, "stove", 2), "itemStonepot", script.StonePotUse.gameObject);
        GameObject monkey = script.monkeyRead.gameObject;
        Use(monkey, "itemMilk", "OnPourMilk");
        Use(monkey, "itemMushroom", "OnCookMushroom", "itemMushroom");
        Use(monkey, "itemMushroomFire", "OnCookMushroom", "itemMushroomFire");
        Use(monkey, "itemCaterpillar", "OnCookInsert");
        Click(script.monkeySit.gameObject, "OnFall");
        Click(script.monkeyRead.gameObject, "OnVoice");
    }
}
