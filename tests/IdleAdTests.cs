/*
 * Tests the idle ad by moving suspend.startTime back instead of waiting, so the game sees n
 * seconds without input. A full-screen video plays only in the window between forty and forty-one
 * idle seconds; it brings up suspendLayer and stops time until the close button is tapped. Videos
 * counts the "video closed" lines the game logs.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The idle ad and the suspend layer.</summary>
public class IdleAdTests
{
    /// <summary>
    /// Sets the start time to now minus the given seconds, in the units of ConvertDateTimeToLong.
    /// </summary>
    static void Idle(int seconds) => suspend.startTime = suspend.ConvertDateTimeToLong(DateTime.Now) - seconds;

    static int Videos(string heard) => Regex.Matches(heard, @"\[ad\] full-screen video closed").Count;

    [Fact]
    public void IdleVideoShowsOncePausesTheGameAndTheCloseButtonResumes()
    {
        Assert.Contains("[ad] load full-screen video", Game.Heard(() => Game.Start()));
        Game.OpenLevel(1);
        Host.Run(15);
        Transform hand = GameObject.Find("seconHand").transform;
        string heard = Game.Heard(() =>
        {
            Idle(40);
            Host.Run(1);
            // A second idle jump while the first video's pause is up adds no second video, so
            // exactly one is counted.
            Idle(40);
            Host.Run(1);
        });
        Assert.Equal(1, Videos(heard));
        Assert.NotNull(GameObject.Find("suspendLayer"));
        Assert.Equal(0, Time.timeScale);
        float at = hand.localEulerAngles.z;
        Host.Run(1);
        Assert.Equal(at, hand.localEulerAngles.z);

        Host.Tap("suspendLayerCloseButton");
        Assert.Null(GameObject.Find("suspendLayer"));
        Host.Run(1);
        Assert.NotEqual(at, hand.localEulerAngles.z);
        Assert.Equal(1, Videos(Game.Heard(() =>
        {
            Idle(40);
            Host.Frame();
        })));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void NoVideoBeforeFortySecondsOrAfterFortyOne()
    {
        Game.Start();
        string heard = Game.Heard(() =>
        {
            Idle(39);
            Host.Frame();
            // 39 seconds is too early and 42 too late, so neither frame plays a video; the tap
            // afterwards resets startTime to now.
            Idle(42);
            Host.Frame();
            Host.Tap("achievementButton");
        });
        Assert.Equal(0, Videos(heard));
        Assert.Null(GameObject.Find("suspendLayer"));
        Assert.True(suspend.ConvertDateTimeToLong(DateTime.Now) - suspend.startTime <= 1);
    }
}
