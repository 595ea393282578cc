/*
 * Serving food is checked against the result overlay under uiLayer and the saved level. Over finds
 * overLayer, and Shown reports whether a path under it is active. A right dish shows ok at once,
 * saves the next level and shows the success overlay after 2 s. Replaying a level below the saved
 * one keeps the saved level. A wrong dish shows the failure overlay, marked new only while its
 * achievement is new.
 */
using UnityEngine;
using Xunit;

/// <summary>Serving the food, the result overlay and the saved progress.</summary>
public class ResultTests
{
    static Transform Over() => GameObject.Find("uiLayer").transform.Find("overLayer");
    static bool Shown(string path) => Over().Find(path).gameObject.activeSelf;

    [Fact]
    public void TheRightFoodShowsTheSuccessOverlayTwoSecondsLaterAndOpensTheNextLevel()
    {
        Game.Start(() => { PlayerPrefs.SetString("Language", "en"); PlayerPrefs.SetInt("level", 0); });
        Game.OpenLevel(1);
        Game.Serve("itemApple");
        // The saved level moves to 1 right at serving, before the overlay appears.
        Assert.True(Game.Plot().transform.Find("ok").gameObject.activeSelf);
        Assert.False(GameObject.Find("uiLayer").transform.Find("itemLayer").gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        // At 1.9 s the result is still pending; by 2.1 s it is 0.
        Host.Run(1.9f);
        Assert.Equal(-1, Game.Result());
        Host.Run(0.2f);
        Assert.Equal(0, Game.Result());
        // With the language set to en, the zh-Hans node stays hidden.
        Assert.False(Shown("zh-Hans"));
        Assert.True(Shown("role/roleOk"));
        Assert.True(Shown("twoButton/nextButton"));
        Assert.False(Shown("twoButton/overAchievementButton"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void ReplayingAnEarlierLevelKeepsTheSavedLevel()
    {
        Game.Start(() => PlayerPrefs.SetInt("level", 5));
        Game.OpenLevel(1);
        Game.Serve("itemApple");
        Host.Run(2.1f);
        Assert.Equal(0, Game.Result());
        // The saved 5 is higher than level 1, so finishing level 1 does not lower it.
        Assert.Equal(5, PlayerPrefs.GetInt("level"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void WrongFoodShowsTheFailureOverlayMarkedWhileAnAchievementIsNew()
    {
        Game.Start(() => PlayerPrefs.SetInt("level", 0));
        Game.OpenLevel(1);
        Game.Serve("itemCola");
        Host.Run(2.1f);
        Assert.Equal(1, Game.Result());
        Assert.True(Shown("role/roleNo"));
        Assert.False(Shown("twoButton/nextButton"));
        Assert.True(Shown("twoButton/overAchievementButton/newMark"));
        Assert.True(Game.Achieved(0));
        Assert.Equal(0, PlayerPrefs.GetInt("level"));
        Assert.Empty(Host.errors);

        // The seed puts '1' at index 0 and pads with '0' to Scene.achievementCount. Achievement 0
        // is therefore already held, and the new mark must stay off.
        Game.Start(() => PlayerPrefs.SetString("achievementString", "1".PadRight(Scene.achievementCount, '0')));
        Game.OpenLevel(1);
        Game.Serve("itemCola");
        Host.Run(2.1f);
        Assert.Equal(1, Game.Result());
        Assert.False(Shown("twoButton/overAchievementButton/newMark"));
    }
}
