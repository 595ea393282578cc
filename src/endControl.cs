/*
 * Decides a level's outcome from answer scores and, after a two-second pause, shows a localized
 * success or failure overlay with advertising. Start finds the overlay, header and item panels
 * under the scene's uiLayer object, so judge must only be called after Start has run. judge counts
 * answers against triggerNum and starts either the scussful or faild coroutine. Both coroutines
 * clear the clock flag, mute all rooms, play a sound and switch overlay children by index: child 0
 * for success and child 1 for failure.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class endControl : MonoBehaviour {


    /// <summary>
    /// Number of answers the level needs; a value of 1 lets a single answer decide the result at
    /// once.
    /// </summary>
    public int triggerNum;
    /// <summary>
    /// Working countdown copied from triggerNum in Start and decremented once per judged answer.
    /// </summary>
    private int tempTriggerNum;

    /// <summary>
    /// Count of answers that scored 3, compared with triggerNum when the countdown reaches zero.
    /// </summary>
    private int endScore;

    private GameObject overLayer;
    private GameObject uiHeaderBg;
    private GameObject itemLayer;

    public GameObject maskLayer;

    Color nowColor;

    // Use this for initialization
    void Start () {

        tempTriggerNum = triggerNum;

        endScore = 0;

        GameObject ui=GameObject.Find("uiLayer");
        this.overLayer = ui.transform.Find("overLayer").gameObject;
        this.uiHeaderBg = ui.transform.Find("uiHeaderBg").gameObject;
        this.itemLayer = ui.transform.Find("itemLayer").gameObject;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void judge(int score)
    {
        if (triggerNum==1)
        {
            if(score==3)
            {
                StartCoroutine(scussful());
            }else
            {
                StartCoroutine(faild());
            }
            
            // Mask on and header and item panels off as soon as the result is known; the
            // coroutines turn the mask off again when the overlay appears.
            maskLayer.SetActive(true);
            uiHeaderBg.SetActive(false);
            this.itemLayer.SetActive(false);
            return;
        }
        // With several triggers, a wrong answer ends the level with the failure screen right away,
        // and otherwise the final result waits until every answer is in. Example with triggerNum
        // 2: scores 3 then 3 give endScore 2 and success, while 3 then 1 start faild on the second
        // call.
        tempTriggerNum--;
        if(score!=3)
        {
            StartCoroutine(faild());
            maskLayer.SetActive(true);
            uiHeaderBg.SetActive(false);
            itemLayer.SetActive(false);
            return;
        }

        if (score == 3)
        {
            endScore++;
        }



        if (tempTriggerNum==0)
        {
            if (endScore==triggerNum)
            {
                StartCoroutine(scussful());
            }else
            {
                StartCoroutine(faild());
            }
            
            maskLayer.SetActive(true);
            uiHeaderBg.SetActive(false);
            itemLayer.SetActive(false);
        }
    }

    IEnumerator scussful()
    {
        // Saved progress only advances when the finished level is the one right after the stored
        // value, so replaying an earlier level changes nothing, and this step never raises the
        // stored value past 19. Example: stored 4 and levelNow 5 save 5.
        int tempLevelInt=PlayerPrefs.GetInt("level");
        
        if (tempLevelInt < 19)
        {
            if (tempLevelInt==plotManager.levelNow-1)
            {
                PlayerPrefs.SetInt("level",tempLevelInt+1);
            }
        }
        
        clock.isTimeOver=false;
        // The overlay appears two seconds after judge, so the reaction the caller shows stays
        // visible until then.
        yield return new WaitForSeconds(2f);
        CameraFilterPack_Color_RGB.cameraColor=false;
        soundManager.Instance.PlaySTaudio("0ChengGong");
        soundManager.Instance.SetMute(0,true);
        overLayer.SetActive(true);
        maskLayer.SetActive(false);
        
        TTAd.Instance.ShowTTAdCenter();
        TTAd.Instance.HideTTAdBottom();

         ColorUtility.TryParseHtmlString("#FFCB58FF", out nowColor);
        overLayer.transform.Find("bg").GetComponent<Image>().color=nowColor;
        ColorUtility.TryParseHtmlString("#DEA62DFF", out nowColor);
        overLayer.transform.Find("bgShadow1").GetComponent<Image>().color=nowColor;
         //隐藏所有
        overLayer.transform.Find("zh-Hans").gameObject.SetActive(false);
        overLayer.transform.Find("jap").gameObject.SetActive(false);
        overLayer.transform.Find("en").gameObject.SetActive(false);
        // init.language must name one of the three language children just hidden, or Find returns
        // null and this line throws.
        overLayer.transform.Find(init.language).gameObject.SetActive(true);
        overLayer.transform.Find(init.language).GetChild(0).gameObject.SetActive(true);
        overLayer.transform.Find(init.language).GetChild(1).gameObject.SetActive(false);
        overLayer.transform.Find(init.language).GetChild(2).gameObject.SetActive(false);
        overLayer.transform.Find("role").GetChild(0).gameObject.SetActive(true);
        overLayer.transform.Find("role").GetChild(1).gameObject.SetActive(false);
        overLayer.transform.Find("role").GetChild(2).gameObject.SetActive(false);

        overLayer.transform.Find("twoButton").GetChild(0).gameObject.SetActive(true);
        overLayer.transform.Find("twoButton").GetChild(1).gameObject.SetActive(false);
        

        // On level 20 the success overlay shows neither button child, since child 1 was already
        // hidden above.
        if (plotManager.levelNow==20)
        {
            overLayer.transform.Find("twoButton").GetChild(0).gameObject.SetActive(false);
        }
        
    }

    IEnumerator faild()
    {   
        clock.isTimeOver=false;
        yield return new WaitForSeconds(2f);
        CameraFilterPack_Color_RGB.cameraColor=false;
        
        soundManager.Instance.PlaySTaudio("0ShiBai1");
        
        
        soundManager.Instance.SetMute(0,true);
        overLayer.SetActive(true);
        maskLayer.SetActive(false);

        TTAd.Instance.ShowTTAdCenter();
        TTAd.Instance.HideTTAdBottom();

         ColorUtility.TryParseHtmlString("#48BB9DFF", out nowColor);
        overLayer.transform.Find("bg").GetComponent<Image>().color=nowColor;
        ColorUtility.TryParseHtmlString("#3A8772FF", out nowColor);
        overLayer.transform.Find("bgShadow1").GetComponent<Image>().color=nowColor;

         //隐藏所有
        overLayer.transform.Find("zh-Hans").gameObject.SetActive(false);
        overLayer.transform.Find("jap").gameObject.SetActive(false);
        overLayer.transform.Find("en").gameObject.SetActive(false);
        overLayer.transform.Find(init.language).gameObject.SetActive(true);
        overLayer.transform.Find(init.language).GetChild(0).gameObject.SetActive(false);
        overLayer.transform.Find(init.language).GetChild(1).gameObject.SetActive(true);
        overLayer.transform.Find(init.language).GetChild(2).gameObject.SetActive(false);
        overLayer.transform.Find("role").GetChild(0).gameObject.SetActive(false);
        overLayer.transform.Find("role").GetChild(1).gameObject.SetActive(true);
        overLayer.transform.Find("role").GetChild(2).gameObject.SetActive(false);

        overLayer.transform.Find("twoButton").GetChild(0).gameObject.SetActive(false);
        overLayer.transform.Find("twoButton").GetChild(1).gameObject.SetActive(true);

        // Child 0 of the failure button is shown only while choiceSelect2.isNew is set.
        if (choiceSelect2.isNew)
        {
            overLayer.transform.Find("twoButton").GetChild(1).GetChild(0).gameObject.SetActive(true);
        }else
        {
            overLayer.transform.Find("twoButton").GetChild(1).GetChild(0).gameObject.SetActive(false);
        }
    }
}
