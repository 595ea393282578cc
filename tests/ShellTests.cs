/*
 * Launches the game with chosen saves and checks that language, voice and achievement saves are
 * applied, that sound effects respect per-room mute and the shared volume, and that a second load
 * of the scene rebuilds sounds, items and tips. Game.Heard returns the sound log written while its
 * action runs, which the sound assertions search.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Launch, language and sound.</summary>
public class ShellTests
{
    [Fact]
    public void LaunchAppliesTheSavesFadesTheLogoAndPlaysTheTitleMusic()
    {
        string heard = Game.Heard(() => Game.Start(() =>
        {
            PlayerPrefs.SetString("Language", "jap");
            PlayerPrefs.SetString("Voice", "false");
        }));
        Assert.Equal("jap", init.language);
        Assert.Equal("false", init.voice);
        Assert.False(GameObject.Find("voiceSwitch2").transform.GetChild(0).gameObject.activeSelf);
        // With no achievement saves written before launch, both strings start as one '0' per
        // achievement.
        Assert.Equal(new string('0', Scene.achievementCount), PlayerPrefs.GetString("achievementString"));
        Assert.Equal(new string('0', Scene.achievementCount), PlayerPrefs.GetString("achievementRedString"));
        Assert.Null(GameObject.Find("logo"));
        Assert.NotNull(GameObject.Find("titleLayer"));
        // The saved voice "false" makes the title music play muted.
        Assert.Contains("[sound] bgm1 (muted)", heard);
        Assert.NotNull(GameObject.Find("sing") ?? GameObject.Find("sit"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void LanguageSavedIsAppliedAndTheButtonsSwitchIt()
    {
        Game.Start(() => PlayerPrefs.SetString("Language", "en"));
        GameObject label = new GameObject("label");
        LocalizationText text = label.AddComponent<LocalizationText>();
        text.KeyString = "305";
        // Key "305" resolves per language. After japButton the same label shows the Japanese text
        // without its key being set again, and the title logo shows child 2 instead of child 1.
        Assert.Equal("Achievement 6", text.text);
        Transform logo = GameObject.Find("titleLogo").transform;
        Assert.True(logo.GetChild(1).gameObject.activeSelf);

        Host.Tap("japButton");
        Assert.Equal("実績6", text.text);
        Assert.True(logo.GetChild(2).gameObject.activeSelf);
        Assert.False(logo.GetChild(1).gameObject.activeSelf);
        Assert.Equal("jap", init.language);
    }

    [Fact]
    public void SoundMutesARoomAndSetsTheVolumeOfAllSources()
    {
        Game.Start();
        soundManager.Instance.SetMute(2, true);
        string heard = Game.Heard(() =>
        {
            soundManager.Instance.PlayAudioEffect("DuZiE", 2);
            soundManager.Instance.PlayAudioEffect("L2QieCai");
            soundManager.Instance.PlaySTaudio("0AnNiuUi");
            soundManager.Instance.PlaySTaudio("noSuchClip");
        });
        Assert.Contains("[sound] DuZiE (muted)", heard);
        // Ending on a new line checks these clips were logged without " (muted)": only the effect
        // played into muted room 2 is muted, and the unknown clip logs nothing.
        Assert.Contains("[sound] L2QieCai" + Environment.NewLine, heard);
        Assert.Contains("[sound] 0AnNiuUi" + Environment.NewLine, heard);
        Assert.DoesNotContain("noSuchClip", heard);

        soundManager.Instance.SetVolume(0.5f);
        Assert.All(GameObject.Find("soundManager").GetComponents<AudioSource>(), s => Assert.Equal(0.5f, s.volume));
    }

    [Fact]
    public void ASecondLoadOfTheSceneLoadsItsSoundsItemsAndTipsAgain()
    {
        Game.Start();
        Game.OpenLevel(2);
        // Destroying every root object and letting a frame pass empties the scene, so the reload
        // after it must set up its sounds, items and tips from scratch.
        foreach (GameObject go in Host.SceneObjects().Where(go => go.transform.parent == null).ToArray()) UnityEngine.Object.Destroy(go);
        Host.Frame();
        string heard = Game.Heard(() =>
        {
            Host.Load(Scene.Build);
            Host.Run(3);
        });
        Assert.Contains("[sound] bgm1", heard);
        Game.OpenLevel(2);
        Assert.Equal("itemTomato", Game.Pick("itemTomato").name);
        Host.Tap("tipsButton");
        Host.Tap("tipsOkButton");
        Assert.Equal("2-2", GameObject.Find("tipsLayer").GetComponent<tipsControl>().tipImage.GetComponent<Image>().sprite.name);
        Assert.Empty(Host.errors);
    }
}
