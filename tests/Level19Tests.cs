/*
 * Plays level 19, where the monkey cooks with a stone pot on a lit hearth and the sister is served
 * the result. The helpers reopen the level with the sister turned, and optionally the monkey too,
 * and light the hearth with branch and lighter. The tests then compare bar contents and the plot19
 * fields isMilk, monkeyUse and tablefood. The winning test makes milk and mushroom soup. Other
 * tests cover the sister cooking, the monkey refusing items before the fire or while busy, wrong
 * dishes, and the sister carrying a mushroom.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Level 19: the monkey's stone-pot soup.</summary>
public class Level19Tests
{
    /// <summary>
    /// Reads activeSelf on a child of the plot root; an unknown name makes the lookup throw.
    /// </summary>
    static bool Shown(string name) => Game.Plot().transform.Find(name).gameObject.activeSelf;
    /// <summary>
    /// Lists the first child's name of each non-empty bar slot, in slot order.
    /// </summary>
    static string Bar() => string.Join(",", GameObject.Find("itemMount").GetComponent<itemControl>().itemList
        .Where(s => s.transform.childCount > 0).Select(s => s.transform.GetChild(0).name));

    /// <summary>Opens level 19 afresh and turns the sister to her switch, and the monkey to its book if asked.</summary>
    static void Open(bool monkeyToo = false)
    {
        Game.Start();
        Game.OpenLevel(19);
        Host.Tap("sisback");
        if (monkeyToo) Host.Tap("monkeySit");
        // The winning test shows that 1.1 s is enough for the sister and the monkey to finish
        // turning.
        Host.Run(1.1f);
    }

    static void LightTheHearth()
    {
        // The branch is picked but never dropped, which is why later bar checks still list
        // itemBranch.
        Game.Pick("itemBranch");
        Game.Pick("itemLighter");
        Program.Drop("itemLighter", "hearth");
    }

    [Fact]
    public void StonePotMilkFireAndMushroomMakeTheSoupTheSisterLikes()
    {
        Game.Start(() => PlayerPrefs.SetInt("level", 18));
        Game.OpenLevel(19);
        // Before the sister turns, her mount is not active, so nothing can be served yet.
        Assert.Null(GameObject.Find("sisMount"));
        Host.Tap("sisback");
        Host.Tap("monkeySit");
        Host.Run(1.1f);
        Assert.True(Shown("sisswitch") && !Shown("sisback") && Shown("monkeyRead") && !Shown("monkeySit"));
        Host.Tap("monkeyRead");
        LightTheHearth();
        Host.Run(1.1f);
        Assert.True(Shown("fire"));
        Game.Pick("itemMushroom");
        Program.Drop("itemMushroom", "monkeyRead");
        Host.Run(1.5f);
        Host.Tap("itemMask");
        // The first tap on StonePot shows a mask for about a second. A second tap after the mask
        // clears takes the pot into the bar.
        Host.Tap("StonePot");
        Assert.True(Shown("StonePotMask"));
        Host.Run(1.1f);
        Assert.False(Shown("StonePotMask"));
        Host.Tap("StonePot");
        Host.Run(0.5f);
        Host.Tap("itemMask");
        Assert.False(Shown("StonePot"));
        // Kept so that the plot's isMilk flag and tablefood plates can be read after the steps
        // below.
        plot19 plot = Game.Plot().GetComponent<plot19>();
        Program.Drop("itemStonepot", "stove");
        Game.Pick("itemMilk");
        Program.Drop("itemMilk", "monkeyRead");
        Assert.True(Shown("monkeyCook") && Shown("dumpmilk"));
        Host.Run(1.1f);
        Assert.True(Shown("StonePotMilk") && !Shown("StonePotUse") && plot.isMilk);
        Program.Drop("itemMushroomFire", "monkeyRead");
        Assert.True(Shown("dumpm"));
        Host.Run(1.5f);
        Host.Tap("itemMask");
        Assert.Equal("itemBranch,itemStonepotSoup", Bar());
        Program.Drop("itemStonepotSoup", "sisMount");
        Host.Run(1.6f);
        // tablefood child 0 is the plate shown for the liked dish; child 1 appears when the sister
        // rejects a dish.
        Assert.True(Shown("sisOk") && !Shown("sisswitch") && plot.tablefood.GetChild(0).gameObject.activeSelf);
        Host.Run(2);
        Assert.Equal(0, Game.Result());
        Assert.Equal(19, PlayerPrefs.GetInt("level"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void TheSisterCookingAndOtherDishesFail()
    {
        Open();
        Game.Pick("itemMilk");
        // Milk given to the sister makes her cook herself, which grants achievement 34 and ends in
        // vomiting.
        Program.Drop("itemMilk", "sisswitch");
        Assert.True(Game.Achieved(34) && Shown("handMilk") && !Shown("handBook"));
        Host.Run(2.1f);
        Assert.True(Shown("sisVomit") && Shown("plant"));
        Host.Run(3);
        Assert.Equal(1, Game.Result());

        Open(monkeyToo: true);
        Game.Pick("itemMushroom");
        Program.Drop("itemMushroom", "monkeyRead");
        Game.Pick("itemMilk");
        Program.Drop("itemMilk", "monkeyRead");
        // Before the hearth is lit, the monkey takes neither mushroom nor milk, so both stay in
        // the bar in the order they were picked.
        Assert.Equal("itemMushroom,itemMilk", Bar());
        LightTheHearth();
        Program.Drop("itemMushroom", "monkeyRead");
        Assert.True(Shown("toastm"));
        Host.Run(1.5f);
        Host.Tap("itemMask");
        plot19 plot = Game.Plot().GetComponent<plot19>();
        // Forcing monkeyUse to true makes the monkey refuse the toasted mushroom, leaving the bar
        // unchanged. The flag is reset before the caterpillar is handed over.
        plot.monkeyUse = true;
        Program.Drop("itemMushroomFire", "monkeyRead");
        Assert.Equal("itemMilk,itemBranch,itemMushroomFire", Bar());
        plot.monkeyUse = false;
        Game.Pick("itemCaterpillar");
        Program.Drop("itemCaterpillar", "monkeyRead");
        Host.Run(1.5f);
        Host.Tap("itemMask");
        // The toasted caterpillar is added to the end of the bar, after the items already there.
        Assert.Equal("itemMilk,itemBranch,itemMushroomFire,itemCaterpillarFire", Bar());
        Program.Drop("itemMushroomFire", "sisMount");
        Host.Run(1.6f);
        Assert.True(Shown("sisNo") && plot.tablefood.GetChild(1).gameObject.activeSelf);
        Host.Run(2);
        Assert.Equal(1, Game.Result());

        Open();
        // Plain milk served to the sister scares her and fails the level.
        Game.Serve("itemMilk");
        Host.Run(1.6f);
        Assert.True(Shown("sisScared") && !Shown("sisOk"));
        Host.Run(2);
        Assert.Equal(1, Game.Result());
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void TheSisterCarriesTheMushroomSheCooks()
    {
        Open();
        Game.Pick("itemMushroom");
        Program.Drop("itemMushroom", "sisswitch");
        // A mushroom dropped on the sister shows her holding it in the handM pose rather than the
        // milk pose.
        Assert.True(Shown("handM") && !Shown("handMilk"));
        Assert.Empty(Host.errors);
    }
}
