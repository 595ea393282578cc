/*
 * Plays level 10 from a save where level 9 is done; Open returns the plot10 component, whose
 * fields the asserts read to see which scene objects show. Pour and Brew wrap the timed steps:
 * each drop starts an animation, the clock runs past it, and a mask tap moves the result into the
 * bar. A win raises the saved level to 10, and every failure ends with Result 1. Each Open uses a
 * fresh save file, so achievements do not carry over between rounds.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Level 10: the crow's key, the tea leaves and three drinks for Red, Black and the sister.</summary>
public class Level10Tests
{
    static plot10 Open()
    {
        Game.Start(() => PlayerPrefs.SetInt("level", 9));
        Game.OpenLevel(10);
        return Game.Plot().GetComponent<plot10>();
    }

    static string Bar(int slot) => GameObject.Find("itemMount").GetComponent<itemControl>().itemList[slot].transform.GetChild(0).name;

    /// <summary>
    /// After 1.6 seconds the pour has ended; the filled cup is the latest item, at slot
    /// itemControl.itemNum - 1.
    /// </summary>
    static void Pour(string teapot, string cup)
    {
        Program.Drop("itemCupEmpty", teapot);
        Host.Run(1.6f);
        Host.Tap("itemMask");
        Assert.Equal(cup, Bar(itemControl.itemNum - 1));
    }

    static void Brew()
    {
        // Fresh leaves from the tea tree are roasted in the pan into itemTea, with 2.1 seconds for
        // each animation.
        Host.Tap("teaTree");
        Host.Run(2.1f);
        Host.Tap("itemMask");
        Program.Drop("itemTeaFresh", "pan");
        Host.Run(2.1f);
        Host.Tap("itemMask");
    }

    [Fact]
    public void TheCrowDropsTheKeyAndThreeDrinksPleaseRedBlackAndTheSister()
    {
        plot10 plot = Open();
        // Three stones raise the pitcher's water to water4.
        for (int i = 0; i < 3; i++)
        {
            Game.Pick("itemStone");
            Program.Drop("itemStone", "pitcher");
        }
        Assert.True(plot.water4.gameObject.activeSelf && plot.stone3.gameObject.activeSelf);
        Game.Pick("itemCupEmpty");
        Pour("teapotWater", "itemCupWater");
        // The water goes into the pitcher and the empty cup returns to slot 0; within 3.8 seconds
        // the crow flies and the key appears.
        Program.Drop("itemCupWater", "pitcher");
        Assert.Equal("itemCupEmpty", Bar(0));
        Host.Run(3.8f);
        Assert.Contains(plot.crow.GetComponent<UnityEngine.UI.Image>().sprite, new[] { plot.fly1, plot.fly2 });
        Assert.True(plot.key.gameObject.activeSelf);
        // Host.Tap throws while something covers the target; the tea tree stays under lockMask
        // until the key opens snlock.
        Assert.Equal("teaTree is covered by lockMask", Assert.Throws<InvalidOperationException>(() => Host.Tap("teaTree")).Message);
        Game.Pick("itemKey");
        Program.Drop("itemKey", "snlock");
        Assert.False(plot.snlock.gameObject.activeSelf || plot.lockMask.gameObject.activeSelf);
        Brew();
        Pour("teapotWater", "itemCupWater");
        Program.Drop("itemTea", "teapotWater");
        Assert.True(plot.teapotTea.gameObject.activeSelf);
        Host.Run(0.2f);
        Game.Pick("itemCupEmpty");
        Pour("teapotTea", "itemTeaCup");
        Game.Pick("itemMilk");
        Program.Drop("itemMilk", "teapotTea");
        Assert.True(plot.teapotAsamu.gameObject.activeSelf);
        Host.Run(0.2f);
        Game.Pick("itemCupEmpty");
        Pour("teapotAsamu", "itemAsamuCup");

        // Each person gets one drink, with 1.6 seconds of animation per serving.
        foreach ((string who, string cup) in new[] { ("red", "itemAsamuCup"), ("black", "itemTeaCup"), ("sis", "itemCupWater") })
        {
            Program.Drop(cup, who);
            Host.Run(1.6f);
        }
        Assert.True(plot.reddrink.gameObject.activeSelf && plot.blackdrink.gameObject.activeSelf && plot.sisdrink.gameObject.activeSelf);
        Assert.True(plot.endSis.GetChild(0).gameObject.activeSelf);
        Host.Run(2.1f);
        Assert.Equal(0, Game.Result());
        Assert.Equal(10, PlayerPrefs.GetInt("level"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void AStoneThrownAtSomeoneOrAWrongDrinkFails()
    {
        plot10 plot = Open();
        Game.Pick("itemStone");
        // A stone at Red sets achievement 16; in the fresh run that follows, a stone at the crow
        // sets only 17.
        Program.Drop("itemStone", "red");
        Assert.True(Game.Achieved(16));
        Host.Run(1.2f);
        Assert.True(plot.angryRed.gameObject.activeSelf && plot.angrySis.gameObject.activeSelf);
        Host.Run(2.1f);
        Assert.Equal(1, Game.Result());

        plot = Open();
        Game.Pick("itemStone");
        Program.Drop("itemStone", "crow");
        Host.Run(3.3f);
        Assert.True(plot.crybro.gameObject.activeSelf);
        Assert.True(Game.Achieved(17) && !Game.Achieved(16));
        Host.Run(2.1f);
        Assert.Equal(1, Game.Result());

        plot = Open();
        Game.Pick("itemCupEmpty");
        Pour("teapotWater", "itemCupWater");
        // Plain water for Red shows redno and fails the level.
        Program.Drop("itemCupWater", "red");
        Host.Run(1.6f);
        Assert.True(plot.redno.gameObject.activeSelf);
        Host.Run(2.1f);
        Assert.Equal(1, Game.Result());
        Assert.Empty(Host.errors);
    }
}
