using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Level 1: the sister reads at first, with her voice lines; her other poses start hidden. The
    /// book on the shelf shows the first hint; the apple is her meal, the cola is not. The plot's empty
    /// stop and start get no button.
    /// </summary>
    static void Level1(Transform plot)
    {
        plot1 script = plot.GetComponent<plot1>();
        Hidden(script, "sigh", "hungry", "ok", "no");
        Fill(script);
        Add<aniVoice>(script.read);
        Script<uiTip>(Prop(plot, "book")).itemName = "itemBook1";
        Giver(Prop(plot, "apple"), "itemApple");
        Giver(Prop(plot, "cola"), "itemCola");
        Serving(Prop(plot, "sisMount"), ("itemApple", 3), ("itemCola", 1));
        NoButton("stop", "start");
    }
}
