/*
 * Drives a scene of character and prop swaps: each public On method either acts at once or starts
 * a coroutine that toggles which pose Transform is active and runs DOTween moves, fades and sound
 * effects. Hit, BlackPaper, BroSuit and Success end by calling judge on the endControl on the same
 * GameObject. Start looks up shared scene objects by name and builds four endless sequences that
 * flip speech-bubble sprites every 0.2 seconds, and the bubble coroutines restart these sequences
 * on demand. The On methods rely on Start having already filled tipsLayer, aniMask, itemMount and
 * the sequences.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class plot14 : MonoBehaviour
{
    /// <summary>
    /// g1–g3 and l1–l3 are switched on only by BroSuit, in pairs staggered over 0.5 seconds.
    /// </summary>
    [Header("垃圾")]
    public Transform g1;
    public Transform g2;
    public Transform g3;
    public Transform l1;
    public Transform l2;
    public Transform l3;

    /// <summary>
    /// np2–np5 are hidden by SetPN, ap2–ap5 are shown by SetAPY and hp2–hp5 by SetHPY; BroSuit
    /// pairs SetPN with SetAPY, and Success pairs it with SetHPY.
    /// </summary>
    [Header("路人")]
    public Transform np2;
    public Transform np3;
    public Transform np4;
    public Transform np5;
    public Transform ap2;
    public Transform ap3;
    public Transform ap4;
    public Transform ap5;
    public Transform hp2;
    public Transform hp3;
    public Transform hp4;
    public Transform hp5;

    [Header("气泡")]
    public Sprite bubble1;
    public Sprite bubble2;
    public Sprite bubble3;
    public Sprite bubble4;
    public Sprite bubbleR1;
    public Sprite bubbleR2;
    public Sprite bubbleR3;
    public Transform sisBubble;
    public Transform sisBubbleR;
    public Transform imageCandy;
    /// <summary>
    /// Is true while Bubble1 runs, so OnBubble1 ignores further calls until that run finishes.
    /// </summary>
    public bool isSisBubble;
    public Sequence bubble1Sequence;
    public Sequence bubbleR1Sequence;
    public Transform otherBubble;
    public Transform otherBubbleR;
    public Transform imageWine;
    /// <summary>
    /// Same guard as isSisBubble, for OnBubble2 and Bubble2.
    /// </summary>
    public bool isOtherBubble;
    public Sequence bubble2Sequence;
    public Sequence bubbleR2Sequence;

    /// <summary>
    /// SetBroN clears only normalBro, awkwardBro and prayerBro; suitBro and defenseBro are switched
    /// only inside BroSuit.
    /// </summary>
    [Header("弟弟")]
    public Transform normalBro;
    public Transform awkwardBro;
    public Transform prayerBro;
    public Transform defenseBro;
    public Transform suitBro;

    [Header("黑子&姐姐&红子")]
    public Transform normalBlack;
    public Transform standBlack;
    public Transform angryBlack;
    public Transform shakingBlack;
    public Transform suitBlack;
    /// <summary>
    /// Whether comfortSis is active decides which branch BlackSuit takes.
    /// </summary>
    public Transform comfortSis;
    public Transform normalSis;
    public Transform ChewingWine;
    public Transform hand;
    public Transform Wine;
    public Transform coin;
    public Transform bg2;

    [Header("神龛")]
    public Transform godNormal;
    public Transform godHit;
    public Transform riceBowl;
    /// <summary>
    /// Filled in Start; aniMask is switched on at the start of the longer sequences and off again
    /// at their end.
    /// </summary>
    private GameObject tipsLayer;
    private GameObject itemMount;
    private Transform aniMask;

    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find returns only active objects, so tipsLayer, uiLayer and itemMount must be
        // active when Start runs.
        tipsLayer = GameObject.Find("tipsLayer");
        GameObject uiLayer = GameObject.Find("uiLayer");
        aniMask = uiLayer.transform.Find("itemLayer/aniMask");
        itemMount = GameObject.Find("itemMount");

        // Each appended tween moves imageCandy to local Z 0.05 over 0.2 seconds, and its
        // OnComplete swaps the bubble sprite. The sprite therefore changes every 0.2 seconds, so
        // one pass of these four steps takes 0.8 seconds and ends on bubble4.
        bubble1Sequence = DOTween.Sequence();
        bubble1Sequence.Append(imageCandy.transform.DOLocalMoveZ(0.05f, 0.2f).OnComplete(delegate () {
            sisBubble.GetComponent<Image>().sprite = bubble1;
        }));
        bubble1Sequence.Append(imageCandy.transform.DOLocalMoveZ(0.05f, 0.2f).OnComplete(delegate () {
            sisBubble.GetComponent<Image>().sprite = bubble2;
        }));
        bubble1Sequence.Append(imageCandy.transform.DOLocalMoveZ(0.05f, 0.2f).OnComplete(delegate () {
            sisBubble.GetComponent<Image>().sprite = bubble3;
        }));
        bubble1Sequence.Append(imageCandy.transform.DOLocalMoveZ(0.05f, 0.2f).OnComplete(delegate () {
            sisBubble.GetComponent<Image>().sprite = bubble4;
        }));
        // SetLoops(-1) repeats the sequence without end, and SetLink ties its lifetime to this
        // GameObject so it is killed when the object is destroyed.
        bubble1Sequence.SetLoops(-1).SetLink(gameObject);

        // Three frames here, so one pass takes 0.6 seconds: bubbleR1 at 0.2s, bubbleR2 at 0.4s,
        // bubbleR3 at 0.6s, then it loops.
        bubbleR1Sequence = DOTween.Sequence();
        bubbleR1Sequence.Append(imageCandy.transform.DOLocalMoveZ(0.05f, 0.2f).OnComplete(delegate () {
            sisBubbleR.GetComponent<Image>().sprite = bubbleR1;
        }));
        bubbleR1Sequence.Append(imageCandy.transform.DOLocalMoveZ(0.05f, 0.2f).OnComplete(delegate () {
            sisBubbleR.GetComponent<Image>().sprite = bubbleR2;
        }));
        bubbleR1Sequence.Append(imageCandy.transform.DOLocalMoveZ(0.05f, 0.2f).OnComplete(delegate () {
            sisBubbleR.GetComponent<Image>().sprite = bubbleR3;
        }));
        bubbleR1Sequence.SetLoops(-1).SetLink(gameObject);

        // Same pattern as the first two sequences, with the same sprites, but drives otherBubble
        // and otherBubbleR; the timing tweens still run on imageCandy, not imageWine.
        bubble2Sequence = DOTween.Sequence();
        bubble2Sequence.Append(imageCandy.transform.DOLocalMoveZ(0.05f, 0.2f).OnComplete(delegate () {
            otherBubble.GetComponent<Image>().sprite = bubble1;
        }));
        bubble2Sequence.Append(imageCandy.transform.DOLocalMoveZ(0.05f, 0.2f).OnComplete(delegate () {
            otherBubble.GetComponent<Image>().sprite = bubble2;
        }));
        bubble2Sequence.Append(imageCandy.transform.DOLocalMoveZ(0.05f, 0.2f).OnComplete(delegate () {
            otherBubble.GetComponent<Image>().sprite = bubble3;
        }));
        bubble2Sequence.Append(imageCandy.transform.DOLocalMoveZ(0.05f, 0.2f).OnComplete(delegate () {
            otherBubble.GetComponent<Image>().sprite = bubble4;
        }));
        bubble2Sequence.SetLoops(-1).SetLink(gameObject);

        bubbleR2Sequence = DOTween.Sequence();
        bubbleR2Sequence.Append(imageCandy.transform.DOLocalMoveZ(0.05f, 0.2f).OnComplete(delegate () {
            otherBubbleR.GetComponent<Image>().sprite = bubbleR1;
        }));
        bubbleR2Sequence.Append(imageCandy.transform.DOLocalMoveZ(0.05f, 0.2f).OnComplete(delegate () {
            otherBubbleR.GetComponent<Image>().sprite = bubbleR2;
        }));
        bubbleR2Sequence.Append(imageCandy.transform.DOLocalMoveZ(0.05f, 0.2f).OnComplete(delegate () {
            otherBubbleR.GetComponent<Image>().sprite = bubbleR3;
        }));
        bubbleR2Sequence.SetLoops(-1).SetLink(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnBubble1()
    {
        if (isSisBubble)
        {
            return;
        }
        StartCoroutine(Bubble1());
    }
    private IEnumerator Bubble1()
    {
        isSisBubble = true;
        // Restart rewinds the sequence so its first sprite change lands about 0.2 seconds later.
        // The bubble is shown then with bubble1 set explicitly and stays up for 0.8 seconds, one
        // full four-frame pass.
        bubble1Sequence.Restart();
        yield return new WaitForSeconds(0.2f);
        sisBubble.GetComponent<Image>().sprite = bubble1;
        sisBubble.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.8f);
        sisBubble.gameObject.SetActive(false);

        // In the reply phase imageCandy grows from zero to 0.3 scale over 0.3 seconds while
        // sisBubbleR cycles its three frames. Both are hidden after 2 seconds, so about 3 seconds
        // pass before isSisBubble clears.
        bubbleR1Sequence.Restart();
        sisBubbleR.GetComponent<Image>().sprite = bubbleR1;
        imageCandy.gameObject.SetActive(true);
        imageCandy.localScale = Vector3.zero;
        imageCandy.DOScale(new Vector3(0.3f, 0.3f, 0.3f), 0.3f);
        sisBubbleR.gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        sisBubbleR.gameObject.SetActive(false);
        imageCandy.gameObject.SetActive(false);
        isSisBubble = false;
    }

    public void OnBubble2()
    {
        if (isOtherBubble)
        {
            return;
        }
        StartCoroutine(Bubble2());
    }
    private IEnumerator Bubble2()
    {
        isOtherBubble = true;
        // Same timing as Bubble1, plus a sound effect at the start, and imageWine grows to full
        // scale 1 instead of 0.3.
        soundManager.Instance.PlayAudioEffect("集市人声", 1);
        bubble2Sequence.Restart();
        yield return new WaitForSeconds(0.2f);
        otherBubble.GetComponent<Image>().sprite = bubble1;
        otherBubble.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.8f);
        otherBubble.gameObject.SetActive(false);

        bubbleR2Sequence.Restart();
        otherBubbleR.GetComponent<Image>().sprite = bubbleR1;
        imageWine.gameObject.SetActive(true);
        imageWine.localScale = Vector3.zero;
        imageWine.DOScale(new Vector3(1f, 1f, 1f), 0.3f);
        otherBubbleR.gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        otherBubbleR.gameObject.SetActive(false);
        imageWine.gameObject.SetActive(false);
        isOtherBubble = false;
    }
    public void OnHit()
    {
        StartCoroutine(Hit());
    }
    private IEnumerator Hit()
    {
        // godNormal slides to local X -170 over 0.5 seconds and swaps the brother to awkwardBro on
        // arrival. godNormal and godHit then alternate four times in 0.2-second steps, ending with
        // godNormal shown, so judge(0) runs about 1.3 seconds after the call.
        choiceSelect2.achievementChange(26);
        aniMask.gameObject.SetActive(true);
        godNormal.gameObject.SetActive(true);
        godNormal.transform.DOLocalMoveX(-170f, 0.5f).OnComplete(delegate() {
            normalBro.gameObject.SetActive(false);
            awkwardBro.gameObject.SetActive(true);
        });
        yield return new WaitForSeconds(0.5f);
        godNormal.gameObject.SetActive(false);
        godHit.gameObject.SetActive(true);

        yield return new WaitForSeconds(0.2f);
        godNormal.gameObject.SetActive(true);
        godHit.gameObject.SetActive(false);

        yield return new WaitForSeconds(0.2f);
        godNormal.gameObject.SetActive(false);
        godHit.gameObject.SetActive(true);

        yield return new WaitForSeconds(0.2f);
        godNormal.gameObject.SetActive(true);
        godHit.gameObject.SetActive(false);

        yield return new WaitForSeconds(0.2f);
        aniMask.gameObject.SetActive(false);
        this.transform.GetComponent<endControl>().judge(0);
    }
    public void OnGetRice()
    {
        normalBro.gameObject.SetActive(false);
        prayerBro.gameObject.SetActive(true);
        riceBowl.gameObject.SetActive(false);
        // Unlike the other handlers, this one runs at once, with no coroutine, mask or judge call;
        // it hands the item to itemControl with both flags false.
        itemMount.transform.GetComponent<itemControl>().newItem("itemBowlRiceCook", false, false);
    }
    public void OnBlackPaper()
    {
        StartCoroutine(BlackPaper());
    }
    private IEnumerator BlackPaper()
    {
        // The rise to local Y 110 lasts 1.5 seconds, the same as the wait before the mask clears.
        // Its OnComplete clears every brother pose through SetBroN, shows awkwardBro, and replaces
        // standBlack with angryBlack.
        choiceSelect2.achievementChange(25);
        aniMask.gameObject.SetActive(true);
        normalBlack.gameObject.SetActive(false);
        standBlack.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        soundManager.Instance.PlayAudioEffect("黑子疑惑", 2);
        standBlack.DOLocalMoveY(110f, 1.5f).OnComplete(delegate() {
            SetBroN();
            standBlack.gameObject.SetActive(false);
            awkwardBro.gameObject.SetActive(true);
            angryBlack.gameObject.SetActive(true);
        });
        yield return new WaitForSeconds(1.5f);
        aniMask.gameObject.SetActive(false);
        this.transform.GetComponent<endControl>().judge(0);
    }

    public void OnBlackSuit()
    {
        StartCoroutine(BlackSuit());
    }
    private IEnumerator BlackSuit()
    {
        if (!comfortSis.gameObject.activeSelf)
        {
            // Without comfortSis, normalBlack is swapped for shakingBlack for 2 seconds, and
            // itemSuit is given to itemControl with the first flag true, unlike OnGetRice.
            normalBlack.gameObject.SetActive(false);
            shakingBlack.gameObject.SetActive(true);
            itemMount.transform.GetComponent<itemControl>().newItem("itemSuit", true, false);
            yield return new WaitForSeconds(2f);
            normalBlack.gameObject.SetActive(true);
            shakingBlack.gameObject.SetActive(false);
        }
        else
        {
            // This branch has no yield, so it finishes within the call and aniMask is set and
            // cleared in the same step. It advances the SliderControl on the sibling Scroll View
            // by one and swaps comfortSis for normalSis and normalBlack for suitBlack.
            aniMask.gameObject.SetActive(true);
            this.transform.parent.Find("Scroll View").transform.GetComponent<SliderControl>().MoveOne();
            comfortSis.gameObject.SetActive(false);
            normalBlack.gameObject.SetActive(false);
            suitBlack.gameObject.SetActive(true);
            normalSis.gameObject.SetActive(true);
            aniMask.gameObject.SetActive(false);
        }
        
    }
    public void OnSuccess()
    {
        StartCoroutine(Success());
    }
    private IEnumerator Success()
    {
        // bg2 is activated before DOFade raises its alpha to 1 over 0.5 seconds.
        bg2.gameObject.SetActive(true);
        bg2.transform.GetComponent<Image>().DOFade(1, 0.5f);
        yield return new WaitForSeconds(0.5f);
        ChewingWine.gameObject.SetActive(true);
        hand.gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        // The hand slides to local (100, -100) over 1 second, and the 1.5-second wait lets it
        // finish before Wine replaces ChewingWine.
        hand.transform.DOLocalMove(new Vector2(100f, -100f), 1f).OnComplete(delegate () {
        });
        yield return new WaitForSeconds(1.5f);
        ChewingWine.gameObject.SetActive(false);
        Wine.gameObject.SetActive(true);
        soundManager.Instance.PlayAudioEffect("鼓掌欢呼", 1);
        SetPN();
        SetHPY();
        // levelAddTips is passed the current level and the string OnBlackSuit.
        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow, "OnBlackSuit");
        // bg2 fades back to alpha 0 but stays active, and judge(3) is called at once without
        // waiting for the fade, unlike the judge(0) calls elsewhere.
        bg2.transform.GetComponent<Image>().DOFade(0, 0.5f);
        this.transform.GetComponent<endControl>().judge(3);
    }
    //弟弟穿新衣
    public void OnBroSuit()
    {
        StartCoroutine(BroSuit());
    }
    private IEnumerator BroSuit()
    {
        // SetBroN leaves suitBro as the only brother shown, SetPN with SetAPY swaps the np figures
        // for the ap ones, and the sibling Scroll View advances by one.
        choiceSelect2.achievementChange(38);
        aniMask.gameObject.SetActive(true);
        SetBroN();
        SetPN();
        SetAPY();
        suitBro.gameObject.SetActive(true);
        this.transform.parent.Find("Scroll View").transform.GetComponent<SliderControl>().MoveOne();
        yield return new WaitForSeconds(1f);
        soundManager.Instance.PlayAudioEffect("喝倒彩", 1);
        // At 1.0, 1.3 and 1.5 seconds the pairs l1/g1, l2/g2 and l3/g3 appear, and suitBro gives
        // way to defenseBro with the first pair; the mask clears and judge(0) follows the third.
        l1.gameObject.SetActive(true);
        g1.gameObject.SetActive(true);
        suitBro.gameObject.SetActive(false);
        defenseBro.gameObject.SetActive(true);

        yield return new WaitForSeconds(0.3f);
        l2.gameObject.SetActive(true);
        g2.gameObject.SetActive(true);

        yield return new WaitForSeconds(0.2f);
        soundManager.Instance.PlayAudioEffect("弟弟受伤", 1);
        l3.gameObject.SetActive(true);
        g3.gameObject.SetActive(true);
        aniMask.gameObject.SetActive(false);
        this.transform.GetComponent<endControl>().judge(0);
    }

    /// <summary>
    /// Leaves suitBro and defenseBro untouched; callers activate the next pose themselves after
    /// calling this.
    /// </summary>
    public void SetBroN()
    {
        normalBro.gameObject.SetActive(false);
        awkwardBro.gameObject.SetActive(false);
        prayerBro.gameObject.SetActive(false);
    }
    /// <summary>
    /// Hides np2–np5; it shows no replacement, so callers follow it with SetAPY or SetHPY.
    /// </summary>
    public void SetPN()
    {
        np2.gameObject.SetActive(false);
        np3.gameObject.SetActive(false);
        np4.gameObject.SetActive(false);
        np5.gameObject.SetActive(false);
    }
    public void SetAPY()
    {
        ap2.gameObject.SetActive(true);
        ap3.gameObject.SetActive(true);
        ap4.gameObject.SetActive(true);
        ap5.gameObject.SetActive(true);
    }
    public void SetHPY()
    {
        hp2.gameObject.SetActive(true);
        hp3.gameObject.SetActive(true);
        hp4.gameObject.SetActive(true);
        hp5.gameObject.SetActive(true);
    }
}
