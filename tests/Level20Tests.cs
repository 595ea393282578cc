using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job 36: level 20, the seasons and the three cakes.</summary>
public class Level20Tests
{
    static bool Shown(string name) => Game.Plot().transform.Find(name).gameObject.activeSelf;
    static string Bar() => string.Join(",", GameObject.Find("itemMount").GetComponent<itemControl>().itemList
        .Where(s => s.transform.childCount > 0).Select(s => s.transform.GetChild(0).name));
    static void Use(string item, string method) =>
        Host.Drop(GameObject.Find(item), Game.Place<complexTrigger>("on " + method, c => { c.aniName = method; c.needItem = item; }).gameObject);
    static void Serve(string item, string mount) =>
        Game.Deliver(GameObject.Find(item), mount, 3);
    static void Get(string method)
    {
        Host.Tap(method);
        Host.Run(0.6f);
        Host.Tap("itemMask");
    }

    [Fact]
    public void SeasonsIceFireSmokeFlowersAndHoneyMakeThreeDishesThatWin()
    {
        Game.Start(() => PlayerPrefs.SetInt("level", 19));
        Game.OpenLevel(20);
        Host.Tap("OnChangeSeason");
        Assert.True(Shown("summerTree") && !Shown("springTree") && !Shown("beeNormal") && Shown("blackMagic"));
        Host.Run(0.6f);
        Host.Tap("OnChangeSeason");
        Assert.True(Shown("autumnTree") && Shown("beeNormal"));
        Host.Run(0.6f);
        Host.Tap("OnChangeSeason");
        Assert.True(Shown("winterTree") && Shown("winterS") && Shown("winterEaves") && !Shown("twig"));
        Host.Run(0.6f);
        Host.Tap("OnFallIce");
        Host.Run(1.7f);
        Get("OnGetIce");
        Assert.Equal("itemRod,itemIcicle", Bar());
        Host.Tap("OnChangeSeason");
        Assert.True(Shown("springTree") && Shown("twig") && Shown("snIce") && !Shown("snIceF") && !Shown("winterS"));
        Host.Run(0.6f);
        Use("itemIcicle", "OnFire");
        Host.Run(2.1f);
        Assert.True(Shown("fire") && Shown("stoneBranchWater"));
        Get("OnGetPine");
        Use("itemPine", "OnSmoke");
        Assert.True(Shown("beeDied") && !Shown("beeNormal"));
        Get("OnGetSakura");
        Get("OnGetFragrans");
        Use("itemRod", "OnPokeNest");
        Host.Run(1.6f);
        Assert.True(Shown("snHoney") && Shown("snHoneycomb2"));
        Game.Pick("itemHoney");
        Use("itemHoney", "OnPutHoney");
        Assert.True(Shown("honeyF") && Shown("honeyS") && !Shown("cake1") && !Shown("cake2"));
        Use("itemSakura", "OnPutS");
        Host.Tap("itemMask");
        Use("itemFragrans", "OnPutF");
        Host.Tap("itemMask");
        Assert.Equal("itemIcicle,itemSakuraCake,itemFragransCake", Bar());
        Serve("itemSakuraCake", "sisMount");
        Serve("itemFragransCake", "redMount");
        Serve("itemIcicle", "blackMount");
        Host.Run(1.6f);
        Assert.True(Shown("sisOk") && Shown("redOk") && Shown("blackOk"));
        Host.Run(2);
        Assert.Equal(0, Game.Result());
        Assert.False(GameObject.Find("nextButton"));
        Assert.Equal(19, PlayerPrefs.GetInt("level"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void TheBeeTheSummerNestAndAnUnwantedDishFail()
    {
        Game.Start();
        Game.OpenLevel(20);
        Host.Tap("OnGetSakura");
        Host.Run(1.1f);
        Assert.True(Game.Achieved(35) && Shown("beeAngry") && Shown("broCry"));
        Host.Run(2);
        Assert.Equal(1, Game.Result());

        Game.Start();
        Game.OpenLevel(20);
        Host.Tap("OnChangeSeason");
        Host.Run(0.6f);
        Host.Tap("OnPokeNest");
        Host.Run(1.6f);
        Assert.True(Game.Achieved(36) && Shown("broShy2") && !Shown("snHoney"));
        Host.Run(2);
        Assert.Equal(1, Game.Result());

        Game.Start();
        Game.OpenLevel(20);
        Host.Tap("OnThrowMeat");
        Host.Run(0.6f);
        Assert.True(Shown("meat2") && !Shown("meat"));
        Game.Pick("itemIcicle");
        Use("itemIcicle", "OnFire");
        Assert.False(Shown("fire"));
        Assert.Equal("itemIcicle", Bar());
        Game.Serve("itemSakuraCake", 0);
        Host.Run(1.6f);
        Assert.True(Game.Achieved(37) && Shown("sisQuestion"));
        Host.Run(2);
        Assert.Equal(1, Game.Result());
        Assert.Empty(Host.errors);
    }
}
