/*
 * Level 5 is played through taps, drops and timed waits, and the test checks what the plot5
 * component switches on and off after each step. Open restarts the game with a saved level of 4
 * and returns the plot, so each scenario starts from a fresh scene. The winning run ends with
 * result 0 and the saved level raised to 5. In the failing loop each wrong dish gives result 1,
 * leaves the saved level at 4 and grants its achievement.
 */
using UnityEngine;
using Xunit;

/// <summary>Level 5: the steamer, the walnut and the fish, served to red, black and the sister.</summary>
public class Level5Tests
{
    static plot5 Open()
    {
        // The seed runs inside Game.Start before OpenLevel, so the saved level reads one below
        // this level. The win test then expects it to move to 5, and the fail test expects it to
        // stay at 4.
        Game.Start(() => PlayerPrefs.SetInt("level", 4));
        Game.OpenLevel(5);
        return Game.Plot().GetComponent<plot5>();
    }

    /// <summary>
    /// A character's children are treated as poses. For example, red shows child 1 after a good
    /// dish and child 2 after a bad one, while child 0 is the starting pose.
    /// </summary>
    static bool Pose(GameObject who, int i) => who.transform.GetChild(i).gameObject.activeSelf;

    [Fact]
    public void ThreeDishesForRedBlackAndTheSisterWin()
    {
        plot5 plot = Open();
        Game.Pick("itemRod");
        Program.Drop("itemRod", "walnutTree");
        Assert.True(plot.snRod.activeSelf);
        // The 4.6 seconds let the rod sequence run to its end, after which the rod and the walnut
        // mask must both be hidden.
        Host.Run(4.6f);
        Assert.False(plot.snRod.activeSelf || plot.snWalnutMask.activeSelf);
        Game.Pick("itemWalnut");
        Program.Drop("itemWalnut", "cabinet");
        Assert.True(plot.snItemWalnut.activeSelf && plot.snWalnutSeedMask.activeSelf);
        Host.Run(1);
        Assert.False(plot.snItemWalnut.activeSelf || plot.snWalnutSeedMask.activeSelf);
        Host.Tap("itemMask");
        Host.Tap("OnFishJump");
        Assert.NotNull(GameObject.Find("itemBowl"));
        Assert.True(plot.fish.activeSelf);
        Host.Run(1);
        Host.Tap("fish");
        Host.Tap("itemMask");
        Game.Pick("itemBowlRice");
        Program.Drop("itemBowlRice", "riceSteamer");
        Assert.True(plot.steamUse && plot.steam.activeSelf);
        // While steamUse is true the fish drop is refused and itemFish stays in the scene. After
        // the rice finishes (3.5 s) and is collected, the same drop is accepted.
        Program.Drop("itemFish", "fishSteamer");
        Assert.NotNull(GameObject.Find("itemFish"));
        Host.Run(3.5f);
        Host.Tap("itemMask");
        Program.Drop("itemFish", "fishSteamer");
        Host.Run(3.5f);
        Host.Tap("itemMask");
        // Each slot maps to the name of its first child, or null when empty. The first four must
        // be in pickup order: seed, bowl, cooked rice, cooked fish.
        Assert.Equal(new[] { "itemWalnutSeed", "itemBowl", "itemBowlRiceCook", "itemFishCook" },
            GameObject.Find("itemMount").GetComponent<itemControl>().itemList.ConvertAll(s => s.transform.childCount > 0 ? s.transform.GetChild(0).name : null).GetRange(0, 4));
        Assert.False(plot.steamUse);

        Program.Drop("itemBowlRiceCook", "red");
        Host.Run(1.6f);
        // Red moves from child 0 to child 1 and endRed shows child 0. Black and sis follow the
        // same pattern with endBlack child 1 and endSis child 2.
        Assert.True(Pose(plot.red, 1) && Pose(plot.endRed, 0));
        Assert.False(Pose(plot.red, 0));
        Program.Drop("itemFishCook", "black");
        Host.Run(1.6f);
        Assert.True(Pose(plot.black, 1) && Pose(plot.endBlack, 1));
        Program.Drop("itemWalnutSeed", "sis");
        Host.Run(1.6f);
        Assert.True(Pose(plot.sis, 1) && Pose(plot.endSis, 2));
        // Result -1 means the outcome is still pending. The extra 2.1 s brings the success result
        // 0 and the saved level 5.
        Assert.Equal(-1, Game.Result());
        Host.Run(2.1f);
        Assert.Equal(0, Game.Result());
        Assert.Equal(5, PlayerPrefs.GetInt("level"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void AnEmptyAndAnAwfulDishFailWithTheirAchievements()
    {
        // Each tuple holds a wrong dish, the character it goes to and the achievement expected:
        // the empty bowl to red gives 5, the raw fish to black gives 6.
        foreach ((string item, string who, int achievement) in new[] { ("itemBowl", "red", 5), ("itemFish", "black", 6) })
        {
            plot5 plot = Open();
            Assert.Null(GameObject.Find("OnGetFish") ?? GameObject.Find("findScroll"));
            Game.Pick("itemBowlRice");
            Program.Drop("itemBowlRice", "riceSteamer");
            Host.Run(3.5f);
            Host.Tap("itemMask");
            // The first OnFishJump tap shows only spray, with no fish, after 2.1 s, and the spray
            // clears 0.7 s later. Only the second tap brings a fish that can be tapped after 1 s.
            Host.Tap("OnFishJump");
            Host.Run(2.1f);
            Assert.True(plot.spray.activeSelf);
            Assert.Null(GameObject.Find("fish"));
            Host.Run(0.7f);
            Assert.False(plot.spray.activeSelf);
            Host.Tap("OnFishJump");
            Host.Run(1);
            Host.Tap("fish");
            Host.Tap("itemMask");
            Program.Drop(item, who);
            Host.Run(1.6f);
            // The character picked by name must show child 2, its failure pose, in the same frame
            // that the achievement is recorded.
            Assert.True(Pose(who == "red" ? plot.red : plot.black, 2) && Game.Achieved(achievement));
            Host.Run(2.1f);
            Assert.Equal(1, Game.Result());
            Assert.Equal(4, PlayerPrefs.GetInt("level"));
        }
        Assert.Empty(Host.errors);
    }
}
