/*
 * Checks timed scene animations by starting the game, opening a level, advancing the clock with
 * Host.Run and then sampling transforms, colours and sprites, or capturing the log with
 * Game.Heard. Values are read at chosen moments during and after each animation, so the checks
 * rely on the animation durations and on the order of the Run calls. Each test ends by asserting
 * that nothing was logged as an error.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The scene animations.</summary>
public class AnimationTests
{
    /// <summary>
    /// Returns the eye's angle around the point (-9, 38). The test below expects a circle of radius
    /// 5 about that point at 2 radians per second, so subtracting 2 * Time.time gives the starting
    /// phase. Atan2 wraps to (-π, π], which is harmless because only the sine and cosine of the
    /// result are used.
    /// </summary>
    static double Angle(Transform t) => Math.Atan2(t.localPosition.y - 38, t.localPosition.x + 9);

    [Fact]
    public void LevelAnimationsCirclePulseLoopAndRaiseTheItemBar()
    {
        Game.Start();
        Game.OpenLevel(1);
        Transform red = GameObject.Find("tipBookHand/red").transform, hand = GameObject.Find("tipBookHand/hand").transform;
        // At 0.25 s the red circle is mid-pulse, larger than 1 and partly faded. At 0.6 s it has
        // restarted at half size and full opacity, and 0.5 s later it is between again.
        Host.Run(0.25f);
        Assert.InRange(red.localScale.x, 1.01f, 1.49f);
        Assert.InRange(red.GetComponent<Image>().color.a, 0.01f, 0.99f);
        Host.Run(0.35f);
        Assert.Equal(0.5f, red.localScale.x, 3);
        Assert.Equal(1, red.GetComponent<Image>().color.a, 3);
        Assert.InRange(hand.localPosition.y, 0.1f, 9.9f);
        Host.Run(0.5f);
        Assert.InRange(red.localScale.x, 0.51f, 1.49f);
        // About 2.6 s after opening, the item bar has risen to 100, checked to the nearest unit.
        Host.Run(1.5f);
        Assert.Equal(100, GameObject.Find("itemMount").GetComponent<RectTransform>().anchoredPosition.y, 0);

        Game.Start();
        Game.OpenLevel(15);
        Transform bush = GameObject.Find("bush").transform;
        // The bush's height scale is near 1.1 at 1.5 s and back near 1 two seconds later.
        Host.Run(1.5f);
        Assert.InRange(bush.localScale.y, 1.09f, 1.1f);
        Host.Run(2);
        Assert.InRange(bush.localScale.y, 1, 1.01f);

        Game.Start();
        Game.OpenLevel(17);
        Transform eye = Game.Plot().GetComponent<plot17>().ceye;
        double from = Angle(eye) - 2 * Time.time;
        Host.Run(0.9f);
        Assert.Equal(-9 + 5 * Math.Cos(from + 2 * Time.time), eye.localPosition.x, 3);
        Assert.Equal(38 + 5 * Math.Sin(from + 2 * Time.time), eye.localPosition.y, 3);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void FrameAnimationSwapsFramesLoopsAndEndsInItsEndObject()
    {
        Game.Start(() => PlayerPrefs.SetInt("level", 10));
        Game.OpenLevel(11);
        plot11 plot = Game.Plot().GetComponent<plot11>();
        DGTAni ani = plot.workout.GetComponent<DGTAni>();
        Image image = ani.GetComponent<Image>();
        // After the tap the frames swap: sprite 1 shows at 0.35 s and sprite 0 again at 0.65 s
        // after the loop. By 1.25 s the animation object is hidden and the wiping object is shown.
        Host.Tap("normal");
        Host.Run(0.35f);
        Assert.Same(ani.spriteList[1], image.sprite);
        Host.Run(0.3f);
        Assert.Same(ani.spriteList[0], image.sprite);
        Assert.True(ani.gameObject.activeSelf);
        Host.Run(0.6f);
        Assert.False(ani.gameObject.activeSelf);
        Assert.True(plot.wiping.gameObject.activeSelf);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void VoiceLinesPlayInTheLevelsFirstRoom()
    {
        Game.Start();
        Game.OpenLevel(1);
        GameObject reading = Game.Plot().GetComponent<plot1>().read;
        string heard = Game.Heard(() =>
        {
            reading.SendMessage("playVoiceRead");
            reading.SendMessage("playVoiceSigh", 1);
        });
        // Matching through the line end stops a longer sound name that only begins with the same
        // text from passing.
        Assert.Contains("[sound] 0FanShu" + Environment.NewLine, heard);
        Assert.Contains("[sound] 0KanShuTanQi" + Environment.NewLine, heard);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void LoadingImageTurnsWhileTimeIsStopped()
    {
        Game.Start();
        Game.OpenLevel(1);
        Host.Tap("tipsButton");
        // Opening the tips sets timeScale to 0, yet the loading image is expected to keep turning.
        // Closing the tips restores a timeScale of 1 and hides the image.
        Assert.Equal(0, Time.timeScale);
        Transform loading = GameObject.Find("tipsMount").transform.Find("adLoadImage");
        loading.gameObject.SetActive(true);
        Host.Run(0.5f);
        Assert.Equal(Host.frameTime - 100, loading.localEulerAngles.z, 2);
        Host.Tap("tipsCloseButton");
        Assert.False(loading.gameObject.activeInHierarchy);
        Assert.Equal(1, Time.timeScale);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void ResultRoleSettlesAtTheOrigin()
    {
        Game.Start();
        Game.OpenLevel(1);
        Host.Run(60);
        // After 60 s in level 1 the result is 2, and the over layer's role starts moving.
        Assert.Equal(2, Game.Result());
        RectTransform role = GameObject.Find("overLayer/role").GetComponent<RectTransform>();
        Host.Run(0.5f);
        Assert.InRange(role.anchoredPosition.y, 1, 299);
        Host.Run(6);
        // Vector2 equality accepts a difference whose squared length is below 1e-10, which is
        // about 1e-5, so the role must have settled rather than merely come close.
        Assert.Equal(Vector2.zero, role.anchoredPosition);
        Assert.Empty(Host.errors);
    }
}
