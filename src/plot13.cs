/*
 * Plays the scripted animations for one cooking level: shaking the steamer to finish the rice,
 * kneading to make a rice ball, and serving a dish to one of three characters. The scene lookups
 * in Start fill tipsLayer, itemMount and aniMask, so the public entry points depend on Start
 * having run first. Each public method only starts a coroutine, and that coroutine sequences
 * tweens, waits and object toggles. In the serving sequence, the index of an item in itemNameList
 * picks the matching child under handfood and under the character's end object, so the child order
 * in each of these must match the list order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class plot13 : MonoBehaviour
{
    [Header("姐姐")]
    //上火动画
    public Transform sisNormal, sisOk, sisNo, sishot;

    [Header("红子")] 
    public Transform redNormal, redOk,redNo;

    [Header("黑子")] 
    public Transform blackNormal, blackOk,blackNo,blackhot;
    
    [Header("弟弟")]
    public Transform normal,ten,ten2,divide, gas1, gas2,rubbing;

    [Header("锅")]
    public GameObject steam;
    public GameObject steamer,potRice;
    
    [Header("结束")]
    public Transform broMount;
    public Transform handfood;
    public GameObject endRed, endSis, endBlack;
    public List<string> itemNameList;
    public Vector3 redPosition, sisPosition, blackPosition;
    private GameObject tipsLayer,itemMount;
    private Transform aniMask;

    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find matches only active objects. These lookups run once, so an object that
        // is inactive at Start leaves its field null for every later call.
        tipsLayer = GameObject.Find("tipsLayer");
        GameObject uiLayer = GameObject.Find("uiLayer");
        // The path is searched below uiLayer, so aniMask can be found here even when it is
        // inactive.
        aniMask = uiLayer.transform.Find("itemLayer/aniMask");
        itemMount = GameObject.Find("itemMount");
    }

    // Update is called once per frame
    void Update()
    {

    }

    //煮饭摇动锅
    public void OnRiceShake()
    {
        soundManager.Instance.PlayAudioEffect("煮饭+5",1);
        StartCoroutine(RiceShake());
    }

    IEnumerator RiceShake()
    {
        // The shake lasts 3 seconds, and the loop below also takes 3 seconds (10 steps × 0.3 s).
        // Even steps show the steam and odd steps hide it, so the steam blinks five times and ends
        // hidden.
        steamer.transform.DOShakeRotation(3, 15, 50);
        for (int i = 0; i < 10; i++)
        {
            if (i % 2 ==0)
            {
                steam.SetActive(true);
            }
            else
            {
                steam.SetActive(false);
            }
            yield return new WaitForSeconds(0.3f);
        }
        // The pot of rice replaces the steamer only after the shake, and then the bowl item and
        // the level tip follow.
        potRice.SetActive(true);
        steamer.SetActive(false);
        itemMount.transform.GetComponent<itemControl>().newItem("itemBowl", true, false);
        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow,"OnRiceShake");
    }

    //换图揉面
    public void OnChange(string who)
    {
        StartCoroutine(Change(who));
    }

    IEnumerator Change(string who)
    {
        // ten2 slides for 0.3 s and then fades for 0.2 s. Both finish inside the 0.8 s wait, so
        // hiding ten2 afterwards never cuts the fade short.
        normal.gameObject.SetActive(false);
        ten.gameObject.SetActive(true);
        ten2.gameObject.SetActive(true);
        ten2.DOLocalMoveX(-50, 0.3f).OnComplete(() =>
        {
            ten2.GetComponent<Image>().DOFade(1, 0.2f);
            ten.gameObject.SetActive(false);
            divide.gameObject.SetActive(true);
        });
        yield return new WaitForSeconds(0.8f);
        ten2.gameObject.SetActive(false);
        soundManager.Instance.PlayAudioEffect("螺旋丸",2);
        rubbing.gameObject.SetActive(true);
        gas1.gameObject.SetActive(true);
        gas2.gameObject.SetActive(true);
        // The loop runs 50 times with two 0.01 s waits each, so it lasts at least 1 s. A wait
        // can't finish before the next frame, so at 60 fps it takes about 100 frames, roughly 1.7
        // s, while gas1 and gas2 swap on every wait.
        for (int i = 0; i < 50; i++)
        {
            yield return new WaitForSeconds(0.01f);
            gas1.gameObject.SetActive(true);
            gas2.gameObject.SetActive(false);
            yield return new WaitForSeconds(0.01f);
            gas1.gameObject.SetActive(false);
            gas2.gameObject.SetActive(true);
        }
        //切换图片

        rubbing.gameObject.SetActive(false);
        gas1.gameObject.SetActive(false);
        gas2.gameObject.SetActive(false);
        divide.gameObject.SetActive(false);
        normal.gameObject.SetActive(true);
        //生成饭团
        if (who =="normal")
        {
            itemMount.transform.GetComponent<itemControl>().newItem("itemBallRice", false, false);
        }
        else
        {
            itemMount.transform.GetComponent<itemControl>().newItem("itemBallRiceMustard", false, false);
        }
      
    }

    //结束各种动画
    public void endAni(int score,string name,string itemName)
    {
        StartCoroutine(end(score,name,itemName));
    }

    /// <summary>
    /// The value of name picks which character's branch runs. aniMask stays shown from the start of
    /// a branch until after endControl.judge has been called.
    /// </summary>
    IEnumerator end(int score,string name,string itemName)
    {
        aniMask.gameObject.SetActive(true);
        switch (name)
        {
            case "sisMount":
                // itemName must be in itemNameList. IndexOf returns -1 otherwise, and GetChild(-1)
                // throws.
                handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
                // The tray moves to the sister in 1.5 s. When it arrives, the hand food becomes
                // the plated food and the tray heads back to (0, -200, 0) over 1 s. The 1.5 s wait
                // below matches the outward move, so the reaction starts on arrival while the
                // return is still playing.
                broMount.DOLocalMove(sisPosition, 1.5f).OnComplete(() =>
                {
                    handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(false);
                    endSis.transform.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
                    broMount.DOLocalMove(new Vector3(0, -200, 0), 1f);
                });
                yield return new WaitForSeconds(1.5f);
                // A score of 3 shows sisOk and a score of 0 shows sisNo. Any other score, for
                // example 1 or 2, shows sishot.
                if (score==3)
                {
                    soundManager.Instance.PlayAudioEffect("0HaoChi", 1);
                    sisNormal.gameObject.SetActive(false);
                    sisOk.gameObject.SetActive(true);
                }
                else
                {
                    if (score == 0)
                    {
                        soundManager.Instance.PlayAudioEffect("0BuHaoChi", 1);
                        sisNormal.gameObject.SetActive(false);
                        sisNo.gameObject.SetActive(true);
                    }
                    else
                    {
                        soundManager.Instance.PlayAudioEffect("0BuHaoChi", 1);
                        sisNormal.gameObject.SetActive(false);
                        sishot.gameObject.SetActive(true);
                    }
                }
                transform.GetComponent<endControl>().judge(score);

                aniMask.gameObject.SetActive(false);
                break;
            case "redMount":
                handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
                // This branch follows the sister's but uses redPosition and endRed.
                broMount.DOLocalMove(redPosition, 1.5f).OnComplete(() =>
                {
                    handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(false);
                    endRed.transform.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
                    broMount.DOLocalMove(new Vector3(0, -200, 0), 1f);
                });
                yield return new WaitForSeconds(1.5f);
                // Red has no hot sprite, so every score other than 3 shows redNo with the same
                // sound.
                if (score==3)
                {
                    soundManager.Instance.PlayAudioEffect("小红好吃", 1);
                    redNormal.gameObject.SetActive(false);
                    redOk.gameObject.SetActive(true);
                }
                else
                {
                    if (score == 0)
                    {
                        soundManager.Instance.PlayAudioEffect("小红叹气", 1);
                        redNormal.gameObject.SetActive(false);
                        redNo.gameObject.SetActive(true);
                    }
                    else
                    {
                        soundManager.Instance.PlayAudioEffect("小红叹气", 1);
                        redNormal.gameObject.SetActive(false);
                        redNo.gameObject.SetActive(true);
                    }
                }
                transform.GetComponent<endControl>().judge(score);
                aniMask.gameObject.SetActive(false);
                break;
            case "blackMount":
                handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
                // This branch follows the sister's, using blackPosition and endBlack.
                broMount.DOLocalMove(blackPosition, 1.5f).OnComplete(() =>
                {
                    handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(false);
                    endBlack.transform.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
                    broMount.DOLocalMove(new Vector3(0, -200, 0), 1f);
                });
                yield return new WaitForSeconds(1.5f);
                // As with the sister, 3 shows blackOk, 0 shows blackNo, and any other score shows
                // blackhot.
                if (score==3)
                {
                    soundManager.Instance.PlayAudioEffect("小黑好吃", 1);
                    blackNormal.gameObject.SetActive(false);
                    blackOk.gameObject.SetActive(true);
                }
                else
                {
                    if (score == 0)
                    {
                        soundManager.Instance.PlayAudioEffect("小黑叹气", 1);
                        blackNormal.gameObject.SetActive(false);
                        blackNo.gameObject.SetActive(true);
                    }
                    else
                    {
                        soundManager.Instance.PlayAudioEffect("小黑叹气", 1);
                        blackNormal.gameObject.SetActive(false);
                        blackhot.gameObject.SetActive(true);
                    }
                }
                // judge receives the same score that chose the sprite, and aniMask is hidden only
                // after it returns.
                transform.GetComponent<endControl>().judge(score);
                aniMask.gameObject.SetActive(false);
                break;
        }
       
    }

}
