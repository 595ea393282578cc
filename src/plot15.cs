/*
 * Plays the scripted animations of one level: each public On* handler toggles prepared sprite
 * objects and drives DOTween tweens or a coroutine, and several report completion through
 * tipsControl.levelAddTips with plotManager.levelNow and the handler's name. Start must run before
 * any handler, because it caches the tips layer, the item mount and aniMask that the handlers use.
 * The coroutines keep aniMask active while their animation plays and switch it off at the end.
 * endAni takes the ending: the character name picks which character receives the item, the score
 * picks that character's reaction, and endControl.judge then receives the score.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class plot15 : MonoBehaviour
{
    [Header("姐姐")]
    public Transform sisNormal;
    public Transform sisread;
    public Transform sisYes;
    public Transform sisNo;
    public Transform sisQuestion;
    public Transform spray2;

    [Header("红子")]
    public Transform redNormal;
    public Transform redYes;
    public Transform redQuestion;
    public Transform redCrazy;
    public Transform spray;

    [Header("榨汁机")]
    public Transform plug;
    public Transform buttonRed;
    public Transform buttonGreen;
    public Transform inner;
    public Transform innerApple;
    public Transform innerJuice;
    public Transform innerMask;
    public Transform shake;

    [Header("苹果")]
    public Transform snApple;
    public Transform snBook;
    public Transform snAppleMask;

    [Header("自行车")]
    public Transform snTyrePump;
    public Transform broNormal;
    public Transform broCheer;
    public Transform snBicycle;
    public Transform snBicycleB;
    public Transform snBicycleGoods;
    public Transform snRideBicycle;
    public Transform snRideBicycleB;
    public Transform snshoes;
    public Transform goods;
    public Transform sngoods;
    public Transform tyrepump;
    public Transform cola;

    [Header("结束")] 
    public Transform broMount;
    public Transform handfood;
    public GameObject endRed;
    public GameObject endSis;

    /// <summary>
    /// An item name's position in this list is used as a child index into handfood, endSis and
    /// endRed, so the list order must match the child order of all three.
    /// </summary>
    public List<string> itemNameList;
    /// <summary>
    /// Target local position that broMount moves to when handing an item to the red character;
    /// sisPosition below plays the same role for the sister.
    /// </summary>
    public Vector3 redPosition;
    public Vector3 sisPosition;

    GameObject tipsLayer;
    /// <summary>
    /// Assigned only in RideBicycleB, where it is looked up each time, and used there as the object
    /// to shake.
    /// </summary>
    GameObject camera;
    GameObject itemMount;
    Transform aniMask;

    void Start()
    {
        tipsLayer = GameObject.Find("tipsLayer");
        GameObject uiLayer = GameObject.Find("uiLayer");
        // Transform.Find also reaches inactive children, so aniMask can start hidden; uiLayer
        // itself must be active for GameObject.Find to return it.
        aniMask = uiLayer.transform.Find("itemLayer/aniMask");
        itemMount = GameObject.Find("itemMount");
    }

    void Update()
    {
    }

    //苹果掉落
    public void OnAppleFall()
    {
        snBook.gameObject.SetActive(true);
        // The apple accelerates down to local y 50 over 1 s with InCubic easing, then makes one
        // 0.5 s hop of height 15 to (100, 50, 0); the tip is recorded and the mask hidden only
        // after landing, about 1.5 s after the call.
        snApple.transform.DOLocalMoveY(50, 1).SetEase(Ease.InCubic).OnComplete
        (() =>
            {
                snApple.transform.DOLocalJump(new Vector3(100, 50, 0), 15, 1, 0.5f).OnComplete
                (() =>
                    {
                        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow, "OnAppleFall");
                        snAppleMask.gameObject.SetActive(false);
                    }
                );
            }
        );
    }

    //放苹果
    public void OnPutApple()
    {
        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow, "OnPutApple");
        inner.gameObject.SetActive(false);
        // innerApple becoming active is one of the two conditions OnJuicer checks.
        innerApple.gameObject.SetActive(true);
    }

    //榨汁机
    public void OnJuicer()
    {
        // Nothing happens unless the apple is in the juicer and the plug is active.
        if (innerApple.gameObject.activeSelf && plug.gameObject.activeSelf) //条件判断
        {
            // innerMask stays on during the shaking and is switched off in the last step of the
            // chain below.
            innerMask.gameObject.SetActive(true);
            buttonGreen.gameObject.SetActive(true);
            buttonRed.gameObject.SetActive(false);
            innerJuice.gameObject.SetActive(true);
            soundManager.Instance.PlayAudioEffect("L4,8ZhaZhiJi", 1);
            // The juice fades to full alpha over 3 s; at the end the apple is removed and the
            // buttons return to their resting state.
            innerJuice.GetComponent<Image>().DOFade(1, 3).OnComplete
            (() =>
                {
                    innerApple.gameObject.SetActive(false);
                    buttonGreen.gameObject.SetActive(false);
                    buttonRed.gameObject.SetActive(true);
                }
            );
            shake.gameObject.SetActive(true);
            // Three pulses, each widening the apple to 1.1 in 0.5 s and narrowing it back in 0.5
            // s, take 3 s in all, the same as the juice fade; shake is visible only during the
            // widening halves.
            innerApple.transform.DOScaleX(1.1f, 0.5f).OnComplete
            (() =>
                {
                    shake.gameObject.SetActive(false);
                    innerApple.transform.DOScaleX(1, 0.5f).OnComplete
                    (() =>
                        {
                            shake.gameObject.SetActive(true);
                            innerApple.transform.DOScaleX(1.1f, 0.5f).OnComplete
                            (() =>
                                {
                                    shake.gameObject.SetActive(false);
                                    innerApple.transform.DOScaleX(1, 0.5f).OnComplete
                                    (() =>
                                        {
                                            shake.gameObject.SetActive(true);
                                            innerApple.transform.DOScaleX(1.1f, 0.5f).OnComplete
                                            (() =>
                                                {
                                                    shake.gameObject.SetActive(false);
                                                    // This last narrowing is not awaited, so innerMask
                                                    // is hidden at about 2.5 s, while the scale-back and
                                                    // the 3 s fade are still running.
                                                    innerApple.transform.DOScaleX(1, 0.5f);
                                                    innerMask.gameObject.SetActive(false);
                                                }
                                            );
                                        }
                                    );
                                }
                            );
                        }
                    );
                }
            );
        }
    }

    //加油
    public void OnCheerup()
    {
        StartCoroutine(Cheerup());
    }

    IEnumerator Cheerup()
    {
        aniMask.gameObject.SetActive(true);

        broNormal.gameObject.SetActive(false);
        broCheer.gameObject.SetActive(true);
        // broCheer stays on for 1.5 s before the bicycle and the pump appear and the normal sprite
        // returns.
        yield return new WaitForSeconds(1.5f);
        snBicycle.gameObject.SetActive(true);
        snBicycleB.gameObject.SetActive(false);
        tyrepump.gameObject.SetActive(true);
        broNormal.gameObject.SetActive(true);
        broCheer.gameObject.SetActive(false);

        aniMask.gameObject.SetActive(false);
        // The tip is recorded only after the mask is lowered, at the end of the 1.5 s wait.
        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow, "OnCheerup");
    }

    //拿可乐
    public void OnCola()
    {
        StartCoroutine(GetCola());
    }

    IEnumerator GetCola()
    {
        aniMask.gameObject.SetActive(true);

        broNormal.gameObject.SetActive(false);
        broCheer.gameObject.SetActive(true);

        // The cola takes the pump's place for 1.5 s, and the item is created only after that wait.
        cola.gameObject.SetActive(true);
        tyrepump.gameObject.SetActive(false);
        yield return new WaitForSeconds(1.5f);
        itemMount.transform.GetComponent<itemControl>().newItem("itemCola", false, false);
        cola.gameObject.SetActive(false);
        tyrepump.gameObject.SetActive(true);
        broNormal.gameObject.SetActive(true);
        broCheer.gameObject.SetActive(false);

        aniMask.gameObject.SetActive(false);
    }

    //骑自行车
    public void OnRideBicycle()
    {
        StartCoroutine(RideBicycle());
    }

    IEnumerator RideBicycle()
    {
        aniMask.gameObject.SetActive(true);
        broNormal.gameObject.SetActive(false);
        snRideBicycle.gameObject.SetActive(true);
        // The ride goes out to x 500 in 2 s and back to x 100 in 1 s, 3 s in all, which the 3 s
        // wait below matches; the tween chain and the wait are timed separately, so a change to
        // either duration needs the other changed too.
        snRideBicycle.DOLocalMoveX(500, 2).OnComplete
        (() =>
            {
                // A 180° turn about the y axis mirrors the sprite so it faces back for the return
                // leg.
                snRideBicycle.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));

                sngoods.gameObject.SetActive(true);
                snRideBicycle.DOLocalMoveX(100, 1).OnComplete
                (
                    () =>
                    {
                        snRideBicycle.gameObject.SetActive(false);
                        broNormal.gameObject.SetActive(true);
                        goods.gameObject.SetActive(true);
                        snBicycleGoods.gameObject.SetActive(true);
                    }
                );

            }
        );

        yield return new WaitForSeconds(3);
        aniMask.gameObject.SetActive(false);
    }

    //骑自行车——摔倒
    public void OnRideBicycleB()
    {
        StartCoroutine(RideBicycleB());
    }

    IEnumerator RideBicycleB()
    {
        // The achievement is granted as soon as the fall sequence starts, before any animation.
        choiceSelect2.achievementChange(27);
        camera = GameObject.Find("level15");
        aniMask.gameObject.SetActive(true);
        broNormal.gameObject.SetActive(false);
        snRideBicycleB.gameObject.SetActive(true);
        snRideBicycleB.DOLocalMoveX(500, 2).OnComplete
        (() =>
            {
                soundManager.Instance.PlayAudioEffect("倒地或被砸", 2);
                // The camera shakes for 2 s with per-axis strength (10, 7, 15) and vibrato 10,
                // beginning at the 2 s mark after the ride tween, so it runs until about 4 s.
                camera.transform.DOShakePosition(2, new Vector3(10, 7, 15), 10);
                snshoes.gameObject.SetActive(true);
                soundManager.Instance.PlayAudioEffect("弟弟受伤", 2);
                // The shoe takes one 1 s jump of height 100 to (200, -235, 0) and turns 180° about
                // z at the same time.
                snshoes.DOLocalJump(new Vector3(200, -235, 0), 100, 1, 1);
                snshoes.DOLocalRotate(new Vector3(0, 0, 180), 1);
            }
        );
        yield return new WaitForSeconds(3);
        // judge(0) runs at 3 s, while the camera shake is still in progress.
        transform.GetComponent<endControl>().judge(0);
        aniMask.gameObject.SetActive(false);
    }

    //结尾
    public void endAni(int score, string name, string itemName)
    {
        StartCoroutine(end(score, name, itemName));
    }

    IEnumerator end(int score, string name, string itemName)
    {
        aniMask.gameObject.SetActive(true);
        // name must be "sisMount" or "redMount"; for any other value no case runs and the aniMask
        // set just above stays active.
        switch (name)
        {
            case "sisMount":
                // itemName must appear in itemNameList; its index picks the held food sprite, and
                // on arrival the same index picks the matching child under endSis.
                handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
                // broMount walks to sisPosition in 1.5 s, hands over the item, then returns to (0,
                // -200, 0) in 1 s; the 1.5 s wait below runs alongside the walk, so the reaction
                // plays as the item arrives.
                broMount.DOLocalMove(sisPosition, 1.5f).OnComplete
                (() =>
                    {
                        handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(false);
                        endSis.transform.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
                        broMount.DOLocalMove(new Vector3(0, -200, 0), 1);
                    }
                );
                yield return new WaitForSeconds(1.5f);
                // Score 3 shows sisYes; score 1 shows spray2 and sisQuestion and grants
                // achievement 28; any other score, such as 0 or 2, shows sisNo. Both the reading
                // and the normal sprites are hidden first, so only the reaction sprite remains.
                if (score == 3)
                {
                    soundManager.Instance.PlayAudioEffect("0HaoChi", 1);
                    sisread.gameObject.SetActive(false);
                    sisNormal.gameObject.SetActive(false);
                    sisYes.gameObject.SetActive(true);
                }
                else
                {
                    if (score == 1)
                    {
                        soundManager.Instance.PlayAudioEffect("姐姐哎呀", 1);
                        choiceSelect2.achievementChange(28);
                        sisread.gameObject.SetActive(false);
                        sisNormal.gameObject.SetActive(false);
                        spray2.gameObject.SetActive(true);
                        sisQuestion.gameObject.SetActive(true);
                    }
                    else
                    {
                        soundManager.Instance.PlayAudioEffect("0BuHaoChi", 1);
                        sisread.gameObject.SetActive(false);
                        sisNormal.gameObject.SetActive(false);
                        sisNo.gameObject.SetActive(true);
                    }
                }

                transform.GetComponent<endControl>().judge(score);
                aniMask.gameObject.SetActive(false);
                break;
            case "redMount":
                // The same sequence as the sister case, but toward redPosition, with the item
                // placed under endRed's child at the same index.
                handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
                broMount.DOLocalMove(redPosition, 1.5f).OnComplete
                (() =>
                    {
                        handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(false);
                        endRed.transform.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
                        broMount.DOLocalMove(new Vector3(0, -200, 0), 1);
                    }
                );
                yield return new WaitForSeconds(1.5f);
                // Score 3 shows redYes; score 1 shows redCrazy with spray and grants achievement
                // 28; any other score shows redQuestion.
                if (score == 3)
                {
                    soundManager.Instance.PlayAudioEffect("小红好吃", 1);
                    redNormal.gameObject.SetActive(false);
                    redYes.gameObject.SetActive(true);
                }
                else
                {
                    if (score == 1)
                    {
                        soundManager.Instance.PlayAudioEffect("小红叹气", 1);
                        choiceSelect2.achievementChange(28);
                        redNormal.gameObject.SetActive(false);
                        redCrazy.gameObject.SetActive(true);
                        spray.gameObject.SetActive(true);
                    }
                    else
                    {
                        soundManager.Instance.PlayAudioEffect("红子疑惑", 1);
                        redNormal.gameObject.SetActive(false);
                        redQuestion.gameObject.SetActive(true);
                    }
                }
                transform.GetComponent<endControl>().judge(score);
                aniMask.gameObject.SetActive(false);
                break;
        }
    }
}
