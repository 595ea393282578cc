/*
 * Levels with two and three rooms are scrolled through drags, and the tests check where the rooms
 * snap. Bar is the horizontal scrollbar and Room is SliderControl.roomNow. Release drags from the
 * current bar value to a chosen one and waits 1 s for the snap. AssertRoom then checks the room,
 * the bar value and which room sounds are muted. The last test checks that a tap during a drag
 * does nothing and that a tap after the drag acts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Rooms snap, their sounds and dots follow, and the drag forwarders scroll them.</summary>
public class RoomTests
{
    static Scrollbar Bar => GameObject.Find("Scroll View").GetComponent<ScrollRect>().horizontalScrollbar;
    static int Room => GameObject.Find("Scroll View").GetComponent<SliderControl>().roomNow;

    static void Release(GameObject on, float at, int rooms)
    {
        Host.BeginDrag(on);
        // The drag distance is (Bar.value - at) * 640 * (rooms - 1). For example, going from 0 to
        // 0.25 with two rooms drags -160 px, to the left.
        Host.DragBy(on, new Vector2((Bar.value - at) * 640 * (rooms - 1), 0));
        Host.EndDrag(on);
        Host.Run(1);
    }

    static void AssertRoom(int room, float value)
    {
        Assert.Equal(room, Room);
        Assert.Equal(value, Bar.value, 3);
        AudioSource[] sources = GameObject.Find("soundManager").GetComponents<AudioSource>();
        // AudioSources 2 to 4 belong to rooms 1 to 3, and only the current room's source is
        // unmuted. In a two-room level, source 4 stays muted.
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

        // From room 1 a release at 0.15 stays, while 0.25 snaps to room 2. The first change
        // removes tipHand and saves tip1 as "false".
        Release(scroll, 0.15f, 2);
        AssertRoom(1, 0);
        Release(scroll, 0.25f, 2);
        AssertRoom(2, 1);
        Assert.Equal("pot0", dots.GetChild(0).GetComponent<Image>().sprite.name);
        Assert.Equal("pot2", dots.GetChild(1).GetComponent<Image>().sprite.name);
        Assert.Equal(1, dots.GetChild(1).localScale.x, 3);
        Assert.Null(GameObject.Find("tipHand"));
        Assert.Equal("false", PlayerPrefs.GetString("tip1"));

        // From room 2 a release at 0.85 stays and 0.15 returns to room 1. The dot sprites swap
        // from pot0/pot2 to pot1/pot0.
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
        // Each tuple is a release point, then the expected room and bar value, applied in order.
        // From room 1, 0.65 reaches room 3. From room 3, 0.85 drops to 2. From room 2, 0.35 goes
        // to 1 and 0.65 to 3.
        foreach ((float at, int room, float value) in new[] { (0.05f, 1, 0f), (0.65f, 3, 1f), (0.95f, 3, 1f), (0.85f, 2, 0.5f), (0.45f, 2, 0.5f),
            (0.65f, 3, 1f), (0.35f, 1, 0f), (0.55f, 2, 0.5f), (0.35f, 1, 0f) })
        {
            Release(scroll, at, 3);
            AssertRoom(room, value);
        }
        Assert.Equal("pot1", GameObject.Find("dots3").transform.GetChild(0).GetComponent<Image>().sprite.name);
        Assert.Empty(Host.errors);
    }

    /// <summary>Opens a level, taps its forwarder during a drag (refused), swipes to room 2 on it and taps it again.</summary>
    static void TapAfterDrag(int level, string name, Func<bool> acted)
    {
        Game.Start();
        Game.OpenLevel(level);
        GameObject button = GameObject.Find(name);
        Host.BeginDrag(button);
        // This tap lands while the drag is still open, so after 0.6 s the predicate must still be
        // false.
        Host.Tap(button);
        Host.Run(0.6f);
        Assert.False(acted());
        // A 160 px leftward drag from room 1 must end in room 2 for each level used here.
        Host.DragBy(button, new Vector2(-160, 0));
        Host.EndDrag(button);
        Host.Run(1);
        Assert.Equal(2, Room);
        Host.Tap(button);
        Host.Run(0.6f);
        Assert.True(acted());
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void ForwardersScrollTheRoomsAndActOnlyOnTapsAfterADrag()
    {
        // Each predicate detects its forwarder's action: the cupboard moved, iceboxD present,
        // lampLight gone, or the left window at x = 100.
        TapAfterDrag(5, "cupboard", () => GameObject.Find("cupboard").transform.localPosition != Vector3.zero);
        TapAfterDrag(17, "icebox", () => GameObject.Find("iceboxD") != null);
        TapAfterDrag(19, "lightSwitch", () => GameObject.Find("lampLight") == null);
        // The switch stays in the scene after the lamp light is gone.
        Assert.NotNull(GameObject.Find("lightSwitch"));
        TapAfterDrag(7, "leftWindow", () => GameObject.Find("leftWindow").transform.localPosition.x == 100);
        // Dragging the curtain by 160 from room 2 scrolls back to room 1.
        Program.Drag("curtain", 160);
        Host.Run(1);
        Assert.Equal(1, Room);
        Assert.Empty(Host.errors);
    }
}
