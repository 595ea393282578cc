using UnityEngine;

public static partial class Scene
{
    /// <summary>Level 6: the brother stands bareheaded by the plant; his other poses, the barrel, the dead plant and the cola hand start hidden.</summary>
    static void Level6(Transform plot)
    {
        plot6 script = plot.GetComponent<plot6>();
        Hidden(script, "barrel", "broIce", "broStayHead", "broWalk", "broWalkHead", "broWalkSad", "broAttack", "broDie", "cornMonDead", "mask", "coloHand");
    }
}
