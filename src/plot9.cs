/*
 * Runs one level's interactions by toggling GameObjects: cutting open a box for itemPlug, wiring a
 * fridge so a cola placed in it shows as cold, swapping poem and poenHand to give itemCoin, and a
 * series of character poses around a drink and an ice cream. Items go to the itemControl on
 * itemMount and hints to tipsControl. Apart from the isWire flag, progress is held in which
 * objects are active, and several handlers check activeSelf to decide whether they may run. endAni
 * plays the serving animation and passes the score to endControl.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class plot9 : MonoBehaviour
{
    GameObject itemMount;
    GameObject tipsLayer;

    [Header("姐姐")]
    public GameObject sisFan;
    public GameObject sisNo;
    public GameObject sisYes;

    //箱子
    [Header("箱子")]
    public Transform mask;
    public Transform knife;
    public Transform boxclose;
    public Transform boxopen;
    public Transform boxopennone;
    public string itemPlug;

    //收破烂
    [Header("收破烂")]
    public Transform poem;
    public Transform poenHand;
    public string itemCoin;

    //冰箱
    [Header("冰箱")]
    public Transform door1;
    public Transform door2;
    public Transform dooropen1;
    public Transform dooropen2;
    public Transform wire;
    public Transform normalCola;
    public Transform coldCola;
    /// <summary>
    /// Set by OnWire and never cleared, so OnPutCola can show the cold can directly.
    /// </summary>
    bool isWire;

    //小红
    [Header("红子")]
    public Transform hot;
    public Transform shakingHead;
    public Transform normal;
    public Transform drink;
    public string itemEmpty;
    public Transform playLang;
    public Transform playShort;
    public Transform langShadow;
    public Transform shortShadow;
    public Transform sizeMount;
    public Transform redShy;
    public string itemIceCream;


    [Header("end")]
    public Transform handfood;
    public Transform tablefood;
    public Transform broMount;
    public Vector3 toPosion;
    public List<string> itemNameList;

    /// <summary>
    /// Shown while endAni's dish animation runs; found under uiLayer in Start.
    /// </summary>
    Transform aniMask;
    void Start()
    {
        tipsLayer = GameObject.Find("tipsLayer");
        itemMount = GameObject.Find("itemMount");

        GameObject uiLayer = GameObject.Find("uiLayer");

        aniMask = uiLayer.transform.Find("itemLayer/aniMask");
    }

    //拿取刀
    public void OnCupOpen()
    {
        // The knife slides to y -165 in 1 s. mask is then shown to cover the 1 s crossfade from
        // boxclose to boxopen, and is hidden when the fade-in completes.
        knife.gameObject.SetActive(true);
        knife.DOLocalMoveY(-165, 1).OnComplete(()=> 
        {
            knife.gameObject.SetActive(false);

            mask.gameObject.SetActive(true);
            boxopen.gameObject.SetActive(true);
            boxclose.GetComponent<Image>().DOFade(0, 1);
            boxopen.GetComponent<Image>().DOFade(1, 1).OnComplete(() =>
            {
                mask.gameObject.SetActive(false);
            });
        });
    }

    //拿取插头
    public void OnGetPlug()
    {
        boxopen.gameObject.SetActive(false);
        boxopennone.gameObject.SetActive(true);

        itemMount.transform.GetComponent<itemControl>().newItem(itemPlug, false, false);
    }

    //接上电线
    public void OnWire()
    {
        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow, "OnWire");

        wire.gameObject.SetActive(true);
        isWire = true;
        // Covers a cola placed before wiring: the normal can already inside turns cold, so wiring
        // and placing give the same result in either order.
        if(normalCola.gameObject.activeSelf)
        {
            coldCola.gameObject.SetActive(true);
            normalCola.gameObject.SetActive(false);
        }
    }

    //放入冰箱
    public void OnPutCola()
    {
        // If already wired, the cold can appears at once; otherwise the normal can shows until
        // OnWire converts it.
        if(isWire)
        {
            coldCola.gameObject.SetActive(true);

        }
        else
        {
            normalCola.gameObject.SetActive(true);
        }

        door1.gameObject.SetActive(true);
        door2.gameObject.SetActive(true);
        dooropen1.gameObject.SetActive(false);
        dooropen2.gameObject.SetActive(false);
    }

    //显示碎纸屑
    public void OnShowCoin()
    {
        // OnShowCoin and OnGetCoin toggle poem and poenHand in opposite directions; only OnGetCoin
        // adds itemCoin.
        poem.gameObject.SetActive(false);
        poenHand.gameObject.SetActive(true);
    }

    //获得碎纸屑
    public void OnGetCoin()
    {
        poem.gameObject.SetActive(true);
        poenHand.gameObject.SetActive(false);

        itemMount.transform.GetComponent<itemControl>().newItem(itemCoin, false, false);
    }

    //喝冷饮
    public void OnRedDrink()
    {
        StartCoroutine(reddrink());
    }

    /// <summary>
    /// The hot pose is replaced by drink for 1 s. Then itemEmpty is given and the character settles
    /// in the normal pose, which OnPlayIceCream later hides.
    /// </summary>
    IEnumerator reddrink()
    {
        soundManager.Instance.PlayAudioEffect("喝水", 2);

        hot.gameObject.SetActive(false);
        drink.gameObject.SetActive(true);
        yield return new WaitForSeconds(1);

        itemMount.transform.GetComponent<itemControl>().newItem(itemEmpty, false, false);

        normal.gameObject.SetActive(true);
        drink.gameObject.SetActive(false);
    }

    //小红拒绝    
    public void OnRedDeny()
    {
        // Gives back the item id "itemCola" with the second flag true. The coroutine then shakes
        // the head for 1 s and returns to the hot pose.
        itemMount.transform.GetComponent<itemControl>().newItem("itemCola", true, false);
        StartCoroutine(reddeny());
    }

    IEnumerator reddeny()
    {
        soundManager.Instance.PlayAudioEffect("小红叹气", 2);

        hot.gameObject.SetActive(false);
        shakingHead.gameObject.SetActive(true);
        yield return new WaitForSeconds(1);

        hot.gameObject.SetActive(true);
        shakingHead.gameObject.SetActive(false);
    }

    //玩冰淇淋
    public void OnPlayIceCream()
    {
        // Play always starts in the playLang pose. OnToLang and OnToShort then swap between the
        // two poses, and OnSize ends the play.
        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow, "OnPlayIceCream");

        normal.gameObject.SetActive(false);
        playLang.gameObject.SetActive(true);
    }

    //玩毛笔
    public void OnToLang()
    {
        // Runs only from the short pose, which keeps playLang and playShort from being active
        // together. langShadow flashes for 0.2 s on each switch.
        if (!playShort.gameObject.activeSelf) return;

        playLang.gameObject.SetActive(true);
        playShort.gameObject.SetActive(false);

        StartCoroutine(tolang());
    }

    IEnumerator tolang()
    {
        langShadow.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.2f);

        langShadow.gameObject.SetActive(false);
    }

    //玩钻杆
    public void OnToShort()
    {
        // Mirror of OnToLang: runs only from the long pose and flashes shortShadow for 0.2 s.
        if (!playLang.gameObject.activeSelf) return;

        playLang.gameObject.SetActive(false);
        playShort.gameObject.SetActive(true);

        StartCoroutine(toshort());
    }

    IEnumerator toshort()
    {
        shortShadow.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.2f);

        shortShadow.gameObject.SetActive(false);
    }

    //拿取冰淇淋
    public void OnSize()
    {
        // Accepts either play pose. Both are hidden and sizeMount is shown until OnGetIcecream
        // hides it and gives the item.
        if(playShort.gameObject.activeSelf || playLang.gameObject.activeSelf)
        {
            soundManager.Instance.PlayAudioEffect("小红好吃", 2);

            playLang.gameObject.SetActive(false);
            playShort.gameObject.SetActive(false);

            sizeMount.gameObject.SetActive(true);
        }
    }
    
    //获得冰淇淋
    public void OnGetIcecream()
    {
        redShy.gameObject.SetActive(true);
        sizeMount.gameObject.SetActive(false);

        itemMount.transform.GetComponent<itemControl>().newItem(itemIceCream, false, false);
    }

    void Update()
    {

    }

    /// <summary>
    /// itemName must be in itemNameList, with handfood and tablefood children in the same order,
    /// since the list index picks the child. judge and hiding aniMask run as soon as the dish
    /// lands, before the 1 s return move ends.
    /// </summary>
    public void endAni(int score, string name, string itemName)
    {
        aniMask.gameObject.SetActive(true);
        handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);

        broMount.DOLocalMove(toPosion, 1.5f).OnComplete(() =>
        {
            handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(false);

            tablefood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);

            broMount.DOLocalMove(Vector3.zero, 1).OnComplete(() => { });

            transform.GetComponent<endControl>().judge(score);

            aniMask.gameObject.SetActive(false);

            sisFan.gameObject.SetActive(false);
            // Only 3 counts as good. Every other score, including 2, plays the bad sound and shows
            // sisNo, although 2 also unlocks achievement 15.
            if (score == 3)
            {
                soundManager.Instance.PlayAudioEffect("0HaoChi", 1);
                sisYes.gameObject.SetActive(true);
            }
            else
            {
                soundManager.Instance.PlayAudioEffect("0BuHaoChi", 1);
                sisNo.gameObject.SetActive(true);
            }

            if (score == 2)
            {
                choiceSelect2.achievementChange(15);
            }
        });
    }
}
