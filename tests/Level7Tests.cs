using UnityEngine;
using Xunit;

/// <summary>Job 23: level 7, the ice lens, the leaves, the fire, the potato, the nut and the windows.</summary>
public class Level7Tests
{
    static plot7 Open()
    {
        Game.Start(() => PlayerPrefs.SetInt("level", 6));
        Game.OpenLevel(7);
        return Game.Plot().GetComponent<plot7>();
    }

    static string Bar(int slot) => GameObject.Find("itemMount").GetComponent<itemControl>().itemList[slot].transform.GetChild(0).name;

    static void Use(string item, string method)
    {
        complexTrigger trigger = Game.Place<complexTrigger>(method + "Trigger", t => { t.needItem = item; t.aniName = method; });
        Host.Drop(GameObject.Find(item), trigger.gameObject);
    }

    [Fact]
    public void IceLensLightsTheSweptLeavesAndTheBakedPotatoMakesHerHappy()
    {
        plot7 plot = Open();
        Game.Pick("repeatBroom");
        Use("repeatBroom", "OnFallIce");
        Host.Run(1.6f);
        Assert.Equal("repeatBroom", Bar(0));
        Assert.True(plot.ropeTwo.gameObject.activeSelf);
        Host.Tap("OnGetIce");
        Host.Tap("itemMask");
        Host.Tap("OnLeafDrop");
        Host.Run(2.1f);
        Use("repeatBroom", "OnBroomLeaf");
        Host.Run(2.1f);
        Assert.True(plot.leaves.gameObject.activeSelf);
        Host.Tap("OnSunny");
        Assert.True(plot.sunShine.gameObject.activeSelf && plot.doll.activeSelf);
        for (int i = 0; i < 3; i++)
        {
            Host.Tap("OnGetPotato");
            Host.Run(0.4f);
        }
        Assert.True(plot.potato.gameObject.activeSelf);
        Game.Pick("repeatPotato");
        Use("repeatPotato", "OnBuriedPotato");
        Assert.True(plot.snpotato.gameObject.activeSelf);
        Use("itemIce", "OnFire");
        Host.Run(2.1f);
        Assert.False(plot.snpotato.gameObject.activeSelf);
        Host.Tap("itemMask");
        Use("repeatBroom", "OnNutDrop");
        Host.Run(4.6f);
        Host.Tap("OnGetPistachio");
        Host.Tap("itemMask");
        Assert.Equal(new[] { "firePotato", "repeatBroom", "itemPistachio" }, new[] { Bar(0), Bar(1), Bar(2) });

        Game.Serve("firePotato", 3);
        Host.Run(1.6f);
        Assert.True(plot.sisHappy.gameObject.activeSelf);
        Assert.True(plot.tablefood.GetChild(0).gameObject.activeSelf);
        Host.Run(2.1f);
        Assert.Equal(0, Game.Result());
        Assert.False(Game.Achieved(10));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void OpenWindowsMakeHerTrembleAndFailTheBestDishAndTheWorstGetsAchievement11()
    {
        plot7 plot = Open();
        Game.Pick("itemIce");
        Use("itemIce", "OnFire");
        Assert.Equal("repeatIce", Bar(0));
        Host.Tap("windowLeft");
        Host.Tap("windowRight");
        Host.Run(0.6f);
        Assert.True(plot.windLeft.gameObject.activeSelf);
        Assert.True(plot.tremblesis.gameObject.activeSelf);
        Assert.False(plot.sis.gameObject.activeSelf);
        Game.Serve("firePotato", 3);
        Host.Run(3.6f);
        Assert.True(Game.Achieved(10));
        Assert.False(plot.sisHappy.gameObject.activeSelf);
        Assert.Equal(1, Game.Result());

        plot = Open();
        Game.Serve("itemIce", 1);
        Host.Run(3.6f);
        Assert.True(plot.sisEat.gameObject.activeSelf);
        Assert.True(Game.Achieved(11));
        Assert.Equal(1, Game.Result());
        Assert.Empty(Host.errors);
    }
}
