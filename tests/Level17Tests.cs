/*
 * Plays level 17, where a chicken, melons, a switch table and an icebox decide whether red and the
 * sister are both fed. The winning test splits both melons, fattens the chicken and makes it cry,
 * flips the switch, serves watermelons to red and ice cream to the sister. It checks the result
 * twice: it is still undecided after the first diner and a win after the second. The second test
 * restarts for each of five failures: attacking the chicken and then the brother, tapping the
 * brother, switching the brother, and serving each dish to the wrong person.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Level 17: the chicken and the two players.</summary>
public class Level17Tests
{
    static bool Shown(string name) => Game.Plot().transform.Find(name).gameObject.activeSelf;
    static string Bar() => string.Join(",", GameObject.Find("itemMount").GetComponent<itemControl>().itemList
        .Where(s => s.transform.childCount > 0).Select(s => s.transform.GetChild(0).name));
    static bool Offered(string method) => Host.SceneObjects().Any(go => go.activeInHierarchy && go.GetComponent<complexUiItem>()?.aniName == method);
    /// <summary>
    /// Returns the clip name that the Animation component on the named plot child reports as
    /// playing. The tests use it to check which animation a tap or a drop has just started.
    /// </summary>
    static string Playing(string name) => Game.Plot().transform.Find(name).GetComponent<Animation>().playing;

    [Fact]
    public void MelonsChickenAndSwitchesThenRedAndTheSisterAreFed()
    {
        // Presets level 16 so that the win can be seen raising the stored level to 17.
        Game.Start(() => PlayerPrefs.SetInt("level", 16));
        Game.OpenLevel(17);
        Host.Tap("snw");
        Host.Run(0.7f);
        Assert.True(Shown("w1") && Shown("w2") && !Shown("snw"));
        // Dropping the sword on snw2 splits the second melon, just as tapping snw split the first.
        Program.Drop("itemExcalibur", "snw2");
        Host.Run(0.7f);
        Assert.True(Shown("w12") && Shown("w22") && !Shown("snw2"));
        Host.Tap("cnormal");
        // The chicken needs about 5 s to turn fat, which the drop on "fat" below depends on.
        Host.Run(5.1f);
        Assert.True(Shown("fat") && !Shown("cchange"));
        Program.Drop("itemExcalibur", "fat");
        Host.Run(1.6f);
        Assert.True(Shown("cry") && Shown("bronormal"));
        Host.Tap("ceye");
        // The wushu clip starts on the tap itself, before any time has passed.
        Assert.Equal("chickenWushu", Playing("wushuS"));
        Host.Run(1.5f);
        Assert.True(Shown("afterswitch") && !Shown("wushuS"));
        Host.Tap("sisplay");
        Host.Tap("redplay");
        Assert.True(Shown("sisnormal") && !Shown("redplay"));
        Program.Drop("itemSwitch", "switchtable");
        Assert.True(Shown("eyes") && Shown("siseye") && !Shown("rednormal"));
        Assert.Equal("itemSwitch", Bar());
        // The watermelons go to red through an explicit mount; the ice cream below goes to the
        // default mount.
        Game.Serve("itemWatermelons", "redMount");
        Host.Run(1.6f);
        Assert.True(Shown("redok") && Shown("sisnormal") && !Shown("eyes"));
        Assert.True(Game.Plot().transform.Find("endRed").GetChild(0).gameObject.activeSelf);
        // With only red fed, the result is -1, which is neither a win nor a fail. Feeding the
        // sister below turns it into 0.
        Assert.Equal(-1, Game.Result());
        Host.Tap("icebox");
        // GameObject.Find only finds active objects, so a false value here means the icebox itself
        // was hidden.
        Assert.True(Shown("iceboxD") && !GameObject.Find("icebox"));
        Game.Serve("itemIcecream");
        Assert.True(GameObject.Find("open") && !Shown("iceboxD"));
        Host.Run(4);
        Assert.True(Shown("sisok") && Game.Plot().transform.Find("endSis").GetChild(1).gameObject.activeSelf);
        Assert.Equal(0, Game.Result());
        Assert.Equal(17, PlayerPrefs.GetInt("level"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void SecondAttackWushuWBroPlayAndAWrongDishFail()
    {
        Game.Start();
        Game.OpenLevel(17);
        // Neither attack method is offered before the first step.
        Assert.False(Offered("OnAttackC") || Offered("OnBroAttack"));
        Host.Tap("snw");
        Host.Run(0.7f);
        Program.Drop("itemExcalibur", "cnormal");
        Host.Run(0.6f);
        // Dropping the sword on cnormal, the chicken's normal form, makes it jump instead of cry.
        // Afterwards the sword returns to the bar.
        Assert.Equal("chickenJump", Playing("jump"));
        Host.Run(2.5f);
        Assert.Equal("itemExcalibur", Bar());
        Program.Drop("itemExcalibur", "bronormal");
        Host.Run(3);
        // The second attack, aimed at the brother, grants achievement 32 and then fails the level.
        Assert.True(Game.Achieved(32) && Shown("brosweat") && Shown("big"));
        Host.Run(1.5f);
        Assert.True(Shown("big2"));
        Host.Run(2);
        Assert.Equal(1, Game.Result());

        Game.Start();
        Game.OpenLevel(17);
        Host.Tap("bronormal");
        Host.Run(1.5f);
        Assert.True(Shown("broorz") && Shown("afterwm"));
        Host.Run(2);
        Assert.Equal(1, Game.Result());

        Game.Start();
        Game.OpenLevel(17);
        Host.Tap("sisplay");
        Program.Drop("itemSwitch", "bronormal");
        // Dropping the switch on the brother sets the static cameraColor flag at once. The flag is
        // cleared again before the failure is reported.
        Assert.True(Game.Achieved(31) && CameraFilterPack_Color_RGB.cameraColor);
        Host.Run(2.1f);
        Assert.True(Shown("broshock"));
        Host.Run(2);
        Assert.False(CameraFilterPack_Color_RGB.cameraColor);
        Assert.Equal(1, Game.Result());

        Game.Start();
        Game.OpenLevel(17);
        Host.Tap("snw");
        Host.Run(0.7f);
        Host.Tap("icebox");
        // Ice cream served to red leads to redno and a fail.
        Game.Serve("itemIcecream", "redMount");
        Host.Run(4);
        Assert.True(Shown("redno"));
        Assert.Equal(1, Game.Result());

        Game.Start();
        Game.OpenLevel(17);
        Host.Tap("snw");
        Host.Run(0.7f);
        // Watermelons on the default mount reach the sister, who answers with sisquestion.
        Game.Serve("itemWatermelons");
        Host.Run(4);
        Assert.True(Shown("sisquestion"));
        Assert.Equal(1, Game.Result());
        Assert.Empty(Host.errors);
    }
}
