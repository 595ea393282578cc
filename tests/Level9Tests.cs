using UnityEngine;
using Xunit;

/// <summary>Job 25: level 9, the fridge, the cold cola for Red, the coin and her ice cream.</summary>
public class Level9Tests
{
    static plot9 Open()
    {
        Game.Start(() => PlayerPrefs.SetInt("level", 8));
        Game.OpenLevel(9);
        return Game.Plot().GetComponent<plot9>();
    }

    static string Bar(int slot) => GameObject.Find("itemMount").GetComponent<itemControl>().itemList[slot].transform.GetChild(0).name;

    static void Use(string item, string method)
    {
        complexTrigger trigger = Game.Place<complexTrigger>(method + "Trigger", t => { t.needItem = item; t.aniName = method; });
        Host.Drop(GameObject.Find(item), trigger.gameObject);
    }

    [Fact]
    public void ColdColaForRedBuysTheIceCreamSheLikes()
    {
        plot9 plot = Open();
        Host.Tap("OnCupOpen");
        Host.Run(2.1f);
        Assert.True(plot.boxopen.gameObject.activeSelf);
        Assert.False(plot.mask.gameObject.activeSelf);
        Host.Tap("OnGetPlug");
        Host.Tap("itemMask");
        Assert.True(plot.boxopennone.gameObject.activeSelf);
        Use("itemPlug", "OnWire");
        Assert.True(plot.wire.gameObject.activeSelf);
        Game.Pick("itemCola");
        Use("itemCola", "OnPutCola");
        Assert.True(plot.coldCola.gameObject.activeSelf && plot.door1.gameObject.activeSelf);
        Game.Pick("itemIceCola");
        Use("itemIceCola", "OnRedDrink");
        Assert.True(plot.drink.gameObject.activeSelf);
        Host.Run(1.1f);
        Host.Tap("itemMask");
        Assert.True(plot.normal.gameObject.activeSelf);
        Use("itemEmpty", "OnShowCoin");
        Host.Tap("OnGetCoin");
        Host.Tap("itemMask");
        Use("itemCoin", "OnPlayIceCream");
        Assert.True(plot.playLang.gameObject.activeSelf);
        Host.Tap("OnToShort");
        Assert.True(plot.playShort.gameObject.activeSelf && plot.shortShadow.gameObject.activeSelf);
        Host.Tap("OnToLang");
        Assert.True(plot.playLang.gameObject.activeSelf && !plot.playShort.gameObject.activeSelf);
        Host.Tap("OnSize");
        Assert.True(plot.sizeMount.gameObject.activeSelf);
        Host.Tap("OnGetIcecream");
        Host.Tap("itemMask");
        Assert.True(plot.redShy.gameObject.activeSelf);
        Assert.Equal("itemIceCream", Bar(0));

        Game.Serve("itemIceCream", 3);
        Host.Run(1.6f);
        Assert.True(plot.sisYes.gameObject.activeSelf);
        Host.Run(2.1f);
        Assert.Equal(0, Game.Result());
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void WarmColaIsRefusedUntilPluggedInAndASecondBestDishFailsWithAchievement15()
    {
        plot9 plot = Open();
        Game.Pick("itemCola");
        Use("itemCola", "OnRedDeny");
        Assert.Equal("itemCola", Bar(0));
        Assert.True(plot.shakingHead.gameObject.activeSelf);
        Host.Run(1.1f);
        Assert.True(plot.hot.gameObject.activeSelf);
        Use("itemCola", "OnPutCola");
        Assert.True(plot.normalCola.gameObject.activeSelf);
        Game.Pick("itemPlug");
        Use("itemPlug", "OnWire");
        Assert.True(plot.coldCola.gameObject.activeSelf && !plot.normalCola.gameObject.activeSelf);

        Game.Serve("itemCoin", 2);
        Host.Run(1.6f);
        Assert.True(plot.sisNo.gameObject.activeSelf);
        Assert.True(Game.Achieved(15));
        Host.Run(2.1f);
        Assert.Equal(1, Game.Result());
        Assert.Empty(Host.errors);
    }
}
