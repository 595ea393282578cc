/*
 * Level 8 is played with the sword, the apple, the juicer, the slime and the freezer doors. Open
 * restarts with a saved level of 7. The step helpers are chained in a set order: TakeApple, then
 * PressJuice, then FillBasin. The winning run freezes the slime before filling the basin and
 * produces basinSlimeAppleIce. The failing test covers the sword on the slime (achievement 12) and
 * three lesser dishes, chosen by a score.
 */
using UnityEngine;
using Xunit;

/// <summary>Level 8: the sword, the apple juice, the slime jelly and the fridge.</summary>
public class Level8Tests
{
    static plot8 Open()
    {
        Game.Start(() => PlayerPrefs.SetInt("level", 7));
        Game.OpenLevel(8);
        return Game.Plot().GetComponent<plot8>();
    }

    static string Bar(int slot) => GameObject.Find("itemMount").GetComponent<itemControl>().itemList[slot].transform.GetChild(0).name;

    /// <summary>
    /// After this sequence the bar holds itemExcalibur in slot 0 and itemApple in slot 1.
    /// </summary>
    static void TakeApple()
    {
        Host.Tap("snExcalibur");
        Host.Run(1.1f);
        Host.Tap("itemMask");
        Program.Drop("itemExcalibur", "appleTree");
        Host.Run(4.5f);
        Host.Tap("snApple");
        Host.Tap("itemMask");
    }

    static void PressJuice()
    {
        Program.Drop("itemApple", "juicer");
        Host.Tap("buttonRed");
        Host.Run(3.1f);
    }

    static void FillBasin()
    {
        Game.Pick("itemBasinEmpty");
        Program.Drop("itemBasinEmpty", "juicer");
        Host.Tap("itemMask");
    }

    [Fact]
    public void AppleJuiceOnTheFrozenSlimeMakesTheJellySheLikes()
    {
        plot8 plot = Open();
        TakeApple();
        Assert.Equal(new[] { "itemExcalibur", "itemApple" }, new[] { Bar(0), Bar(1) });
        Program.Drop("itemApple", "juicer");
        Assert.True(plot.innerApple.gameObject.activeSelf);
        Host.Tap("buttonRed");
        // The green button shows while pressing runs; the red one returns after the 3.1 s.
        Assert.True(plot.buttonGreen.gameObject.activeSelf);
        Host.Run(3.1f);
        Assert.True(plot.buttonRed.gameObject.activeSelf);
        Host.Tap("slime");
        Host.Run(0.6f);
        Assert.True(plot.snbasinSlime.gameObject.activeSelf);
        Assert.False(plot.slime.gameObject.activeSelf);
        // Opening the door with the slime in the basin freezes it: snBasinSlimeice and close1
        // appear.
        Host.Tap("open1");
        Assert.True(plot.snBasinSlimeice.gameObject.activeSelf && plot.close1.gameObject.activeSelf);
        Game.Pick("itemBasinEmpty");
        Program.Drop("itemBasinEmpty", "juicer");
        // Filling the basin empties the juicer, so innerJuice is turned off.
        Assert.False(plot.innerJuice.gameObject.activeSelf);
        Host.Tap("itemMask");
        Assert.Equal("basinSlimeAppleIce", Bar(1));

        Program.Drop("basinSlimeAppleIce", "sisMount");
        Host.Run(1.6f);
        Assert.True(plot.ok.activeSelf);
        Assert.False(plot.fan.activeSelf);
        Host.Run(2.1f);
        Assert.Equal(0, Game.Result());
        Assert.Equal(8, PlayerPrefs.GetInt("level"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void TheSwordAttackAndTheWrongDishesFailWithTheirAchievements()
    {
        plot8 plot = Open();
        // At the start, OnAttack is not present in the scene.
        Assert.Null(GameObject.Find("OnAttack"));
        Game.Pick("itemBasinEmpty");
        Program.Drop("itemBasinEmpty", "juicer");
        // With no juice pressed, the empty basin is refused and stays in slot 0.
        Assert.Equal("itemBasinEmpty", Bar(0));
        Host.Tap("snExcalibur");
        Host.Run(1.1f);
        Host.Tap("itemMask");
        Program.Drop("itemExcalibur", "slime");
        // Achievement 12 is granted at the moment of the drop, before the 3.1 s attack plays.
        Assert.True(Game.Achieved(12));
        Host.Run(3.1f);
        Assert.True(plot.attacked.activeSelf);
        Assert.Equal(plot.slimeAttack, plot.slime.GetComponent<UnityEngine.UI.Image>().sprite);
        Host.Run(2.1f);
        Assert.Equal(1, Game.Result());

        // The score selects the path. Score 2 presses juice, adds the unfrozen slime and serves
        // basinSlimeApple. Score 0 presses juice only and serves basinApple. Score 1 serves the
        // raw apple. For example, score 0 skips the slime tap, shows sisslime1, grants 13 and not
        // 14.
        foreach ((string item, int score) in new[] { ("basinSlimeApple", 2), ("basinApple", 0), ("itemApple", 1) })
        {
            plot = Open();
            TakeApple();
            if (score != 1)
            {
                PressJuice();
                if (score == 2) Host.Tap("slime");
                FillBasin();
            }
            Program.Drop(item, "sisMount");
            Host.Run(2.1f);
            Assert.True((score == 2 ? plot.sisslime2 : score == 0 ? plot.sisslime1 : plot.no).activeSelf);
            Assert.Equal(score != 1, Game.Achieved(13));
            Assert.Equal(score == 1, Game.Achieved(14));
            Host.Run(2.1f);
            Assert.Equal(1, Game.Result());
        }
        Assert.Empty(Host.errors);
    }
}
