/*
 * Plays level 1, where the sister passes from reading to sighing to hungry as time goes on and a
 * served meal ends the level. The log captured by Game.Heard shows which sound each step played.
 * One test wins with the apple; the other serves cola, gets the no pose and achievement 0.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Level 1: the sister waits hungrier and hungrier for her meal.</summary>
public class Level1Tests
{
    static plot1 Open()
    {
        Game.Start();
        Game.OpenLevel(1);
        return Game.Plot().GetComponent<plot1>();
    }

    [Fact]
    public void TheSisterGetsHungryAndTheRightMealWins()
    {
        plot1 plot = Open();
        Assert.True(plot.read.activeSelf);
        // ?? returns the first non-null result, so null means neither stop nor start is active.
        Assert.Null(GameObject.Find("stop") ?? GameObject.Find("start"));
        // At 19.5 s she is still reading and at 20.5 s she sighs, so the change falls between
        // those two times.
        Host.Run(19.5f);
        Assert.True(plot.read.activeSelf);
        Host.Run(1);
        Assert.True(plot.sigh.activeSelf);
        Assert.False(plot.read.activeSelf);
        // Heard runs the action and returns what was logged during it. The hunger sound comes
        // within the next 20 s, at 40.5 s in all.
        string heard = Game.Heard(() => Host.Run(20));
        Assert.True(plot.hungry.activeSelf);
        Assert.False(plot.sigh.activeSelf);
        Assert.Contains("[sound] DuZiE", heard);

        heard = Game.Heard(() => Game.Serve("itemApple"));
        Assert.Contains("[sound] 0HaoChi", heard);
        Assert.True(plot.ok.activeSelf);
        Assert.False(plot.hungry.activeSelf || plot.no.activeSelf);
        Host.Run(2.1f);
        Assert.Equal(0, Game.Result());
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        // The apple wins without granting achievement 0.
        Assert.False(Game.Achieved(0));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void AWrongMealGivesTheNoPoseAndTheFirstAchievement()
    {
        plot1 plot = Open();
        Host.Run(21);
        string heard = Game.Heard(() => Game.Serve("itemCola"));
        Assert.Contains("[sound] 0BuHaoChi", heard);
        Assert.True(plot.no.activeSelf);
        Assert.False(plot.ok.activeSelf || plot.sigh.activeSelf);
        Assert.True(Game.Achieved(0));
        Host.Run(25);
        Assert.False(plot.hungry.activeSelf);
        Assert.Equal(1, Game.Result());
        // Started without a preset, the stored level stays 0 after a fail.
        Assert.Equal(0, PlayerPrefs.GetInt("level"));
        Assert.Empty(Host.errors);
    }
}
