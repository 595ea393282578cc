using UnityEngine;

public static partial class Scene
{
    /// <summary>Level 6: the brother stands bareheaded by the plant; his other poses, the barrel, the dead plant and the cola hand start hidden.</summary>
    static void Level6(Transform plot)
    {
        plot6 script = plot.GetComponent<plot6>();
        foreach (string name in new[] { "barrel", "broIce", "broStayHead", "broWalk", "broWalkHead", "broWalkSad", "broAttack", "broDie", "cornMonDead", "mask", "coloHand" })
        {
            GameObject go = Make(name, plot, false);
            for (int i = 0; i < 3; i++) Make(name + i, go.transform, false);
            System.Reflection.FieldInfo f = typeof(plot6).GetField(name);
            f.SetValue(script, f.FieldType == typeof(GameObject) ? (object)go : go.transform);
        }
    }
}
