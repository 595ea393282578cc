/*
 * Sets a CanvasScaler's width/height match once at start: screens narrower than the 640×1136
 * design keep the scene's match value, wider ones use 1 minus it, and an exact ratio leaves it
 * unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIFiter : MonoBehaviour
{
    public float devWidth = 640;
    public float devHeight = 1136;


    private CanvasScaler canvasScaler;
    private float matchValue;
    void Start()
    {
        canvasScaler = GetComponent<CanvasScaler>();

        matchValue = canvasScaler.matchWidthOrHeight;
        Fit();
    }

    void Fit()
    {
        var devRatio = devWidth / devHeight;
        var wh = (float)Screen.width / (float)Screen.height;

        if (wh < devRatio)
        {
            canvasScaler.matchWidthOrHeight = matchValue;
        }
        if (wh > devRatio)
        {
            canvasScaler.matchWidthOrHeight = 1 - matchValue;
        }
    }


    // Update is called once per frame
    void Update()
    {
    }
}
