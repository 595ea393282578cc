using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Level 20: Black tapped changes the season; the icicle tapped is knocked down with the
    /// rod and picked up once it has fallen. The twig's branch goes on the hearth's stones, the icicle
    /// lights it and the pine on the fire smokes the bee away (the fire tapped has the meat thrown on it,
    /// which puts it out for good); then the sakura and the fragrans are picked, and the rod knocks the
    /// nest down for the honey. The pot of water taken off the fire leaves the grill,
    /// the water makes the basin's dough, and the dough bakes the two plain cakes there, which take the
    /// honey and each its flower. The sister likes the sakura cake, Red the fragrans cake and Black the
    /// icicle; the other cake disappoints the sister and Red, and the icicle puzzles them; the fragrans cake
    /// disappoints Black and the sakura cake puzzles him. The food is carried in the hand and put before
    /// them, one child per dish; the cakes and their toppings, the other poses and seasons, the bee's fates,
    /// the ice, the hearth, fire and smoke start hidden.
    /// </summary>
    static void Level20(Transform plot)
    {
        plot20 script = plot.GetComponent<plot20>();
        script.itemNameList.AddRange(new[] { "itemSakuraCake", "itemFragransCake", "itemIcicle" });
        Hidden(script, "cakeF", "cakeS", "honeyF", "honeyS", "sisOk", "sisNo", "sisQuestion", "redOk", "redNo", "redQuesion", "blackOk", "blackNo", "blackMagic", "blackQuestion",
            "broFlower", "broCry", "broBee", "broShy2", "snHoneycomb2", "snHoney", "broThrow", "broShy", "meat", "meat2", "summerTree", "autumnTree", "winterTree", "winterS", "winterEaves",
            "beeAngry", "beeDied", "snIceF", "snIceRod", "fire", "useIce", "lightf", "smoke", "stoneBranch", "stoneBranchWater", "grill");
        GameObject cakes = Prop(plot, "twoOriginCake", 1, false);
        script.cake1 = Make("cake1", cakes.transform).transform;
        script.cake2 = Make("cake2", cakes.transform).transform;
        script.sbutton = Make("sbutton", cakes.transform).transform;
        script.fbutton = Make("fbutton", cakes.transform).transform;
        Fill(script);

        Click(script.blackNormal.gameObject, "OnChangeSeason");
        Click(script.snIce.gameObject, "OnFallIce");
        Click(script.snIceF.gameObject, "OnGetIce");
        Click(script.sFlower.gameObject, "OnGetSakura");
        Click(script.fFlower.gameObject, "OnGetFragrans");
        Giver(script.twig.gameObject, "itemBranch").justHide = true;
        Shows(Prop(plot, "stones"), "itemBranch", script.stoneBranch.gameObject);
        Use(script.stoneBranch.gameObject, "itemIcicle", "OnFire");
        Use(script.fire.gameObject, "itemPine", "OnSmoke");
        Click(script.fire.gameObject, "OnThrowMeat");
        uiLimitItem water = Giver(script.stoneBranchWater.gameObject, "itemCupWater");
        water.justHide = true;
        water.showSn = script.grill.gameObject;
        GameObject dough = Prop(plot, "basinDough", 1, false);
        Giver(dough, "itemDough");
        Shows(Prop(plot, "basin"), "itemCupWater", dough);
        hsTrigger grill = Shows(script.grill.gameObject, "itemDough", cakes);
        grill.destroySelf = false;
        Use(cakes, "itemHoney", "OnPutHoney");
        Use(script.sbutton.gameObject, "itemSakura", "OnPutS");
        Use(script.fbutton.gameObject, "itemFragrans", "OnPutF");
        Use(script.snHoneycomb1.gameObject, "itemRod", "OnPokeNest");
        Giver(script.snHoney.gameObject, "itemHoney");

        Serving(Prop(plot, "sisMount"), ("itemSakuraCake", 3), ("itemFragransCake", 1), ("itemIcicle", 0));
        Serving(Prop(plot, "redMount"), ("itemFragransCake", 3), ("itemSakuraCake", 1), ("itemIcicle", 0));
        Serving(Prop(plot, "blackMount"), ("itemIcicle", 3), ("itemSakuraCake", 0), ("itemFragransCake", 1));
    }
}
