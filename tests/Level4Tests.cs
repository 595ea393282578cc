/*
 * Plays level 4, where the sister knocks at intervals until the door is opened and then must be
 * given mume juice. The winning test follows the knock timing, lets her in, plugs in the juicer,
 * juices the mume and serves the juice. The second test runs the juicer without its plug and
 * serves beer, which makes her unwell and then sick.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Level 4: the knocking sister let in and the mume juice.</summary>
public class Level4Tests
{
    static plot4 Open()
    {
        Game.Start(() => PlayerPrefs.SetInt("level", 3));
        Game.OpenLevel(4);
        return Game.Plot().GetComponent<plot4>();
    }

    /// <summary>
    /// Reads activeSelf of a GameObject held by plot4.
    /// </summary>
    static bool Shown(GameObject go) => go.activeSelf;

    [Fact]
    public void TheSisterIsLetInAndTheJuiceWins()
    {
        plot4 plot = Open();
        // The first knock shows by 0.2 s and is gone by 0.7 s.
        Host.Run(0.2f);
        Assert.True(Shown(plot.nockDoor));
        Host.Run(0.5f);
        Assert.False(Shown(plot.nockDoor));
        Host.Run(4.3f);
        // After 5 s, up to 30 extra frames are allowed for the next knock, so slight frame timing
        // differences do not fail the test.
        for (int i = 0; i < 30 && !Shown(plot.nockDoor); i++) Host.Frame();
        Assert.True(Shown(plot.nockDoor));
        // Tapping the closed door hides the knock and the closed door and shows the first visitor.
        Host.Tap("doorClose");
        Assert.False(Shown(plot.nockDoor) || Shown(plot.doorClose) || Shown(plot.doorMask));
        Assert.True(Shown(plot.doorOpen) && plot.people.transform.GetChild(0).gameObject.activeSelf);
        Host.Run(3.6f);
        Transform people = plot.people.transform;
        Assert.False(people.GetChild(0).gameObject.activeSelf || Shown(plot.nockDoor));
        Assert.True(people.GetChild(1).gameObject.activeSelf && plot.handBag.transform.GetChild(0).gameObject.activeSelf);
        // The third person must be fully transparent, with an alpha of 0 to three decimal places.
        Assert.Equal(0, people.GetChild(2).GetComponent<Image>().color.a, 3);
        // Pick returns the object placed in the bar, here the key.
        Assert.Equal("itemKey", Game.Pick("itemKey").name);

        Game.Pick("itemPlug");
        Program.Drop("itemPlug", "socket");
        Game.Pick("itemMume");
        Program.Drop("itemMume", "juicer");
        // With the plug in the socket, the mume shows inside the installed juicer.
        Assert.True(Shown(plot.snJuicerPlugInstall) && Shown(plot.snJuicerInnerMume));
        Assert.False(Shown(plot.snJuicerInner));
        Host.Tap("snJuicerInnerMume");
        Assert.True(Shown(plot.snJuicerLampGreen) && Shown(plot.juicerMask) && Shown(plot.snJuicerInnerMumeJuice) && Shown(plot.shake));
        // Juicing lasts about 3 s; the lamp then turns from green to red.
        Host.Run(3.1f);
        Assert.False(Shown(plot.snJuicerInnerMume) || Shown(plot.juicerMask) || Shown(plot.snJuicerLampGreen));
        Assert.True(Shown(plot.snJuicerLampRed));
        Host.Tap("snJuicerInnerMumeJuice");
        Assert.True(Shown(plot.snJuicerInner));
        Assert.False(Shown(plot.snJuicerInnerMumeJuice));
        Host.Run(0.5f);
        Host.Tap("itemMask");
        // The juice takes slot 1 because the key holds slot 0.
        Assert.Equal("itemJuice", Game.Slot(1).name);

        Program.Drop("itemJuice", "sisMount");
        // The drink sprite is swapped to the one for the dish served.
        Assert.Equal(plot.juicerDrink, plot.drink.GetComponent<Image>().sprite);
        Host.Run(0.8f);
        Assert.False(Shown(plot.drink) || Shown(people.GetChild(1).gameObject));
        Assert.True(Shown(plot.sit));
        Host.Run(2.1f);
        Assert.Equal(0, Game.Result());
        Assert.Equal(4, PlayerPrefs.GetInt("level"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void TheJuicerNeedsItsPlugAndAnotherDrinkMakesHerSick()
    {
        plot4 plot = Open();
        // The juicer method is not offered at the start.
        Assert.Null(GameObject.Find("OnGetJuicer"));
        Game.Pick("itemMume");
        Program.Drop("itemMume", "juicer");
        Host.Tap("snJuicerInnerMume");
        // Without the plug, tapping the mume neither lights the lamp nor makes juice.
        Assert.False(Shown(plot.snJuicerLampGreen) || Shown(plot.snJuicerInnerMumeJuice));
        // The sister's mount is not active until the door has been opened.
        Assert.Null(GameObject.Find("sisMount"));
        Host.Tap("doorClose");
        Host.Run(1.6f);
        Game.Serve("itemBeer");
        Assert.Equal(plot.beerDrink, plot.drink.GetComponent<Image>().sprite);
        Host.Run(0.8f);
        // Beer makes her unwell within 0.8 s and grants achievement 4. By 1.5 s she is vomiting.
        Assert.True(Shown(plot.unWell) && Game.Achieved(4));
        Host.Run(0.7f);
        Assert.False(Shown(plot.unWell) || Shown(plot.sit));
        Assert.True(Shown(plot.vomit));
        Host.Run(1.5f);
        Assert.Equal(1, Game.Result());
        // A fail leaves the preset level at 3.
        Assert.Equal(3, PlayerPrefs.GetInt("level"));
        Assert.Empty(Host.errors);
    }
}
