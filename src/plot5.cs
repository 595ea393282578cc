/*
 * Runs one scene's interactions: tapping the steamer, cabinet, walnut and fish props plays DOTween
 * tweens or coroutines and then grants an item through the itemControl on "itemMount". Rice and
 * fish cooking share the steamUse flag, so only one cooking cycle runs at a time and a request
 * during it gets a repeat item instead. Drag events that land on this object are passed on to a
 * ScrollRect found by name. endAni moves a carried dish to one of three characters, shows their
 * reaction and hands the score to endControl. Start must run first, since it looks up itemMount
 * and aniMask.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using DG.Tweening.Core;
using System.Collections;
using System.Collections.Generic;


public class plot5 : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    /// <summary>
    /// Cleared by OnGetFish; while false, OnFishJump only grants repeatBowl and no jump or spray
    /// follows.
    /// </summary>
    public bool isFishExist = true;
    /// <summary>
    /// Read only when FishSpray starts, so a spray already running still plays all its frames.
    /// </summary>
    public bool allowSpray = true;

    /// <summary>
    /// Found by name in Start; every item grant in this class goes through its itemControl
    /// component.
    /// </summary>
    private GameObject itemMount;

    [Header("锅")]
    public GameObject steam;
    public GameObject steamer;
    public string showRiceItem;
    public string showFishItem;
    public string repeatRiceItem;
    public string repeatFishItem;
    /// <summary>
    /// Shared by rice and fish cooking: set when a cycle starts and cleared when its coroutine
    /// ends, so while it is true both handlers only call newItem with a repeat item and true.
    /// </summary>
    public bool steamUse;



    [Header("核桃")]
    public GameObject snRod;
    public GameObject snWalnut;
    public GameObject snWalnutMask;
    public GameObject snItemWalnut;
    public GameObject snWalnutSeedMask;
    public string itemWalnutSeed;
    public GameObject cabinetLeft;
    public GameObject cabinetRight;


    [Header("鱼")]
    public GameObject fish;
    public Sprite fishStruggle1;
    public Sprite fishStruggle2;
    public GameObject spray;
    public Sprite spray1;
    public Sprite spray2;
    public Sprite spray3;
    public string repeatBowl;
    public string itemFish;
    /// <summary>
    /// True only while the jump tween runs, so a second jump cannot start mid-air.
    /// </summary>
    public bool isFishJump;
    public Sequence  fishSequence = null;
    public Transform moveFish = null;
    /// <summary>
    /// Built in Start and loops for the life of this GameObject.
    /// </summary>
    public Sequence moveFishSequence = null;



    [Header("结束")]
    public Transform broMount;
    public Transform handfood;
    public GameObject endRed;
    public GameObject endBlack;
    public GameObject endSis;
    public GameObject sis;
    public GameObject red;
    public GameObject black;
    /// <summary>
    /// IndexOf on this list picks the child under handfood, endRed, endBlack and endSis, so the
    /// children of all four must follow the order of this list.
    /// </summary>
    public List<string> itemNameList;
    public Vector3 redPosion;
    public Vector3 sisosion;
    public Vector3 blackPosion;
    /// <summary>
    /// Shown for the whole end animation and hidden only in the tween's completion callback.
    /// </summary>
    private Transform aniMask;
    void Start ()
    {
        var uiLayer = GameObject.Find("uiLayer");
        aniMask = uiLayer.transform.Find("itemLayer/aniMask");
        itemMount = GameObject.Find ("itemMount");

        // One loop lasts 6 s: moveFish slides to local x 0 in 3 s and turns 180° about Y, then
        // slides to x 280 in 3 s and turns back, so it always faces the way it is about to swim.
        moveFishSequence = DOTween.Sequence();
        moveFishSequence.Append(moveFish.transform.DOLocalMoveX(0f, 3f).OnComplete(() => {
            moveFish.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
        }));
        moveFishSequence.Append(moveFish.transform.DOLocalMoveX(280f, 3f).OnComplete(() => {
            moveFish.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
        }));
        // -1 loops forever; SetLink kills the sequence when this GameObject is destroyed.
        moveFishSequence.SetLoops(-1).SetLink(gameObject);
        moveFishSequence.timeScale = 1;
    }
    void Update ()
    {

    }
    public void OnRiceShake()
    {
        if (steamUse)
        {
            itemMount.transform.GetComponent<itemControl>().newItem(repeatRiceItem,true);
        }
        else
        {
            soundManager.Instance.PlayAudioEffect("煮饭+5");
            steamUse = true;
            StartCoroutine(RiceShake());
        }
    }

    /// <summary>
    /// Ten steps of 0.3 s take 3 s, the same length as the shake. Steam shows on even steps and
    /// hides on odd ones, so it blinks five times and ends hidden after i = 9. The item is granted
    /// only after the loop finishes.
    /// </summary>
    IEnumerator RiceShake()
    {
        steamer.transform.DOShakeRotation(3f,15);

        for (int i = 0; i < 10; i++)
        {
            if (i % 2 == 0)
            {
                steam.SetActive(true);
            }
            else
            {
                steam.SetActive(false);
            }
            yield return new WaitForSeconds(0.3f);
        }

        itemMount.transform.GetComponent<itemControl>().newItem(showRiceItem);
        // Clearing the flag here is what lets the next rice or fish cycle start.
        steamUse = false;
    }

    public void OnFishShake()
    {
        if (steamUse)
        {
            itemMount.transform.GetComponent<itemControl>().newItem(repeatFishItem,true);
        }
        else
        {
            soundManager.Instance.PlayAudioEffect("煮饭+5");
            steamUse = true;
            StartCoroutine(FishShake());
        }
    }

    /// <summary>
    /// Same timing as RiceShake. Only the granted item differs.
    /// </summary>
    IEnumerator FishShake()
    {
        steamer.transform.DOShakeRotation(3f, 15);

        for (int i = 0; i < 10; i++)
        {
            if (i % 2 == 0)
            {
                steam.SetActive(true);
            }
            else
            {
                steam.SetActive(false);
            }
            yield return new WaitForSeconds(0.3f);
        }

        itemMount.transform.GetComponent<itemControl>().newItem(showFishItem);
        steamUse = false;
    }

    /// <summary>
    /// The rod tweens to (-30, 120) for three 0.8 s yoyo loops (out, back, out, 2.4 s), so it ends
    /// at the target. The walnut then drops to y -300 over 1.5 s, faster and faster (InCubic).
    /// After that it hops once (height 15, 0.5 s) to x 30, and then the mask and rod are hidden. No
    /// item is granted here.
    /// </summary>
    public void OnGetWalnut()
    {
        snRod.SetActive(true);
        snRod.transform.DOLocalMove(new Vector3(-30, 120, 0), 0.8f).SetLoops(3, LoopType.Yoyo).OnComplete(() => {
            snWalnut.transform.DOLocalMoveY(-300, 1.5f).SetEase(Ease.InCubic).OnComplete(() => {
                snWalnut.transform.DOLocalJump(new Vector3(30, -300, 0), 15, 1, 0.5f).OnComplete(()=> {
                    snWalnutMask.SetActive(false);
                    snRod.SetActive(false);
                });
            });
        });
    }

    public void OnFishJump()
    {
        // Granted on every call, even when no jump follows.
        itemMount.transform.GetComponent<itemControl>().newItem(repeatBowl,true);
        if (isFishExist && !isFishJump)
        {
            isFishJump = true;
            fish.SetActive(true);
            fish.transform.DOLocalRotate(new Vector3(0, 0, 45), 2);
            // After a 2 s linear arc (height 175) that ends at (0, -400), the fish is reset hidden
            // at (350, -500) with -45° rotation, so each later jump starts from the same pose, and
            // the splash starts only then.
            fish.transform.DOLocalJump(new Vector3(0, -400, 0), 175, 1, 2).SetEase(Ease.Linear).OnComplete(()=> {
                fish.SetActive(false);
                fish.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, -45f));
                fish.transform.localPosition = new Vector3(350f, -500f, 0f);
                isFishJump = false;
                StartCoroutine(FishSpray());
            });
        }
    }

    /// <summary>
    /// Ten sprite swaps 0.3 s apart (3 s) end on fishStruggle2 because the last index, 9, is odd;
    /// fishObj needs an Image component.
    /// </summary>
    IEnumerator FishSwing(GameObject fishObj)
    {
        for (int i = 0; i < 10; i++)
        {
            if (i % 2 == 0)
            {
                fishObj.transform.GetComponent<Image>().sprite = fishStruggle1;
            }
            else
            {
                fishObj.transform.GetComponent<Image>().sprite = fishStruggle2;
            }
            yield return new WaitForSeconds(0.3f);
        }
    }

    /// <summary>
    /// Three frames of 0.2 s each, so the splash is visible for 0.6 s.
    /// </summary>
    IEnumerator FishSpray()
    {
        if(!allowSpray)
        {
            yield break;
        }
        spray.SetActive(true);
        spray.transform.GetComponent<Image>().sprite = spray1;
        yield return new WaitForSeconds(0.2f);
        spray.transform.GetComponent<Image>().sprite = spray2;
        yield return new WaitForSeconds(0.2f);
        spray.transform.GetComponent<Image>().sprite = spray3;
        yield return new WaitForSeconds(0.2f);
        spray.SetActive(false);
    }

    /// <summary>
    /// Setting both flags first stops any later jump or splash for the rest of the scene.
    /// </summary>
    public void OnGetFish()
    {
        allowSpray = false;
        fish.SetActive(false);
        isFishExist = false;
        itemMount.transform.GetComponent<itemControl>().newItem(itemFish);
    }


    /// <summary>
    /// The right door slides to x -35 in 0.3 s. The left door reaches x -70 in 0.6 s, plays the
    /// sound, then eases to x -140 in 0.3 s. The seed item is granted about 0.9 s after the call,
    /// at the same moment the walnut and its mask are hidden.
    /// </summary>
    public void OnGetWalnutSeed()
    {
        snItemWalnut.SetActive(true);
        snWalnutSeedMask.SetActive(true);
        cabinetRight.transform.DOLocalMoveX(-35, 0.3f).SetEase(Ease.Linear);

        cabinetLeft.transform.DOLocalMoveX(-70, 0.6f).SetEase(Ease.Linear).OnComplete(()=>{
            soundManager.Instance.PlayAudioEffect("关开窗");

            cabinetLeft.transform.DOLocalMoveX(-140, 0.3f).SetEase(Ease.InCubic).OnComplete(() => {
                snItemWalnut.SetActive(false);
                snWalnutSeedMask.SetActive(false);
                itemMount.transform.GetComponent<itemControl>().newItem(itemWalnutSeed);
            });
        });
    }
    


    /// <summary>
    /// This object receives drag events itself, so each one is handed on to the ScrollRect to keep
    /// the view scrolling when the drag starts here.
    /// </summary>
    public void OnBeginDrag(PointerEventData eventData)
    {
        findScroll();
        scrollRect.OnBeginDrag(eventData);
        scrollRect.enabled = true;
    }
    public void OnDrag(PointerEventData eventData)
    {
        findScroll();
        scrollRect.OnDrag(eventData);
        scrollRect.enabled = true;
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        findScroll();
        // The SliderControl on the same object as the ScrollRect is asked first, then the
        // ScrollRect ends its drag.
        scrollControl.GetComponent<SliderControl>().getTargetValue();
        scrollRect.OnEndDrag(eventData);
        scrollRect.enabled = true;
    }

    private ScrollRect scrollRect;
    private GameObject scrollControl;
    /// <summary>
    /// Looks up "Scroll View" only while scrollRect is null and then caches both fields. Each drag
    /// callback calls it before touching scrollRect.
    /// </summary>
    public void findScroll()
    {
        if (scrollRect == null)
        {
            scrollControl = GameObject.Find("Scroll View");
            scrollRect = scrollControl.GetComponent<ScrollRect>();
        }
    }



    /// <summary>
    /// itemName must be in itemNameList, because its index selects children in four places. The
    /// three branches differ only in target position, reaction object and sounds. The carried dish
    /// shows while broMount moves for 1.5 s. On arrival it becomes the dish in front of the
    /// character and broMount returns to (-20, 0, 0) in 1 s. Example: score 3 shows child 1 and the
    /// happy sound. Score 0 shows child 2 and calls achievementChange(5). Score -3 shows child 2
    /// and calls achievementChange(6). Score 1 shows child 2 only.
    /// </summary>
    public void endAni(int score, string name, string itemName)
    {
        // A fish dish wiggles on all four copies at once: in hand and in front of each character.
        if(itemName == "itemFish")
        {
            StartCoroutine(FishSwing(handfood.GetChild(itemNameList.IndexOf(itemName)).GetChild(0).gameObject));
            StartCoroutine(FishSwing(endRed.transform.GetChild(itemNameList.IndexOf(itemName)).GetChild(0).gameObject));
            StartCoroutine(FishSwing(endBlack.transform.GetChild(itemNameList.IndexOf(itemName)).GetChild(0).gameObject));
            StartCoroutine(FishSwing(endSis.transform.GetChild(itemNameList.IndexOf(itemName)).GetChild(0).gameObject));
        }
        aniMask.gameObject.SetActive(true);
        if(name == "red")
        {
            handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
            broMount.DOLocalMove(redPosion, 1.5f).OnComplete(() => {
                handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(false);
                endRed.transform.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
                red.transform.GetChild(0).gameObject.SetActive(false);
                broMount.DOLocalMove(new Vector3(-20, 0, 0), 1);
                if (score == 3)
                {
                    soundManager.Instance.PlayAudioEffect("小红好吃");
                    red.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    soundManager.Instance.PlayAudioEffect("小红叹气");
                    red.transform.GetChild(2).gameObject.SetActive(true);
                }
                if (score == 0) { choiceSelect2.achievementChange(5); }
                if (score == -3) { choiceSelect2.achievementChange(6); }
                // endControl.judge runs only after the tween completes, so the result arrives
                // after the reaction is visible.
                this.transform.GetComponent<endControl>().judge(score);
                aniMask.gameObject.SetActive(false);
            });
        }
        else if(name == "black")
        {
            handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
            broMount.DOLocalMove(blackPosion, 1.5f).OnComplete(() => {
                handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(false);
                endBlack.transform.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
                black.transform.GetChild(0).gameObject.SetActive(false);
                broMount.DOLocalMove(new Vector3(-20, 0, 0), 1);
                if (score == 3)
                {
                    soundManager.Instance.PlayAudioEffect("小黑好吃");
                    black.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    soundManager.Instance.PlayAudioEffect("小黑叹气");
                    black.transform.GetChild(2).gameObject.SetActive(true);
                }
                if (score == 0) { choiceSelect2.achievementChange(5); }
                if (score == -3) { choiceSelect2.achievementChange(6); }
                this.transform.GetComponent<endControl>().judge(score);
                aniMask.gameObject.SetActive(false);
            });
        }
        else if (name == "sis")
        {
            handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
            broMount.DOLocalMove(sisosion, 1.5f).OnComplete(() => {
                handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(false);
                endSis.transform.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
                sis.transform.GetChild(0).gameObject.SetActive(false);
                broMount.DOLocalMove(new Vector3(-20, 0, 0), 1);
                if (score == 3)
                {
                    soundManager.Instance.PlayAudioEffect("0HaoChi");
                    sis.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    soundManager.Instance.PlayAudioEffect("0BuHaoChi");
                    sis.transform.GetChild(2).gameObject.SetActive(true);
                }
                if (score == 0) { choiceSelect2.achievementChange(5); }
                if (score == -3) { choiceSelect2.achievementChange(6); }
                this.transform.GetComponent<endControl>().judge(score);
                aniMask.gameObject.SetActive(false);
            });
        }
    }

}
