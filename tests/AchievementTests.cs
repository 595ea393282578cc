/*
 * Drives the achievement layer through the host: each test starts the game with a PlayerPrefs
 * setup that unlocks achievements 0 and 3, taps the achievement button, and then checks tiles,
 * dialogs and page dots by finding objects by name. Tile locates a tile on its page, Shown reads
 * an object's own active flag, and Key reads a localisation key inside the hint dialog. Every test
 * ends by asserting that the host logged no errors.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The achievement layer.</summary>
public class AchievementTests
{
    /// <summary>
    /// The setup passed to Game.Start pads "1001" with '0' up to the achievement count, so only ids
    /// 0 and 3 are unlocked. A red-dot string is written only when one is given.
    /// </summary>
    static void Open(string red = null)
    {
        Game.Start(() =>
        {
            PlayerPrefs.SetString("achievementString", "1001".PadRight(Scene.achievementCount, '0'));
            if (red != null) PlayerPrefs.SetString("achievementRedString", red);
        });
        Host.Tap("achievementButton");
    }

    /// <summary>
    /// Each page holds twelve tiles, and each tile is named by its id: id 11 is on page 1, id 13 on
    /// page 2 and id 38 on page 4.
    /// </summary>
    static Transform Tile(int id) => GameObject.Find("achievementPage" + (id / 12 + 1)).transform.Find(id.ToString());

    /// <summary>
    /// activeSelf ignores the parents, so this reads the object's own switch even while its page is
    /// off screen.
    /// </summary>
    static bool Shown(Transform t, string path) => t.Find(path).gameObject.activeSelf;

    static string Key(string path) => GameObject.Find("noMount/ui/" + path).GetComponent<LocalizationText>().KeyString;

    [Fact]
    public void LayerShowsCountsTitlesMarksAndRedDots()
    {
        Open();
        // The title layer is gone while the achievement layer is open; the back button brings it
        // back.
        Assert.Null(GameObject.Find("titleLayer"));
        // With "1001…" two achievements are unlocked out of the 39 listed. A tile's label is its
        // id plus one, padded to three digits: id 0 shows NO.001 and id 38 shows NO.039.
        Assert.Equal("2", GameObject.Find("member").GetComponent<Text>().text);
        Assert.Equal("39", GameObject.Find("allM").GetComponent<Text>().text);
        Assert.Equal("NO.001", Tile(0).Find("Text").GetComponent<Text>().text);
        Assert.Equal("NO.012", Tile(11).Find("Text").GetComponent<Text>().text);
        Assert.Equal("NO.039", Tile(38).Find("Text").GetComponent<Text>().text);
        foreach (int id in new[] { 0, 3 })
        {
            Assert.True(Shown(Tile(id), "unlocked/redDot"));
            Assert.False(Shown(Tile(id), "question"));
        }
        // Locked tile 1 shows its question mark and keeps the unlocked face hidden.
        Assert.False(Shown(Tile(1), "unlocked"));
        Assert.True(Shown(Tile(1), "question"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void ShowYesClearsTheRedDotForGood()
    {
        Open();
        // Tapping an unlocked tile opens the yes dialog and clears that tile's red dot at once.
        // The key ends in the tile's id, "303" for tile 3, just as "313", "413" and "513" do for
        // tile 13 below.
        Host.Tap(Tile(3).Find("content").gameObject);
        Assert.False(Shown(Tile(3), "unlocked/redDot"));
        Assert.Equal("NO.004", GameObject.Find("yesText").GetComponent<Text>().text);
        Assert.Equal("303", GameObject.Find("yesBottom/30").GetComponent<LocalizationText>().KeyString);
        Assert.NotNull(GameObject.Find("example3"));
        Host.Tap("closeYesButton");
        Assert.Null(GameObject.Find("yesMount"));
        Assert.Null(GameObject.Find("example3"));
        Host.Tap("achievementBackButton");
        Assert.NotNull(GameObject.Find("titleLayer"));

        // The reopening hands the red-dot string saved by the first visit back to the setup. Tile
        // 3 therefore stays cleared, while tile 0, which was never opened, keeps its dot.
        Open(PlayerPrefs.GetString("achievementRedString"));
        Assert.False(Shown(Tile(3), "unlocked/redDot"));
        Assert.True(Shown(Tile(0), "unlocked/redDot"));
        Assert.Empty(Host.errors);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ShowNoOffersTheAdAndNoTipRevealsTheHint(bool debug)
    {
        Open();
        // Debug mode is set after the layer opens; the ad log line is then expected only when
        // debug is off.
        init.isDebug = debug;
        Host.Tap(Tile(13).Find("question").gameObject);
        Assert.Equal("313", Key("30"));
        Assert.NotNull(GameObject.Find("noMount/ui/Button"));
        Assert.Null(GameObject.Find("noMount/ui/show"));

        // Game.Heard returns what was logged during the tap. Besides revealing the two hint keys,
        // the tap sets character 13 of achievementAdString to '1'.
        string heard = Game.Heard(() => Host.Tap("noMount/ui/Button"));
        Assert.Equal(!debug, heard.Contains("[ad] reward ad watched"));
        Assert.Null(GameObject.Find("noMount/ui/Button"));
        Assert.Equal("413", Key("show/40"));
        Assert.Equal("513", Key("show/50"));
        Assert.Equal('1', PlayerPrefs.GetString("achievementAdString")[13]);
        Host.Tap("closeNoButton");
        Assert.Null(GameObject.Find("noMount"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void PagesTurnWithinTheFourPagesAndMoveTheDot()
    {
        Open();
        // numMount holds one dot per page, and each dot has an on child and an off child.
        Transform dots = GameObject.Find("achievementLayer").GetComponent<choiceSelect2>().numMount;
        // Four right taps are one more than the three turns from page 1 to page 4, so the layer
        // must still rest on page 4. Each tap gets half a second for its slide to finish.
        for (int i = 0; i < 4; i++)
        {
            Host.Tap("achievementRightButton");
            Host.Run(0.5f);
        }
        Assert.Equal(0, GameObject.Find("achievementPage4").transform.localPosition.x, 3);
        Assert.Equal(-1920, GameObject.Find("achievementPage1").transform.localPosition.x, 3);
        Assert.True(Shown(dots, "dot4/dotOn"));
        Assert.False(Shown(dots, "dot3/dotOn"));
        Assert.True(Shown(dots, "dot3/dotOff"));

        Host.Tap("achievementLeftButton");
        Host.Run(0.5f);
        Assert.Equal(0, GameObject.Find("achievementPage3").transform.localPosition.x, 3);
        Assert.True(Shown(dots, "dot3/dotOn"));
        Assert.False(Shown(dots, "dot4/dotOn"));
        Assert.Empty(Host.errors);
    }
}
