/*
 * Plays level 12 from a save where level 11 is done: a cicada caught and fried in one pan, dough
 * made and fried into fritters in the other, then served to the sister and Red. Result stays -1
 * until both have eaten; either wrong meal ends in failure.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Level 12: the cicada, the frying pan and two meals.</summary>
public class Level12Tests
{
    static plot12 Open()
    {
        Game.Start(() => PlayerPrefs.SetInt("level", 11));
        Game.OpenLevel(12);
        return Game.Plot().GetComponent<plot12>();
    }

    static bool Shown(Component c) => c.gameObject.activeSelf;

    /// <summary>The water poured into the flour and the rolling pin make the dough, which goes into the bar.</summary>
    static void Dough()
    {
        Game.Pick("itemCupWater");
        Program.Drop("itemCupWater", "basinFlour");
        Game.Pick("itemDoughPole");
        Program.Drop("itemDoughPole", "basinDough");
        Host.Tap("itemMask");
    }

    [Fact]
    public void FriedCicadaAndFrittersPleaseBoth()
    {
        plot12 plot = Open();
        string heard = Game.Heard(() =>
        {
            // Two quick taps and one more after 3.1 seconds log the song twice, so a tap during
            // the song plays nothing new.
            Host.Tap("cicadaSong");
            Host.Tap("cicadaSong");
            Host.Run(3.1f);
            Host.Tap("cicadaSong");
        });
        Assert.Equal(2, Regex.Matches(heard, "蝉鸣").Count);

        Assert.Null(GameObject.Find("MyVector"));
        Host.Tap("cicadaFly");
        Host.Run(2);
        Assert.False(Shown(plot.cicadaFly));
        Assert.True(Shown(plot.catchc));
        Host.Tap("itemMask");
        Assert.Equal("itemCicada", Game.Slot(0).name);
        // The cicada starts frying; after 0.25 seconds the oil shows sprite "oil1".
        Program.Drop("itemCicada", "pan");
        Assert.True(Shown(plot.cicada) && Shown(plot.oil) && Shown(plot.oil2));
        Host.Run(0.25f);
        Assert.Equal("oil1", plot.oil.GetComponent<Image>().sprite.name);
        Dough();
        // The second pan refuses the dough while the cicada fries: the dough stays in slot 0 and
        // no fritters show. After 2.2 seconds the pan clears, and the mask tap takes the fried
        // cicada.
        Program.Drop("itemDough", "pan2");
        Assert.Equal("itemDough", Game.Slot(0).name);
        Assert.False(Shown(plot.fritters));
        Host.Run(2.2f);
        Assert.False(Shown(plot.oil) || Shown(plot.cicada));
        Host.Tap("itemMask");
        Program.Drop("itemDough", "pan2");
        Assert.True(Shown(plot.fritters));
        Host.Run(2.2f);
        Host.Tap("itemMask");
        // The dough has been used, so the fried cicada is now in slot 0 and the fritters in slot
        // 1.
        Assert.Equal("itemFritters", Game.Slot(1).name);

        Program.Drop("itemFriedCicada", "sisMount");
        Host.Run(3);
        Assert.True(Shown(plot.sisok) && Shown(plot.endSis.transform.GetChild(0)));
        // One pleased diner is not enough: no result shows until Red is served too.
        Assert.Equal(-1, Game.Result());
        Program.Drop("itemFritters", "redMount");
        Host.Run(3);
        Assert.True(Shown(plot.redok) && Shown(plot.endRed.transform.GetChild(1)));
        Host.Run(2);
        Assert.Equal(0, Game.Result());
        Assert.Equal(12, PlayerPrefs.GetInt("level"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void TheFlyingCicadaAndTheWrongMealsFail()
    {
        plot12 plot = Open();
        Host.Tap("cicadaPoke");
        Host.Run(4);
        Assert.True(Game.Achieved(22) && Shown(plot.bro));
        Assert.Equal(1, Game.Result());

        plot = Open();
        // Water for Red sets achievement 24; the next Open starts afresh without waiting for a
        // result.
        Game.Serve("itemCupWater", "redMount");
        Host.Run(3);
        Assert.True(Game.Achieved(24) && Shown(plot.redquestion));

        plot = Open();
        Game.Serve("itemCupWater");
        Host.Run(4);
        Assert.True(Game.Achieved(23) && Shown(plot.siscrazy));
        Assert.Equal(1, Game.Result());

        plot = Open();
        Host.Tap("cicadaFly");
        Host.Run(2);
        Host.Tap("itemMask");
        Program.Drop("itemCicada", "pan");
        Host.Run(2.2f);
        Host.Tap("itemMask");
        Dough();
        Program.Drop("itemDough", "pan2");
        Host.Run(2.2f);
        Host.Tap("itemMask");
        // Swapping the two meals makes both diners refuse, and the saved level stays at 11.
        Program.Drop("itemFritters", "sisMount");
        Program.Drop("itemFriedCicada", "redMount");
        Host.Run(4);
        Assert.True(Shown(plot.sisno) && Shown(plot.endSis.transform.GetChild(1)));
        Assert.True(Shown(plot.redno) && Shown(plot.endRed.transform.GetChild(0)));
        Assert.Equal(1, Game.Result());
        Assert.Equal(11, PlayerPrefs.GetInt("level"));
        Assert.Empty(Host.errors);
    }
}
