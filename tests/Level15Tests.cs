/*
 * Plays level 15 from a save where level 14 is done: the apple freed and juiced once the plug is
 * in, the bicycle ridden for goods that give a cola, then drinks for Red and the sister. Offered
 * reports whether an action is on offer by looking for an active complexUiItem with that method
 * name. The second test covers the fall and four wrong servings, each in a fresh game.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Level 15: the apple, the juicer, the bicycle and two drinks.</summary>
public class Level15Tests
{
    static plot15 Open()
    {
        Game.Start(() => PlayerPrefs.SetInt("level", 14));
        Game.OpenLevel(15);
        return Game.Plot().GetComponent<plot15>();
    }

    static bool Shown(Component c) => c.gameObject.activeSelf;
    /// <summary>
    /// Null-conditional access skips objects that have no complexUiItem.
    /// </summary>
    static bool Offered(string method) => Host.SceneObjects().Any(go => go.activeInHierarchy && go.GetComponent<complexUiItem>()?.aniName == method);

    [Fact]
    public void JuiceAndColaPleaseBoth()
    {
        plot15 plot = Open();
        Assert.False(Offered("OnRideBicycle") || Offered("OnCola"));
        // Freeing the apple shows the book; after 1.6 seconds the mask is gone and the apple sits
        // at (100, 50, 0).
        Host.Tap("snAppleMask");
        Assert.True(Shown(plot.snBook));
        Host.Run(1.6f);
        Assert.False(Shown(plot.snAppleMask));
        Assert.Equal(new Vector3(100, 50, 0), plot.snApple.localPosition);
        Game.Pick("itemApple");
        Program.Drop("itemApple", "juicer");
        Assert.True(Shown(plot.innerApple));
        Assert.False(Shown(plot.inner));
        // Without the plug in the socket, the red button makes no juice.
        Host.Tap("buttonRed");
        Assert.False(Shown(plot.innerJuice));
        Game.Pick("itemPlug");
        Program.Drop("itemPlug", "socket");
        Host.Tap("buttonRed");
        Assert.True(Shown(plot.innerJuice) && Shown(plot.buttonGreen) && Shown(plot.shake));
        // After 3.1 seconds the juice is fully opaque and the apple, green button and inner mask
        // are hidden.
        Host.Run(3.1f);
        Assert.False(Shown(plot.innerApple) || Shown(plot.buttonGreen) || Shown(plot.innerMask));
        Assert.Equal(1f, plot.innerJuice.GetComponent<Image>().color.a);

        // The brother brings the bicycle and pump; the ride lasts 3.1 seconds and returns with
        // goods, which hold the cola.
        Host.Tap("broNormal");
        Host.Run(1.6f);
        Assert.True(Shown(plot.snBicycle) && Shown(plot.tyrepump));
        Assert.False(Shown(plot.snBicycleB) || Offered("OnCola"));
        Host.Tap("snBicycle");
        Host.Run(3.1f);
        Assert.True(Shown(plot.goods) && Shown(plot.snBicycleGoods) && Shown(plot.broNormal));
        Host.Tap("goods");
        Assert.True(Shown(plot.cola));
        Host.Run(1.6f);
        Host.Tap("itemMask");
        Program.Drop("itemCola", "redMount");
        Host.Run(1.6f);
        Assert.True(Shown(plot.redYes) && Shown(plot.endRed.transform.GetChild(1)));
        // Red takes the cola and the sister the tea, which wins after 4 seconds.
        Game.Serve("itemCupTea");
        Host.Run(4);
        Assert.True(Shown(plot.sisYes));
        Assert.Equal(0, Game.Result());
        Assert.Equal(15, PlayerPrefs.GetInt("level"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void TheFallAndTheWrongDrinksFail()
    {
        plot15 plot = Open();
        // Riding the other bicycle puts it at x = 500 by 2.9 seconds with no result yet; by 5.5
        // seconds the fall sets achievement 27 and fails the level.
        Host.Tap("snBicycleB");
        Host.Run(2.9f);
        Assert.Equal(500f, plot.snRideBicycleB.localPosition.x);
        Assert.Equal(-1, Game.Result());
        Host.Run(2.6f);
        Assert.True(Game.Achieved(27) && Shown(plot.snshoes));
        Assert.Equal(1, Game.Result());

        plot = Open();
        Host.Tap("broNormal");
        Host.Run(1.6f);
        Host.Tap("snBicycle");
        Host.Run(3.1f);
        Host.Tap("goods");
        Host.Run(1.6f);
        Host.Tap("itemMask");
        // Cola for the sister sets achievement 28 and shows the spray.
        Program.Drop("itemCola", "sisMount");
        Host.Run(4);
        Assert.True(Game.Achieved(28) && Shown(plot.spray2) && Shown(plot.sisQuestion));
        Assert.Equal(1, Game.Result());

        plot = Open();
        Game.Serve("itemColaEmpty", "redMount");
        Host.Run(4);
        Assert.True(Shown(plot.redQuestion));
        Assert.Equal(1, Game.Result());

        plot = Open();
        Host.Tap("snAppleMask");
        Host.Run(1.6f);
        Game.Pick("itemApple");
        Program.Drop("itemApple", "juicer");
        Game.Pick("itemPlug");
        Program.Drop("itemPlug", "socket");
        Host.Tap("buttonRed");
        Host.Run(3.1f);
        // Even with the juice made, tea for Red fails with redCrazy.
        Game.Serve("itemCupTea", "redMount");
        Host.Run(4);
        Assert.True(Shown(plot.redCrazy) && Shown(plot.spray));
        Assert.Equal(1, Game.Result());

        plot = Open();
        Game.Serve("itemColaEmpty");
        Host.Run(4);
        Assert.True(Shown(plot.sisNo));
        Assert.Equal(1, Game.Result());
        // The last failure leaves the saved level at 14.
        Assert.Equal(14, PlayerPrefs.GetInt("level"));
        Assert.Empty(Host.errors);
    }
}
