/*
 * Level 7 is played with the broom, the icicle, the leaves, the sunshine doll and the windows.
 * Open restarts with a saved level of 6. TakeIcicle and BakePotato are step sequences shared by
 * both tests. BakePotato needs the broom and the icicle already in the bar, so it must run after
 * TakeIcicle. Opening a window makes her tremble; the test expects that to turn the baked potato
 * into a failure with achievement 10. Serving the icicle fails with achievement 11.
 */
using UnityEngine;
using Xunit;

/// <summary>Level 7: the ice lens, the leaves, the fire, the potato, the nut and the windows.</summary>
public class Level7Tests
{
    static plot7 Open()
    {
        Game.Start(() => PlayerPrefs.SetInt("level", 6));
        Game.OpenLevel(7);
        return Game.Plot().GetComponent<plot7>();
    }

    static string Bar(int slot) => GameObject.Find("itemMount").GetComponent<itemControl>().itemList[slot].transform.GetChild(0).name;

    /// <summary>
    /// The sequence leaves the broom in slot 0 and the icicle in slot 1.
    /// </summary>
    static void TakeIcicle(plot7 plot)
    {
        Game.Pick("itemBroom");
        Program.Drop("itemBroom", "eaves");
        Host.Run(1.6f);
        Assert.Equal("itemBroom", Bar(0));
        Assert.True(plot.ropeTwo.gameObject.activeSelf);
        Host.Tap("snIce");
        Host.Tap("itemMask");
    }

    static void BakePotato(plot7 plot)
    {
        // The leaves are gathered and then swept onto the yard with the broom, which is what makes
        // plot.leaves visible.
        Host.Tap("leafMount");
        Host.Run(2.1f);
        Program.Drop("itemBroom", "yard");
        Host.Run(2.1f);
        Assert.True(plot.leaves.gameObject.activeSelf);
        Game.Pick("itemSunnyDoll1");
        Program.Drop("itemSunnyDoll1", "windowsill");
        Assert.True(plot.sunShine.gameObject.activeSelf && plot.doll.activeSelf);
        // Three taps on the cane, 0.4 s apart, make the potato appear; another 0.7 s passes before
        // it is picked.
        for (int i = 0; i < 3; i++)
        {
            Host.Tap("cane");
            Host.Run(0.4f);
        }
        Assert.True(plot.potato.gameObject.activeSelf);
        Host.Run(0.7f);
        Game.Pick("itemSweetPotato");
        Program.Drop("itemSweetPotato", "yard");
        Assert.True(plot.snpotato.gameObject.activeSelf);
        // The icicle dropped on the yard after the sweet potato clears snpotato within 2.1 s. The
        // mask tap then collects the baked potato.
        Program.Drop("itemIcicle", "yard");
        Host.Run(2.1f);
        Assert.False(plot.snpotato.gameObject.activeSelf);
        Host.Tap("itemMask");
    }

    [Fact]
    public void IceLensLightsTheSweptLeavesAndTheBakedPotatoMakesHerHappy()
    {
        plot7 plot = Open();
        TakeIcicle(plot);
        BakePotato(plot);
        Program.Drop("itemBroom", "nutTree");
        Host.Run(4.6f);
        Host.Tap("snNut");
        Host.Tap("itemMask");
        // The baked potato takes slot 0 ahead of the broom, and the pistachio is added last.
        Assert.Equal(new[] { "itemSweetPotatoBaked", "itemBroom", "itemPistachio" }, new[] { Bar(0), Bar(1), Bar(2) });

        Program.Drop("itemSweetPotatoBaked", "sisMount");
        Host.Run(1.6f);
        Assert.True(plot.sisHappy.gameObject.activeSelf);
        Assert.True(plot.tablefood.GetChild(0).gameObject.activeSelf);
        Host.Run(2.1f);
        Assert.Equal(0, Game.Result());
        // With no window ever opened, achievement 10 must stay unearned.
        Assert.False(Game.Achieved(10));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void OpenWindowsMakeHerTrembleAndFailTheBestDishAndTheWorstGetsAchievement11()
    {
        plot7 plot = Open();
        TakeIcicle(plot);
        // Before the leaves are swept, the icicle drop on the yard is refused and the icicle stays
        // in slot 1.
        Program.Drop("itemIcicle", "yard");
        Assert.Equal("itemIcicle", Bar(1));
        // Game.Heard returns the log captured during the tap, which must contain the window sound
        // line followed by a newline.
        Assert.Contains("[sound] 关开窗" + System.Environment.NewLine, Game.Heard(() => Host.Tap("leftWindow")));
        Host.Run(0.6f);
        Assert.True(plot.windLeft.gameObject.activeSelf);
        Assert.True(plot.tremblesis.gameObject.activeSelf);
        Assert.False(plot.sis.gameObject.activeSelf);
        // A second tap closes the left window, and the right window then opens. Its wind is still
        // blowing when the potato is baked and served.
        Host.Tap("leftWindow");
        Host.Tap("rightWindow");
        Host.Run(0.6f);
        Assert.False(plot.windLeft.gameObject.activeSelf);
        Assert.True(plot.windRight.gameObject.activeSelf);
        BakePotato(plot);
        Program.Drop("itemSweetPotatoBaked", "sisMount");
        Host.Run(3.6f);
        Assert.True(Game.Achieved(10));
        Assert.False(plot.sisHappy.gameObject.activeSelf);
        Assert.Equal(1, Game.Result());

        plot = Open();
        TakeIcicle(plot);
        // The icicle is served directly, with no potato baked.
        Program.Drop("itemIcicle", "sisMount");
        Host.Run(3.6f);
        Assert.True(plot.sisEat.gameObject.activeSelf);
        Assert.True(Game.Achieved(11));
        Assert.Equal(1, Game.Result());
        Assert.Empty(Host.errors);
    }
}
