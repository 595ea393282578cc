/*
 * Plays level 13 from a save where level 12 is done: rice steamed, kneaded in a bowl into balls,
 * part of it turned green first, then three meals served. Cook, Knead and TurnGreen wrap the drops
 * and the waits each step needs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Level 13: the steamer, the rice balls and three meals.</summary>
public class Level13Tests
{
    static plot13 Open()
    {
        Game.Start(() => PlayerPrefs.SetInt("level", 12));
        Game.OpenLevel(13);
        return Game.Plot().GetComponent<plot13>();
    }

    static bool Shown(Component c) => c.gameObject.activeSelf;

    /// <summary>
    /// The steamer takes the bowl of rice; after 3.5 seconds potRice replaces it and the empty bowl
    /// is back in slot 0.
    /// </summary>
    static void Cook()
    {
        Game.Pick("itemBowlRice");
        Program.Drop("itemBowlRice", "steamer");
    }

    /// <summary>
    /// Kneading runs 5 seconds, and then the mask tap takes the rice ball into the bar.
    /// </summary>
    static void Knead(string rice)
    {
        Program.Drop("itemBowl", rice);
        Host.Run(5);
        Host.Tap("itemMask");
    }

    /// <summary>
    /// The cylinder of rice dropped on the pot turns it into potRiceGreen.
    /// </summary>
    static void TurnGreen()
    {
        Game.Pick("itemCylinderRice");
        Program.Drop("itemCylinderRice", "potRice");
    }

    [Fact]
    public void RiceBallsForAllThreeWin()
    {
        plot13 plot = Open();
        Cook();
        Assert.True(plot.steam.activeSelf);
        Host.Run(3.5f);
        Assert.True(plot.potRice.activeSelf);
        Assert.False(plot.steamer.activeSelf);
        Assert.Equal("itemBowl", Game.Slot(0).name);
        Host.Tap("tipsButton");
        // After cooking, the hint layer shows step 3 as current.
        Assert.Equal("3", GameObject.Find("tipNow").GetComponent<Text>().text);
        Host.Tap("tipsCancelButton");

        Knead("potRice");
        Assert.True(Shown(plot.normal));
        Assert.False(Shown(plot.rubbing) || Shown(plot.divide));
        TurnGreen();
        // The green pot needs a second bowl, picked from the scene.
        Game.Pick("itemBowl");
        Knead("potRiceGreen");
        Assert.Equal("itemBallRice", Game.Slot(0).name);
        Assert.Equal("itemBallRiceMustard", Game.Slot(1).name);
        Program.Drop("itemBallRiceMustard", "blackMount");
        Host.Run(1.6f);
        Assert.True(Shown(plot.blackOk) && Shown(plot.endBlack.transform.GetChild(1)));
        Program.Drop("itemBallRice", "sisMount");
        Host.Run(1.6f);
        Assert.True(Shown(plot.sisOk));
        // Red's triangle rice is picked straight from the scene.
        Game.Serve("itemTriangleRice", "redMount");
        Host.Run(4);
        Assert.True(Shown(plot.redOk));
        Assert.Equal(0, Game.Result());
        Assert.Equal(13, PlayerPrefs.GetInt("level"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void OneWrongMealFails()
    {
        plot13 plot = Open();
        Cook();
        Host.Run(3.5f);
        TurnGreen();
        Knead("potRiceGreen");
        // The mustard ball for the sister shows sishot and her second end child, fails the level
        // and keeps the saved level at 12.
        Program.Drop("itemBallRiceMustard", "sisMount");
        Host.Run(4);
        Assert.True(Shown(plot.sishot) && Shown(plot.endSis.transform.GetChild(1)));
        Assert.False(Shown(plot.sisNormal) || Shown(plot.sisNo));
        Assert.Equal(1, Game.Result());
        Assert.Equal(12, PlayerPrefs.GetInt("level"));
        Assert.Empty(Host.errors);
    }
}
