/*
 * Preloads the TTAd ad types at start and shows a full-screen video ad after about 40 seconds
 * without a press or touch. startTime holds the second of the last release and is zeroed on press,
 * so a held finger blocks the ad. Once isShow is set, no further ads show until other code clears
 * it.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class suspend : MonoBehaviour {

    public static bool isShow = false;

    /// <summary>
    /// ConvertDateTimeToLong returns the whole seconds between the given time, made local, and this
    /// reference.
    /// </summary>
    public static System.DateTime DateTime1970 = new System.DateTime(1970, 1, 1).ToLocalTime();
    
    public GameObject suspendLayer;
    /// <summary>
    /// While it is 0, the elapsed value is in the billions, far above 41, so the idle check fails.
    /// </summary>
    public static long startTime = 0;

    // Use this for initialization
    void Start () {
        StartCoroutine("Q");
    }
    /// <summary>
    /// Starts loading all four ad types. The 5-second wait comes after the loads, so it delays
    /// nothing.
    /// </summary>
    IEnumerator Q()
    {
        TTAd.Instance.LoadTTAdBottom();
        TTAd.Instance.LoadTTAdCenter();
        TTAd.Instance.LoadRewardAd();
        TTAd.Instance.LoadFullScreenVideoAd();
        yield return new WaitForSeconds(5);
    }
    void Update()
    {
        EnsureKey();
        EnsureTouch();
        if (!isShow)
        {
            // Idle time must be exactly 40 or 41 whole seconds and the suspend layer hidden. If
            // that window passes, for example while the layer is open, the ad is skipped until the
            // next release.
            if ((!suspendLayer.activeSelf) && ConvertDateTimeToLong(System.DateTime.Now) - startTime >= 40 && ConvertDateTimeToLong(System.DateTime.Now) - startTime <= 41)
            {
                isShow = true;
                // Pushes startTime 60 s ahead; for example, shown at 1000 it becomes 1060, so the
                // next window would fall at 1100 to 1101.
                startTime = ConvertDateTimeToLong(System.DateTime.Now) + 60;
                TTAd.Instance.ShowFullScreenVideoAd();
            }
        }

    }

    public static long ConvertDateTimeToLong(System.DateTime dateTime)
    {
        return (long)(dateTime.ToLocalTime() - DateTime1970).TotalSeconds;
    }

    void EnsureKey()
    {
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            startTime = 0;
        }
        if (Input.GetKeyUp(KeyCode.Mouse0))
        {
            startTime = ConvertDateTimeToLong(System.DateTime.Now);
        }
    }
    void EnsureTouch()
    {
        // Handles single-finger touches only; with two or more fingers, neither press nor release
        // updates startTime.
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                startTime = 0;
            }
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                startTime = ConvertDateTimeToLong(System.DateTime.Now);
            }

        }
    }
}
