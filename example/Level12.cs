using System.Collections.Generic;
using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Level 12: the rods, the pan's contents and the reactions start hidden; the oil bubbles, shown from the start so that
    /// its animation is built, play once per restart. The cicada sits in room 2, where its chirps sound: tapped, it is caught
    /// (and gone); its song chirps; poked, it flies at the brother. Taking the cup of water shows the basin of flour, the
    /// water poured in makes dough and the rolling pin rolls it out; the pan fries the cicada, pan2 the dough. The sister's
    /// meal is the fried cicada, Red's the fritters; the water puzzles both, and each refuses the other's meal. The pans and
    /// the two stand in room 1, where the frying and their reactions sound.
    /// </summary>
    static void Level12(Transform plot)
    {
        plot12 script = plot.GetComponent<plot12>();
        Hidden(script, "oil2", "cicada", "fritters", "snRod", "catchc", "siscrazy", "sisok", "sisno",
            "redquestion", "redok", "redno", "bro", "snRod2");
        script.oil = Make("oil", plot).transform;
        DGTAni oil = Add<DGTAni>(script.oil.gameObject);
        oil.spriteList = new List<Sprite> { Sprite.Create("oil0"), Sprite.Create("oil1"), Sprite.Create("oil2") };
        oil.spriteInterval = 0.2f;
        oil.loop = 1;
        script.itemNameList = new List<string> { "itemFriedCicada", "itemFritters", "itemCupWater" };
        script.cicadaFly = Prop(plot, "cicadaFly", 2).transform;
        Fill(script);
        Click(script.cicadaFly.gameObject, "OnGetCicada");
        Click(Make("cicadaSong", script.cicadaFly), "OnVoice");
        Click(Make("cicadaPoke", script.cicadaFly), "OnCicadaFly");
        NoButton("MyVector");
        GameObject basinFlour = Prop(plot, "basinFlour", 1, false), basinDough = Prop(plot, "basinDough", 1, false);
        Giver(Prop(plot, "cup"), "itemCupWater").showSn = basinFlour;
        Shows(basinFlour, "itemCupWater", basinDough);
        Giver(Prop(plot, "rollingPin"), "itemDoughPole");
        hsTrigger roll = Shows(basinDough, "itemDoughPole");
        roll.showItem = "itemDough";
        Use(Prop(plot, "pan"), "itemCicada", "OnFriedCicada");
        Use(Prop(plot, "pan2"), "itemDough", "OnFriedFritters");
        Serving(Prop(plot, "sisMount"), ("itemFriedCicada", 3), ("itemCupWater", 2), ("itemFritters", 0));
        Serving(Prop(plot, "redMount"), ("itemFritters", 3), ("itemCupWater", 1), ("itemFriedCicada", 0));
    }
}
