/*
 * These tests cover the title screen, level selection, starting a level, the countdown clock and
 * the time-out. Shown checks whether one child of a transform is active. The first test pages the
 * selection both ways and checks the page positions and the dot states. The others start level 7
 * from its button, let level 1 run out of time, and stop the countdown with an early answer.
 */
using UnityEngine;
using Xunit;

/// <summary>Level selection, starting a level, countdown and time-out.</summary>
public class LevelChoiceTests
{
    static bool Shown(Transform t, int child) => t.GetChild(child).gameObject.activeSelf;

    [Fact]
    public void SelectionUnlocksSavedLevelsPagesBothWaysAndGoesBack()
    {
        Game.Start(() => PlayerPrefs.SetInt("level", 3));
        Host.Tap("startButton");
        Assert.Null(GameObject.Find("titleLayer"));
        Assert.NotNull(GameObject.Find("gameChoiceLayer"));
        // A saved level of 3 unlocks levels 1 to 4, so the lock shows only for i > 4. For example,
        // level 4 is open and level 5 is locked.
        for (int i = 1; i <= Scene.levelCount; i++) Assert.Equal(i > 4, GameObject.Find("level" + i).transform.Find("lock").gameObject.activeSelf);

        Transform page1 = GameObject.Find("page1").transform, page2 = GameObject.Find("page2").transform;
        Transform dots = GameObject.Find("gameChoiceLayer").transform.Find("numMount");
        for (int i = 0; i < 2; i++)
        {
            Host.Tap("choiceRightButton");
            Host.Run(0.6f);
        }
        // After the right taps, page1 sits 640 to the left and page2 is at 0. Each dot swaps its
        // child 0 and child 1 states.
        Assert.Equal(-640, page1.localPosition.x, 3);
        Assert.Equal(0, page2.localPosition.x, 3);
        Assert.True(Shown(dots.GetChild(0), 1) && !Shown(dots.GetChild(0), 0));
        Assert.True(Shown(dots.GetChild(1), 0) && !Shown(dots.GetChild(1), 1));
        Assert.Equal(1, dots.GetChild(1).GetChild(0).localScale.x, 3);

        for (int i = 0; i < 2; i++)
        {
            Host.Tap("choiceLeftButton");
            Host.Run(0.6f);
        }
        // The left taps bring the pages back to 0 and 640, and the dots return to their starting
        // state.
        Assert.Equal(0, page1.localPosition.x, 3);
        Assert.Equal(640, page2.localPosition.x, 3);
        Assert.True(Shown(dots.GetChild(0), 0) && !Shown(dots.GetChild(0), 1));
        Assert.True(Shown(dots.GetChild(1), 1) && !Shown(dots.GetChild(1), 0));

        Host.Tap("choiceBackButton");
        Assert.Null(GameObject.Find("gameChoiceLayer"));
        Assert.NotNull(GameObject.Find("titleLayer"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void LevelButtonStartsTheLevelWithItsClock()
    {
        Game.Start();
        Host.Tap("startButton");
        // Without a seeded level, every lock in LockList is hidden.
        Assert.All(GameObject.Find("gameChoiceLayer").GetComponent<choiceSelect>().LockList, l => Assert.False(l.activeSelf));
        Host.Tap("level7");
        // The 0.1 s wait lets level 7 load before checking the clock parent, its 90 s timeOut, the
        // level's parent and the current level.
        Host.Run(0.1f);
        GameObject clockObject = GameObject.Find("clock");
        Assert.Equal("uiHeaderBg", clockObject.transform.parent.name);
        Assert.Equal(90, clockObject.GetComponent<clock>().timeOut);
        GameObject level = GameObject.Find("level7");
        Assert.Equal("gameLayer", level.transform.parent.name);
        Assert.Null(GameObject.Find("gameChoiceLayer"));
        Assert.NotNull(GameObject.Find("dots2"));
        Assert.Equal(7, plotManager.levelNow);
        Assert.Equal(typeof(plot7), Game.Plot().GetComponent<plotManager>().pubType);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void UntouchedLevelTimesOutWithTheTimeOutOverlay()
    {
        Game.Start();
        Game.OpenLevel(1);
        // At 37 s the second hand's z angle must fall between -137 and -133.
        Host.Run(37);
        Assert.InRange(GameObject.Find("seconHand").transform.localEulerAngles.z, -137f, -133f);
        // At 58 s in total the result is still -1. Two more seconds bring result 2, the time-out,
        // which shows role child 2, twoButton child 1 and achievement 1.
        Host.Run(21);
        Assert.Equal(-1, Game.Result());
        Host.Run(2);
        Assert.Equal(2, Game.Result());
        Transform over = GameObject.Find("overLayer").transform;
        Assert.True(Shown(over.Find("role"), 2) && !Shown(over.Find("role"), 0) && !Shown(over.Find("role"), 1));
        Assert.True(Shown(over.Find("twoButton"), 1) && !Shown(over.Find("twoButton"), 0));
        Assert.True(Game.Achieved(1));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void AnAnswerBeforeTheEndStopsTheCountdown()
    {
        Game.Start();
        Game.OpenLevel(1);
        // A wrong answer at the start gives result 1. Running 65 s, past the point where the
        // untouched level timed out, must not grant the time-out achievement.
        Game.Serve("itemCola");
        Host.Run(65);
        Assert.Equal(1, Game.Result());
        Assert.False(Game.Achieved(1));
        Assert.Empty(Host.errors);
    }
}
