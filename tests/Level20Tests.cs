/*
 * Plays level 20, where each tap on blackNormal moves the season on and three cakes must reach the
 * sister, red and blackNormal. Get collects an offered item and Bake lights the fire, smokes out
 * the bee and puts dough on the grill. The winning test goes through all four seasons, takes ice
 * in winter, bakes in spring and serves three dishes. The failing test restarts four times: for
 * the bee, for the summer nest, for a fire doused by meat, and for a cake given to the wrong
 * person.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Level 20: the seasons and the three cakes.</summary>
public class Level20Tests
{
    static bool Shown(string name) => Game.Plot().transform.Find(name).gameObject.activeSelf;
    static string Bar() => string.Join(",", GameObject.Find("itemMount").GetComponent<itemControl>().itemList
        .Where(s => s.transform.childCount > 0).Select(s => s.transform.GetChild(0).name));
    /// <summary>
    /// Taps the method, waits 0.6 s for the item to appear and dismisses the mask, which adds the
    /// item to the bar.
    /// </summary>
    static void Get(string method)
    {
        Host.Tap(method);
        Host.Run(0.6f);
        Host.Tap("itemMask");
    }

    /// <summary>In spring with the icicle: the fire, the smoke that kills the bee, the dough and the two plain cakes.</summary>
    static void Bake()
    {
        Game.Pick("itemBranch");
        Program.Drop("itemBranch", "stones");
        Program.Drop("itemIcicle", "stoneBranch");
        // Lighting takes about 2 s, after which both the fire and the wet stone branch are shown.
        Host.Run(2.1f);
        Assert.True(Shown("fire") && Shown("stoneBranchWater"));
        Get("OnGetPine");
        Program.Drop("itemPine", "fire");
        // The pine smoke kills the bee at once.
        Assert.True(Shown("beeDied") && !Shown("beeNormal"));
        Host.Run(1.1f);
        Game.Pick("itemCupWater");
        Assert.True(Shown("grill"));
        Program.Drop("itemCupWater", "basin");
        // The short wait lets the basin finish before the dough is picked.
        Host.Run(0.1f);
        Game.Pick("itemDough");
        Program.Drop("itemDough", "grill");
    }

    [Fact]
    public void SeasonsIceFireSmokeFlowersAndHoneyMakeThreeDishesThatWin()
    {
        Game.Start(() => PlayerPrefs.SetInt("level", 19));
        Game.OpenLevel(20);
        // Each tap advances the season by one and takes about 0.6 s: spring, summer, autumn,
        // winter and back to spring. For example, the fourth tap below returns the trees to
        // spring.
        Host.Tap("blackNormal");
        Assert.True(Shown("summerTree") && !Shown("springTree") && !Shown("beeNormal") && Shown("blackMagic"));
        Host.Run(0.6f);
        Host.Tap("blackNormal");
        Assert.True(Shown("autumnTree") && Shown("beeNormal"));
        Host.Run(0.6f);
        Host.Tap("blackNormal");
        Assert.True(Shown("winterTree") && Shown("winterS") && Shown("winterEaves") && !Shown("twig"));
        Host.Run(0.6f);
        Host.Tap("snIce");
        Host.Run(1.7f);
        Get("snIceF");
        // The rod comes from the ice and the icicle from the fallen ice, in that slot order.
        Assert.Equal("itemRod,itemIcicle", Bar());
        Host.Tap("blackNormal");
        Assert.True(Shown("springTree") && Shown("twig") && Shown("snIce") && !Shown("snIceF") && !Shown("winterS"));
        Host.Run(0.6f);
        Bake();
        Get("sFlower");
        Get("fFlower");
        // Once both flowers are taken in spring, the ice and sakura methods are gone from the
        // active scene.
        Assert.True(GameObject.Find("OnFallIce") == null && GameObject.Find("OnGetIce") == null && GameObject.Find("OnGetSakura") == null && !Shown("sFlower"));
        Program.Drop("itemRod", "snHoneycomb1");
        Host.Run(1.6f);
        // In spring the rod breaks the honeycomb open. In summer, as the second test shows, it
        // shames the brother instead.
        Assert.True(Shown("snHoney") && Shown("snHoneycomb2"));
        Game.Pick("itemHoney");
        Program.Drop("itemHoney", "twoOriginCake");
        plot20 plot = Game.Plot().GetComponent<plot20>();
        // Honey on the two plain cakes hides both of them and shows the honeyed versions.
        Assert.True(Shown("honeyF") && Shown("honeyS") && !plot.cake1.gameObject.activeSelf && !plot.cake2.gameObject.activeSelf);
        Program.Drop("itemSakura", "sbutton");
        Host.Tap("itemMask");
        Program.Drop("itemFragrans", "fbutton");
        Host.Tap("itemMask");
        // The icicle is still in the bar, and it is the dish later served to blackNormal.
        Assert.Equal("itemIcicle,itemSakuraCake,itemFragransCake", Bar());
        Program.Drop("itemSakuraCake", "sisMount");
        Program.Drop("itemFragransCake", "redMount");
        Program.Drop("itemIcicle", "blackMount");
        Host.Run(1.6f);
        Assert.True(Shown("sisOk") && Shown("redOk") && Shown("blackOk"));
        Host.Run(2);
        Assert.Equal(0, Game.Result());
        // Winning this level shows no next button and leaves the stored level at 19, unlike the
        // earlier levels.
        Assert.False(GameObject.Find("nextButton"));
        Assert.Equal(19, PlayerPrefs.GetInt("level"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void TheBeeTheSummerNestAndAnUnwantedDishFail()
    {
        Game.Start();
        Game.OpenLevel(20);
        Host.Tap("sFlower");
        Host.Run(1.1f);
        // Taking the flower while the bee is still alive grants achievement 35.
        Assert.True(Game.Achieved(35) && Shown("beeAngry") && Shown("broCry"));
        Host.Run(2);
        Assert.Equal(1, Game.Result());

        Game.Start();
        Game.OpenLevel(20);
        Host.Tap("blackNormal");
        Host.Run(0.6f);
        Host.Tap("snIce");
        Host.Run(0.6f);
        Program.Drop("itemRod", "snHoneycomb1");
        Host.Run(1.6f);
        // Achievement 36 needs the rod on the nest in summer, after a single season tap.
        Assert.True(Game.Achieved(36) && Shown("broShy2") && !Shown("snHoney"));
        Host.Run(2);
        Assert.Equal(1, Game.Result());

        Game.Start();
        Game.OpenLevel(20);
        Host.Tap("snIce");
        Host.Run(1.7f);
        Get("snIceF");
        // Before any fire exists, neither the meat method nor the fire is active.
        Assert.True(GameObject.Find("OnThrowMeat") == null && GameObject.Find("fire") == null);
        Game.Pick("itemBranch");
        Program.Drop("itemBranch", "stones");
        Program.Drop("itemIcicle", "stoneBranch");
        Host.Run(2.1f);
        // Tapping the fire throws the meat on it. The fire goes out and the stone branch is shown
        // again.
        Host.Tap("fire");
        Host.Run(0.6f);
        Assert.True(Shown("meat2") && !Shown("meat") && !Shown("fire") && Shown("stoneBranch"));
        Program.Drop("itemIcicle", "stoneBranch");
        Assert.False(Shown("fire"));
        // A second icicle drop does not relight the fire, and the icicle stays in the bar.
        Assert.Equal("itemRod,itemIcicle", Bar());
        Host.Run(0.1f);
        Program.Drop("itemIcicle", "sisMount");
        Host.Run(1.6f);
        // An icicle served to the sister grants achievement 37.
        Assert.True(Game.Achieved(37) && Shown("sisQuestion"));
        Host.Run(2);
        Assert.Equal(1, Game.Result());

        Game.Start();
        Game.OpenLevel(20);
        Host.Tap("snIce");
        Host.Run(1.7f);
        Get("snIceF");
        Bake();
        Get("sFlower");
        Program.Drop("itemRod", "snHoneycomb1");
        Host.Run(1.6f);
        Game.Pick("itemHoney");
        Program.Drop("itemHoney", "twoOriginCake");
        Program.Drop("itemSakura", "sbutton");
        Host.Tap("itemMask");
        Program.Drop("itemSakuraCake", "blackMount");
        Host.Run(1.6f);
        // The sakura cake given to blackNormal draws a question, not the no pose.
        Assert.True(Shown("blackQuestion") && !Shown("blackNo"));
        Host.Run(2);
        Assert.Equal(1, Game.Result());
        Assert.Empty(Host.errors);
    }
}
