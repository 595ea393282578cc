using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 6: rooms snap, their sounds and dots follow, and the drag forwarders scroll them.</summary>
public class RoomTests
{
    static Scrollbar Bar => GameObject.Find("Scroll View").GetComponent<ScrollRect>().horizontalScrollbar;
    static int Room => GameObject.Find("Scroll View").GetComponent<SliderControl>().roomNow;

    static void Release(GameObject on, float at, int rooms)
    {
        Host.BeginDrag(on);
        Host.DragBy(on, new Vector2((Bar.value - at) * 640 * (rooms - 1), 0));
        Host.EndDrag(on);
        Host.Run(1);
    }

    static void AssertRoom(int room, float value)
    {
        Assert.Equal(room, Room);
        Assert.Equal(value, Bar.value, 3);
        AudioSource[] sources = GameObject.Find("soundManager").GetComponents<AudioSource>();
        for (int r = 1; r <= 3; r++) Assert.Equal(r != room, sources[r + 1].mute);
    }

    [Fact]
    public void TwoRoomsSnapAndTheDotFollows()
    {
        Game.Start();
        Game.OpenLevel(3);
        GameObject scroll = GameObject.Find("Scroll View");
        Transform dots = GameObject.Find("dots2").transform;
        Assert.NotNull(GameObject.Find("tipHand"));

        Release(scroll, 0.15f, 2);
        AssertRoom(1, 0);
        Release(scroll, 0.25f, 2);
        AssertRoom(2, 1);
        Assert.Equal("pot0", dots.GetChild(0).GetComponent<Image>().sprite.name);
        Assert.Equal("pot2", dots.GetChild(1).GetComponent<Image>().sprite.name);
        Assert.Equal(1, dots.GetChild(1).localScale.x, 3);
        Assert.Null(GameObject.Find("tipHand"));
        Assert.Equal("false", PlayerPrefs.GetString("tip1"));

        Release(scroll, 0.85f, 2);
        AssertRoom(2, 1);
        Release(scroll, 0.15f, 2);
        AssertRoom(1, 0);
        Assert.Equal("pot1", dots.GetChild(0).GetComponent<Image>().sprite.name);
        Assert.Equal("pot0", dots.GetChild(1).GetComponent<Image>().sprite.name);
        Release(scroll, 1, 2);
        AssertRoom(2, 1);
        Release(scroll, 0, 2);
        AssertRoom(1, 0);
        Assert.Equal("pot1", dots.GetChild(0).GetComponent<Image>().sprite.name);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void ThreeRoomsSnapByTheirThresholds()
    {
        Game.Start();
        Game.OpenLevel(6);
        GameObject scroll = GameObject.Find("Scroll View");
        foreach ((float at, int room, float value) in new[] { (0.05f, 1, 0f), (0.65f, 3, 1f), (0.95f, 3, 1f), (0.85f, 2, 0.5f), (0.45f, 2, 0.5f),
            (0.65f, 3, 1f), (0.35f, 1, 0f), (0.55f, 2, 0.5f), (0.35f, 1, 0f) })
        {
            Release(scroll, at, 3);
            AssertRoom(room, value);
        }
        Assert.Equal("pot1", GameObject.Find("dots3").transform.GetChild(0).GetComponent<Image>().sprite.name);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void ForwardersScrollTheRoomsAndActOnlyOnTapsAfterADrag()
    {
        Game.Start();
        Game.OpenLevel(4);
        GameObject shown = Game.Place<Image>("shown").gameObject, hidden = Game.Place<Image>("hidden").gameObject;
        shown.SetActive(false);
        shock shaker = Game.Place<shock>("shaker");
        iceboxClick icebox = Game.Place<iceboxClick>("icebox", b => b.itemShow = shown);
        switchClick switcher = Game.Place<switchClick>("switcher", b => b.itemClose = hidden);
        materialMove mover = Game.Place<materialMove>("mover", b => b.moveX = -60);
        Func<bool>[] acted = { () => shaker.transform.localPosition != Vector3.zero, () => shown.activeSelf,
            () => !hidden.activeSelf, () => mover.transform.localPosition.x == -60 };
        MonoBehaviour[] forwarders = { shaker, icebox, switcher, mover };
        for (int i = 0; i < 4; i++)
        {
            GameObject button = forwarders[i].gameObject;
            Host.BeginDrag(button);
            Host.Tap(button);
            Host.Run(0.6f);
            Assert.False(acted[i]());
            Host.DragBy(button, new Vector2(i % 2 == 0 ? -160 : 160, 0));
            Host.EndDrag(button);
            Host.Run(1);
            Assert.Equal(i % 2 == 0 ? 2 : 1, Room);
            Host.Tap(button);
            Host.Run(i == 0 ? 0.5f : 0.6f);
            Assert.True(acted[i]());
        }
        Assert.False(icebox.gameObject.activeSelf);
        GameObject through = Game.Place<penetration>("through").gameObject;
        Host.BeginDrag(through);
        Host.DragBy(through, new Vector2(-160, 0));
        Host.EndDrag(through);
        Host.Run(1);
        Assert.Equal(2, Room);
        Assert.Empty(Host.errors);
    }
}
