using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 29: level 13, the rice cooker, the rice balls and three meals.</summary>
public class Level13Tests
{
    static plot13 Open()
    {
        Game.Start(() => PlayerPrefs.SetInt("level", 12));
        Game.OpenLevel(13);
        return Game.Plot().GetComponent<plot13>();
    }

    static bool Shown(Component c) => c.gameObject.activeSelf;

    static void Knead(string who)
    {
        complexTrigger table = Game.Place<complexTrigger>("table", t => { t.aniName = "OnChange"; t.needItem = "itemBowl"; t.who = who; });
        Host.Drop(Game.Slot(0), table.gameObject);
        Host.Run(5);
        Host.Tap("itemMask");
    }

    [Fact]
    public void RiceBallsForAllThreeWin()
    {
        plot13 plot = Open();
        GameObject rice = Game.Pick("itemBowlRice");
        complexTrigger cooker = Game.Place<complexTrigger>("cooker", t => { t.aniName = "OnRiceShake"; t.needItem = "itemBowlRice"; });
        Host.Drop(rice, cooker.gameObject);
        Assert.True(plot.steam.activeSelf);
        Host.Run(3.5f);
        Assert.True(plot.potRice.activeSelf);
        Assert.False(plot.steamer.activeSelf);
        Assert.Equal("itemBowl", Game.Slot(0).name);
        Host.Tap("tipsButton");
        Assert.Equal("3", GameObject.Find("tipNow").GetComponent<Text>().text);
        Host.Tap("tipsCancelButton");

        Game.Pick("itemBowl");
        Knead("normal");
        Assert.True(Shown(plot.normal));
        Assert.False(Shown(plot.rubbing) || Shown(plot.divide));
        Knead("mustard");
        Assert.Equal("itemBallRice", Game.Slot(0).name);
        Assert.Equal("itemBallRiceMustard", Game.Slot(1).name);
        Game.Deliver(Game.Slot(1), "blackMount", 3);
        Host.Run(1.6f);
        Assert.True(Shown(plot.blackOk) && Shown(plot.endBlack.transform.GetChild(1)));
        Game.Deliver(Game.Slot(0), "sisMount", 3);
        Host.Run(1.6f);
        Assert.True(Shown(plot.sisOk));
        Game.Serve("itemTriangleRice", 3, "redMount");
        Host.Run(4);
        Assert.True(Shown(plot.redOk));
        Assert.Equal(0, Game.Result());
        Assert.Equal(13, PlayerPrefs.GetInt("level"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void OneWrongMealFails()
    {
        plot13 plot = Open();
        Game.Serve("itemBallRiceMustard", 0, "sisMount");
        Host.Run(4);
        Assert.True(Shown(plot.sisNo));
        Assert.False(Shown(plot.sisNormal));
        Assert.Equal(1, Game.Result());
        Assert.Equal(12, PlayerPrefs.GetInt("level"));
        Assert.Empty(Host.errors);
    }
}
