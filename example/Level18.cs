using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Level 18's switch starts off, with the water, the brother's moves, the spell's after-states, the dug-up bag
    /// and the sister's happy pose hidden. The earth bag is dug open; the melon seeds taken from the open bag are
    /// given to Black, who casts, and the sunflower his spell turns to the front switches on. The running water
    /// fills a cup once, and the cup is given to the sister; the water opened before the switch soaks the brother.
    /// </summary>
    static void Level18(Transform plot)
    {
        plot18 script = plot.GetComponent<plot18>();
        Hidden(script, "start", "water", "bigWater", "bro", "broMove", "broScared", "shovel", "openBag", "Magatama", "shadowani1", "shadowani2", "shadowafter1", "shadowafter2",
            "SunflowerFront", "blackMethod", "blackHold", "sisHappy", "snCupWater");
        Fill(script);
        Click(script.earthBag.gameObject, "OnExcavate");
        Click(script.openBag.gameObject, "OnGetSeed");
        Use(script.blackNormal.gameObject, "itemMelonSeeds", "OnMethod");
        Click(script.SunflowerFront.gameObject, "OnC");
        Giver(Make("waterCup", script.water), "itemCupWater");
        Use(script.sisNormal.gameObject, "itemCupWater", "OnSendWater");
    }
}
