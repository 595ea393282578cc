/*
 * Plays level 14 from a save where level 13 is done: the sister's bubbles, the rice offering,
 * comforting her, the suit for Black and the wine. Some actions move between rooms of the Scroll
 * View, and SliderControl.roomNow tracks which room shows. Three other moves each end in failure
 * with their own achievement.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Level 14: the market's bubbles, the rice offering, the suit and the wine.</summary>
public class Level14Tests
{
    static plot14 Open()
    {
        Game.Start(() => PlayerPrefs.SetInt("level", 13));
        Game.OpenLevel(14);
        return Game.Plot().GetComponent<plot14>();
    }

    static bool Shown(Component c) => c.gameObject.activeSelf;

    [Fact]
    public void TheSuitForBlackAndTheWineWin()
    {
        plot14 plot = Open();
        Assert.Null(GameObject.Find("OnSuccess"));
        Assert.Null(GameObject.Find("SetBroN"));
        // Tapping the sister shows a bubble whose sprite changes from "bubble1" to "bubble2" by
        // 0.45 seconds.
        Host.Tap("normalSis");
        Host.Run(0.25f);
        Assert.True(Shown(plot.sisBubble));
        Assert.Equal("bubble1", plot.sisBubble.GetComponent<Image>().sprite.name);
        Host.Run(0.2f);
        Assert.Equal("bubble2", plot.sisBubble.GetComponent<Image>().sprite.name);
        Host.Tap("OnBubble2");
        Host.Run(0.8f);
        Assert.True(Shown(plot.sisBubbleR) && Shown(plot.imageCandy) && Shown(plot.otherBubble));
        Host.Run(2.5f);
        Assert.False(Shown(plot.sisBubbleR) || Shown(plot.imageCandy) || Shown(plot.otherBubbleR));

        // Taking the bowl shows prayerBro; the cooked rice lands in slot 0 after the mask tap.
        Host.Tap("riceBowl");
        Assert.True(Shown(plot.prayerBro));
        Assert.False(Shown(plot.riceBowl));
        Host.Run(0.5f);
        Host.Tap("itemMask");
        Assert.Equal("itemBowlRiceCook", Game.Slot(0).name);

        Game.Pick("itemSuit");
        // Before the sister is comforted, Black only shakes; the suit stays in slot 1 and Black is
        // normal again after 2.1 seconds.
        Program.Drop("itemSuit", "black");
        Assert.True(Shown(plot.shakingBlack));
        Assert.Equal("itemSuit", Game.Slot(1).name);
        Host.Run(2.1f);
        Assert.True(Shown(plot.normalBlack));

        Game.Pick("itemSis");
        Program.Drop("itemSis", "comfort");
        Assert.True(Shown(plot.comfortSis));
        SliderControl rooms = GameObject.Find("Scroll View").GetComponent<SliderControl>();
        // Dragging the view by -400 moves to room 2; the drop on Black brings it back to room 1.
        Program.Drag("Scroll View", -400);
        Assert.Equal(2, rooms.roomNow);
        Program.Drop("itemSuit", "black");
        Assert.Equal(1, rooms.roomNow);
        Assert.True(Shown(plot.suitBlack) && Shown(plot.normalSis));
        Assert.False(Shown(plot.comfortSis));

        // Tapping the suited Black brings the wine within 3.1 seconds, and the level is won 2
        // seconds later.
        Host.Tap("suitBlack");
        Host.Run(3.1f);
        Assert.True(Shown(plot.Wine) && Shown(plot.hp2));
        Assert.False(Shown(plot.np2));
        Host.Run(2);
        Assert.Equal(0, Game.Result());
        Assert.Equal(14, PlayerPrefs.GetInt("level"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void TheGodBlackAndTheBrothersSuitFail()
    {
        plot14 plot = null;
        // Each failure runs in a fresh game and sets its own achievement: 26, 25 and 38.
        foreach ((System.Action play, int achievement) in new (System.Action, int)[]
            { (() => Host.Tap("normalBro"), 26), (() => Host.Tap("normalBlack"), 25), (() => Game.Serve("itemSuit", "brother"), 38) })
        {
            plot = Open();
            play();
            Host.Run(4.1f);
            Assert.True(Game.Achieved(achievement));
            Assert.Equal(1, Game.Result());
            Assert.True(Shown(plot.awkwardBro) || Shown(plot.defenseBro));
        }
        // These objects are checked after the last round, the suit served to the brother.
        Assert.True(Shown(plot.g3) && Shown(plot.l3) && Shown(plot.ap5));
        Assert.Empty(Host.errors);
    }
}
