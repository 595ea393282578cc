using UnityEngine;

public static partial class Scene
{
    /// <summary>Level 4: someone knocks every half second; the open door, the juicer's working parts, the plug, the mume and the sister's poses start hidden.</summary>
    static void Level4(Transform plot)
    {
        plot4 script = plot.GetComponent<plot4>();
        script.nockDoorInterval = 0.5f;
        Hidden(script, "nockDoor", "doorOpen", "shake", "snJuicerLampGreen", "snJuicerInnerMume", "snJuicerInnerMumeJuice",
            "snJuicerPlugInstall", "juicerMask", "drink", "sit", "unWell", "vomit");
    }
}
