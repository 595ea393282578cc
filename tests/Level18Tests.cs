/*
 * Plays level 18, where digging the earth bag yields seeds and the sunflower switch controls the
 * water. The winning test plants seeds with blackNormal, turns the sunflower, fills a cup and
 * gives it to the sister. The failing test opens the water before the switch is turned and soaks
 * the brother.
 */
using UnityEngine;
using Xunit;

/// <summary>Level 18: the water for the sister.</summary>
public class Level18Tests
{
    /// <summary>
    /// Reads activeSelf on a child of the plot root; an unknown name makes the lookup throw.
    /// </summary>
    static bool Shown(string name) => Game.Plot().transform.Find(name).gameObject.activeSelf;

    [Fact]
    public void DigSeedsSpellSwitchAndWaterThenSendingItWins()
    {
        Game.Start(() => PlayerPrefs.SetInt("level", 17));
        Game.OpenLevel(18);
        // At the start, neither method object exists among active objects, and the open bag and
        // the sunflower front are hidden.
        Assert.True(GameObject.Find("OnGetSeed") == null && GameObject.Find("OnC") == null && !Shown("openBag") && !Shown("SunflowerFront"));
        Host.Tap("earthBag");
        Assert.True(Shown("shovel"));
        Host.Run(1.6f);
        // After 1.6 s of digging, the shovel and the closed bag are gone and the open bag and the
        // Magatama are shown.
        Assert.True(!Shown("shovel") && !Shown("earthBag") && Shown("openBag") && Shown("Magatama"));
        Host.Tap("openBag");
        Host.Run(0.5f);
        Host.Tap("itemMask");
        Host.Tap("openBag");
        // The second tap on openBag after dismissing the mask leaves no mask active.
        Assert.False(GameObject.Find("itemMask"));
        // The seeds land in the first bar slot.
        Assert.Equal("itemMelonSeeds", GameObject.Find("itemMount").GetComponent<itemControl>().itemList[0].transform.GetChild(0).name);
        Program.Drop("itemMelonSeeds", "blackNormal");
        Assert.True(Shown("blackMethod") && Shown("shadowani1"));
        Host.Run(1.1f);
        Assert.True(Shown("shadowafter1") && Shown("shadowafter2") && Shown("SunflowerFront") && !Shown("SunflowerBack") && Shown("blackHold"));
        Host.Tap("SunflowerFront");
        Assert.True(Shown("start") && !Shown("stop"));
        // The first tap on OnOpenWater starts the water. The cup is filled while it runs, and a
        // second tap stops it.
        Host.Tap("OnOpenWater");
        Assert.True(Shown("water"));
        Game.Pick("itemCupWater");
        Host.Tap("OnOpenWater");
        Assert.False(Shown("water"));
        Program.Drop("itemCupWater", "sisNormal");
        Assert.True(Shown("sisHappy") && Shown("snCupWater") && Shown("bro"));
        Host.Run(2.1f);
        Assert.Equal(0, Game.Result());
        Assert.Equal(18, PlayerPrefs.GetInt("level"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void OpeningTheWaterBeforeTheSwitchSoaksTheBrother()
    {
        Game.Start();
        Game.OpenLevel(18);
        Host.Tap("OnOpenWater");
        // Opening the water without the sunflower switch sets the brother moving right away. After
        // about a second he is soaked and achievement 33 is granted.
        Assert.True(Shown("broMove"));
        Host.Run(1.1f);
        Assert.True(Game.Achieved(33) && Shown("bigWater") && Shown("broScared") && !Shown("broMove"));
        Host.Run(2);
        Assert.Equal(1, Game.Result());
        Assert.Empty(Host.errors);
    }
}
