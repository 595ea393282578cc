/*
 * Fits an orthographic camera to a design resolution on any screen shape. Start records the
 * camera's original viewport and orthographic size, optionally creates an edge camera that only
 * clears to edgeColor, and runs Fit once, so later screen changes are not followed. Fit compares
 * the screen's width/height with the design ratio: a narrower screen either enlarges the
 * orthographic size so the full design width stays visible, or is letterboxed; a wider screen is
 * pillarboxed when left/right edges are on and left untouched otherwise.
 * CalculateAndSetCameraRatio computes the shrunken, centred viewport and the edge camera fills the
 * bars.
 */
using UnityEngine;

public class ScreenFiter : MonoBehaviour
{
    [Header("Fit config")]
    public float devWidth = 640;
    public float devHeight = 1136;
    /// <summary>
    /// Design pixels per world unit; 1136 / 100 / 2 gives a design orthographic size of 5.68.
    /// </summary>
    public float referencePixelsPreUnit = 100;

    [Space(20)]
    [Header("Edge camera config")]
    public bool edgeRendering = true;
    public Color edgeColor = Color.black;
    public bool showEdgeOnLeftAndRight = true;
    public bool showEdgeOnTopAndBottom;
    private float currentWidth = 640;
    private Camera thisCamera;
    private Camera edgeCamera;
    private Rect originViewPort;
    float originOrthographic;
    void Start()
    {
        thisCamera = this.GetComponent<Camera>();
        originViewPort = thisCamera.rect;
        originOrthographic = thisCamera.orthographicSize;
        if (edgeRendering)
        {
            // Culling mask 0 draws no objects and depth -100 renders it before the main camera, so
            // it only paints edgeColor into the area outside the main viewport.
            edgeCamera = new GameObject("Edge Camera").AddComponent<Camera>();
            edgeCamera.backgroundColor = edgeColor;
            edgeCamera.cullingMask = 0;
            edgeCamera.depth = -100;
            edgeCamera.farClipPlane = 1;
            edgeCamera.useOcclusionCulling = false;
            edgeCamera.allowHDR = false;
            edgeCamera.clearFlags = CameraClearFlags.SolidColor;
        }
        Fit();
    }

    void Fit()
    {
        currentWidth = Screen.width;
        var devRatio = devWidth / devHeight;
        var wh = (float)Screen.width / (float)Screen.height;

        if (wh <= devRatio)
        {
            if (!edgeRendering || !showEdgeOnTopAndBottom)
            {
                // Keeps the design width filling the screen: at 1080×2340, scale is 1080/640 =
                // 1.6875, the height in design pixels is 1386.7 and the orthographic size becomes
                // 6.93 instead of 5.68.
                var scale = (float)Screen.width / devWidth;

                thisCamera.orthographicSize = (((float)Screen.height / scale)) / referencePixelsPreUnit / 2;

                thisCamera.rect = originViewPort;
                if (edgeRendering)
                {
                    edgeCamera.gameObject.SetActive(false);
                }
            }
            else
            {
                // Here width is above 1 and height below 1; only width is used, because
                // horizontalEdge is passed as false.
                var width = devRatio / wh;
                var height = wh / devRatio;

                if (!edgeCamera.gameObject.activeInHierarchy)
                {
                    edgeCamera.gameObject.SetActive(true);
                }
                CalculateAndSetCameraRatio(width, height, false);
            }
        }

        // //width is more than dev width or,device window ratio is more the dev ratio
        else if (wh > devRatio)
        {
            if (!edgeRendering || !showEdgeOnLeftAndRight)
            {
                if (edgeRendering)
                {
                    edgeCamera.gameObject.SetActive(false);
                }
                return;
            }

            var width = devRatio / wh;
            var height = wh / devRatio;

            if (!edgeCamera.gameObject.activeInHierarchy)
            {
                edgeCamera.gameObject.SetActive(true);
            }
            CalculateAndSetCameraRatio(width, height, false);
        }
    }

    /// <summary>
    /// Builds two centred candidates from the original viewport, one keeping its width and one
    /// keeping its height, and uses the one that fits inside it. For a 3:4 screen against 640×1136
    /// (ratio 0.563), width is 0.751: viewPort1 would be 1.33 tall and is rejected, so viewPort2
    /// gives a 0.751-wide pillarbox at x 0.125.
    /// </summary>
    private void CalculateAndSetCameraRatio(float width, float height, bool horizontalEdge)
    {
        // Undoes any size enlarged by the narrow-screen branch, so only the viewport changes.
        thisCamera.orthographicSize = originOrthographic;
        var normalized = new Rect();
        if (horizontalEdge)
        {
            normalized.height = height;
            normalized.width = 1;
        }
        else
        {
            normalized.height = 1;
            normalized.width = width;
        }

        var viewPort1 = new Rect();
        viewPort1.width = originViewPort.width;
        viewPort1.height = (originViewPort.width * (normalized.height / normalized.width));
        viewPort1.x = originViewPort.x;
        viewPort1.y = Mathf.Lerp(originViewPort.y, (originViewPort.y + (originViewPort.height - viewPort1.height)), 0.5f);

        var viewPort2 = new Rect();
        viewPort2.width = (originViewPort.height * (normalized.width / normalized.height));
        viewPort2.height = originViewPort.height;
        viewPort2.x = Mathf.Lerp(originViewPort.x, (originViewPort.x + (originViewPort.width - viewPort2.width)), 0.5f);
        viewPort2.y = originViewPort.y;

        if (viewPort1.height >= viewPort2.height && viewPort1.width >= viewPort2.width)
        {
            if ((viewPort1.height <= originViewPort.height) && (viewPort1.width <= originViewPort.width))
            {
                thisCamera.rect = viewPort1;
            }
            else
            {
                thisCamera.rect = viewPort2;
            }
        }
        else
        {
            if ((viewPort2.height <= originViewPort.height) && (viewPort2.width <= originViewPort.width))
            {
                thisCamera.rect = viewPort2;
            }
            else
            {
                thisCamera.rect = viewPort1;
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
    }
}
