/*
 * Runs one level's scene objects: the snExcalibur and snApple pickups, a juicer, a jumping slime,
 * a fridge, an attack scene and a closing serving animation whose score picks the ending. The
 * static basinPhase is the shared state. OnGetJuicer, OnSlimeJump and OnPut each read and advance
 * it, so the basin's final contents depend on the order the player triggers them. Picked-up items
 * go to the itemControl on itemMount, hints go to tipsControl on tipsLayer, and outcomes go to
 * endControl.judge on this GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class plot8 : MonoBehaviour
{
    GameObject itemMount;
    GameObject tipsLayer;

    //姐姐
    [Header("姐姐")]
    public GameObject fan;
    public GameObject ok;
    public GameObject no;
    public GameObject sisslime1;
    public GameObject sisslime2;

    //史莱姆
    [Header("史莱姆")]
    public Transform slime;
    public Sprite slime1;
    public Sprite slime2;
    public Sprite slimeAttack;
    public Sprite slimeAttacked;
    public Sequence slimeSequence;
    public Transform snbasinEmpty;
    public Transform snbasinApple;
    public Transform snbasinSlime;
    public Transform snbasinSlimeApple;
    public Transform jumpMask;

    //弟弟
    [Header("弟弟")]
    public GameObject bro;
    public GameObject ready;
    public GameObject attack;
    public GameObject attacked;

    //榨汁机
    [Header("榨汁机")]
    public Transform buttonRed;
    public Transform buttonGreen;
    public Transform inner;
    public Transform innerApple;
    public Transform innerJuice;
    public Transform shake;
    /// <summary>
    /// Set once the 3 s juicing fade ends and never cleared here, so every later OnGetJuicer takes
    /// the juice-ready branch.
    /// </summary>
    bool isJuiceDone;


    //冰箱
    [Header("冰箱")]
    public Transform open1;
    public Transform open2;
    public Transform close1;
    public Transform close2;
    public Transform snBasinEmpty;
    public Transform snBasinApple;
    public Transform snBasinSlimeice;
    public Transform snBasinSlimeAppleice;

    //苹果
    [Header("苹果")]
    public Transform snApple;
    public string itemApple;
    public Transform excalibur;
    /// <summary>
    /// Becomes true only when the apple's landing hop finishes; until then OnGetApple ignores
    /// clicks.
    /// </summary>
    bool isAppleFall;

    //剑
    [Header("剑")]
    public Transform snExcalibur;
    public string itemExcalibur;
    /// <summary>
    /// Latch that lets OnGetExcalibur start its animation once; nothing resets it.
    /// </summary>
    bool isDrawing;

    //盆子
    [Header("盆子")]
    public string basinApple;
    public string basinSlimeApple;
    public string basinSlimeAppleIce;
    /// <summary>
    /// Static, so it keeps its value across scene loads. Reachable transitions: EMPTY to APPLE or
    /// SLIME, APPLE to SLIMEAPPLE, SLIME to SLIMEAPPLE or SLIMEICE, SLIMEAPPLE and SLIMEICE to
    /// SLIMEICEAPPLE.
    /// </summary>
    static int basinPhase;
    const int EMPTY = 0;
    const int APPLE = 1;
    const int SLIME = 2;
    const int SLIMEAPPLE = 3;
    const int SLIMEICE = 4;
    const int SLIMEICEAPPLE = 5;

    [Header("end")]
    public Transform handfood;
    public Transform tablefood;
    public Transform broMount;
    public Vector3 toPosion;
    public List<string> itemNameList;

    public Transform slimeBlue;
    public Transform slimeGreen;
    public Transform snBlue;
    public Transform snGreen;

    public Vector3 slimeToPosion;

    /// <summary>
    /// Shown for the whole serving animation in endAni and hidden when the outcome is decided;
    /// looked up under uiLayer in Start.
    /// </summary>
    Transform aniMask;

    void Start()
    {
        // Needed because basinPhase is static and would otherwise carry the basin contents of an
        // earlier play into this one.
        basinPhase = EMPTY;
        tipsLayer = GameObject.Find("tipsLayer");
        itemMount = GameObject.Find("itemMount");
        GameObject uiLayer = GameObject.Find("uiLayer");

        aniMask = uiLayer.transform.Find("itemLayer/aniMask");

        // Each step tweens local Z to the same 0.1, so from the second step on nothing moves and
        // the tween acts as a 0.3 s timer. Each completion swaps the sprite, giving a
        // slime1/slime2 idle cycle every 0.6 s.
        slimeSequence = DOTween.Sequence();
        slimeSequence.Append(slime.DOLocalMoveZ(0.1f, 0.3f, false).OnComplete(()=> { slime.GetComponent<Image>().sprite = slime1; } ));
        slimeSequence.Append(slime.DOLocalMoveZ(0.1f, 0.3f, false).OnComplete(()=> { slime.GetComponent<Image>().sprite = slime2; } ));
        // -1 loops forever. SetLink kills the sequence when this GameObject is destroyed. Attack
        // later pauses and resumes it through timeScale.
        slimeSequence.SetLoops(-1).SetLink(gameObject);
    }

    //拿取剑
    public void OnGetExcalibur()
    {
        if (isDrawing) return;
        isDrawing = true;
        // Rises 230 units over 1 s, then the scene sword is hidden and its item is added with both
        // flags false.
        snExcalibur.DOLocalMoveY(230, 1).OnComplete(()=> 
        {
            snExcalibur.gameObject.SetActive(false);
            itemMount.transform.GetComponent<itemControl>().newItem(itemExcalibur, false, false);
        });
    }

    //苹果掉落
    public void OnAppleFall()
    {
        excalibur.gameObject.SetActive(true);
        // Three Yoyo loops run out, back and out again, so the sword ends at (-63,-22) after 2.4
        // s, and only then does the apple sequence begin.
        excalibur.transform.DOLocalMove(new Vector3(-63,-22,0), 0.8f, false).SetLoops(3, LoopType.Yoyo).OnComplete(()=>
        {
            excalibur.gameObject.SetActive(false);
            itemMount.transform.GetComponent<itemControl>().newItem(itemExcalibur, true, false);

            // The apple falls to y -300 in 1.5 s with InCubic easing (slow start, fast finish). It
            // then makes one 15-unit hop to (30,-300) over 0.5 s, and only after that does
            // isAppleFall allow pickup.
            snApple.transform.DOLocalMoveY(-300,1.5f,false).SetEase(Ease.InCubic).OnComplete(()=> 
            {
                snApple.transform.DOLocalJump(new Vector3(30, -300, 0), 15, 1, 0.5f, false).OnComplete(() => { isAppleFall = true; });
            });
        });
    }

    //拿取苹果
    public void OnGetApple()
    {
        if(isAppleFall)
        {
            snApple.gameObject.SetActive(false);
            itemMount.transform.GetComponent<itemControl>().newItem(itemApple, false, false);
        }
    }

    //放置苹果
    public void OnPutApple()
    {
        // Swapping inner for innerApple is what enables OnJuicer, which checks only innerApple's
        // activeSelf.
        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow, "OnPutApple");

        inner.gameObject.SetActive(false);
        innerApple.gameObject.SetActive(true);
    }

    //榨汁
    public void OnJuicer()
    {
        // The juice fade and the shake pulses both last 3 s. There are three pulses of 0.5 s up to
        // 1.1 X scale and 0.5 s back, so the apple stops shaking as the juice becomes fully
        // opaque.
        if(innerApple.gameObject.activeSelf)
        {
            buttonGreen.gameObject.SetActive(true);
            buttonRed.gameObject.SetActive(false);
            innerJuice.gameObject.SetActive(true);

            soundManager.Instance.PlayAudioEffect("L4,8ZhaZhiJi", 1);

            // At the end of the fade the apple is removed, the buttons revert, and isJuiceDone
            // opens the basin-filling branch of OnGetJuicer.
            innerJuice.GetComponent<Image>().DOFade(1, 3).OnComplete(()=> 
            {
                innerApple.gameObject.SetActive(false);

                buttonGreen.gameObject.SetActive(false);
                buttonRed.gameObject.SetActive(true);
                isJuiceDone = true;
            });

            shake.gameObject.SetActive(true);
            // Nested callbacks chain the three cycles. shake is visible during each stretch to 1.1
            // and hidden while scaling back to 1.
            innerApple.transform.DOScaleX(1.1f, 0.5f).OnComplete(() => 
            {
                shake.gameObject.SetActive(false);
                innerApple.transform.DOScaleX(1f, 0.5f).OnComplete(() => 
                {
                    shake.gameObject.SetActive(true);
                    innerApple.transform.DOScaleX(1.1f, 0.5f).OnComplete(() =>
                    {
                        shake.gameObject.SetActive(false);
                        innerApple.transform.DOScaleX(1f, 0.5f).OnComplete(() =>
                        {
                            shake.gameObject.SetActive(true);
                            innerApple.transform.DOScaleX(1.1f, 0.5f).OnComplete(() =>
                            {
                                shake.gameObject.SetActive(false);
                                innerApple.transform.DOScaleX(1f, 0.5f);
                            });
                        });
                    });
                });
            });
        }
    }

    //拿榨汁机
    public void OnGetJuicer(string name)
    {
        // Before the juice is ready, a click hands out the item named by the caller, with the
        // second flag true.
        if(!isJuiceDone)
        {
            itemMount.transform.GetComponent<itemControl>().newItem(name, true, false);
        }
        else
        {
            // Empties the juicer back to inner and pours the juice into the basin according to its
            // current phase.
            innerJuice.gameObject.SetActive(false);
            inner.gameObject.SetActive(true);
            tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow, "OnGetJuicer");
            // These are separate ifs, but they cannot chain: EMPTY becomes APPLE and SLIME becomes
            // SLIMEAPPLE, and neither value is tested below. APPLE, SLIMEAPPLE and SLIMEICEAPPLE
            // match nothing, so a second call after EMPTY turned into APPLE adds no item.
            if(basinPhase == EMPTY)
            {
                itemMount.transform.GetComponent<itemControl>().newItem(basinApple, false, false);
                basinPhase = APPLE;
            }

            if(basinPhase == SLIME)
            {
                itemMount.transform.GetComponent<itemControl>().newItem(basinSlimeApple, false, false);
                basinPhase = SLIMEAPPLE;
            }

            if (basinPhase == SLIMEICE)
            {
                itemMount.transform.GetComponent<itemControl>().newItem(basinSlimeAppleIce, false, false);
                basinPhase = SLIMEICEAPPLE;
            }
        }
    }

    //史莱姆跳跃
    bool canJump = true;
    /// <summary>
    /// canJump is cleared by OnAttack, and this method clears canAttack, so whichever of the two
    /// the player uses first rules out the other.
    /// </summary>
    public void OnSlimeJump()
    {
        // canJump stays true after a jump, but a repeat call finds SLIME or SLIMEAPPLE and only
        // re-sends the tip. Iced phases match no branch.
        if (canJump)
        {
            canAttack = false;
            tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow, "OnSlimeJump");
            // The phase is set before the 0.5 s jump, so other handlers already see the slime in
            // the basin. The jump goes to (60,-260) with height 50. On landing, the basin picture
            // switches to its slime version and both the slime and jumpMask are hidden.
            if (basinPhase == EMPTY)
            {
                snbasinEmpty.gameObject.SetActive(true);
                basinPhase = SLIME;
                slime.DOLocalJump(new Vector3(60, -260, 0), 50, 1, 0.5f, false).OnComplete(() =>
                {
                    snbasinEmpty.gameObject.SetActive(false);
                    snbasinSlime.gameObject.SetActive(true);
                    slime.gameObject.SetActive(false);
                    jumpMask.gameObject.SetActive(false);


                });
            }

            // Same jump into a basin that already holds juice. EMPTY was just changed to SLIME
            // above, so both branches never run in one call.
            if (basinPhase == APPLE)
            {
                snbasinApple.gameObject.SetActive(true);
                basinPhase = SLIMEAPPLE;
                slime.DOLocalJump(new Vector3(60, -260, 0), 50, 1, 0.5f, false).OnComplete(() =>
                {
                    snbasinApple.gameObject.SetActive(false);
                    snbasinSlimeApple.gameObject.SetActive(true);
                    slime.gameObject.SetActive(false);
                    jumpMask.gameObject.SetActive(false);
                });
            }
        }
    }

    //放入冰箱
    public void OnPut()
    {
        // The doors switch to closed regardless of what the basin holds.
        close1.gameObject.SetActive(true);
        close2.gameObject.SetActive(true);
        open1.gameObject.SetActive(false);
        open2.gameObject.SetActive(false);

        // EMPTY and APPLE only show their picture and keep their phase. Only slime contents
        // freeze, SLIME to SLIMEICE and SLIMEAPPLE to SLIMEICEAPPLE, each with a tip. Values 4 and
        // 5 are not tested again, so nothing chains.
        if (basinPhase == EMPTY)
        {
            snBasinEmpty.gameObject.SetActive(true);
            basinPhase = EMPTY;
        }

        if (basinPhase == APPLE)
        {
            snBasinApple.gameObject.SetActive(true);
            basinPhase = APPLE;
        }

        if (basinPhase == SLIME)
        {
            tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow, "OnPut");
            snBasinSlimeice.gameObject.SetActive(true);
            basinPhase = SLIMEICE;
        }

        if (basinPhase == SLIMEAPPLE)
        {
            tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow, "OnPut");
            snBasinSlimeAppleice.gameObject.SetActive(true);
            basinPhase = SLIMEICEAPPLE;
        }
    }

    //攻击
    bool canAttack = true;
    public void OnAttack()
    {
        // Blocked once the slime has jumped, because OnSlimeJump clears canAttack.
        if(canAttack)
        {
            canJump = false;
            StartCoroutine(Attack());
        }
        
    }

    /// <summary>
    /// The timeline runs as follows: a 1.5 s wind-up, then a 0.5 s swing with the slime loop frozen
    /// on the hit sprite, then 0.5 s of resumed idle loop. The loop then freezes again and the
    /// slime charges to (30,-90) in 0.5 s, and the outcome is judged.
    /// </summary>
    IEnumerator Attack()
    {
        choiceSelect2.achievementChange(12);

        bro.SetActive(false);
        ready.SetActive(true);
        yield return new WaitForSeconds(1.5f);

        ready.SetActive(false);
        attack.SetActive(true);
        soundManager.Instance.PlayAudioEffect("拔剑挥舞", 2);

        // Freezing the loop stops its completion callbacks from overwriting the slimeAttacked
        // sprite set next.
        slimeSequence.timeScale = 0;

        slime.GetComponent<Image>().sprite = slimeAttacked;
        slime.GetComponent<Image>().SetNativeSize();

        yield return new WaitForSeconds(0.5f);
        ready.SetActive(true);
        attack.SetActive(false);

        // Restart rewinds the loop to its first step. The 0.5 s wait lets that 0.3 s step finish
        // and show slime1 before the loop is frozen again.
        slimeSequence.Restart(true);
        slimeSequence.timeScale = 1;
        yield return new WaitForSeconds(0.5f);

        slimeSequence.timeScale = 0;
        

        slime.GetComponent<Image>().sprite = slimeAttack;
        slime.DOLocalMove(new Vector3(30, -90, 0), 0.5f, false).OnComplete(()=> 
        {
            soundManager.Instance.PlayAudioEffect("弟弟受伤", 2);

            ready.SetActive(false);
            attacked.SetActive(true);

            // The attack ending reports score 0 to endControl on this same GameObject.
            GetComponent<endControl>().judge(0);
        });
    }

    void Update()
    {

    }

    /// <summary>
    /// itemName must appear in itemNameList, and handfood and tablefood must hold their children in
    /// that list's order, since the list index picks the child (the third name shows child 2). The
    /// name parameter is not read.
    /// </summary>
    public void endAni(int score, string name, string itemName)
    {
        aniMask.gameObject.SetActive(true);
        handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);

        broMount.DOLocalMove(toPosion, 1.5f).OnComplete(()=> 
        {
            handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(false);

            tablefood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);

            // Moves back to the origin over 1 s while the score branch runs; nothing waits for it.
            broMount.DOLocalMove(Vector3.zero, 1).OnComplete(()=> { });

            // Score 3 swaps fan for ok. Scores 2 and 0 hide the whole tablefood group and send
            // slimeGreen or slimeBlue to slimeToPosion, then replace fan with sisslime2 or
            // sisslime1. Any other score, such as 1, swaps fan for no.
            switch(score)
            {
                case 3:
                    soundManager.Instance.PlayAudioEffect("0HaoChi", 1);
                    fan.SetActive(false);
                    ok.SetActive(true);
                    break;
                case 2:
                    {
                        slimeGreen.gameObject.SetActive(true);
                        tablefood.gameObject.SetActive(false);
                        snGreen.gameObject.SetActive(true);
                        slimeGreen.DOLocalMove(slimeToPosion, 0.5f).OnComplete(() =>
                        {
                            fan.SetActive(false);
                            soundManager.Instance.PlayAudioEffect("L3,8,10ShengQi", 1);
                            sisslime2.SetActive(true);
                            slimeGreen.gameObject.SetActive(false);
                        });
                    }
                    break;
                case 0:
                    {
                        slimeBlue.gameObject.SetActive(true);
                        tablefood.gameObject.SetActive(false);
                        snBlue.gameObject.SetActive(true);
                        slimeBlue.DOLocalMove(slimeToPosion, 0.5f).OnComplete(() =>
                        {
                            fan.SetActive(false);
                            soundManager.Instance.PlayAudioEffect("L3,8,10ShengQi", 1);
                            sisslime1.SetActive(true);
                            slimeBlue.gameObject.SetActive(false);
                        });
                    }
                    break;
                default:
                    fan.SetActive(false);
                    soundManager.Instance.PlayAudioEffect("0BuHaoChi", 1);
                    no.SetActive(true);
                    break;
            }

            // Achievement 13 covers both slime endings and 14 covers score 1. Score 3 and any
            // other value unlock neither.
            if (score == 2 || score == 0)
            {
                choiceSelect2.achievementChange(13);
            }

            if (score == 1)
            {
                choiceSelect2.achievementChange(14);
            }

            // judge and hiding aniMask both happen right after the switch, so in cases 2 and 0
            // they run before the 0.5 s slime move completes.
            transform.GetComponent<endControl>().judge(score);

            aniMask.gameObject.SetActive(false);

        }); 
    }
}
