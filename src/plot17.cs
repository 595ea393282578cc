/*
 * Drives one scene's reactions to item use by switching which child objects are active, with
 * coroutines and DOTween tweens setting the timing. A shared canDo flag lets only one chicken
 * action run at a time; while it is cleared, the guarded handlers call itemControl.newItem with
 * "itemExcalibur" and stop. State carries over between handlers: CEat leaves fat showing instead
 * of cnormal, which steers OnBroAttack to the fat attack, and endAni checks the eye objects that
 * OnPlaySwitch turns on. The failure paths end by calling endControl.judge with 0, and endAni
 * passes it the score it was given.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class plot17 : MonoBehaviour
{
    [Header("西瓜")]
    public Transform snSword;
    public Transform w1;
    public Transform w2;
    public Transform snw;
    public Transform afterwm;
    public Transform snSword2;
    public Transform w12;
    public Transform w22;
    public Transform snw2;
    public Transform snw2Mask;
    public Transform iceboxD;

    [Header("小黄鸡")]
    private Animation jumpAnim;
    private Animation wushuSAnim;
    private Animation wushuWAnim;
    /// <summary>
    /// Counts completed AttackC runs and is not reset in this class, so the second completed attack
    /// takes the ending branch.
    /// </summary>
    private int attackChickenNum;
    public Transform cchange;
    public Transform cnormal;
    public Transform eat;
    public Transform fat;
    public Transform jump;
    public Transform wushuW;
    public Transform wushuS;
    public Transform fatJump;
    public Transform big;
    public Transform big2;
    public Transform cry;
    public Transform ceye;
    public Transform ceyen;
    /// <summary>
    /// Built in Start as an endless loop that swaps which of cchange's first two children is shown
    /// every 0.1 seconds.
    /// </summary>
    public Sequence chickenSequence;


    [Header("弟弟")]
    public Transform bronormal;
    public Transform browait;
    public Transform broattack;
    public Transform broorz;
    public Transform brosweat;
    public Transform broplay;
    public Transform broshock;

    [Header("姐姐")]
    public Transform sisnormal;
    public Transform sisplay;
    public Transform siseye;
    public Transform sisquestion;
    public Transform sisok;
    public Transform sisno;

    [Header("红子")]
    public Transform rednormal;
    public Transform redplay;
    public Transform redeye;
    public Transform redquestion;
    public Transform redok;
    public Transform redno;


    [Header("switch")]
    public Transform afterswitch;
    public Transform switchtable;


    [Header("其他")]
    public Transform eyes;


    [Header("结束")]
    public Transform broMount;
    public Transform handfood;
    public GameObject endRed;
    public GameObject endSis;
    /// <summary>
    /// An item's index in this list picks the matching child of handfood, endRed and endSis in
    /// endAni, so those three child lists must follow the same order; a name that is missing gives
    /// IndexOf -1, and GetChild then throws.
    /// </summary>
    public List<string> itemNameList;
    /// <summary>
    /// Local position that broMount tweens to before the red ending reacts; sisosion does the same
    /// job for the sister branch.
    /// </summary>
    public Vector3 redPosion;
    public Vector3 sisosion;
    

    /// <summary>
    /// Cleared while a guarded coroutine runs and set again at its end. AttackC's ending branch
    /// exits with it still false, so every guarded action after that only calls newItem and
    /// returns.
    /// </summary>
    private bool canDo = true;

    #region 通用
    private GameObject tipsLayer;
    private GameObject itemMount;
    private Transform aniMask;

    private void Start()
    {
        // These scene lookups run once; if uiLayer is not found, the next line throws on the null
        // result.
        tipsLayer = GameObject.Find("tipsLayer");
        GameObject layer = GameObject.Find("uiLayer");
        aniMask = layer.transform.Find("itemLayer/aniMask");
        itemMount = GameObject.Find("itemMount");
        // The Animation components are cached so each action can rewind and replay its clip
        // without another lookup.
        jumpAnim = jump.GetComponent<Animation>();
        wushuSAnim = wushuS.GetComponent<Animation>();
        wushuWAnim = wushuW.GetComponent<Animation>();

        chickenSequence = DOTween.Sequence();
        // Both steps aim at the same local z, so they act mainly as 0.1-second steps whose
        // callbacks alternate the visible child: child 0 after the first step, child 1 after the
        // second.
        chickenSequence.Append(cchange.transform.DOLocalMoveZ(0.05f, 0.1f).OnComplete(() =>
        {
            cchange.GetChild(0).gameObject.SetActive(true);
            cchange.GetChild(1).gameObject.SetActive(false);
        }));
        chickenSequence.Append(cchange.transform.DOLocalMoveZ(0.05f, 0.1f).OnComplete(() =>
        {
            cchange.GetChild(1).gameObject.SetActive(true);
            cchange.GetChild(0).gameObject.SetActive(false);
        }));
        // SetLoops(-1) repeats the sequence forever, and SetLink ties its lifetime to this
        // GameObject so it is killed along with it.
        chickenSequence.SetLoops(-1).SetLink(gameObject);

    }

    private void Update()
    {

    }
    #endregion

    #region d-控Cc，攻击
    public void OnAttackC()
    {
        StartCoroutine(AttackC());
    }

    IEnumerator AttackC()
    {
        // A use that arrives while another action is running is refused: newItem is called with
        // "itemExcalibur" and nothing else happens.
        if (!canDo)
        {
            itemMount.transform.GetComponent<itemControl>().newItem("itemExcalibur", true);
            yield break;
        }
        canDo = false;
        bronormal.gameObject.SetActive(false);
        browait.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        cnormal.gameObject.SetActive(false);
        jump.gameObject.SetActive(true);
        // Stopping the clip and setting its time to 0 makes it start from the first frame even if
        // it has played before.
        jumpAnim.Stop();
        jumpAnim["chickenJump"].time = 0;
        jumpAnim.Play("chickenJump");
        // The waits add up to 2.94 seconds (0.5 + 1.42 + 0.22 + 0.8); the attack pose starts 1.92
        // seconds in and shows for 0.22 seconds.
        yield return new WaitForSeconds(1.42f);
        browait.gameObject.SetActive(false);
        broattack.gameObject.SetActive(true);
        soundManager.Instance.PlayAudioEffect("拔剑挥舞", 2);
        yield return new WaitForSeconds(0.22f);
        broattack.gameObject.SetActive(false);
        browait.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.8f);
        jump.gameObject.SetActive(false);
        cnormal.gameObject.SetActive(true);
        attackChickenNum++;
        // The first completed attack leaves the count at 1 and falls through to the reset below;
        // the second makes it 2, swaps big for big2 after 1.5 seconds and calls judge(0).
        if (attackChickenNum >= 2)
        {
            soundManager.Instance.PlayAudioEffect("弟弟受伤", 2);
            choiceSelect2.achievementChange(32);
            cnormal.gameObject.SetActive(false);
            browait.gameObject.SetActive(false);
            brosweat.gameObject.SetActive(true);
            big.gameObject.SetActive(true);
            yield return new WaitForSeconds(1.5f);
            big.gameObject.SetActive(false);
            big2.gameObject.SetActive(true);
            // The yield break skips the reset below, so canDo stays false from here on.
            transform.GetComponent<endControl>().judge(0);
            yield break;
        }
        browait.gameObject.SetActive(false);
        bronormal.gameObject.SetActive(true);
        // On the normal path newItem gets "itemExcalibur" again and canDo is restored.
        itemMount.transform.GetComponent<itemControl>().newItem("itemExcalibur", true);
        canDo = true;
        
    }
    #endregion
    #region 会魔法的胖mm
    public void OnAttackFatC()
    {
        StartCoroutine(AttackFatC());
    }

    /// <summary>
    /// OnBroAttack runs this when cnormal is hidden, as it is after CEat leaves fat showing.
    /// </summary>
    IEnumerator AttackFatC()
    {
        if (!canDo)
        {
            itemMount.transform.GetComponent<itemControl>().newItem("itemExcalibur", true);
            yield break;
        }
        canDo = false;
        bronormal.gameObject.SetActive(false);
        browait.gameObject.SetActive(true);
        fat.gameObject.SetActive(false);
        fatJump.gameObject.SetActive(true);
        // The two waits give 1.2 seconds of fatJump before the swing.
        yield return new WaitForSeconds(1f);
        yield return new WaitForSeconds(0.2f);
        browait.gameObject.SetActive(false);
        soundManager.Instance.PlayAudioEffect("拔剑挥舞", 2);
        broattack.gameObject.SetActive(true);
        fatJump.gameObject.SetActive(false);
        cry.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        // The rotation and jump tweens are started but not awaited, so canDo is restored while cry
        // is still moving; the jump is one 100-unit arc that ends at local (220, -300, 0) after
        // 0.5 seconds.
        cry.DOLocalRotate(new Vector3(0, 0, -90), 0.5f, RotateMode.Fast);
        cry.DOLocalJump(new Vector3(220, -300, 0), 100, 1, 0.5f);
        broattack.gameObject.SetActive(false);
        bronormal.gameObject.SetActive(true);
        canDo = true;
        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow,"OnAttackFatC");
    }
    #endregion
    #region e食切换
    public void OnCEat()
    {
        StartCoroutine(CEat());
    }

    /// <summary>
    /// Runs for 5 seconds in all (1 eating, 2 normal, 2 changing) and ends with fat active and
    /// cnormal hidden, which later makes OnBroAttack pick AttackFatC.
    /// </summary>
    IEnumerator CEat()
    {
        if (!canDo)
        {
            itemMount.transform.GetComponent<itemControl>().newItem("itemExcalibur", true);
            yield break;
        }
        canDo = false;
        cnormal.gameObject.SetActive(false);
        eat.gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        eat.gameObject.SetActive(false);
        cnormal.gameObject.SetActive(true);
        // Two 1-second waits keep cnormal showing for 2 seconds before the change starts.
        yield return new WaitForSeconds(1f);
        yield return new WaitForSeconds(1f);
        cnormal.gameObject.SetActive(false);
        cchange.gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        cchange.gameObject.SetActive(false);
        fat.gameObject.SetActive(true);
        canDo = true;
    }
    #endregion
    #region a-王语嫣W
    public void OnWushuS()
    {
        StartCoroutine(WushuS());
        
    }

    IEnumerator WushuS()
    {
        if (!canDo)
        {
            itemMount.transform.GetComponent<itemControl>().newItem("itemExcalibur", true);
            yield break;
        }
        canDo = false;
        // ceye is swapped for ceyen here and this coroutine does not swap it back.
        ceye.gameObject.SetActive(false);
        ceyen.gameObject.SetActive(true);
        cnormal.gameObject.SetActive(false);
        wushuS.gameObject.SetActive(true);
        wushuSAnim.Stop();
        wushuSAnim["chickenWushu"].time = 0;
        wushuSAnim.Play("chickenWushu");
        // The 1.48-second wait decides how long wushuS stays visible; if the clip length changes,
        // this wait has to change with it.
        yield return new WaitForSeconds(1.48f);
        wushuS.gameObject.SetActive(false);
        afterswitch.gameObject.SetActive(true);
        cnormal.gameObject.SetActive(true);
        canDo = true;
        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow,"OnWushuS");
    }
    #endregion
    #region a-王语嫣S
    public void OnWushuW()
    {
        StartCoroutine(WushuW());
    }

    /// <summary>
    /// Same shape as WushuS but ends in failure: broorz replaces bronormal, canDo is restored, and
    /// then judge(0) is called.
    /// </summary>
    IEnumerator WushuW()
    {
        if (!canDo)
        {
            itemMount.transform.GetComponent<itemControl>().newItem("itemExcalibur", true);
            yield break;
        }
        canDo = false;
        ceye.gameObject.SetActive(false);
        ceyen.gameObject.SetActive(true);
        cnormal.gameObject.SetActive(false);
        wushuW.gameObject.SetActive(true);
        wushuWAnim.Stop();
        wushuWAnim["chickenWushu"].time = 0;
        wushuWAnim.Play("chickenWushu");
        yield return new WaitForSeconds(1.48f);
        broorz.gameObject.SetActive(true);
        bronormal.gameObject.SetActive(false);
        wushuW.gameObject.SetActive(false);
        afterwm.gameObject.SetActive(true);
        cnormal.gameObject.SetActive(true);
        canDo = true;
        transform.GetComponent<endControl>().judge(0);
    }
    #endregion
    #region 气人，a-弟弟拿挥舞q
    public void OnBroPlay()
    {
        StartCoroutine(BroPlay());
    }

    /// <summary>
    /// Has no canDo check, so it can start while another action is running.
    /// </summary>
    IEnumerator BroPlay()
    {
        choiceSelect2.achievementChange(31);
        aniMask.gameObject.SetActive(true);
        bronormal.gameObject.SetActive(false);
        broplay.gameObject.SetActive(true);
        // Sets a static flag on CameraFilterPack_Color_RGB, and this class never clears it.
        CameraFilterPack_Color_RGB.cameraColor = true;
        yield return new WaitForSeconds(2f);
        soundManager.Instance.PlayAudioEffect("L6,8,10,DDShiBai", 2);
        // judge(0) runs in the same frame in which broshock appears and aniMask is hidden.
        transform.GetComponent<endControl>().judge(0);
        broshock.gameObject.SetActive(true);
        aniMask.gameObject.SetActive(false);
    }
    #endregion
    #region d，弟弟把挥舞q由三级袋子转出来/也可以接受挥舞q
    /// <summary>
    /// Checks canDo itself, so a refused use calls newItem without starting either coroutine.
    /// </summary>
    public void OnBroAttack()
    {
        if (!canDo)
        {
            itemMount.transform.GetComponent<itemControl>().newItem("itemExcalibur", true);
            return;
        }
        // The choice rests only on whether cnormal is active: if it is, AttackC runs; if it is not
        // (for example after CEat), the fat attack runs.
        if (cnormal.gameObject.activeSelf)
        {
            OnAttackC();
        }
        else
        {
            OnAttackFatC();
        }
    }
    #endregion
    #region a-弟弟拿挥舞姐姐
    /// <summary>
    /// Swaps sisplay back to sisnormal and calls newItem with "itemSwitch"; OnRedGet below does the
    /// same for the red pair.
    /// </summary>
    public void OnSisGet()
    {
        sisplay.gameObject.SetActive(false);
        sisnormal.gameObject.SetActive(true);
        itemMount.transform.GetComponent<itemControl>().newItem("itemSwitch", true);
    }
    #endregion
    #region a-弟弟拿挥舞q（第一次）
    public void OnRedGet()
    {
        redplay.gameObject.SetActive(false);
        rednormal.gameObject.SetActive(true);
        itemMount.transform.GetComponent<itemControl>().newItem("itemSwitch", true);
    }
    #endregion
    #region a-play切换
    /// <summary>
    /// Hides both characters' normal and play poses and shows their eye objects plus the shared
    /// eyes; endAni later uses siseye and redeye to decide whether the other character needs
    /// restoring.
    /// </summary>
    public void OnPlaySwitch()
    {
        redplay.gameObject.SetActive(false);
        rednormal.gameObject.SetActive(false);
        sisplay.gameObject.SetActive(false);
        sisnormal.gameObject.SetActive(false);
        siseye.gameObject.SetActive(true);
        redeye.gameObject.SetActive(true);
        eyes.gameObject.SetActive(true);
        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow,"OnPlaySwitch");
    }
    #endregion
    #region e-弟弟切瓜
    public void OnCutWatermelan()
    {
        StartCoroutine(CutWm());
    }

    /// <summary>
    /// Has no guard: it shows snSword for 0.6 seconds, replaces snw with w1 and w2, and then calls
    /// newItem with "itemExcalibur".
    /// </summary>
    IEnumerator CutWm()
    {
        soundManager.Instance.PlayAudioEffect("拔剑挥舞", 1);
        snSword.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.6f);
        snSword.gameObject.SetActive(false);
        snw.gameObject.SetActive(false);
        w1.gameObject.SetActive(true);
        w2.gameObject.SetActive(true);
        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow,"CutWm");
        itemMount.transform.GetComponent<itemControl>().newItem("itemExcalibur", true);
    }
    #endregion
    #region d-弟弟切瓜2
    public void OnCutWatermelan2()
    {
        StartCoroutine(CutWm2());
    }

    IEnumerator CutWm2()
    {
        // While iceboxD is active nothing is cut; only newItem is called with "itemExcalibur".
        if (iceboxD.gameObject.activeSelf)
        {
            itemMount.transform.GetComponent<itemControl>().newItem("itemExcalibur", true);
            yield break;
        }
        soundManager.Instance.PlayAudioEffect("拔剑挥舞", 1);
        // snw2Mask is shown only for the 0.6 seconds the sword is up.
        snw2Mask.gameObject.SetActive(true);
        snSword2.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.6f);
        snSword2.gameObject.SetActive(false);
        snw2Mask.gameObject.SetActive(false);
        snw2.gameObject.SetActive(false);
        w12.gameObject.SetActive(true);
        w22.gameObject.SetActive(true);
        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow,"CutWm2");
        itemMount.transform.GetComponent<itemControl>().newItem("itemExcalibur", true);
    }
    #endregion

    #region 红子和姐姐结束
    /// <summary>
    /// name picks the red or the sister branch, and the item shown is found by itemName's index in
    /// itemNameList. score picks the reaction: 3 shows the ok object, 2 shows the no object, and
    /// any other value shows the question object; judge then receives the same score.
    /// </summary>
    public void endAni(int score,string name,string itemName)
    {
        aniMask.gameObject.SetActive(true);
        if (name == "redMount")
        {
            // The item appears in handfood while broMount travels for 1.5 seconds; the callback
            // hides it and shows the child with the same index under endRed.
            handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
            broMount.DOLocalMove(redPosion, 1.5f).OnComplete(()=> 
        {
            handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(false);
            endRed.transform.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
            rednormal.gameObject.SetActive(false);
            redplay.gameObject.SetActive(false);
            redeye.gameObject.SetActive(false);
            // If OnPlaySwitch put the sister in her eye state, she goes back to sisnormal and the
            // shared eyes are hidden. For example, after OnPlaySwitch, endAni(3, "redMount", name)
            // hides redeye, brings back sisnormal, shows redok and calls judge(3).
            if (siseye.gameObject.activeSelf)
            {
                siseye.gameObject.SetActive(false);
                eyes.gameObject.SetActive(false);
                sisnormal.gameObject.SetActive(true);
            }
            // The 1-second return move to (0, -200, 0) is not awaited, so judge and hiding aniMask
            // happen at once.
            broMount.DOLocalMove(new Vector3(0, -200, 0), 1f);
            if (score == 3)
            {
                soundManager.Instance.PlayAudioEffect("小红好吃", 1);
                redok.gameObject.SetActive(true);
            }
            else if (score == 2)
            {
                soundManager.Instance.PlayAudioEffect("小红叹气", 1);
                redno.gameObject.SetActive(true);
            }
            else
            {
                soundManager.Instance.PlayAudioEffect("红子疑惑", 1);
                redquestion.gameObject.SetActive(true);
            }
            transform.GetComponent<endControl>().judge(score);
            aniMask.gameObject.SetActive(false);
        });
        }
        else if (name == "sisMount")
        {
            handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
            // Mirrors the red branch using sisosion, endSis and the sister objects; the red
            // character is restored if redeye is active.
            broMount.DOLocalMove(sisosion, 1.5f).OnComplete(()=> 
        {
            handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(false);
            endSis.transform.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
            sisnormal.gameObject.SetActive(false);
            sisplay.gameObject.SetActive(false);
            siseye.gameObject.SetActive(false);
            if (redeye.gameObject.activeSelf)
            {
                redeye.gameObject.SetActive(false);
                eyes.gameObject.SetActive(false);
                rednormal.gameObject.SetActive(true);
            }
            broMount.DOLocalMove(new Vector3(0, -200, 0), 1f);
            if (score == 3)
            {
                soundManager.Instance.PlayAudioEffect("0HaoChi", 1);
                sisok.gameObject.SetActive(true);
            }
            else if (score == 2)
            {
                soundManager.Instance.PlayAudioEffect("0BuHaoChi", 1);
                sisno.gameObject.SetActive(true);
            }
            else
            {
                soundManager.Instance.PlayAudioEffect("姐姐疑惑", 1);
                sisquestion.gameObject.SetActive(true);
            }
            transform.GetComponent<endControl>().judge(score);
            aniMask.gameObject.SetActive(false);
        });
        }

    }
    #endregion
}
