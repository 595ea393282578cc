/*
 * Runs one puzzle scene: public On... handlers react to player actions by playing DOTween
 * animations, unlocking later steps through shared flags and handing items to the inventory
 * through itemControl.newItem. The flags set an order: leaves must drop before they can be swept,
 * sweeping sets broomDone, and broomDone plus sunlight allow the fire. A potato can be buried
 * before or after the fire and is handed over cooked either way. Each frame, Update reads the
 * window positions to switch wind and the trembling pose, until endAni plays the serving animation
 * and passes a score to endControl.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class plot7 : MonoBehaviour
{
    private GameObject tipsLayer;
    private GameObject itemMount;
    public string repeatBroom;
    public string repeatIce;
    public string repeatPotato;

    [Header("冰")]
    public Transform snIce;
    public bool canGetIce;
    public Transform snIceBroom;
    public string itemIce;
    [Header("绳子")]
    public Transform rope;
    public Transform ropeTwo;
    public Sprite rope1;
    public Sprite rope2;
    public Sprite rope3;

    [Header("坚果")]
    public Transform snRod;
    public Transform snNut;
    public string itemPistachio;
    private bool canGetNut;

    [Header("红薯")]
    public Transform potato;
    public Transform cane;
    public Transform potatoMask;
    public Transform snpotato;
    private int potatoClick;
    private bool isPotatoClick;

    [Header("树叶")]
    public Transform leafMount;
    public Transform leavesMount;
    public Transform leaves;
    public Transform leavesBroom;
    private bool isLeafDrop;
    private bool isBroomLeaves;
    private bool dorpDone;
    private bool broomDone;

    [Header("云")]
    public Transform sunShine;
    public Transform shadow1;
    public Transform shadow2;
    public Transform shadow3;
    public Transform windowShadow;
    public GameObject doll;

    [Header("火焰")]
    public string firePotato;
    public Transform fire;
    public Sprite fire0;
    public Sprite fire1;
    public Sprite fire2;
    public Sprite fire3;
    public Transform useIce;
    public Transform lightf;
    private bool isfire;
    private bool ispotatain;
    public Sequence fireSequence;

    [Header("风")]
    public Transform windowLeft;
    public Transform windowRight;
    public Transform windLeft;
    public Transform windRight;
    public Sprite wind0;
    public Sprite wind1;
    public Sprite wind2;
    public Sprite wind3;
    public Sprite wind4;
    public Sprite wind5;
    public Sequence windLeftSequence;
    public Sequence windRightSequence;

    [Header("结束")]
    public Transform tremblesis;
    public Transform sis;
    public Transform sisEat;
    public Transform sisAngry;
    public Transform sisHappy;
    public Sprite tremble0;
    public Sprite tremble1;
    public Sequence trembleSequence;
    public bool isEnd;
    public bool isCode;

    [Header("end2")]
    public Transform handfood;
    public Transform tablefood;
    public Transform broMount;
    public Vector3 toPosion;
    public List<string> itemNameList;

    /// <summary>
    /// Mask under the item layer, shown only while endAni's serving animation runs.
    /// </summary>
    private Transform aniMask;

    // Start is called before the first frame update
    void Start()
    {
        tipsLayer = GameObject.Find("tipsLayer");
        GameObject uiLayer = GameObject.Find("uiLayer");
        aniMask = uiLayer.transform.Find("itemLayer/aniMask");
        itemMount = GameObject.Find("itemMount");

        // Each step moves local z to 0.1 and then stays there, so every step works only as a 0.2
        // second timer whose OnComplete swaps the sprite. The fire loops through four frames every
        // 0.8 seconds, forever.
        fireSequence = DOTween.Sequence();
        fireSequence.Append(fire.DOLocalMoveZ(0.1f, 0.2f).OnComplete(() =>
        { fire.GetComponent<Image>().sprite = fire1; }));
        fireSequence.Append(fire.DOLocalMoveZ(0.1f, 0.2f).OnComplete(() =>
        { fire.GetComponent<Image>().sprite = fire2; }));
        fireSequence.Append(fire.DOLocalMoveZ(0.1f, 0.2f).OnComplete(() =>
        { fire.GetComponent<Image>().sprite = fire3; }));
        fireSequence.Append(fire.DOLocalMoveZ(0.1f, 0.2f).OnComplete(() =>
        { fire.GetComponent<Image>().sprite = fire0; }));
        // SetLink kills these endless sequences when this object is destroyed.
        fireSequence.SetLoops(-1).SetLink(gameObject);

        windLeftSequence = DOTween.Sequence();
        // Six 0.2 second frames make a 1.2 second loop, and the blowing sound plays once per loop
        // on the first frame.
        windLeftSequence.Append(windLeft.DOLocalMoveZ(0.1f, 0.2f).OnComplete(() =>
        { 
            soundManager.Instance.PlayAudioEffect("L7,ChuiFeng");
            windLeft.GetComponent<Image>().sprite = wind1; 
        }));
        windLeftSequence.Append(windLeft.DOLocalMoveZ(0.1f, 0.2f).OnComplete(() =>
        { windLeft.GetComponent<Image>().sprite = wind2; }));
        windLeftSequence.Append(windLeft.DOLocalMoveZ(0.1f, 0.2f).OnComplete(() =>
        { windLeft.GetComponent<Image>().sprite = wind3; }));
        windLeftSequence.Append(windLeft.DOLocalMoveZ(0.1f, 0.2f).OnComplete(() =>
        { windLeft.GetComponent<Image>().sprite = wind4; }));
        windLeftSequence.Append(windLeft.DOLocalMoveZ(0.1f, 0.2f).OnComplete(() =>
        { windLeft.GetComponent<Image>().sprite = wind5; }));
        windLeftSequence.Append(windLeft.DOLocalMoveZ(0.1f, 0.2f).OnComplete(() =>
        { windLeft.GetComponent<Image>().sprite = wind0; }));
        windLeftSequence.SetLoops(-1).SetLink(gameObject);
        // A time scale of 0 holds the wind paused until Update sees the windows in position.
        windLeftSequence.timeScale = 0f;

        windRightSequence = DOTween.Sequence();
        windRightSequence.Append(windRight.DOLocalMoveZ(0.1f, 0.2f).OnComplete(() =>
        {   
            soundManager.Instance.PlayAudioEffect("L7,ChuiFeng");
            windRight.GetComponent<Image>().sprite = wind1; 
        }));
        windRightSequence.Append(windRight.DOLocalMoveZ(0.1f, 0.2f).OnComplete(() =>
        { windRight.GetComponent<Image>().sprite = wind2; }));
        windRightSequence.Append(windRight.DOLocalMoveZ(0.1f, 0.2f).OnComplete(() =>
        { windRight.GetComponent<Image>().sprite = wind3; }));
        windRightSequence.Append(windRight.DOLocalMoveZ(0.1f, 0.2f).OnComplete(() =>
        { windRight.GetComponent<Image>().sprite = wind4; }));
        windRightSequence.Append(windRight.DOLocalMoveZ(0.1f, 0.2f).OnComplete(() =>
        { windRight.GetComponent<Image>().sprite = wind5; }));
        windRightSequence.Append(windRight.DOLocalMoveZ(0.1f, 0.2f).OnComplete(() =>
        { windRight.GetComponent<Image>().sprite = wind0; }));
        windRightSequence.SetLoops(-1).SetLink(gameObject);
        windRightSequence.timeScale = 0f;

        trembleSequence = DOTween.Sequence();
        trembleSequence.Append(tremblesis.DOLocalMoveZ(0.1f, 0.2f).OnComplete(() =>
        { tremblesis.GetComponent<Image>().sprite = tremble1; }));
        trembleSequence.Append(tremblesis.DOLocalMoveZ(0.1f, 0.2f).OnComplete(() =>
        { tremblesis.GetComponent<Image>().sprite = tremble0; }));
        trembleSequence.SetLoops(-1).SetLink(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        // Once endAni sets isEnd, this stops, so the end poses are not overwritten.
        if (!isEnd)
        {
            // Both windows past x 60 start the left wind and both past -60 start the right wind. A
            // window cannot be past both, so at most one wind blows at a time.
            if (windowLeft.localPosition.x > 60 && windowRight.localPosition.x > 60)
            {
                windLeft.gameObject.SetActive(true);
                windLeftSequence.timeScale = 1f;
            }
            else
            {
                windLeft.gameObject.SetActive(false);
                windLeftSequence.timeScale = 0f;
            }
            if (windowLeft.localPosition.x < -60 && windowRight.localPosition.x < -60)
            {
                windRight.gameObject.SetActive(true);
                windRightSequence.timeScale = 1f;
            }
            else
            {
                windRight.gameObject.SetActive(false);
                windRightSequence.timeScale = 0f;
            }
            // Any blowing wind swaps the sister for her trembling version; endAni checks the same
            // active states to set isCode.
            if (windLeft.gameObject.activeSelf || windRight.gameObject.activeSelf)
            {
                tremblesis.gameObject.SetActive(true);
                sis.gameObject.SetActive(false);
            }
            else
            {
                tremblesis.gameObject.SetActive(false);
                sis.gameObject.SetActive(true);
            }
        }
    }

    public void OnGetIce()
    {
        // canGetIce is set only after OnFallIce has finished dropping the ice.
        if(canGetIce)
        {
            snIce.gameObject.SetActive(false);
            itemMount.transform.GetComponent<itemControl>().newItem(itemIce,false,false);
        }
    }
    public void OnFallIce()
    {
        // The broom swings -145 degrees in 0.5 seconds. After that, three things run at once: the
        // rope animation, the broom going back to the inventory, and the ice falling.
        snIceBroom.gameObject.SetActive(true);
        snIceBroom.transform.DOLocalRotate(new Vector3(0, 0, -145),0.5f).SetEase(Ease.InSine).OnComplete(() =>
        {
            rope.gameObject.SetActive(true);
            // Rope frames hold for 0.1, 0.1 and 0.2 seconds, then the rope is replaced by ropeTwo,
            // which swings to -5, then 3, then 0 degrees.
            rope.DOLocalMoveZ(0.1f, 0.1f).OnComplete(() =>
            {
                rope.GetComponent<Image>().sprite = rope2;
                rope.DOLocalMoveZ(0.1f, 0.1f).OnComplete(() =>
                {
                    rope.GetComponent<Image>().sprite = rope3;
                    rope.DOLocalMoveZ(0.1f, 0.2f).OnComplete(() =>
                    {
                        rope.gameObject.SetActive(false);
                        ropeTwo.gameObject.SetActive(true);
                        ropeTwo.transform.DOLocalRotate(new Vector3(0,0,-5),0.2f).OnComplete(()=>
                        {
                            ropeTwo.transform.DOLocalRotate(new Vector3(0, 0, 3), 0.2f).OnComplete(() =>
                            {
                                ropeTwo.transform.DOLocalRotate(new Vector3(0, 0, 0), 0.2f);
                            });
                        });
                    });
                });
            });
            snIceBroom.gameObject.SetActive(false);
            // Hands the broom back as an item, with the first flag set to true, as every other
            // handler here does for returned tools.
            itemMount.transform.GetComponent<itemControl>().newItem(repeatBroom,true,false);
            snIce.DOLocalMoveY(-540, 1.0f).OnComplete(() =>
            {
                canGetIce = true;
            });
        });
    }

    public void OnLeafDrop()
    {
        // Leaves fall only once; repeated calls do nothing.
        if(isLeafDrop)
        {
            return;
        }
        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow,"OnLeafDrop");
        isLeafDrop = true;
        for (int i = 0; i < leafMount.childCount; i++)
        {
            // Each leaf sways up to 25 units sideways, with 8 yoyo loops of 0.25 seconds lasting 2
            // seconds, the same as its 2 second fall. Every leaf finishes together, and the first
            // to finish sets dorpDone.
            leafMount.GetChild(i).DOLocalMoveX(leafMount.GetChild(i).localPosition.x + Random.Range(-25f, 25f), 0.25f).SetEase(Ease.Linear).SetLoops(8, LoopType.Yoyo).OnComplete(()=>
            {
                dorpDone = true;
            });
            leafMount.GetChild(i).DOLocalMoveY(-350 + Random.Range(-50f, 50f), 2).SetEase(Ease.Linear);
        }
    }

    public void OnBroomLeaf()
    {
        // If the leaves are already swept or still falling, the broom is just handed back and
        // nothing else happens.
        if(isBroomLeaves)
        {
            itemMount.transform.GetComponent<itemControl>().newItem(repeatBroom, true, false);
            return;
        }
        if(!dorpDone)
        {
            itemMount.transform.GetComponent<itemControl>().newItem(repeatBroom, true, false);
            return;
        }
        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow, "OnBroomLeaf");
        isBroomLeaves = true;
        leaves.gameObject.SetActive(true);
        for (int i = 0; i < leafMount.childCount; i++)
        {
            // Each leaf slides to (-70, -350) and fades out over 3 seconds while the pile image
            // fades in, so the loose leaves appear to gather into it.
            leafMount.GetChild(i).DOLocalMove(new Vector2(-70, -350), 3);
            leafMount.GetChild(i).GetComponent<Image>().DOFade(0, 3f);
        }
        leaves.GetComponent<Image>().DOFade(1, 3f);
        leavesBroom.gameObject.SetActive(true);
        // Four 0.5 second yoyo loops make two back-and-forth sweeps, 2 seconds in all. The broom
        // returns and broomDone unlocks the fire and the burying only after they end.
        leavesBroom.transform.DOLocalRotate(new Vector3(0,0,30),0.5f).SetEase(Ease.Linear).SetLoops(4, LoopType.Yoyo).OnComplete(() =>
        {
            leavesBroom.gameObject.SetActive(false);
            itemMount.transform.GetComponent<itemControl>().newItem(repeatBroom, true, false);
            broomDone = true;
        });
    }

    public void OnNutDrop()
    {
        snRod.gameObject.SetActive(true);
        // Three 0.8 second yoyo loops (2.4 seconds) end on the target position because the count
        // is odd. The rod then disappears and the nut falls.
        snRod.transform.DOLocalMove(new Vector3(-80, 30, 0), 0.8f).SetLoops(3,LoopType.Yoyo).OnComplete(()=>
        {
            itemMount.transform.GetComponent<itemControl>().newItem(repeatBroom,true,false);
            snRod.gameObject.SetActive(false);
            snNut.transform.DOLocalMoveY(-420, 1.5f).SetEase(Ease.InCubic).OnComplete(()=>
            {
                // A small 15 unit hop to x 30 after landing, after which the nut can be picked up.
                snNut.transform.DOLocalJump(new Vector3(30, -420, 0), 15, 1, 0.5f).OnComplete(() =>
                {
                    canGetNut = true;
                });
            });
        });
    }

    public void OnGetPistachio()
    {
        if(canGetNut)
        {
            snNut.gameObject.SetActive(false);
            itemMount.transform.GetComponent<itemControl>().newItem(itemPistachio, false, false);
        }
    }

    public void OnSunny()
    {
        // OnFire reads sunShine's active state as proof that this ran.
        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow, "OnSunny");
        doll.SetActive(true);
        sunShine.gameObject.SetActive(true);
        windowShadow.GetComponent<Image>().DOFade(0, 3f);
        sunShine.GetComponent<Image>().DOFade(1, 3f);
        shadow1.DOLocalMoveY(-700, 3);
        shadow2.DOLocalMoveX(530, 3);
        shadow3.DOLocalMoveX(-600, 3);
    }

    public void OnFire()
    {
        // Without swept leaves and sunlight the ice is handed back unused.
        if (!broomDone || !sunShine.gameObject.activeSelf)
        {
            itemMount.transform.GetComponent<itemControl>().newItem(repeatIce, true, false);
            return;
        }
        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow, "OnFire");
        useIce.gameObject.SetActive(true);
        lightf.gameObject.SetActive(true);
        // The light fades in over 1 second, then hides along with the ice while the fire fades in
        // over 3 seconds and grows to full size over 1 second.
        lightf.GetComponent<Image>().DOFade(1, 1f).OnComplete(() =>
        {
            useIce.gameObject.SetActive(false);
            lightf.gameObject.SetActive(false);
            fire.GetComponent<Image>().DOFade(1, 3f);
            fire.DOScale(Vector3.one, 1).OnComplete(() =>
            {
                // isfire is set only when the growth finishes, 1 second into the 3 second fade; a
                // potato buried earlier is handed over cooked right then.
                isfire = true;
                if(ispotatain)
                {
                    snpotato.gameObject.SetActive(false);
                    itemMount.transform.GetComponent<itemControl>().newItem(firePotato, false, false);
                }
            });
        });
    }

    public void OnBuriedPotato()
    {
        // Before the leaves are swept, the potato is handed back.
        if(!broomDone)
        {
            itemMount.transform.GetComponent<itemControl>().newItem(repeatPotato, true, false);
            return;
        }
        // If the fire already burns, the potato is cooked at once; otherwise it stays buried and
        // OnFire hands it over.
        if(isfire)
        {
            snpotato.gameObject.SetActive(false);
            itemMount.transform.GetComponent<itemControl>().newItem(firePotato, false, false);
        }
        else
        {
            snpotato.gameObject.SetActive(true);
            ispotatain = true;
        }
    }

    public void OnGetPotato()
    {
        // Ignores clicks while a shake is still playing; Shake clears this flag when it ends.
        if(isPotatoClick)
        {
            return;
        }
        // Trace: clicks one and two raise the count to 1 and 2 and shake. Click three raises it to
        // 3, shakes, then falls into the next block, which raises it to 4 and pops the potato.
        // After that neither block matches, so later clicks do nothing.
        if(potatoClick < 3)
        {
            isPotatoClick = true;
            potatoClick++;
            Shake();
        }
        if(potatoClick == 3)
        {
            potatoClick++;
            potatoMask.gameObject.SetActive(true);
            potato.gameObject.SetActive(true);
            // The potato grows to full size while jumping to y -250, and the mask stays shown
            // until the jump lands.
            potato.DOScale(Vector3.one, 0.5f);
            potato.DOLocalJump(new Vector3(0, -250, 0), 30, 1, 1f).OnComplete(() =>
            {
                potatoMask.gameObject.SetActive(false);
            });
        }
    }

    private void Shake()
    {
        Vector3 aimScale = cane.localScale;
        Sequence sq = DOTween.Sequence();

        // A positive product means the cane is not mirrored, so x widens while y shrinks, then the
        // reverse. A mirrored cane shifts both values the same way instead. Example: scale (-1, 1)
        // becomes (-1.3, 0.7), which in size is the same wide-and-short squash.
        if (aimScale.x * aimScale.y > 0)
        {
            sq.Append(cane.DOScale(new Vector3(aimScale.x+0.3f,aimScale.y - 0.3f,aimScale.z),0.1f));
            sq.Append(cane.DOScale(new Vector3(aimScale.x - 0.3f, aimScale.y + 0.3f, aimScale.z), 0.1f));
        }
        else
        {
            sq.Append(cane.DOScale(new Vector3(aimScale.x - 0.3f, aimScale.y - 0.3f, aimScale.z), 0.1f));
            sq.Append(cane.DOScale(new Vector3(aimScale.x + 0.3f, aimScale.y + 0.3f, aimScale.z), 0.1f));
        }

        // Restores the starting scale after 0.3 seconds in all and re-enables clicks.
        sq.Append(cane.DOScale(new Vector3(aimScale.x, aimScale.y, aimScale.z), 0.1f).OnComplete(()=>
        {
            isPotatoClick = false;
        }));
        sq.Play();
    }

    public void endAni(int score, string name, string itemName)
    {
        isEnd = true;
        if(windLeft.gameObject.activeSelf || windRight.gameObject.activeSelf)
        {
            // A wind still blowing when the food is served marks this run with isCode.
            isCode = true;
        }
        aniMask.gameObject.SetActive(true);
        // itemName must be in itemNameList, and the children of handfood and tablefood must follow
        // the same order, because one index picks the dish in both.
        handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
        // The server carries the dish for 1.5 seconds, puts it on the table, then goes back to the
        // origin over 1 second while the reaction below plays at once.
        broMount.DOLocalMove(toPosion, 1.5f).OnComplete(() =>
        {
            handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(false);
            tablefood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
            broMount.DOLocalMove(new Vector3(0,0,0), 1f).OnComplete(() =>
            {

            });
            // Score 1 and 2 each get a sound and pose. Score 3 unlocks achievement 10 when a wind
            // was blowing, and otherwise plays the happy reaction.
            if (score == 1)
            {
                choiceSelect2.achievementChange(11);
                soundManager.Instance.PlayAudioEffect("0BuHaoChi");
                sisEat.gameObject.SetActive(true);
                tremblesis.gameObject.SetActive(false);
            }
            if (score == 2)
            {
                tremblesis.gameObject.SetActive(false);
                sisAngry.gameObject.SetActive(true);
                soundManager.Instance.PlayAudioEffect("L3,8,10ShengQi");
            }
            if (score == 3)
            {
                if(isCode)
                {
                    choiceSelect2.achievementChange(10);
                }
                else
                {
                    soundManager.Instance.PlayAudioEffect("0HaoChi");
                    tremblesis.gameObject.SetActive(false);
                    sisHappy.gameObject.SetActive(true);
                }
            }
            sis.gameObject.SetActive(false);
            aniMask.gameObject.SetActive(false);
            // With isCode set, endControl receives 0 instead of the real score.
            if(!isCode)
            {
                transform.GetComponent<endControl>().judge(score);
            }
            else
            {
                transform.GetComponent<endControl>().judge(0);
            }

            // The wind animations are paused because Update no longer manages them after isEnd.
            windLeftSequence.timeScale = 0f;
            windRightSequence.timeScale = 0f;
        });
    }
}
