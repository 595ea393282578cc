/*
 * Plays level 3, where an egg is steamed with or without water poured into the steamer first.
 * Steam runs the shared part and returns the bowl item that the steaming produced. The bowl's name
 * shows whether water was added, and that name decides between a win and the brother throwing the
 * egg. A raw egg served directly fails with a different achievement.
 */
using UnityEngine;
using Xunit;

/// <summary>Level 3: the egg steamed with or without water.</summary>
public class Level3Tests
{
    static plot3 Open()
    {
        Game.Start(() => PlayerPrefs.SetInt("level", 2));
        Game.OpenLevel(3);
        return Game.Plot().GetComponent<plot3>();
    }

    /// <summary>
    /// Picks and drops the egg, follows the steaming timeline (0.6 s to start, 3.5 s more to
    /// finish), then dismisses the mask and returns slot0's item.
    /// </summary>
    static GameObject Steam(plot3 plot)
    {
        Game.Pick("itemEgg");
        Program.Drop("itemEgg", "snSteamer");
        Assert.True(plot.snEgg.activeSelf);
        Host.Run(0.6f);
        Assert.False(plot.snEgg.activeSelf || plot.snSteamer.activeSelf);
        Assert.True(plot.stemerMount.activeSelf && plot.steam.activeSelf);
        Host.Run(3.5f);
        Assert.False(plot.steamBowlMount.activeSelf);
        Host.Tap("itemMask");
        return GameObject.Find("slot0").transform.GetChild(0).gameObject;
    }

    [Fact]
    public void TheEggSteamedWithWaterWins()
    {
        plot3 plot = Open();
        Game.Pick("itemCupEmpty");
        // The empty cup fills at the faucet in 0.5 s. Dismissing the mask gives itemCupWater.
        Program.Drop("itemCupEmpty", "faucet");
        Host.Run(0.5f);
        Host.Tap("itemMask");
        Program.Drop("itemCupWater", "snSteamer");
        Assert.True(plot.cupWater.activeSelf);
        Host.Run(0.6f);
        Assert.False(plot.cupWater.activeSelf);
        Assert.True(plot.snCupWater.activeSelf);
        GameObject bowl = Steam(plot);
        Assert.Equal("itemBowlEggWater", bowl.name);
        Program.Drop("itemBowlEggWater", "sisMount");
        // Serving shows the brother in his normal pose carrying the bowl.
        Assert.True(plot.nromalBro.gameObject.activeSelf && plot.handfood.GetChild(0).gameObject.activeSelf);
        Host.Run(1.6f);
        Assert.True(plot.tablefood.GetChild(0).gameObject.activeSelf && plot.ok.activeSelf);
        Host.Run(2.1f);
        Assert.Equal(0, Game.Result());
        Assert.Equal(3, PlayerPrefs.GetInt("level"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void TheDryEggIsThrownAndARawOneFails()
    {
        plot3 plot = Open();
        GameObject bowl = Steam(plot);
        Assert.Equal("itemBowlEggNoWater", bowl.name);
        Program.Drop("itemBowlEggNoWater", "sisMount");
        // The dry egg grants achievement 2 and starts the brother's play.
        Assert.True(Game.Achieved(2) && plot.playBro.gameObject.activeSelf);
        Host.Run(0.6f);
        // At 0.6 s the egg has been reparented under broMount. By 1.1 s it is hidden and the
        // sister is angry.
        Assert.Equal(plot.broMount, plot.egg.parent);
        Host.Run(0.5f);
        Assert.False(plot.egg.gameObject.activeSelf || plot.ok.activeSelf);
        Assert.True(plot.angry.activeSelf);
        Host.Run(2.1f);
        Assert.Equal(1, Game.Result());
        // The dry-egg failure does not also grant achievement 3.
        Assert.False(Game.Achieved(3));

        plot = Open();
        Game.Serve("itemEgg");
        Host.Run(1.6f);
        // A raw egg gives the no pose and achievement 3, not the angry pose.
        Assert.True(plot.no.activeSelf && Game.Achieved(3));
        Assert.False(plot.angry.activeSelf);
        Host.Run(2.1f);
        Assert.Equal(1, Game.Result());
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.Empty(Host.errors);
    }
}
