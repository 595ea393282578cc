/*
 * Runs one scripted scene: its public On... handlers and endAni start short coroutines that swap
 * character poses with SetActive, play sounds, hand items out through itemControl on itemMount,
 * log tips through tipsControl and end the level through endControl.judge. Start must run before
 * any handler, because it looks up tipsLayer, aniMask and itemMount by name and builds the looping
 * DOTween sequences the handlers restart. Most coroutines turn aniMask on for the length of their
 * animation and off again at the end. State that carries over between calls is kept in faucetOn,
 * isSisBubble, cameraNum and inNow.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class plot16 : MonoBehaviour
{
    [Header("笑")]
    public Transform redhead1;
    public Transform redhead2;
    public Transform blackhead1;
    public Transform blackhead2;

    [Header("弟弟")]
    public Transform bbro;
    public Transform sbroNormal;
    public Transform sbroCry;
    public Transform bro1;
    public Transform bro2;
    public Transform head;

    [Header("三")]
    public Transform redNormal;
    public Transform redHappy;
    public Transform redDrink;
    public Transform redNo;
    public Transform blackNormal;
    public Transform blackHappy;
    public Transform blackNo;
    public Transform sisNormal;
    public Transform sisOk;
    public Transform sisAngry;
    public Transform sisAwake;

    [Header("井")]
    public Transform bucketCola;
    public Transform bucketWater;
    public Transform bucket;

    [Header("水龙头")]
    public Transform snFaucetWater;
    /// <summary>
    /// Built in Start and looped forever; every cycle reads faucetOn to decide whether the water
    /// stream is shown.
    /// </summary>
    public Sequence waterSequence;
    /// <summary>
    /// Flipped by OnFaucetOn. The water sequence reads it only when a cycle ends, so a change shows
    /// up to 1 s later.
    /// </summary>
    bool faucetOn;    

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
    public Transform sleepBubble;
    /// <summary>
    /// Set for the whole of Bubble1 (0.2 + 0.8 + 2 = 3 s), so OnBubble1 calls made while it runs
    /// are ignored.
    /// </summary>
    public bool isSisBubble;
    public Sequence bubble1Sequence;
    public Sequence bubbleR1Sequence;
    public Sequence sleepSequence;
    [Header("结束")]
    public Transform broMount;
    public Transform handfood;
    public GameObject endSis;
    /// <summary>
    /// The position of an item name in this list picks the child with the same index under handfood
    /// and under endSis, so the list order must match the child order. The name must be in the
    /// list: IndexOf gives -1 otherwise, and GetChild does not accept -1.
    /// </summary>
    public List<string> itemNameList;
    public Vector3 sisposition;

    [Header("其他")]
    public Transform camera;
    public Transform anip1;
    public Transform anip2;
    public Transform tp;
    public Transform endpic1;
    public Transform endpic2;
    /// <summary>
    /// Counts photos already taken in CameraSis. At 0 the photo gives items; any later photo leads
    /// to the ending.
    /// </summary>
    int cameraNum;

    /// <summary>
    /// Starts true, so the first Crossing shows room3 and the second hides it again.
    /// </summary>
    bool inNow = true;
    public Transform room3;
    public Transform roomMask;

    GameObject tipsLayer;
    GameObject itemMount;
    Transform aniMask;
    void Start()
    {
        // GameObject.Find only returns active objects, so these must be active when Start runs.
        // uiLayer is used without a null check.
        tipsLayer = GameObject.Find("tipsLayer");
        GameObject uiLayer = GameObject.Find("uiLayer");
        aniMask = uiLayer.transform.Find("itemLayer/aniMask");
        itemMount = GameObject.Find("itemMount");

        // Moves the stream to local Y -45 over 1 s. On completion it snaps back to (16.5, 40) and
        // applies faucetOn, then repeats endlessly (-1 loops). SetLink kills the tween together
        // with this GameObject.
        waterSequence = DOTween.Sequence();
        waterSequence.Append(snFaucetWater.DOLocalMoveY(-45, 1f).OnComplete(() => {            
            snFaucetWater.transform.localPosition = new Vector2(16.5f, 40);
            if (!faucetOn) { snFaucetWater.gameObject.SetActive(false); }
            else { snFaucetWater.gameObject.SetActive(true); }
            }));
        waterSequence.SetLoops(-1).SetLink(gameObject);

        // Each step tweens imageCandy's local Z to the same 0.05, so after the first step it acts
        // only as a 0.2 s timer whose OnComplete swaps the bubble sprite. Four steps give a 0.8 s
        // cycle through bubble1 to bubble4.
        bubble1Sequence = DOTween.Sequence();
        bubble1Sequence.Append(imageCandy.transform.DOLocalMoveZ(0.05f, 0.2f).OnComplete(() => {
            sisBubble.GetComponent<Image>().sprite = bubble1;
        }));
        bubble1Sequence.Append(imageCandy.transform.DOLocalMoveZ(0.05f, 0.2f).OnComplete(() => {
            sisBubble.GetComponent<Image>().sprite = bubble2;
        }));
        bubble1Sequence.Append(imageCandy.transform.DOLocalMoveZ(0.05f, 0.2f).OnComplete(() => {
            sisBubble.GetComponent<Image>().sprite = bubble3;
        }));
        bubble1Sequence.Append(imageCandy.transform.DOLocalMoveZ(0.05f, 0.2f).OnComplete(() => {
            sisBubble.GetComponent<Image>().sprite = bubble4;
        }));
        bubble1Sequence.SetLoops(-1).SetLink(gameObject);
        // Same timer trick with three steps: a 0.6 s cycle through bubbleR1 to bubbleR3 on
        // sisBubbleR.
        bubbleR1Sequence = DOTween.Sequence();
        bubbleR1Sequence.Append(imageCandy.transform.DOLocalMoveZ(0.05f, 0.2f).OnComplete(() => {
            sisBubbleR.GetComponent<Image>().sprite = bubbleR1;
        }));
        bubbleR1Sequence.Append(imageCandy.transform.DOLocalMoveZ(0.05f, 0.2f).OnComplete(() => {
            sisBubbleR.GetComponent<Image>().sprite = bubbleR2;
        }));
        bubbleR1Sequence.Append(imageCandy.transform.DOLocalMoveZ(0.05f, 0.2f).OnComplete(() => {
            sisBubbleR.GetComponent<Image>().sprite = bubbleR3;
        }));
        bubbleR1Sequence.SetLoops(-1).SetLink(gameObject);

        sleepSequence = DOTween.Sequence();
        // Grows sleepBubble to full scale over 1.2 s, then drops it back to zero, so each loop it
        // grows again from nothing.
        sleepSequence.Append(sleepBubble.transform.DOScale(Vector3.one, 1.2f).OnComplete(() =>
        {
            sleepBubble.transform.localScale = Vector3.zero;
        }));
        sleepSequence.SetLoops(-1).SetLink(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnBubble1()
    {
        if (isSisBubble) return;
        StartCoroutine(Bubble1());
    }

    IEnumerator Bubble1()
    {
        isSisBubble = true;
        // Restart puts the sprite cycle back at its first step, so it lines up with the moment the
        // bubble appears.
        bubble1Sequence.Restart();
        yield return new WaitForSeconds(0.2f);
        sisBubble.gameObject.SetActive(true);
        // Set here because the sequence's first sprite change only fires after 0.2 s.
        sisBubble.GetComponent<Image>().sprite = bubble1;
        yield return new WaitForSeconds(0.8f);
        sisBubble.gameObject.SetActive(false);
        bubbleR1Sequence.Restart();
        sisBubbleR.GetComponent<Image>().sprite = bubbleR1;
        imageCandy.gameObject.SetActive(true);
        // Starting from zero scale and tweening to 0.3 over 0.3 s makes the candy pop in.
        imageCandy.localScale = Vector3.zero;
        imageCandy.DOScale(new Vector3(0.3f, 0.3f, 0.3f), 0.3f);
        sisBubbleR.gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        sisBubbleR.gameObject.SetActive(false);
        imageCandy.gameObject.SetActive(false);
        isSisBubble = false;
    }

    /// <summary>
    /// Only toggles the flag. The visible stream follows at the end of the current water cycle.
    /// </summary>
    public void OnFaucetOn()
    {
        if (!faucetOn)
        {
            faucetOn = true;
        }
        else
        {
            faucetOn = false;
        }
    }

    public void OnWellWater()
    {
        // A bucket already filled with water or cola makes this a repeatable source of itemPot.
        // Otherwise the first use swaps the empty bucket for the water bucket and gives nothing.
        if (bucketCola.gameObject.activeSelf || bucketWater.gameObject.activeSelf)
        {
            itemMount.transform.GetComponent<itemControl>().newItem("itemPot", true);
        }
        else
        {
            bucketWater.gameObject.SetActive(true);
            bucket.gameObject.SetActive(false);
        }

    }

    public void OnWellCola()
    {
        // Same rule as OnWellWater. The item is itemCola, and the tip is logged only on the fill
        // that swaps in the cola bucket.
        if (bucketCola.gameObject.activeSelf || bucketWater.gameObject.activeSelf)
        {
            itemMount.transform.GetComponent<itemControl>().newItem("itemCola", true);
        }
        else
        {
            bucketCola.gameObject.SetActive(true);
            bucket.gameObject.SetActive(false);
            tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow, "OnWellCola");
        }

    }

    public void OnBlackDrink()
    {
        StartCoroutine(BlackDrink());
    }

    /// <summary>
    /// Timeline of 0.5 s in the normal pose, then 1.5 s in the blackNo pose. itemPotWater is handed
    /// over only once the poses are restored, 2 s after the start.
    /// </summary>
    IEnumerator BlackDrink()
    {
        soundManager.Instance.PlayAudioEffect("0小黑叹气", 2);
        aniMask.gameObject.SetActive(true);
        bbro.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        blackNormal.gameObject.SetActive(false);
        blackNo.gameObject.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        blackNormal.gameObject.SetActive(true);
        blackNo.gameObject.SetActive(false);
        bbro.gameObject.SetActive(false);
        itemMount.transform.GetComponent<itemControl>().newItem("itemPotWater", true);
        aniMask.gameObject.SetActive(false);
    }

    public void OnRedCola()
    {
        StartCoroutine(RedCola());
    }

    /// <summary>
    /// The camera item is given at once, before the drink pose. The scene's camera transform is
    /// hidden after 1 s, when the normal pose returns.
    /// </summary>
    IEnumerator RedCola()
    {
        soundManager.Instance.PlayAudioEffect("小红好吃", 2);
        itemMount.transform.GetComponent<itemControl>().newItem("itemCamera", false);
        redNormal.gameObject.SetActive(false);
        redDrink.gameObject.SetActive(true);
        yield return new WaitForSeconds(1);
        redNormal.gameObject.SetActive(true);
        camera.gameObject.SetActive(false);
        redDrink.gameObject.SetActive(false);
        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow, "OnRedCola");
    }
    public void OnRedNo()
    {
        StartCoroutine(RedNo());
    }

    /// <summary>
    /// The cola is handed back only after the 1 s refusal pose.
    /// </summary>
    IEnumerator RedNo()
    {
        soundManager.Instance.PlayAudioEffect("小红叹气", 2);
        redNormal.gameObject.SetActive(false);
        redNo.gameObject.SetActive(true);
        yield return new WaitForSeconds(1);
        itemMount.transform.GetComponent<itemControl>().newItem("itemCola", true);
        redNormal.gameObject.SetActive(true);
        redNo.gameObject.SetActive(false);
    }

    /// <summary>
    /// Poses switch and the tip is logged at once. The coroutine then only animates the heads.
    /// </summary>
    public void OnTwoHappy()
    {
        redNormal.gameObject.SetActive(false);
        redHappy.gameObject.SetActive(true);
        blackNormal.gameObject.SetActive(false);
        blackHappy.gameObject.SetActive(true);
        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow, "OnTwoHappy");
        StartCoroutine(TwoHappy());
    }

    IEnumerator TwoHappy()
    {
        soundManager.Instance.PlayAudioEffect("小黑好吃", 2);

        // 20 rounds of 2 s + 2 s give 80 s of alternating heads, ending on head1. Each call starts
        // another loop of its own.
        for (int i = 0; i < 20; i++)
        {
            yield return new WaitForSeconds(2f);
            redhead1.gameObject.SetActive(false);
            redhead2.gameObject.SetActive(true);
            blackhead1.gameObject.SetActive(false);
            blackhead2.gameObject.SetActive(true);

            yield return new WaitForSeconds(2f);
            redhead1.gameObject.SetActive(true);
            redhead2.gameObject.SetActive(false);
            blackhead1.gameObject.SetActive(true);
            blackhead2.gameObject.SetActive(false);
        }
    }

    public void OnCameraSis()
    {
        StartCoroutine(CameraSis());
    }

    /// <summary>
    /// Whole flash takes 0.2 + 0.2 + 0.5 + 0.5 = 1.4 s. The rotations are reset first because the
    /// previous run leaves them turned to 30 degrees.
    /// </summary>
    IEnumerator CameraSis()
    {
        soundManager.Instance.PlayAudioEffect("照相拍照", 1);
        tp.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        anip1.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        aniMask.gameObject.SetActive(true);
        anip1.gameObject.SetActive(true);
        anip2.gameObject.SetActive(true);
        anip1.transform.GetComponent<Image>().DOFade(1, 0.2f);
        yield return new WaitForSeconds(0.2f);
        tp.gameObject.SetActive(true);
        anip2.transform.GetComponent<Image>().DOFade(1, 0.2f);
        yield return new WaitForSeconds(0.2f);
        anip2.transform.GetComponent<Image>().DOFade(0, 0.5f);
        yield return new WaitForSeconds(0.5f);
        tp.gameObject.SetActive(true);
        anip1.transform.GetComponent<Image>().DOFade(0, 0.5f);
        tp.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.5f);
        anip1.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.5f);
        tp.transform.DOLocalRotate(new Vector3(0, 0, 30), 0.5f);
        anip1.transform.DOLocalRotate(new Vector3(0, 0, 30), 0.5f);
        yield return new WaitForSeconds(0.5f);
        anip1.gameObject.SetActive(false);
        anip2.gameObject.SetActive(false);
        tp.gameObject.SetActive(false);
        aniMask.gameObject.SetActive(false);
        // The first photo yields itemPictureSis and returns itemCamera. From the second photo on
        // it reports achievement 29, shows the sister waking then angry, and calls judge(0).
        if (cameraNum == 0)
        {
            itemMount.transform.GetComponent<itemControl>().newItem("itemPictureSis", false);
            itemMount.transform.GetComponent<itemControl>().newItem("itemCamera", true);
            aniMask.gameObject.SetActive(false);
            cameraNum += 1;
        }
        else
        {
            choiceSelect2.achievementChange(29);
            sisNormal.gameObject.SetActive(false);
            sisAwake.gameObject.SetActive(true);
            soundManager.Instance.PlayAudioEffect("姐姐疑惑", 1);
            yield return new WaitForSeconds(1.2f);
            sisAwake.gameObject.SetActive(false);
            sisAngry.gameObject.SetActive(true);
            aniMask.gameObject.SetActive(false);
            transform.GetComponent<endControl>().judge(0);
        }
    }

    public void OnCrossing()
    {
        StartCoroutine(Crossing());
    }

    IEnumerator Crossing()
    {
        // roomMask fades to opaque over 1 s while bro1 and bro2 rise to local Y 100. The room is
        // swapped at that opaque point, then the mask fades back out over 1 s, for 2 s in all.
        aniMask.gameObject.SetActive(true);
        roomMask.gameObject.SetActive(true);
        roomMask.transform.GetComponent<Image>().DOFade(1,1);
        bro1.gameObject.SetActive(true);
        bro1.transform.DOLocalMoveY(100, 1);
        head.gameObject.SetActive(false);
        bro2.gameObject.SetActive(true);
        bro2.transform.DOLocalMoveY(100, 1);
        yield return new WaitForSeconds(1);
        // Toggles between showing and hiding room3 on each call, with inNow recording which side
        // is current.
        if (inNow)
        {
            room3.gameObject.SetActive(true);
            head.gameObject.SetActive(true);
            inNow = false;
        }
        else
        {
            inNow = true;
            room3.gameObject.SetActive(false);
        }
        bro1.gameObject.SetActive(false);
        // Both sprites are put back at (-30, 200), so the next crossing rises from the same start.
        bro1.transform.localPosition = new Vector2(-30, 200);
        bro2.gameObject.SetActive(false);
        bro2.transform.localPosition = new Vector2(-30, 200);
        roomMask.transform.GetComponent<Image>().DOFade(0, 1);
        yield return new WaitForSeconds(1);
        roomMask.gameObject.SetActive(false);
        aniMask.gameObject.SetActive(false);
        // The jade item and the tip are granted on every crossing, in either direction.
        itemMount.transform.GetComponent<itemControl>().newItem("itemJade", true);
        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow, "OnCrossing");

    }

    public void OnRush()
    {
        StartCoroutine(Rush());
    }

    /// <summary>
    /// Reports achievement 30, shows the crying pose for 1 s, then ends the level with judge(0).
    /// </summary>
    IEnumerator Rush()
    {
        soundManager.Instance.PlayAudioEffect("小孩哭", 2);
        choiceSelect2.achievementChange(30);
        aniMask.gameObject.SetActive(true);
        sbroNormal.gameObject.SetActive(false);
        sbroCry.gameObject.SetActive(true);
        yield return new WaitForSeconds(1);
        aniMask.gameObject.SetActive(false);
        transform.GetComponent<endControl>().judge(0);       
    }

    /// <summary>
    /// Starts the closing animation with the score, the target name and the item given. The switch
    /// in end handles only "sisMount".
    /// </summary>
    public void endAni(int score, string name, string itemName)
    {
        StartCoroutine(end(score, name, itemName));
    }

    IEnumerator end(int score, string name, string itemName)
    {     
        aniMask.gameObject.SetActive(true);
        switch (name)
        {
            case "sisMount":         
                // The held item is shown in handfood while broMount moves to sisposition over 1.5
                // s. On arrival it moves to endSis and broMount returns to (0, -200) over 1 s.
                handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
                broMount.DOLocalMove(sisposition, 1.5f).OnComplete(() =>
               {
                   handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(false);
                   endSis.transform.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
                   broMount.DOLocalMove(new Vector3(0, -200, 0), 1);
               });
                // The wait equals the move time, so the code below runs when broMount arrives.
                yield return new WaitForSeconds(1.5f);
                // Only score 3 adds the 1.2 + 1 + 2 = 4.2 s wake-up and picture crossfade before
                // judge. Any other score reaches judge right after the 1.5 s move.
                if (score == 3)
                {   
                    sisNormal.gameObject.SetActive(false);
                    sisAwake.gameObject.SetActive(true);
                    yield return new WaitForSeconds(1.2f);
                    sisAwake.gameObject.SetActive(false);
                    sisOk.gameObject.SetActive(true);
                    soundManager.Instance.PlayAudioEffect("0HaoChi", 1);
                    roomMask.gameObject.SetActive(true);
                    roomMask.transform.GetComponent<Image>().DOFade(1, 1);
                    yield return new WaitForSeconds(1);
                    endpic1.gameObject.SetActive(true);
                    endpic2.gameObject.SetActive(true);
                    endpic1.transform.GetComponent<Image>().DOFade(0, 2);
                    endpic2.transform.GetComponent<Image>().DOFade(1, 2);
                    yield return new WaitForSeconds(2);
                }
                transform.GetComponent<endControl>().judge(score);
                aniMask.gameObject.SetActive(false);
                break;

        }
    }
}
