/*
 * Level 9 is played with the box, the plug, the fridge, the cola, the coin and the ice cream. Open
 * restarts with a saved level of 8. TakePlug opens the box with the knife and collects the plug.
 * TakeCoin needs a cold cola already made: Red drinks it, and the empty can goes to the junk
 * collector for a coin. The winning run spends the coin on an ice cream for her. The failing run
 * shows warm cola being refused and the coin served to her, which gives achievement 15.
 */
using UnityEngine;
using Xunit;

/// <summary>Level 9: the fridge, the cold cola for Red, the coin and her ice cream.</summary>
public class Level9Tests
{
    static plot9 Open()
    {
        Game.Start(() => PlayerPrefs.SetInt("level", 8));
        Game.OpenLevel(9);
        return Game.Plot().GetComponent<plot9>();
    }

    static string Bar(int slot) => GameObject.Find("itemMount").GetComponent<itemControl>().itemList[slot].transform.GetChild(0).name;

    static void TakePlug()
    {
        Game.Pick("itemKnife");
        Program.Drop("itemKnife", "box");
        Host.Run(2.1f);
        Host.Tap("boxopen");
        Host.Tap("itemMask");
    }

    static void TakeCoin(plot9 plot)
    {
        // The half-second wait comes before picking the iced cola, which both tests place in a
        // powered fridge first.
        Host.Run(0.5f);
        Game.Pick("itemIceCola");
        Program.Drop("itemIceCola", "redGirl");
        Assert.True(plot.drink.gameObject.activeSelf);
        Host.Run(1.1f);
        Host.Tap("itemMask");
        Assert.True(plot.normal.gameObject.activeSelf);
        Program.Drop("itemColaEmpty", "junkCollector");
        Host.Tap("poenHand");
        Host.Tap("itemMask");
        // Collecting the coin removes poenHand from the scene.
        Assert.Null(GameObject.Find("poenHand"));
    }

    [Fact]
    public void ColdColaForRedBuysTheIceCreamSheLikes()
    {
        plot9 plot = Open();
        // At the start, neither boxopen nor sizeMount is present.
        Assert.Null(GameObject.Find("boxopen") ?? GameObject.Find("sizeMount"));
        Game.Pick("itemKnife");
        Program.Drop("itemKnife", "box");
        Host.Run(2.1f);
        Assert.True(plot.boxopen.gameObject.activeSelf);
        Assert.False(plot.mask.gameObject.activeSelf);
        Host.Tap("boxopen");
        Host.Tap("itemMask");
        Assert.True(plot.boxopennone.gameObject.activeSelf);
        Assert.Null(GameObject.Find("boxopen"));
        Program.Drop("itemPlug", "socket");
        Assert.True(plot.wire.gameObject.activeSelf);
        Game.Pick("itemCola");
        Program.Drop("itemCola", "fridge");
        // The fridge is already powered by the plug, so the cola goes straight to the cold state
        // and door1 shows.
        Assert.True(plot.coldCola.gameObject.activeSelf && plot.door1.gameObject.activeSelf);
        TakeCoin(plot);
        Program.Drop("itemCoin", "redGirl");
        Assert.True(plot.playLang.gameObject.activeSelf);
        // Tapping playLang shows playShort with its shadow; tapping playShort brings playLang back
        // and hides playShort.
        Host.Tap("playLang");
        Assert.True(plot.playShort.gameObject.activeSelf && plot.shortShadow.gameObject.activeSelf);
        Host.Tap("playShort");
        Assert.True(plot.playLang.gameObject.activeSelf && !plot.playShort.gameObject.activeSelf);
        // Tapping the ice cream shows the size choice. Taking it makes Red shy and puts
        // itemIcecream in slot 0.
        Host.Tap("iceCream");
        Assert.True(plot.sizeMount.gameObject.activeSelf);
        Host.Tap("sizeMount");
        Host.Tap("itemMask");
        Assert.True(plot.redShy.gameObject.activeSelf);
        Assert.Equal("itemIcecream", Bar(0));

        Program.Drop("itemIcecream", "sisMount");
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
        // Warm cola is refused: it stays in slot 0 and Red shakes her head, then shows hot after
        // 1.1 s.
        Program.Drop("itemCola", "redGirl");
        Assert.Equal("itemCola", Bar(0));
        Assert.True(plot.shakingHead.gameObject.activeSelf);
        Host.Run(1.1f);
        Assert.True(plot.hot.gameObject.activeSelf);
        // An unpowered fridge holds the cola as normalCola. Plugging in afterwards switches it to
        // coldCola, so the order of cola and plug does not matter.
        Program.Drop("itemCola", "fridge");
        Assert.True(plot.normalCola.gameObject.activeSelf);
        TakePlug();
        Program.Drop("itemPlug", "socket");
        Assert.True(plot.coldCola.gameObject.activeSelf && !plot.normalCola.gameObject.activeSelf);

        TakeCoin(plot);
        // The coin is served to her instead of being spent, so she refuses it.
        Program.Drop("itemCoin", "sisMount");
        Host.Run(1.6f);
        Assert.True(plot.sisNo.gameObject.activeSelf);
        Assert.True(Game.Achieved(15));
        Host.Run(2.1f);
        Assert.Equal(1, Game.Result());
        Assert.Empty(Host.errors);
    }
}
