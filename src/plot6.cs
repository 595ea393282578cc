/*
 * Runs a second scene: a looping TV sequence swaps pictures and sounds every 10 s, and a timer
 * makes the character drink cola at the first three quarters of the clock's timeOut. Item props
 * (barrel, popcorn machine, corn) tween and then grant items through the itemControl on
 * "itemMount". A walking-character sequence fires corn from a ladle and counts health hits. Its
 * endings, like closing the TV or freezing, report a score to endControl. endAni sets isEnd, which
 * stops further cola drinks.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;


public class plot6 : MonoBehaviour {


    private GameObject clock;
    private GameObject itemMount;
    [Header("tv")]
    public Sequence tvSequence = null;
    public Transform TV;
    public Sprite tv1;
    public Sprite tv2;
    public Sprite tv3;



    [Header("桶")]
    public GameObject barrel;
    public string itemBarrel;



    [Header("爆米花")]
    public GameObject machine;
    public string itemPopcorn;



    /// <summary>
    /// Drops by one on each unprotected corn hit: at 1 the sad face shows, at 0 the death ending
    /// runs.
    /// </summary>
    private int health = 2;
    /// <summary>
    /// Once cleared by the first OnCornHead, no later hit fires another shot.
    /// </summary>
    private bool allowShoot = true;
    [Header("植物大战僵尸")]
    public string itemCorn;
    public GameObject broIce;
    public GameObject broStay;
    public GameObject broStayHead;
    public GameObject broWalk;
    public GameObject broWalkHead;
    public GameObject broWalkSad;
    public GameObject broAttack;
    public GameObject broDie;
    public GameObject cornMonDead;
    public GameObject cornMon;
    public GameObject ladle;
    public GameObject mask;
    /// <summary>
    /// The projectile in flight; shoot moves the ladle's first child under cornMon, so each shot
    /// takes the ladle's next child.
    /// </summary>
    private Transform corn;




    [Header("可乐")]
    public GameObject coloDesk;
    public GameObject coloDeskMask;
    public GameObject coloHand;
    public GameObject coloHandMask;
    public GameObject normalHand;



    [Header("结束")]
    public GameObject People;
    public GameObject mood;
    public Sprite happy;
    public Sprite angry;
    /// <summary>
    /// Set by endAni; timeCheck checks it after each wait.
    /// </summary>
    private bool isEnd = false;
    void Start ()
    {
        clock = GameObject.Find("clock");
        StartCoroutine(timeCheck());
        itemMount = GameObject.Find("itemMount");
        soundManager.Instance.PlayAudioEffect("周星驰笑声");
        tvSequence = DOTween.Sequence();
        // Each step is a 10 s tween on local Z whose completion swaps the sprite, resizes the
        // Image to it and plays a sound. The picture goes tv2, tv3, tv1 in a loop. After the first
        // step Z is already 0.1, so later steps only take time.
        tvSequence.Append(TV.transform.DOLocalMoveZ(0.1f, 10).OnComplete(()=> {
            TV.GetComponent<Image>().sprite = tv2;
            TV.GetComponent<Image>().SetNativeSize();
            soundManager.Instance.PlayAudioEffect("哥斯拉");
        }));
        tvSequence.Append(TV.transform.DOLocalMoveZ(0.1f, 10).OnComplete(() => {
            TV.GetComponent<Image>().sprite = tv3;
            TV.GetComponent<Image>().SetNativeSize();
            soundManager.Instance.PlayAudioEffect("新闻联播短");
        }));
        tvSequence.Append(TV.transform.DOLocalMoveZ(0.1f, 10).OnComplete(() => {
            TV.GetComponent<Image>().sprite = tv1;
            TV.GetComponent<Image>().SetNativeSize();
            soundManager.Instance.PlayAudioEffect("周星驰笑声");
        }));
        tvSequence.SetLoops(-1).SetLink(gameObject);
    }

    /// <summary>
    /// timeOut is read once at start. Example: timeOut 60 makes the character drink at 15, 30 and
    /// 45 s, unless endAni has run by then.
    /// </summary>
    IEnumerator timeCheck()
    {
        int clockTime = this.clock.transform.GetComponent<clock>().timeOut;
        yield return new WaitForSeconds(clockTime/4f);
        if(isEnd) yield break;
        OnDrinkCola();
        yield return new WaitForSeconds(clockTime / 4f);
        if (isEnd) yield break;
        OnDrinkCola();
        yield return new WaitForSeconds(clockTime / 4f);
        if (isEnd) yield break;
        OnDrinkCola();
    }

    /// <summary>
    /// newy is read before the tween. The hand mask drops 18 units over 2 s, then the desk mask is
    /// placed at that same new y. Each drink lowers the level by 18 from the hand mask's last y, so
    /// three drinks lower it 54 in all.
    /// </summary>
    public void OnDrinkCola()
    {
        coloDesk.SetActive(false);
        normalHand.SetActive(false);
        coloHand.SetActive(true);
        float newy = coloHandMask.transform.localPosition.y;
        coloHandMask.transform.DOLocalMoveY(newy - 18, 2).OnComplete(() => {
            coloDesk.SetActive(true);
            normalHand.SetActive(true);
            coloDeskMask.transform.localPosition = new Vector2(0, newy - 18);
            coloHand.SetActive(false);
        });
    }


    public void OnDump()
    {
        barrel.SetActive(true);
        // Three 0.2 s yoyo loops end at the target (100, 315) after 0.6 s.
        barrel.transform.DOLocalMove(new Vector3(100, 315, 0), 0.2f).SetLoops(3, LoopType.Yoyo);
        barrel.transform.GetChild(0).transform.GetComponent<Image>().DOFade(1,1.2f);
        // The item is granted when this 1.2 s fade ends, when the barrel is hidden.
        barrel.transform.GetChild(1).transform.GetComponent<Image>().DOFade(0, 1.2f).OnComplete(()=> {
            barrel.SetActive(false);
            itemMount.transform.GetComponent<itemControl>().newItem(itemBarrel);
        });
    }

    public void OnPopcorn()
    {
        StartCoroutine(PopcornShake());
    }

    /// <summary>
    /// The shake runs 3 s, but the item is granted at 2.5 s, before the shake stops.
    /// </summary>
    IEnumerator PopcornShake()
    {
        machine.transform.DOShakePosition(3, new Vector3(3, 3, 2), 10, 90, false, true);
        yield return new WaitForSeconds(2.5f);
        itemMount.transform.GetComponent<itemControl>().newItem(itemPopcorn);
    }

    /// <summary>
    /// The walking pose gets a head only if the standing pose had one, and OnCornHead checks that
    /// head to decide whether a hit hurts. The first shot fires at once while the 5 s walk to (150,
    /// -132) runs. The attack starts only if broWalk is still active at the end, so a death during
    /// the walk cancels it.
    /// </summary>
    public void OnZombies()
    {
        soundManager.Instance.PlayAudioEffect("弟弟僵尸开始行走", 3);
        mask.SetActive(true);
        if (broStayHead.activeSelf)
        { 
            broWalkHead.SetActive(true);
        }
        broStay.SetActive(false);
        broWalk.SetActive(true);
        broWalk.transform.DOLocalMove(new Vector3(150, -132, 0), 5).OnComplete(()=> {
            if (broWalk.activeSelf)
            {
                broAttack.transform.localPosition = broWalk.transform.localPosition;
                broWalk.SetActive(false);
                broAttack.SetActive(true);
                StartCoroutine(afterAttack());
            }
        });
        shoot();
    }

    /// <summary>
    /// After 1.5 s the corn creature is swapped for its dead version. After 2.5 s more the corn
    /// item is granted and the standing pose returns at the attack position.
    /// </summary>
    IEnumerator afterAttack()
    {
        yield return new WaitForSeconds(1.5f);
        cornMon.SetActive(false);
        cornMonDead.SetActive(true);
        yield return new WaitForSeconds(2.5f);
        itemMount.transform.GetComponent<itemControl>().newItem(itemCorn);
        broStay.transform.localPosition = broAttack.transform.localPosition;
        broAttack.SetActive(false);
        broStay.SetActive(true);
    }

    public void shoot()
    {
        // The shot is released at the top of the 0.5 s swing: the corn is re-parented to cornMon
        // at (-10, 185) and slides linearly to x -2000 over 5 s while the ladle swings back.
        ladle.transform.DOLocalRotate(new Vector3(0, 0, 45), 0.5f).OnComplete(()=> {
            ladle.transform.DOLocalRotate(new Vector3(0, 0, 0), 0.5f);
            corn = ladle.transform.GetChild(0);
            corn.SetParent(cornMon.transform);
            corn.localPosition = new Vector2(-10, 185);
            corn.gameObject.SetActive(true);
            corn.transform.DOLocalMoveX(-2000,5).SetEase(Ease.Linear);
        });
    }

    /// <summary>
    /// Destroys the current corn. With a head showing, the hit costs no health. Without one, health
    /// drops and the hurt sound plays. Either way only the first call fires a follow-up shot.
    /// Example: health 2 with no head gives 1 (sad face), then 0 (death, achievement 9, endAni
    /// score 0).
    /// </summary>
    public void OnCornHead()
    {
        Destroy(corn.gameObject);
        if (broWalkHead.activeSelf)
        {
            if (allowShoot)
            {
                allowShoot = false;
                shoot();
            }
        }
        else
        {
            if (allowShoot)
            {
                allowShoot = false;
                shoot();
            }
            health--;
            soundManager.Instance.PlayAudioEffect("弟弟受伤", 3);
        }
        if (health == 1)
        {
            broWalkSad.SetActive(true);
        }
        if (health == 0)
        {
            choiceSelect2.achievementChange(9);
            broWalk.SetActive(false);
            // broWalk's position is still readable after SetActive(false), so the death pose
            // appears where the walk stopped.
            broDie.transform.localPosition = broWalk.transform.localPosition;
            soundManager.Instance.PlayAudioEffect("L6,8,10,DDShiBai", 3);
            broDie.SetActive(true);
            endAni(0,"","");
        }
    }

    /// <summary>
    /// Judges score 0 directly, without endAni's mood animation or its isEnd flag.
    /// </summary>
    public void OnBroice()
    {
        choiceSelect2.achievementChange(8);
        broStay.SetActive(false);
        broIce.SetActive(true);
        soundManager.Instance.PlayAudioEffect("弟弟受伤", 3);
        this.transform.GetComponent<endControl>().judge(0);
    }



    public void OnTvClose()
    {
        choiceSelect2.achievementChange(7);
        // timeScale 0 freezes the TV sequence so no further picture swap or sound plays; endAni
        // with score 1 shows the angry mood.
        tvSequence.timeScale = 0;
        TV.DOScaleY(0, 0.5f);
        endAni(1, "", "");
    }


    void Update () {
		
	}

    /*陪弟弟时游戏结束动画 */
    public void endAni(int score, string name, string itemName)
    {
        // Setting isEnd first stops the remaining cola drinks. The mood icon scales to 1 and
        // straightens over 1 s. Score 3 gives the happy sprite. Score 1 gives the angry sprite
        // with its own sound. Any other score, like 0 from the health ending, gives the angry
        // sprite with a third sound.
        isEnd = true;
        this.transform.GetComponent<endControl>().judge(score);
        mood.transform.DOScale(new Vector3(1, 1, 1), 1);
        mood.transform.DOLocalRotate(new Vector3(0, 0, 0), 1);

        if (score == 3) { soundManager.Instance.PlayAudioEffect("0HaoChi");
            mood.transform.GetComponent<Image>().sprite = happy; }
        else if (score == 1) { soundManager.Instance.PlayAudioEffect("L3,8,10ShengQi");
            mood.transform.GetComponent<Image>().sprite = angry; }
        else { soundManager.Instance.PlayAudioEffect("0BuHaoChi");
            mood.transform.GetComponent<Image>().sprite = angry; }
        
    }
}
