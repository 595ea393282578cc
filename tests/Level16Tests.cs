/*
 * Plays level 16 through the shared Game, Host and Program helpers and checks which children of
 * the plot root are active after each step. Each scenario starts a fresh game and opens the level,
 * then taps scene methods, drops bar items on targets and advances time with Host.Run. The winning
 * test fetches cola from the well, photographs sleepingSis, gives the picture to blackNormal and
 * serves a lollipop last. The failing test restarts three times to cover a second photo, a tap on
 * the brother and a wrong dish. Both tests end by requiring that Host recorded no errors.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Level 16: the sleeping sister.</summary>
public class Level16Tests
{
    /// <summary>
    /// Reads activeSelf, so a child counts as shown even while a parent is hidden. A name that
    /// Transform.Find cannot resolve under the plot root makes the lookup throw instead of
    /// returning false.
    /// </summary>
    static bool Shown(string name) => Game.Plot().transform.Find(name).gameObject.activeSelf;
    /// <summary>
    /// Joins the name of the first child of every non-empty bar slot, in slot order, and skips
    /// empty slots. For example, slots holding itemCamera, nothing and itemJade give
    /// "itemCamera,itemJade".
    /// </summary>
    static string Bar() => string.Join(",", GameObject.Find("itemMount").GetComponent<itemControl>().itemList
        .Where(s => s.transform.childCount > 0).Select(s => s.transform.GetChild(0).name));
    /// <summary>
    /// The ?. yields null for objects without a complexUiItem, so those never match. Only objects
    /// active in the hierarchy count as offered.
    /// </summary>
    static bool Offered(string method) => Host.SceneObjects().Any(go => go.activeInHierarchy && go.GetComponent<complexUiItem>()?.aniName == method);

    [Fact]
    public void BubbleWellColaCameraAndCrossingThenTheLollipopWins()
    {
        // Presets the stored level to 15 so that the last assertion can see the win raise it to
        // 16.
        Game.Start(() => PlayerPrefs.SetInt("level", 15));
        Game.OpenLevel(16);
        // None of these three methods may be offered before the steps that unlock them.
        Assert.False(Offered("OnCrossing") || Offered("OnTwoHappy") || Offered("OnRedNo"));
        Host.Tap("sisNormal");
        Host.Run(0.5f);
        Assert.True(Shown("sisBubble"));
        Host.Run(3);
        Assert.False(Shown("sisBubble") || Shown("sisBubbleR") || Shown("imageCandy"));
        Host.Tap("OnFaucetOn");
        Host.Run(1.1f);
        Assert.True(Shown("snFaucetWater"));
        // The first tap fills the bucket with cola. The second tap on the same method is what
        // makes itemCola available for the drop below.
        Host.Tap("OnWellCola");
        Assert.True(Shown("bucketCola") && !Shown("bucket"));
        Host.Tap("OnWellCola");
        Program.Drop("itemCola", "redGirl");
        Host.Tap("itemMask");
        Host.Run(1);
        Assert.False(Shown("camera"));
        // Photographing the sleeping sister takes time, so the test waits 2 s before it dismisses
        // the item mask.
        Program.Drop("itemCamera", "sleepingSis");
        Host.Run(2);
        Host.Tap("itemMask");
        // Even after the photo is taken, the crossing method stays unavailable.
        Assert.False(Offered("OnCrossing"));
        Program.Drop("itemPictureSis", "blackNormal");
        Assert.True(Shown("redHappy") && Shown("blackHappy"));
        Host.Run(2.1f);
        Assert.True(Shown("redhead2"));
        Host.Tap("blackHappy");
        Host.Run(2.1f);
        Assert.True(Shown("room3") && Shown("head"));
        // By this point every other item has been used up, leaving only the camera and the jade.
        Assert.Equal("itemCamera,itemJade", Bar());
        Game.Serve("itemLollipop");
        Host.Run(9);
        Assert.True(Shown("sisOk") && Shown("endpic2"));
        Assert.True(Game.Plot().transform.Find("endSis").GetChild(0).gameObject.activeSelf);
        // 0 is the winning result; the failing scenarios below expect 1.
        Assert.Equal(0, Game.Result());
        Assert.Equal(16, PlayerPrefs.GetInt("level"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void SecondPhotoRushAndAWrongDishFail()
    {
        Game.Start();
        Game.OpenLevel(16);
        Host.Tap("OnWellWater");
        Assert.True(Shown("bucketWater"));
        Host.Tap("OnWellWater");
        Program.Drop("itemPot", "blackNormal");
        Host.Run(1);
        Assert.True(Shown("blackNo"));
        Host.Run(1.1f);
        Program.Drop("itemPotWater", "redGirl");
        Host.Run(1.1f);
        Assert.Equal("itemCola", Bar());
        Program.Drop("itemCola", "redGirl");
        Host.Tap("itemMask");
        Program.Drop("itemCamera", "sleepingSis");
        Host.Run(2);
        Host.Tap("itemMask");
        // A single photo does not grant achievement 29; the second drop on sleepingSis does.
        Assert.False(Game.Achieved(29));
        Program.Drop("itemCamera", "sleepingSis");
        Host.Run(3);
        Assert.True(Game.Achieved(29) && Shown("sisAngry"));
        Host.Run(2);
        Assert.Equal(1, Game.Result());

        // Each Game.Start begins an independent scenario, so no state from the run above carries
        // over.
        Game.Start();
        Game.OpenLevel(16);
        Host.Tap("sbroNormal");
        Assert.True(Game.Achieved(30) && Shown("sbroCry"));
        Host.Run(3.1f);
        Assert.Equal(1, Game.Result());

        Game.Start();
        Game.OpenLevel(16);
        Host.Tap("OnWellCola");
        Host.Tap("OnWellCola");
        // Serving the cola straight to the sister's mount shows the second endSis child, not the
        // first one used on a win.
        Program.Drop("itemCola", "sisMount");
        Host.Run(4);
        Assert.True(Game.Plot().transform.Find("endSis").GetChild(1).gameObject.activeSelf);
        Assert.False(Shown("sisOk"));
        Assert.Equal(1, Game.Result());
        Assert.Empty(Host.errors);
    }
}
