/*
 * The game's handler of the ad SDK's results. adType says who asked for the reward ad: 1 for an
 * achievement hint (choiceSelect2.noTip), 2 for a level hint (tipsControl.ok). A watched reward ad
 * grants what was asked for, as the debug paths do. When the full-screen video closes, the suspend
 * layer is shown and the game pauses until its close button.
 */
using UnityEngine;

public class OnAd
{
    public static int adType;

    //奖励广告看完
    public static void onRewardVerify()
    {
        if (adType == 1)
        {
            choiceSelect2.achievementAdChange(choiceSelect2.noNow);
            choiceSelect2.Instance.showNo();
        }
        if (adType == 2)
        {
            GameObject.Find("tipsLayer").GetComponent<tipsControl>().baipiao();
        }
    }

    //全屏视频关闭
    public static void onAdClose()
    {
        GameObject.Find("suspend").GetComponent<suspend>().suspendLayer.SetActive(true);
        Time.timeScale = 0;
    }
}
