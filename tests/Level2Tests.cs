/*
 * Plays level 2, where a tomato is cut on the board with the knife and carried to the table. The
 * tests read plot2's transforms directly to follow the tomato, the knife and the hand and table
 * plates. The winning test also opens the tips panel partway through and reads its numbers. The
 * second test takes the knife with no tomato on the board and serves a raw tomato.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Level 2: the tomato cut on the board and carried to the table.</summary>
public class Level2Tests
{
    static plot2 Open()
    {
        Game.Start(() => PlayerPrefs.SetInt("level", 1));
        Game.OpenLevel(2);
        return Game.Plot().GetComponent<plot2>();
    }

    /// <summary>
    /// Reads activeSelf of a transform held by plot2.
    /// </summary>
    static bool Shown(Transform t) => t.gameObject.activeSelf;

    [Fact]
    public void TheCutTomatoIsCarriedToTheTableAndWins()
    {
        plot2 plot = Open();
        Game.Pick("itemTomato");
        Program.Drop("itemTomato", "board");
        // The tomato shows on the board as soon as it is dropped.
        Assert.True(Shown(plot.tomato));
        Host.Tap("knife");
        Assert.True(Shown(plot.knife));
        Host.Run(2.3f);
        // UnityEngine.Object converts to false once destroyed, so this passes only if the whole
        // tomato was destroyed during the cut.
        Assert.False(plot.tomato);
        // The second knife tap returns the knife to slot 0 while the sliced tomato stays shown.
        Host.Tap("knife");
        Assert.Equal("itemKnife", Game.Slot(0).name);
        Assert.True(Shown(plot.tomatoSliced) && Shown(plot.knife));
        // The alpha must equal 1 to three decimal places, so the sliced tomato is fully opaque.
        Assert.Equal(1, plot.tomatoSliced.GetComponent<Image>().color.a, 3);
        Host.Run(1);
        Assert.False(Shown(plot.knife));
        Host.Tap("tipsButton");
        Host.Tap("tipsRightButton");
        Host.Tap("tipsRightButton");
        Transform numbers = GameObject.Find("numberMount").transform;
        // After two right taps, the tips page shows "3" in the first number and its fourth number
        // object is active.
        Assert.Equal("3", numbers.GetChild(0).GetComponent<Text>().text);
        Assert.True(numbers.GetChild(3).gameObject.activeSelf);
        Host.Tap("tipsCancelButton");

        Game.Serve("itemTomatoSliced");
        Host.Run(0.5f);
        // At 0.5 s the sliced tomato is in the hand; by 1.6 s it has moved to the table.
        Assert.True(Shown(plot.handfood.GetChild(0)));
        Host.Run(1.1f);
        Assert.False(Shown(plot.handfood.GetChild(0)));
        Assert.True(Shown(plot.tablefood.GetChild(0)) && plot.ok.activeSelf);
        Host.Run(2.1f);
        Assert.Equal(0, Game.Result());
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void TheKnifeWithoutATomatoIsTakenAndAWrongDishFails()
    {
        plot2 plot = Open();
        Host.Tap("knife");
        // With no tomato on the board, the knife goes straight into slot0 and no mask is shown.
        Assert.Equal("itemKnife", GameObject.Find("slot0").transform.GetChild(0).name);
        Assert.True(Shown(plot.knife) && !Shown(plot.tomato));
        Assert.Null(GameObject.Find("itemMask"));
        Game.Serve("itemTomato");
        Host.Run(1.6f);
        // A raw tomato puts the second table plate out and fails the level.
        Assert.True(Shown(plot.tablefood.GetChild(1)) && plot.no.activeSelf);
        Assert.False(plot.ok.activeSelf);
        Host.Run(2.1f);
        Assert.Equal(1, Game.Result());
        // A fail leaves the preset level at 1.
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        Assert.Empty(Host.errors);
    }
}
