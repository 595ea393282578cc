/*
 * Drives the hint layer by taps on levels 2 and 3 and checks the step number shown, the step
 * picture and the saved "stepsArchive_" string, where each character marks one step as unlocked
 * ('1') or not ('0'). Each test starts a fresh run through Game.Start, sometimes seeding saves
 * first, and ends by asserting that Host.errors stayed empty. The helpers look objects up by name
 * in the live scene, so Number and Sprite need the tips layer to be showing.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Hints.</summary>
public class HintTests
{
    static tipsControl Tips => GameObject.Find("tipsLayer").GetComponent<tipsControl>();
    static bool Shown(string name) => GameObject.Find(name) != null;
    static string Number(int child) => GameObject.Find("numberMount").transform.GetChild(child).GetComponent<Text>().text;
    /// <summary>
    /// Returns null while the tip image is hidden, which is how a locked step (no picture) is told
    /// apart from an unlocked one.
    /// </summary>
    static string Sprite() => Tips.tipImage.gameObject.activeSelf ? Tips.tipImage.GetComponent<Image>().sprite.name : null;

    [Fact]
    public void HintShowsTheFirstStepNotDoneAndTheRewardAdUnlocksIt()
    {
        Game.Start();
        Game.OpenLevel(2);
        Game.Pick("itemTomato");
        // The tomato is already picked, so the layer opens on step 2: Number(0) reads "2",
        // Number(2) reads "3", matching the three marks of the level 2 archive, and time stops
        // while the layer shows.
        Host.Tap("tipsButton");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("2", Number(0));
        Assert.Equal("3", Number(2));
        Assert.True(Shown("WhetherAd") && Shown("normal"));
        Assert.Null(Sprite());
        // OK on the ad prompt unlocks the current step: picture "2-2" appears and mark index 1
        // becomes '1', giving "010".
        Host.Tap("tipsOkButton");
        Assert.False(Shown("WhetherAd"));
        Assert.Equal("2-2", Sprite());
        Assert.Equal("010", PlayerPrefs.GetString("stepsArchive_2"));
        Host.Tap("tipsCloseButton");
        Assert.False(Shown("tipsMount"));
        Assert.Equal(1, Time.timeScale);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void ArrowsStopAtTheEndsAndDebugOkUnlocksAtOnce()
    {
        Game.Start(() => PlayerPrefs.SetString("stepsArchive_2", "001"));
        Game.OpenLevel(2);
        Game.Pick("itemTomato");
        // With init.isDebug set, OK unlocks at once, with no ad prompt: step 1's picture shows and
        // the seeded "001" becomes "101".
        init.isDebug = true;
        Host.Tap("tipsButton");
        Host.Tap("tipsLeftButton");
        Assert.Equal("1", Number(0));
        Assert.True(Shown("numberMount/newStep"));
        Host.Tap("tipsLeftButton");
        // A second left tap at step 1 leaves tipNow at 0, its lower bound; later the right taps
        // stop at index 2, the last of level 2's three steps.
        Assert.Equal(0, Tips.tipNow);
        Host.Tap("tipsOkButton");
        Assert.Equal("2-1", Sprite());
        Assert.Equal("101", PlayerPrefs.GetString("stepsArchive_2"));
        Host.Tap("tipsRightButton");
        Host.Tap("tipsRightButton");
        Assert.Equal("3", Number(0));
        Assert.Equal("2-3", Sprite());
        Host.Tap("tipsRightButton");
        Assert.Equal(2, Tips.tipNow);
        Host.Tap("tipsCancelButton");
        Assert.False(Shown("tipsMount"));
        Assert.Equal(1, Time.timeScale);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void CommentOfferUnlocksOnResumeAndNoNetworkShowsNonet()
    {
        // Seeding level 3 as reached switches level 2's offer to the "withtip" variant, which
        // carries the comment button.
        Game.Start(() => PlayerPrefs.SetInt("level", 3));
        Game.OpenLevel(2);
        Host.Tap("tipsButton");
        Assert.True(Shown("withtip") && !Shown("normal"));
        string heard = Game.Heard(() => Host.Tap("tipsCommentButton"));
        Assert.Contains("[open url] https://www.taptap.com/app/APP_ID/review", heard);
        Assert.Equal("true", PlayerPrefs.GetString("iscomment"));
        Assert.True(Shown("WhetherAd"));
        // The step is granted only once the app is paused and resumed after the comment: step 1
        // unlocks and the archive reads "100".
        Host.Pause(true);
        Host.Pause(false);
        Assert.Equal("2-1", Sprite());
        Assert.Equal("100", PlayerPrefs.GetString("stepsArchive_2"));
        Host.Tap("tipsRightButton");
        Assert.True(Shown("normal") && !Shown("withtip"));

        // With no network, the offer shown on the next move is "nonet" instead of the normal one.
        Application.internetReachability = NetworkReachability.NotReachable;
        Host.Tap("tipsLeftButton");
        Assert.True(Shown("nonet") && !Shown("normal"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void ArchiveHasOneMarkPerStepAndLevel3PadsAnOldOne()
    {
        Game.Start();
        Game.OpenLevel(3);
        // Level 3 has five steps, so its archive starts as five '0's, and five right taps stop at
        // step 5.
        Assert.Equal("00000", PlayerPrefs.GetString("stepsArchive_3"));
        Host.Tap("tipsButton");
        for (int i = 0; i < 5; i++) Host.Tap("tipsRightButton");
        Assert.Equal("5", Number(0));
        Assert.Empty(Host.errors);

        // A saved archive shorter than the step count is padded with '0's: the seeded "101" is
        // read back as "101000".
        Game.Start(() => PlayerPrefs.SetString("stepsArchive_3", "101"));
        Game.OpenLevel(3);
        Assert.Equal("101000", PlayerPrefs.GetString("stepsArchive_3"));
    }
}
