/*
 * Plays level 11 from a save where level 10 is done, checking which plot11 objects show as the
 * sister works out, the melon is cracked and meals are served. Only water served after the workout
 * wins; the wrench and every other meal end in failure, each with its own achievement.
 */
using UnityEngine;
using Xunit;

/// <summary>Level 11: the sister's workout, the wrench and her meal.</summary>
public class Level11Tests
{
    static plot11 Open()
    {
        Game.Start(() => PlayerPrefs.SetInt("level", 10));
        Game.OpenLevel(11);
        return Game.Plot().GetComponent<plot11>();
    }

    static bool Shown(Transform t) => t.gameObject.activeSelf;

    [Fact]
    public void WaterAfterTheWorkoutWins()
    {
        plot11 plot = Open();
        // Tapping the sister starts the workout; Trajectory hides between 0.4 and 1.9 seconds, and
        // wiping shows once the workout is over.
        Host.Tap("normal");
        Assert.True(Shown(plot.workout) && Shown(plot.Trajectory));
        Assert.False(Shown(plot.normal));
        Host.Run(0.4f);
        Assert.False(Shown(plot.Trajectory));
        Host.Run(1.5f);
        Assert.True(Shown(plot.Trajectory) && Shown(plot.wiping));
        Assert.False(Shown(plot.workout));
        Game.Serve("itemCupWater");
        Host.Run(6);
        Assert.True(Shown(plot.success));
        Assert.Equal(0, Game.Result());
        Assert.Equal(11, PlayerPrefs.GetInt("level"));
        // Achievement 21 belongs to water served before the workout, so it stays unset here.
        Assert.False(Game.Achieved(21));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void TheWrenchAndTheOtherMealsFail()
    {
        plot11 plot = Open();
        Assert.Null(GameObject.Find("OnAttackSis"));
        // Tapping the melon cracks it with the wrench; after 1.2 seconds the melon is destroyed
        // and itemWrench is in slot 0.
        Host.Tap("melon");
        Assert.True(Shown(plot.wrench1) && Shown(plot.melonMask));
        Host.Run(1.2f);
        Assert.True(Shown(plot.melons));
        Assert.False(plot.melon);
        Assert.Equal("itemWrench", Game.Slot(0).name);
        Program.Drop("itemWrench", "scales");
        Assert.True(Shown(plot.wrench2));
        Host.Run(4);
        Assert.True(Shown(plot.bad) && Shown(plot.smoke) && Shown(plot.angry));
        Assert.Equal(1, Game.Result());
        // On failure the saved level stays at 10.
        Assert.Equal(10, PlayerPrefs.GetInt("level"));

        plot = Open();
        Host.Tap("melon");
        Host.Run(1.2f);
        Program.Drop("itemWrench", "sisMount");
        Host.Run(3.5f);
        Assert.True(Game.Achieved(20) && Shown(plot.pimple));
        Assert.Equal(1, Game.Result());

        (string item, int achievement)[] meals = { ("itemCupWater", 21), ("itemWatermelons", 19), ("itemMume", 18) };
        // Each meal is served in a fresh run without the workout; the watermelons exist only after
        // the melon is cracked.
        foreach (var meal in meals)
        {
            plot = Open();
            if (meal.item == "itemWatermelons")
            {
                Host.Tap("melon");
                Host.Run(1.2f);
            }
            Game.Serve(meal.item);
            Host.Run(7);
            Assert.True(Game.Achieved(meal.achievement));
            Assert.Equal(1, Game.Result());
        }
        // plot comes from the last round, the mume meal.
        Assert.True(Shown(plot.afterLemon));
        Assert.Empty(Host.errors);
    }
}
