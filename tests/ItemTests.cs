/*
 * Exercises the five-slot item bar. Picking an object shows a pop-up under uiItemList along with
 * itemMask; tapping the mask moves the item into the next free slot and raises
 * itemControl.itemNum. Using an item on its trigger removes it from the bar, and later slots shift
 * left. NextStep opens the tips layer to read the current hint step, which checks that an action
 * counted as progress.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Picking items up into the bar and using them on the scene's triggers.</summary>
public class ItemTests
{
    static itemControl Bar() => GameObject.Find("itemMount").GetComponent<itemControl>();
    /// <summary>
    /// Null for a hidden slot, otherwise the name of the item held as the slot's first child.
    /// </summary>
    static string Slot(int i) => Bar().itemList[i].activeSelf ? Bar().itemList[i].transform.GetChild(0).name : null;
    static string[] Slots() => Enumerable.Range(0, 5).Select(Slot).ToArray();
    static GameObject Mask() => GameObject.Find("itemLayer").transform.Find("itemMask").gameObject;
    static Transform PopUps() => GameObject.Find("uiItemList").transform;

    static string NextStep()
    {
        Host.Tap("tipsButton");
        string step = GameObject.Find("tipNow").GetComponent<Text>().text;
        Host.Tap("tipsCancelButton");
        return step;
    }

    [Fact]
    public void PickingUpShowsTheItemAndTheMaskPutsItInTheNextSlot()
    {
        Game.Start();
        Game.OpenLevel(2);
        // The knife is taken first, so the tomato goes to the second slot and itemNum becomes 2.
        Host.Tap("knife");
        GameObject tomato = GameObject.Find("tomato");
        Host.Tap(tomato);
        Host.Run(0.5f);
        // Unity's bool conversion is false for a destroyed object, so this checks that the tomato
        // left the scene.
        Assert.False(tomato);
        Assert.True(Mask().activeSelf);
        Assert.Equal("itemTomatobg", PopUps().GetChild(0).name);
        Assert.Equal("itemTomato", PopUps().GetChild(0).GetChild(1).name);
        Assert.Equal(Vector3.one, PopUps().GetChild(0).localScale);

        Host.Tap("itemMask");
        Assert.Equal(2, itemControl.itemNum);
        Assert.Equal(new[] { "itemKnife", "itemTomato", null, null, null }, Slots());
        Assert.False(Mask().activeSelf);
        Assert.Equal(0, PopUps().childCount);
        Assert.Equal("2", NextStep());
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void AFullBarShakesAndATipUsesNoSlot()
    {
        Game.Start();
        Game.OpenLevel(2);
        // Five knives fill the bar. A sixth pick is refused: the tomato stays, no mask shows,
        // itemNum stays 5, and the bar shakes away from its rest position and is back within about
        // 2.5 seconds.
        for (int i = 0; i < 5; i++) Host.Tap("knife");
        Host.Run(2);
        Vector3 rest = Bar().transform.localPosition;
        Host.Tap("tomato");
        Assert.NotNull(GameObject.Find("tomato"));
        Assert.False(Mask().activeSelf);
        Assert.Equal(5, itemControl.itemNum);
        Host.Run(0.5f);
        Assert.NotEqual(rest, Bar().transform.localPosition);
        Host.Run(2);
        Assert.Equal(rest, Bar().transform.localPosition);

        Game.Start();
        Game.OpenLevel(1);
        // The book on level 1 is a tip: it shows a pop-up, but closing the mask leaves the bar
        // unchanged, keeps the book in the scene and saves "tip2" as "false".
        Game.Pick("itemApple");
        Assert.NotNull(GameObject.Find("tipBookHand"));
        Host.Tap("book");
        Assert.True(Mask().activeSelf);
        Assert.Equal("itemBook1bg", PopUps().GetChild(0).name);
        Assert.Null(GameObject.Find("tipBookHand"));
        Host.Tap("itemMask");
        Assert.False(Mask().activeSelf);
        Assert.Equal(0, PopUps().childCount);
        Assert.Equal(new[] { "itemApple", null, null, null, null }, Slots());
        Assert.NotNull(GameObject.Find("book"));
        Assert.Equal("false", PlayerPrefs.GetString("tip2"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void UsingAnItemOnItsTriggerShowsTheSceneAndClosesTheGap()
    {
        Game.Start();
        Game.OpenLevel(2);
        Host.Tap("knife");
        GameObject tomato = Game.Pick("itemTomato");
        Host.Tap("knife");
        // The tomato is used up at the board, and the second knife shifts from index 2 to index 1,
        // closing the gap.
        Program.Drop("itemTomato", "board");
        Assert.False(tomato);
        Assert.Equal(new[] { "itemKnife", "itemKnife", null, null, null }, Slots());
        Assert.True(Game.Plot().GetComponent<plot2>().tomato.gameObject.activeSelf);
        Assert.Null(GameObject.Find("board"));
        Assert.Equal("3", NextStep());
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void AnotherItemGoesBackAndAComplexTriggerRunsItsPlotMethod()
    {
        Game.Start();
        Game.OpenLevel(4);
        GameObject plug = Game.Pick("itemPlug");
        GameObject mume = Game.Pick("itemMume");
        Vector3 at = plug.transform.localPosition;
        // The juicer does not take the plug, so it goes back to its old position; the mume does,
        // and plot4 shows snJuicerInnerMume.
        Program.Drop("itemPlug", "juicer");
        Assert.Equal(new[] { "itemPlug", "itemMume", null, null, null }, Slots());
        Assert.Equal(at, plug.transform.localPosition);
        Program.Drop("itemMume", "juicer");
        Assert.False(mume);
        Assert.Equal(new[] { "itemPlug", null, null, null, null }, Slots());
        Assert.True(Game.Plot().GetComponent<plot4>().snJuicerInnerMume.activeSelf);
        Assert.Empty(Host.errors);
    }
}
