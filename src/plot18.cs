/*
 * Handles a second scene's item uses by toggling child objects and running short tweens and one
 * coroutine. The water is set up in two steps: OnC swaps stop for start, and only after that does
 * OnOpenWater turn the water on and off. Used before that, OnOpenWater moves broMove across and
 * ends with judge(0). OnSendWater ends with judge(3), and OnGetSeed hands out the seed item once
 * through the isGet flag.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class plot18 : MonoBehaviour
{
    [Header("姐姐")]
    public Transform sisNormal;
    public Transform sisHappy;

    [Header("红子")]
    public Transform redNormal;
    public Transform redEat;

    [Header("黑子")]
    public Transform blackNormal;
    public Transform blackMethod;
    public Transform blackHold;

    [Header("弟弟")]
    public Transform bro;
    public Transform broMove;
    public Transform broScared;

    [Header("阴阳")]
    public Transform shadow1;
    public Transform shadow2;
    public Transform shadowani1;
    public Transform shadowani2;
    public Transform shadowafter1;
    public Transform shadowafter2;
    public Transform SunflowerFront;
    public Transform SunflowerBack;

    [Header("水")]
    public Transform water;
    public Transform bigWater;
    public Transform stop;
    public Transform start;
    /// <summary>
    /// Blocks OnOpenWater while set; the failure path leaves it set, so later calls return at once.
    /// </summary>
    private bool isuse;

    [Header("其他")]
    public Transform shovel;
    public Transform earthBag;
    public Transform openBag;
    public Transform Magatama;
    public Transform snCupWater;
    /// <summary>
    /// Set after the first OnGetSeed, so newItem with "itemMelonSeeds" runs only once.
    /// </summary>
    private bool isGet;

    #region 通用
    private GameObject tipsLayer;
    private GameObject itemMount;
    private Transform aniMask;

    private void Start()
    {
        tipsLayer = GameObject.Find("tipsLayer");
        GameObject layer = GameObject.Find("uiLayer");
        aniMask = layer.transform.Find("itemLayer/aniMask");
        itemMount = GameObject.Find("itemMount");
    }

    private void Update()
    {

    }
    #endregion

    #region e-锹
    public void OnExcavate()
    {
        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow,"OnExcavate");
        shovel.gameObject.SetActive(true);
        // SetLoops(3, Yoyo) goes out, back and out again over 1.5 seconds, so the shovel is at
        // (235, -140, 0) when the callback swaps earthBag for openBag and shows Magatama.
        shovel.transform.DOLocalMove(new Vector3(235,-140,0), 0.5f).SetLoops(3,LoopType.Yoyo).OnComplete(()=> 
        {
            shovel.gameObject.SetActive(false);
            earthBag.gameObject.SetActive(false);
            openBag.gameObject.SetActive(true);
            Magatama.gameObject.SetActive(true);
        });
    }
    #endregion
    #region e-拿瓜子
    public void OnGetSeed()
    {
        if (!isGet)
        {
            itemMount.transform.GetComponent<itemControl>().newItem("itemMelonSeeds", false);
            isGet = true;
        }
        
    }
    #endregion
    #region a-施法
    public void OnMethod()
    {
        StartCoroutine(method());
    }

    /// <summary>
    /// Lasts 1 second with aniMask shown; afterwards the shadow objects stay in their after state,
    /// and blackHold and SunflowerFront stay active.
    /// </summary>
    IEnumerator method()
    {
        soundManager.Instance.PlayAudioEffect("施法", 2);
        aniMask.gameObject.SetActive(true);
        blackNormal.gameObject.SetActive(false);
        blackMethod.gameObject.SetActive(true);
        shadow1.gameObject.SetActive(false);
        shadow2.gameObject.SetActive(false);
        shadowani1.gameObject.SetActive(true);
        shadowani2.gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        shadowani1.gameObject.SetActive(false);
        shadowani2.gameObject.SetActive(false);
        shadowafter1.gameObject.SetActive(true);
        shadowafter2.gameObject.SetActive(true);
        blackMethod.gameObject.SetActive(false);
        blackNormal.gameObject.SetActive(true);
        blackHold.gameObject.SetActive(true);
        SunflowerFront.gameObject.SetActive(true);
        SunflowerBack.gameObject.SetActive(false);
        aniMask.gameObject.SetActive(false);
    }

    #endregion
    #region e-开关(科学喷水)
    public void OnOpenWater()
    {
        if (isuse)
        {
            return;
        }
        isuse = true;
        // start stays inactive until OnC runs, so using the switch first takes this branch:
        // broMove slides to (-90, 20) over 1 second and the callback calls judge(0).
        if (!start.gameObject.activeSelf)
        {
            broMove.gameObject.SetActive(true);
            broMove.transform.DOLocalMove(new Vector2(-90,20), 1f).OnComplete(()=> 
            {
                choiceSelect2.achievementChange(33);
                aniMask.gameObject.SetActive(true);
                broMove.gameObject.SetActive(false);
                bigWater.gameObject.SetActive(true);
                soundManager.Instance.PlayAudioEffect("弟弟受伤", 2);
                broScared.gameObject.SetActive(true);
                aniMask.gameObject.SetActive(false);
                transform.GetComponent<endControl>().judge(0);
            });
            return;
        }
        else if (!water.gameObject.activeSelf)
        {
            water.gameObject.SetActive(true);
        }
        else
        {
            water.gameObject.SetActive(false);
        }
        isuse = false;
    }
    #endregion
    /// <summary>
    /// Swapping stop for start moves OnOpenWater from the failure branch to the toggle branch.
    /// </summary>
    public void OnC()
    {
        stop.gameObject.SetActive(false);
        start.gameObject.SetActive(true);
        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow, "OnC");
    }
    #region c-能力瓜子
    /// <summary>
    /// Shows sisHappy, snCupWater and bro, then calls judge(3).
    /// </summary>
    public void OnSendWater()
    {
        soundManager.Instance.PlayAudioEffect("0HaoChi", 1);
        sisNormal.gameObject.SetActive(false);
        sisHappy.gameObject.SetActive(true);
        snCupWater.gameObject.SetActive(true);
        bro.gameObject.SetActive(true);
        transform.GetComponent<endControl>().judge(3);
    }
    #endregion
}
