/*
 * Stand-in for the ad SDK wrapper: no ads are fetched or shown, each call is printed. A shown bottom
 * banner sets init.ExistAd, a reward ad counts as watched and a full-screen video as closed, and
 * both are told to the game's OnAd handler.
 */
using UnityEngine;

public class TTAd
{
    public static readonly TTAd Instance = new TTAd();

    public void LoadTTAdBottom() => Debug.Log("[ad] load bottom banner");
    public void LoadTTAdCenter() => Debug.Log("[ad] load centre ad");
    public void LoadRewardAd() => Debug.Log("[ad] load reward ad");
    public void LoadFullScreenVideoAd() => Debug.Log("[ad] load full-screen video");

    public void ShowTTAdBottom()
    {
        Debug.Log("[ad] show bottom banner");
        init.ExistAd = true;
    }
    public void HideTTAdBottom()
    {
        Debug.Log("[ad] hide bottom banner");
        init.ExistAd = false;
    }
    public void ShowTTAdCenter() => Debug.Log("[ad] show centre ad");
    public void HideTTAdCenter() => Debug.Log("[ad] hide centre ad");

    public void ShowRewardAd()
    {
        Debug.Log("[ad] reward ad watched");
        OnAd.onRewardVerify();
    }
    public void ShowFullScreenVideoAd()
    {
        Debug.Log("[ad] full-screen video closed");
        OnAd.onAdClose();
    }
}
