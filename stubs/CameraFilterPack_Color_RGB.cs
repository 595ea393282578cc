/*
 * Stand-in for the Camera Filter Pack's RGB colour effect, a renderer's camera filter: only the
 * static switch the scripts set; nothing is drawn.
 */
using UnityEngine;

public class CameraFilterPack_Color_RGB : MonoBehaviour
{
    public static bool cameraColor;
}
