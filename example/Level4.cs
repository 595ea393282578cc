using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Level 4: someone knocks every half second until the closed door is tapped; the open door, the
    /// juicer's working parts, the plug, the mume, the key in the bag she brings in and the sister's
    /// poses start hidden. The key, the plug, the mume, the milk and the beer are given; the plug goes
    /// into the socket and the mume into the juicer beside her, the mume in it is tapped to juice it
    /// once the plug is in, and the juice is tapped to take it. Once in, she drinks the juice, the
    /// milk, the mume or the beer, and only the juice agrees with her.
    /// </summary>
    static void Level4(Transform plot)
    {
        plot4 script = plot.GetComponent<plot4>();
        script.nockDoorInterval = 0.5f;
        Hidden(script, "nockDoor", "doorOpen", "shake", "snJuicerLampGreen", "snJuicerInnerMume", "snJuicerInnerMumeJuice",
            "snJuicerPlugInstall", "juicerMask", "drink", "sit", "unWell", "vomit");
        script.handBag = Make("handBag", plot);
        Fill(script);
        Click(script.doorClose, "OnOpenDoor");
        Click(script.snJuicerInnerMume, "OnJuicer");
        Click(script.snJuicerInnerMumeJuice, "OnGetJuicer");
        Covers(script.juicerMask, script.snJuicerInnerMume, script.snJuicerInnerMumeJuice);
        Covers(script.doorMask, script.people);
        Giver(Make("key", script.handBag.transform, false), "itemKey");
        Giver(Prop(plot, "plug", 2), "itemPlug");
        Giver(Prop(plot, "mume", 2), "itemMume");
        Giver(Prop(plot, "milk", 2), "itemMilk");
        Giver(Prop(plot, "beer", 2), "itemBeer");
        Shows(Prop(plot, "socket"), "itemPlug", script.snJuicerPlugInstall);
        Use(Prop(plot, "juicer"), "itemMume", "OnPutMume");
        Serving(Make("sisMount", script.people.transform.GetChild(1)), ("itemJuice", 3), ("itemMilk", 2), ("itemMume", 1), ("itemBeer", 0));
    }
}
