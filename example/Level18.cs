using UnityEngine;

public static partial class Scene
{
    /// <summary>Level 18's switch starts off, with the water, the brother's moves, the spell's after-states, the dug-up bag and the sister's happy pose hidden; the running water fills a cup once.</summary>
    static void Level18(Transform plot)
    {
        plot18 script = plot.GetComponent<plot18>();
        Hidden(script, "start", "water", "bigWater", "bro", "broMove", "broScared", "shovel", "openBag", "Magatama", "shadowani1", "shadowani2", "shadowafter1", "shadowafter2",
            "SunflowerFront", "blackMethod", "blackHold", "sisHappy", "snCupWater");
        Giver(Make("waterCup", script.water), "itemCupWater");
    }
}
