/*
 * Drives the running game by taps and frames and checks settings, restart, back and next, the
 * voice and shake switches, achievements, the suspend layer and the debug buttons. Each test
 * starts the game, sometimes writing saves first, and ends by asserting Host.errors is empty, so
 * any error logged during the run fails it.
 */
using UnityEngine;
using Xunit;

/// <summary>Settings and pause, and the debug buttons.</summary>
public class SettingTests
{
    /// <summary>
    /// GameObject.Find only returns active objects, so this is true only when an object at that
    /// path exists and is active.
    /// </summary>
    static bool Shown(string path) => GameObject.Find(path) != null;

    [Fact]
    public void SettingsOpenStopsTimeAndCloseRunsItAgain()
    {
        Game.Start();
        Game.OpenLevel(1);
        Host.Tap("settingButton");
        Assert.True(Shown("settingLayer"));
        Assert.Equal(0, Time.timeScale);
        Host.Tap("closeButton");
        Assert.False(Shown("settingLayer"));
        Assert.Equal(1, Time.timeScale);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void RestartBackAndNextChangeTheLevel()
    {
        Game.Start(() => PlayerPrefs.SetInt("level", 0));
        GameObject first = Game.OpenLevel(2);
        Game.Pick("itemTomato");
        Host.Tap("settingButton");
        Host.Tap("restartButton");
        // Destroy takes effect at the end of a frame, so a frame must pass before the old level
        // reads as null.
        Host.Frame();
        GameObject again = GameObject.Find("level2");
        // Unity's == treats a destroyed object as null, so first == null proves the level opened
        // before the restart was destroyed, while the new lookup finds a fresh level2.
        Assert.True(first == null && again != null);
        Assert.Equal(0, itemControl.itemNum);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("settingLayer"));

        Host.Tap("settingButton");
        Host.Tap("backButton");
        Host.Frame();
        Assert.True(again == null);
        Assert.False(Shown("gameLayer"));
        Assert.Equal(0, plotManager.levelNow);
        Assert.True(Shown("gameChoiceLayer"));
        // The saved level is still 0, so only level1 is unlocked: level1 has no active lock and
        // level2 does.
        Assert.True(!Shown("level1/lock") && Shown("level2/lock"));

        Host.Tap("level1");
        Host.Run(0.5f);
        Game.Serve("itemApple");
        Host.Run(2.5f);
        Assert.Equal(0, Game.Result());
        Host.Tap("nextButton");
        Host.Run(0.5f);
        Assert.Equal(-1, Game.Result());
        Assert.Null(GameObject.Find("level1"));
        Assert.NotNull(GameObject.Find("level2"));
        Assert.Equal(2, plotManager.levelNow);
        // Finishing level1 and tapping next raises the saved level from 0 to 1, which on the
        // choice layer unlocks level2 and leaves level3 locked.
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        Host.Tap("settingButton");
        Host.Tap("backButton");
        Assert.True(!Shown("level2/lock") && Shown("level3/lock"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void VoiceAndShakeSwitchesSetAndSaveTheSetting()
    {
        Game.Start();
        setting set = GameObject.Find("setting").GetComponent<setting>();
        AudioSource[] sources = GameObject.Find("soundManager").GetComponents<AudioSource>();
        Host.Tap("voiceOnButton");
        // Tapping voiceOnButton turns voice off: every source on soundManager drops to volume 0
        // and "false" is saved, and voiceCloseButton then restores 0.5 and "true".
        Assert.All(sources, s => Assert.Equal(0f, s.volume));
        Assert.Equal("false", PlayerPrefs.GetString("Voice"));
        // Both copies of each switch must agree: child 1 active with child 0 hidden is the off
        // state, and the reverse is the on state.
        Assert.All(new[] { set.voiceSwitch, set.voiceSwitch2 }, v => Assert.True(v.GetChild(1).gameObject.activeSelf && !v.GetChild(0).gameObject.activeSelf));
        Host.Tap("voiceCloseButton");
        Assert.All(sources, s => Assert.Equal(0.5f, s.volume));
        Assert.Equal("true", init.voice);
        Assert.Equal("true", PlayerPrefs.GetString("Voice"));
        Assert.All(new[] { set.voiceSwitch, set.voiceSwitch2 }, v => Assert.True(v.GetChild(0).gameObject.activeSelf && !v.GetChild(1).gameObject.activeSelf));

        Host.Tap("shakeOnButton");
        Assert.Equal("false", PlayerPrefs.GetString("Shake"));
        Assert.All(new[] { set.shakeSwitch, set.shakeSwitch2 }, v => Assert.True(v.GetChild(1).gameObject.activeSelf && !v.GetChild(0).gameObject.activeSelf));
        Host.Tap("shakeCloseButton");
        Assert.Equal("true", init.shake);
        Assert.Equal("true", PlayerPrefs.GetString("Shake"));
        Assert.All(new[] { set.shakeSwitch, set.shakeSwitch2 }, v => Assert.True(v.GetChild(0).gameObject.activeSelf && !v.GetChild(1).gameObject.activeSelf));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void AchievementsOpenAndCloseAndTheSuspendLayerCloseResumes()
    {
        // A single '1' padded with '0' to the achievement count marks exactly one achievement as
        // earned, so the counter reads 1 out of the total.
        Game.Start(() => PlayerPrefs.SetString("achievementString", "1".PadRight(Scene.achievementCount, '0')));
        Game.OpenLevel(1);
        Host.Tap("settingButton");
        Host.Tap("openAchievementButton");
        Assert.True(Shown("achievementLayer"));
        Assert.Equal("1/39", GameObject.Find("member").GetComponent<UnityEngine.UI.Text>().text + "/" + GameObject.Find("allM").GetComponent<UnityEngine.UI.Text>().text);
        Host.Tap("closeAchievementButton");
        Assert.False(Shown("achievementLayer"));
        Assert.True(Shown("settingLayer"));
        Host.Tap("closeButton");

        // Moves startTime back by 40 in the units ConvertDateTimeToLong returns, so the next frame
        // sees enough elapsed time to raise the suspend layer and stop time.
        suspend.startTime = suspend.ConvertDateTimeToLong(System.DateTime.Now) - 40;
        Host.Frame();
        Assert.True(Shown("suspendLayer"));
        Assert.Equal(0, Time.timeScale);
        Host.Tap("suspendLayerCloseButton");
        Assert.False(Shown("suspendLayer"));
        Assert.False(suspend.isShow);
        Assert.Equal(1, Time.timeScale);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void DebugButtonsOpenEveryLevelAndEraseTheSaves()
    {
        Game.Start(() => PlayerPrefs.SetInt("level", 0));
        Host.Tap("levelallButton");
        Assert.Equal(Scene.levelCount, PlayerPrefs.GetInt("level"));
        Host.Tap("startButton");
        // With the saved level at Scene.levelCount, no lock in choiceSelect.LockList may be
        // active.
        Assert.DoesNotContain(GameObject.Find("gameChoiceLayer").GetComponent<choiceSelect>().LockList, l => l.activeSelf);
        Host.Tap("clearallButton");
        // Reading with a default of -1 tells a deleted key from one set to 0, so getting -1 back
        // means the level save was erased.
        Assert.Equal(-1, PlayerPrefs.GetInt("level", -1));
        Assert.Equal("", PlayerPrefs.GetString("achievementString"));
        Assert.Empty(Host.errors);
    }
}
