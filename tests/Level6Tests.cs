/*
 * Level 6 is driven through the can, the brother, the corn and the popcorn. Open restarts with a
 * saved level of 5 and returns the plot6 component. Bar reads the item name in one item-bar slot.
 * The winning test serves popcorn and expects the happy mood, result 0 and saved level 6. The
 * failing test reopens the level three times and expects a distinct achievement each time: 8, 7
 * and 9.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Level 6: the TV, the cola, the popcorn and the zombie brother.</summary>
public class Level6Tests
{
    static plot6 Open()
    {
        Game.Start(() => PlayerPrefs.SetInt("level", 5));
        Game.OpenLevel(6);
        return Game.Plot().GetComponent<plot6>();
    }

    /// <summary>
    /// Takes the first child of the slot, so the slot must hold an item.
    /// </summary>
    static string Bar(int slot) => GameObject.Find("itemMount").GetComponent<itemControl>().itemList[slot].transform.GetChild(0).name;

    [Fact]
    public void ItemsFromTheBarrelPopcornAndZombieThenServedThreeMakeHerHappy()
    {
        plot6 plot = Open();
        // At the start, neither OnCornHead nor shoot may be present in the scene.
        Assert.Null(GameObject.Find("OnCornHead"));
        Assert.Null(GameObject.Find("shoot"));
        Game.Pick("itemIroncanIce");
        Program.Drop("itemIroncanIce", "tub");
        Host.Run(1.5f);
        Host.Tap("itemMask");
        Program.Drop("itemIroncan", "broHead");
        Assert.True(plot.broStayHead.activeSelf);
        Host.Tap("broStay");
        Assert.True(plot.broWalk.activeSelf && plot.broWalkHead.activeSelf);
        Host.Run(0.6f);
        // With the can on his head, the corn hit does not turn on broWalkSad. Without the can, the
        // failing test shows the first hit makes him sad and the second kills him.
        Program.Hit("snCorn", "broWalk");
        Assert.False(plot.broWalkSad.activeSelf);
        Host.Run(4.6f);
        Assert.True(plot.broAttack.activeSelf);
        Assert.True(plot.cornMon.activeSelf);
        Host.Run(1.6f);
        Assert.True(plot.cornMonDead.activeSelf);
        Host.Run(2.6f);
        Host.Tap("itemMask");
        Assert.Equal("itemCorn", Bar(0));
        Assert.True(plot.broStay.activeSelf);
        Assert.False(plot.broAttack.activeSelf);
        // broStay is shown again, yet a tap on it here is expected to throw
        // InvalidOperationException.
        Assert.Throws<InvalidOperationException>(() => Host.Tap("broStay"));
        Program.Drop("itemCorn", "machine");
        Host.Run(3);
        Host.Tap("itemMask");
        Assert.Equal("itemPopcorn", Bar(0));

        // The TV shows sprite tv2. After 4 s the desk mask sits at y = -18 and the normal hand
        // replaces the cola hand.
        Assert.Equal(plot.tv2, plot.TV.GetComponent<Image>().sprite);
        Host.Run(4);
        Assert.Equal(-18f, plot.coloDeskMask.transform.localPosition.y);
        Assert.True(plot.normalHand.activeSelf);
        Assert.False(plot.coloHand.activeSelf);

        Program.Drop("itemPopcorn", "sisMount");
        // The happy mood appears as soon as the popcorn is dropped; the result only arrives 2.1 s
        // later.
        Assert.Equal(plot.happy, plot.mood.GetComponent<Image>().sprite);
        Host.Run(2.1f);
        Assert.Equal(0, Game.Result());
        Assert.Equal(6, PlayerPrefs.GetInt("level"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void FrozenBrotherTvClosedOrBrotherDefeatedFailWithTheirAchievements()
    {
        // Each failure starts from a fresh Open: ice on the standing brother gives 8, a tap on the
        // TV gives 7, and two corn hits give 9.
        plot6 plot = Open();
        Game.Pick("itemIroncanIce");
        Program.Drop("itemIroncanIce", "broStay");
        Assert.True(plot.broIce.activeSelf);
        Assert.False(plot.broStay.activeSelf);
        Host.Run(2.1f);
        Assert.Equal(1, Game.Result());
        Assert.True(Game.Achieved(8));

        plot = Open();
        Host.Tap("TV");
        Host.Run(2.1f);
        // A closed TV has a vertical scale of 0, and the mood switches to angry.
        Assert.Equal(0f, plot.TV.localScale.y);
        Assert.Equal(plot.angry, plot.mood.GetComponent<Image>().sprite);
        Assert.Equal(1, Game.Result());
        Assert.True(Game.Achieved(7));

        plot = Open();
        Host.Tap("broStay");
        Host.Run(0.6f);
        Program.Hit("snCorn", "broWalk");
        Assert.True(plot.broWalkSad.activeSelf);
        Host.Run(0.6f);
        Program.Hit("snCorn", "broWalk");
        Assert.True(plot.broDie.activeSelf);
        Assert.False(plot.broWalk.activeSelf);
        Host.Run(2.1f);
        Assert.Equal(1, Game.Result());
        Assert.True(Game.Achieved(9));
        // Achievement 7 was earned earlier in this same test, so this check shows that reopening
        // the level clears earned achievements.
        Assert.False(Game.Achieved(7));
        Assert.Empty(Host.errors);
    }
}
