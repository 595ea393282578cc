/*
 * Runs one interactive scene: a crow that drinks as stones or water raise a water level and then
 * flies off and drops a key, a lock, scissors and a pan that produce tea items, three teapots that
 * pour into a cup, a stone thrown at one of four targets, and a closing delivery of a chosen item
 * to a character. Start builds looping DOTween sequences that swap sprites or children on a timer.
 * Only the crow's waiting loop is left running; the others start at timeScale 0, and later methods
 * switch between them by setting timeScale and calling Restart. The public On… methods and endAni
 * are called from outside this code. They hand items back through the itemControl on itemMount and
 * report outcomes to the endControl on this GameObject, while the isPour and isTo flags keep
 * pouring and teapot swapping from overlapping.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class plot10 : MonoBehaviour
{
    /// <summary>
    /// Found by name in Start. Its itemControl receives every item this script creates or hands
    /// back through newItem.
    /// </summary>
    GameObject itemMount;
    /// <summary>
    /// Found by name in Start. Its tipsControl is told, through levelAddTips with
    /// plotManager.levelNow, which tea and Asamu actions took place.
    /// </summary>
    GameObject tipsLayer;
    public string itemCup;
    public string itemStone;

    /// <summary>
    /// Shown at the start of OnStoneAttack and never hidden again in this class.
    /// </summary>
    public Transform maskAll; 

    [Header("乌鸦")]
    public Transform crow;
    public Sprite wait1;
    public Sprite wait2;
    public Sprite drink1;
    public Sprite drink2;
    public Sprite fly1;
    public Sprite fly2;
    public Transform key;
    public Transform stone1;
    public Transform stone2;
    public Transform stone3;
    public Transform water1;
    public Transform water2;
    public Transform water3;
    public Transform water4;
    public Transform water5;

    /// <summary>
    /// All three crow loops drive the same Image, so only one should run at a time. A switch sets
    /// the others' timeScale to 0 and the chosen one's to 1, then calls Restart.
    /// </summary>
    public Sequence crowWaitSequence;
    public Sequence crowDrinkSequence;
    public Sequence crowFlySequence;
     
    [Header("锁")]
    public Transform snlock;
    public Transform lockMask;

    [Header("茶树")]
    public Transform scissors;
    public string itemTeaFresh;
    public Sprite scissorsOpen;
    public Sprite scissorsClose;
    public Sequence scissorsSequence;

    [Header("茶")]
    public Transform pan;
    public string itemTea;

    [Header("水壶")]
    public Transform teapotWater;
    public Transform teapotTea;
    public Transform teapotAsamu;
    public Transform smoke; 
    public string itemWaterCup;
    public string itemTeaCup;
    public string itemAsamuCup;
    public Transform Cup;

    public Transform snWaterCup;
    public Transform snTeaCup;
    public Transform snAsamuCup;
    /// <summary>
    /// True from the start of a pour until its final fade completes. Any pour requested in that
    /// window only returns the cup item.
    /// </summary>
    bool isPour = false;
    /// <summary>
    /// True during the 0.1 s teapot crossfade in OnToTea or OnToAsamu. Pours requested then only
    /// return the cup item.
    /// </summary>
    bool isTo = false;

    [Header("顽皮弟弟")]
    public Transform bro;
    public Transform crybro;
    public Transform broStone;
    public Transform normalRed;
    public Transform normalSis;
    public Transform normalBlack;
    public Transform angryRed;
    public Transform angrySis;
    public Transform angryBlack;
    public Transform sisBao;
    public Vector3 redPos;
    public Vector3 sisPos;
    public Vector3 blackPos;
    public Vector3 crowPos;

    [Header("结束")]
    public Transform endRed;
    public Transform endBlack;
    public Transform endSis;
    public Transform redno;
    public Transform blackno;
    public Transform sisno;
    public Transform reddrink;
    public Transform blackdrink;
    public Transform sisdrink;
    public Sequence redSequence;
    public Sequence blackSequence;
    public Sequence sisSequence;
    /// <summary>
    /// The order here must match the child order under handfood, endRed, endBlack and endSis,
    /// because endAni uses an item's index in this list as the child index in all four.
    /// </summary>
    public List<string> itemNameList;
    public Transform broMount;
    public Transform handfood;
    /// <summary>
    /// These are broMount's targets in endAni. After reaching one it always returns to local
    /// origin.
    /// </summary>
    public Vector3 redPosion;
    public Vector3 sisosion;
    public Vector3 blackPosion;
    public GameObject redCola;
   
    /// <summary>
    /// Looked up under uiLayer in Start. endAni shows it for the length of the delivery move.
    /// </summary>
    Transform aniMask;
    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find only returns active objects, so tipsLayer, itemMount and uiLayer must be
        // active when Start runs.
        tipsLayer = GameObject.Find("tipsLayer");
        itemMount = GameObject.Find("itemMount");
        GameObject uiLayer = GameObject.Find("uiLayer");
        aniMask = uiLayer.transform.Find("itemLayer/aniMask");

        //背景鸟叫
        crowWaitSequence = DOTween.Sequence();
        // Each step tweens local Z to the same 0.1 and swaps the sprite in its OnComplete. After
        // the first step Z is already 0.1, so the steps work as timers. This loop alternates wait1
        // and wait2 every second.
        crowWaitSequence.Append(crow.transform.DOLocalMoveZ(0.1f, 1f).OnComplete(() =>
        {
            crow.transform.GetComponent<Image>().sprite = wait1;
            // SetNativeSize resizes the Image to the new sprite so frames of different sizes are
            // not stretched.
            crow.GetComponent<Image>().SetNativeSize(); 
        }));
        crowWaitSequence.Append(crow.transform.DOLocalMoveZ(0.1f, 1f).OnComplete(() =>
        {
            crow.transform.GetComponent<Image>().sprite = wait2;
            crow.GetComponent<Image>().SetNativeSize(); 
        }));
        // SetLoops(-1) repeats the sequence forever, and SetLink kills it when this GameObject is
        // destroyed. Its timeScale keeps the default of 1, so it is the loop that runs from the
        // start.
        crowWaitSequence.SetLoops(-1).SetLink(gameObject);

        //刚跳到水杯边
        crowDrinkSequence = DOTween.Sequence();
        // Four 0.3 s steps make one 1.2 s cycle: drink1, drink2, drink1, then back to wait1 with a
        // crow sound. wantDrink waits exactly 1.2 s, so it shows one full cycle.
        crowDrinkSequence.Append(crow.transform.DOLocalMoveZ(0.1f, 0.3f).OnComplete(() =>
        {
            crow.transform.GetComponent<Image>().sprite = drink1;
            crow.GetComponent<Image>().SetNativeSize(); 
        }));
        crowDrinkSequence.Append(crow.transform.DOLocalMoveZ(0.1f, 0.3f).OnComplete(() =>
        {
            crow.transform.GetComponent<Image>().sprite = drink2;
            crow.GetComponent<Image>().SetNativeSize(); 
        }));
        crowDrinkSequence.Append(crow.transform.DOLocalMoveZ(0.1f, 0.3f).OnComplete(() =>
        {
            crow.transform.GetComponent<Image>().sprite = drink1;
            crow.GetComponent<Image>().SetNativeSize();
        }));
        crowDrinkSequence.Append(crow.transform.DOLocalMoveZ(0.1f, 0.3f).OnComplete(() =>
        {
            crow.transform.GetComponent<Image>().sprite = wait1;
            soundManager.Instance.PlayAudioEffect("乌鸦啊", 2);
            crow.GetComponent<Image>().SetNativeSize();
        }));
        crowDrinkSequence.SetLoops(-1).SetLink(gameObject);
        // Paused from creation. It only advances once a caller sets its timeScale to 1.
        crowDrinkSequence.timeScale = 0;

        //飞走
        crowFlySequence = DOTween.Sequence();
        // Two 0.2 s frames give a 0.4 s flapping loop. It stays paused until drinkandfly or the
        // crow branch of OnStoneAttack starts it.
        crowFlySequence.Append(crow.transform.DOLocalMoveZ(0.1f, 0.2f).OnComplete(() =>
        {
            crow.transform.GetComponent<Image>().sprite = fly1;
            crow.GetComponent<Image>().SetNativeSize();
        }));
        crowFlySequence.Append(crow.transform.DOLocalMoveZ(0.1f, 0.2f).OnComplete(() =>
        {
            crow.transform.GetComponent<Image>().sprite = fly2;
            crow.GetComponent<Image>().SetNativeSize(); 
        }));
        crowFlySequence.SetLoops(-1).SetLink(gameObject);
        crowFlySequence.timeScale = 0;

        // Switches between the open and closed sprites every 0.3 s. shear runs it for 2 s, about
        // three and a third cycles, and only resumes it rather than restarting it, so it continues
        // from where it last stopped.
        scissorsSequence = DOTween.Sequence();
        scissorsSequence.Append(scissors.transform.DOLocalMoveZ(0.1f, 0.3f).OnComplete(() =>
        {
            scissors.transform.GetComponent<Image>().sprite = scissorsOpen;
            scissors.GetComponent<Image>().SetNativeSize();
        }));
        scissorsSequence.Append(scissors.transform.DOLocalMoveZ(0.1f, 0.3f).OnComplete(() =>
        {
            scissors.transform.GetComponent<Image>().sprite = scissorsClose;
            scissors.GetComponent<Image>().SetNativeSize();
        }));
        scissorsSequence.SetLoops(-1).SetLink(gameObject);
        scissorsSequence.timeScale = 0;

        //喝可乐
        redSequence = DOTween.Sequence();
        // Every 1.5 s this toggles reddrink's first child against normalRed and redCola, giving a
        // 3 s cycle. endAni unpauses it when the red delivery scores 3.
        redSequence.Append(reddrink.transform.DOLocalMoveZ(0.1f, 1.5f).OnComplete(() =>
        {
            reddrink.GetChild(0).gameObject.SetActive(true);
            normalRed.gameObject.SetActive(false);
            redCola.SetActive(false);
        }));
        redSequence.Append(reddrink.transform.DOLocalMoveZ(0.1f, 1.5f).OnComplete(() =>
        {
            reddrink.GetChild(0).gameObject.SetActive(false);
            normalRed.gameObject.SetActive(true);
            redCola.SetActive(true);
        }));
        redSequence.SetLoops(-1).SetLink(gameObject);
        redSequence.timeScale = 0;

        //喝咖啡
        blackSequence = DOTween.Sequence();
        // Swaps which of blackdrink's first two children is visible every 1.5 s. Both children
        // must exist.
        blackSequence.Append(blackdrink.transform.DOLocalMoveZ(0.1f, 1.5f).OnComplete(() =>
        {
            blackdrink.GetChild(1).gameObject.SetActive(true);
            blackdrink.GetChild(0).gameObject.SetActive(false);
        }));
        blackSequence.Append(blackdrink.transform.DOLocalMoveZ(0.1f, 1.5f).OnComplete(() =>
        {
            blackdrink.GetChild(0).gameObject.SetActive(true);
            blackdrink.GetChild(1).gameObject.SetActive(false);
        }));
        blackSequence.SetLoops(-1).SetLink(gameObject);
        blackSequence.timeScale = 0;

        //喝橙汁
        sisSequence = DOTween.Sequence();
        // Performs the same two-child swap on sisdrink.
        sisSequence.Append(sisdrink.transform.DOLocalMoveZ(0.1f, 1.5f).OnComplete(() =>
        {
            sisdrink.GetChild(1).gameObject.SetActive(true);
            sisdrink.GetChild(0).gameObject.SetActive(false);
        }));
        sisSequence.Append(sisdrink.transform.DOLocalMoveZ(0.1f, 1.5f).OnComplete(() =>
        {
            sisdrink.GetChild(0).gameObject.SetActive(true);
            sisdrink.GetChild(1).gameObject.SetActive(false);
        }));
        sisSequence.SetLoops(-1).SetLink(gameObject);
        sisSequence.timeScale = 0;
        // Started by name so that drinkandfly can end it with StopCoroutine("aaaaaa"). That string
        // form only stops coroutines that were started by name.
        StartCoroutine("aaaaaa");
    }

    /// <summary>
    /// Ticks every 5 s for 12 ticks, about one minute. It plays the crow sound only on ticks where
    /// the wait loop's timeScale is exactly 1, so it stays silent while the crow drinks or flies.
    /// </summary>
    IEnumerator aaaaaa()
    {
        for(int i = 0; i < 12; i++)
        {
            if(crowWaitSequence.timeScale == 1)
            {
                soundManager.Instance.PlayAudioEffect("乌鸦啊", 2);
            }
            yield return new WaitForSeconds(5f);
        }
    }
    /// <summary>
    /// 放石头，装水
    /// </summary>
    /// 
    int waterLevel = 1;
    /// <summary>
    /// Makes the key drop happen at most once, even if drinkandfly runs again. waterLevel above
    /// counts stones placed: it is 1 before any and 4 once all three are in.
    /// </summary>
    bool dropKey = true;
    /// <summary>
    /// While waterLevel is 1, 2 or 3, each call reveals the next water and stone pair and advances
    /// the level. For example, level 2 shows water3 and stone2 and becomes 3. At 4, including after
    /// OnPutWater, the stone item is handed back and the crow does not react.
    /// </summary>
    public void OnPutStone()
    {
        if(waterLevel == 1)
        {
            waterLevel++;
            water2.gameObject.SetActive(true);
            stone1.gameObject.SetActive(true);
        }
        else if (waterLevel == 2)
        {
            waterLevel++;
            water3.gameObject.SetActive(true);
            stone2.gameObject.SetActive(true);
        }
        else if (waterLevel == 3)
        {
            waterLevel++;
            water4.gameObject.SetActive(true);
            stone3.gameObject.SetActive(true);
        }
        else
        {
            itemMount.transform.GetComponent<itemControl>().newItem(itemStone, true, false);
            return;
        }
        StartCoroutine(wantDrink());
    }
    /// <summary>
    /// Pauses the wait loop, plays one 1.2 s drink cycle, then restarts the wait loop from its
    /// first frame.
    /// </summary>
    IEnumerator wantDrink()
    {
        //乌鸦
        crowWaitSequence.timeScale = 0;
        crowDrinkSequence.timeScale = 1;
        crowDrinkSequence.Restart();
        yield return new WaitForSeconds(1.2f);
        //乌鸦
        crowDrinkSequence.timeScale = 0;
        crowWaitSequence.timeScale = 1;
        crowWaitSequence.Restart();
    }
    /// <summary>
    /// Fills all five water objects at once and hands the itemCup item back. It sets waterLevel to
    /// 4 so any later stone is returned, then the crow drinks and leaves.
    /// </summary>
    public void OnPutWater()
    {
        itemMount.transform.GetComponent<itemControl>().newItem(itemCup, true, false);
        waterLevel = 4;
        water1.gameObject.SetActive(true);
        water2.gameObject.SetActive(true);
        water3.gameObject.SetActive(true);
        water4.gameObject.SetActive(true);
        water5.gameObject.SetActive(true);
        StartCoroutine(drinkandfly());
    }
    /// <summary>
    /// The crow drinks for 3 s, two and a half cycles. It then flaps while flying to (-290, 350)
    /// over 2 s. On arrival a 180° Y rotation mirrors it, and it flies to X 350 while calling.
    /// </summary>
    IEnumerator drinkandfly()
    {
        //乌鸦
        crowWaitSequence.timeScale = 0;
        crowDrinkSequence.timeScale = 1;
        crowDrinkSequence.Restart();
        yield return new WaitForSeconds(3);
        //乌鸦
        crowDrinkSequence.timeScale = 0;
        crowFlySequence.timeScale = 1;
        crowFlySequence.Restart();
        crow.DOLocalMove(new Vector3(-290, 350, 0), 2f).OnComplete(() =>
        {
            crow.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
            crow.DOLocalMoveX(350, 2f);
            StartCoroutine(crowCalling());
        });
        // Ends the background calls from aaaaaa once the crow is leaving.
        StopCoroutine("aaaaaa");
        // The key appears 0.5 s after take-off and falls to local Y 0 over 1 s.
        yield return new WaitForSeconds(0.5f);

        if (dropKey)
        { 
            dropKey = false;
            key.gameObject.SetActive(true);
            key.DOLocalMoveY(0, 1f);
        }

    }

    /// <summary>
    /// Five calls 0.4 s apart, about 2 s in all, matching the 2 s second leg of the flight.
    /// </summary>
    IEnumerator crowCalling()
    {
        for(int i = 0; i < 5; i++)
        {
            soundManager.Instance.PlayAudioEffect("乌鸦啊", 2);
            yield return new WaitForSeconds(0.4f);
        }
    }


    /// <summary>
    /// Hides both snlock and lockMask without checking any state.
    /// </summary>
    public void OnUnLock()
    { 
        snlock.gameObject.SetActive(false);
        lockMask.gameObject.SetActive(false);
    }
    public void OnGetTeaFresh()
    {
        StartCoroutine(shear());
    }
    /// <summary>
    /// Shows the scissors and runs their loop for 2 s, then hides and pauses them. The itemTeaFresh
    /// item is created only after that delay.
    /// </summary>
    IEnumerator shear()
    {
        scissors.gameObject.SetActive(true); 
        scissorsSequence.timeScale = 1;
        yield return new WaitForSeconds(2f);
        scissors.gameObject.SetActive(false);
        scissorsSequence.timeScale = 0;
        itemMount.transform.GetComponent<itemControl>().newItem(itemTeaFresh, false, false);
    }
    /// <summary>
    /// Plays the cooking sound and shakes the pan's rotation for 2 s with strength 15, vibrato 50,
    /// randomness 90 and snapping on. itemTea is created only when the shake completes.
    /// </summary>
    public void OnGetTea()
    {
        soundManager.Instance.PlayAudioEffect("煮饭+5", 1);
        pan.DOShakeRotation(2, 15, 50, 90, true).OnComplete(() =>
        {
            itemMount.transform.GetComponent<itemControl>().newItem(itemTea, false, false);
        });
    }
    /// <summary>
    /// Shows Cup, moves teapotWater to (-200, 45) in 0.5 s and tilts it to -30° in 0.5 s. It then
    /// cross-fades Cup out and snWaterCup in over 0.5 s, about 1.5 s in all. Unlike the tea and
    /// Asamu pours, it sends no tip.
    /// </summary>
    public void OnWaterPour()
    {
        // If a pour or a teapot swap is still running, the cup item is handed back and nothing
        // else happens.
        if (isPour == true)
        {
            //pour失败，出去装茶杯
            itemMount.transform.GetComponent<itemControl>().newItem(itemCup, true, false);
            return;
        }
        if (isTo == true)
        {
            itemMount.transform.GetComponent<itemControl>().newItem(itemCup, true, false);
            return;
        }
        isPour = true;
        Cup.gameObject.SetActive(true);
        teapotWater.DOLocalMove(new Vector2(-200, 45), 0.5f).OnComplete(() =>
        {
            teapotWater.DOLocalRotate(new Vector3(0, 0, -30), 0.5f).OnComplete(() =>
            {
                //原壶消失，变成茶杯出现
                snWaterCup.gameObject.SetActive(true);
                snWaterCup.GetComponent<Image>().DOFade(1, 0.5f);
                Cup.GetComponent<Image>().DOFade(0, 0.5f).OnComplete(() =>
                {
                    // This cleanup leaves every pour starting from the same state. It gives the
                    // filled cup, hides Cup and restores its alpha to 1, hides snWaterCup and
                    // resets its alpha to 0, and puts the teapot back upright at (-200, 20).
                    // isPour is cleared last.
                    itemMount.transform.GetComponent<itemControl>().newItem(itemWaterCup, false, false);
                    Cup.gameObject.SetActive(false);
                    // Restoring the alpha while Cup is inactive means it shows fully opaque at the
                    // next pour.
                    Cup.GetComponent<Image>().DOFade(1, 0.01f);
                    snWaterCup.gameObject.SetActive(false);
                    snWaterCup.GetComponent<Image>().DOFade(0, 0.01f);
                    teapotWater.localPosition = new Vector3(-200, 20, 0);
                    teapotWater.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
                    isPour = false;
                });
            });
        });
    }
    /// <summary>
    /// Runs the same chain as OnWaterPour using teapotTea and snTeaCup. The OnTeaPour tip is sent
    /// only when both guards let the pour go ahead.
    /// </summary>
    public void OnTeaPour()
    {
        if (isPour == true)
        {
            //pour失败，出去装茶杯
            itemMount.transform.GetComponent<itemControl>().newItem(itemCup, true, false);
            return;
        }
        if (isTo == true)
        {
            itemMount.transform.GetComponent<itemControl>().newItem(itemCup, true, false);
            return;
        }
        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow, "OnTeaPour");
        isPour = true;
        Cup.gameObject.SetActive(true);
        teapotTea.DOLocalMove(new Vector2(-200, 45), 0.5f).OnComplete(() =>
        {
            teapotTea.DOLocalRotate(new Vector3(0, 0, -30), 0.5f).OnComplete(() =>
            {
                //原壶消失，变成茶杯出现
                snTeaCup.gameObject.SetActive(true);
                snTeaCup.GetComponent<Image>().DOFade(1, 0.5f);
                Cup.GetComponent<Image>().DOFade(0, 0.5f).OnComplete(() =>
                {
                    itemMount.transform.GetComponent<itemControl>().newItem(itemTeaCup, false, false);
                    Cup.gameObject.SetActive(false);
                    Cup.GetComponent<Image>().DOFade(1, 0.01f);
                    snTeaCup.gameObject.SetActive(false);
                    snTeaCup.GetComponent<Image>().DOFade(0, 0.01f);
                    teapotTea.localPosition = new Vector3(-200, 20, 0);
                    teapotTea.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
                    isPour = false;
                });
            });
        });
    }
    /// <summary>
    /// Runs the same chain again using teapotAsamu and snAsamuCup, reporting OnAsamuPour after the
    /// guards pass.
    /// </summary>
    public void OnAsamuPour()
    {
        if (isPour == true)
        {
            //pour失败，出去装茶杯
            itemMount.transform.GetComponent<itemControl>().newItem(itemCup, true, false);
            return;
        }
        if (isTo == true)
        {
            itemMount.transform.GetComponent<itemControl>().newItem(itemCup, true, false);
            return;
        }
        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow, "OnAsamuPour");
        isPour = true;
        Cup.gameObject.SetActive(true);
        teapotAsamu.DOLocalMove(new Vector2(-200, 45), 0.5f).OnComplete(() =>
        {
            teapotAsamu.DOLocalRotate(new Vector3(0, 0, -30), 0.5f).OnComplete(() =>
            {
                //原壶消失，变成茶杯出现
                snAsamuCup.gameObject.SetActive(true);
                snAsamuCup.GetComponent<Image>().DOFade(1, 0.5f);
                Cup.GetComponent<Image>().DOFade(0, 0.5f).OnComplete(() =>
                {
                    itemMount.transform.GetComponent<itemControl>().newItem(itemAsamuCup, false, false);
                    Cup.gameObject.SetActive(false);
                    Cup.GetComponent<Image>().DOFade(1, 0.01f);
                    snAsamuCup.gameObject.SetActive(false);
                    snAsamuCup.GetComponent<Image>().DOFade(0, 0.01f);
                    teapotAsamu.localPosition = new Vector3(-200, 20, 0);
                    teapotAsamu.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
                    isPour = false;
                });
            });
        });
    }
    /// <summary>
    /// Cross-fades from teapotWater to teapotTea over 0.1 s with smoke shown. isTo blocks pours
    /// until the fade completes, and then smoke and the water teapot are hidden.
    /// </summary>
    public void OnToTea()
    {
        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow, "OnToTea");
        isTo = true;
        smoke.gameObject.SetActive(true);
        teapotTea.gameObject.SetActive(true);
        teapotWater.GetComponent<Image>().DOFade(0, 0.1f);
        teapotTea.GetComponent<Image>().DOFade(1, 0.1f).OnComplete(() =>
        {
            smoke.gameObject.SetActive(false);
            teapotWater.gameObject.SetActive(false);
            isTo = false;
        });
    }
    /// <summary>
    /// Performs the same swap one stage on, from teapotTea to teapotAsamu, reporting OnToAsamu.
    /// </summary>
    public void OnToAsamu()
    {
        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow, "OnToAsamu");
        isTo = true;
        smoke.gameObject.SetActive(true);
        teapotAsamu.gameObject.SetActive(true);
        teapotTea.GetComponent<Image>().DOFade(0, 0.1f);
        teapotAsamu.GetComponent<Image>().DOFade(1, 0.1f).OnComplete(() =>
        {
            smoke.gameObject.SetActive(false);
            teapotTea.gameObject.SetActive(false);
            isTo = false;
        });
    }

    /// <summary>
    /// The who argument picks the target: red, sis and black count achievement 16, and crow counts
    /// 17. In each case bro moves to X 260 in 0.5 s, broStone then flies linearly to that target's
    /// position in 0.6 s, and endControl.judge(0) is called. Any other value only shows maskAll.
    /// </summary>
    public void OnStoneAttack(string who)
    {
        maskAll.gameObject.SetActive(true);
        if (who == "red")
        {
            choiceSelect2.achievementChange(16);
            bro.DOLocalMoveX(260, 0.5f).OnComplete(() =>
            {
                broStone.DOLocalMove(redPos, 0.6f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    soundManager.Instance.PlayAudioEffect("小红叹气", 2);
                    broStone.gameObject.SetActive(false);
                    normalRed.gameObject.SetActive(false);
                    // The angry sis figure appears in all three human branches, but sisBao is
                    // shown only when sis is the target.
                    angrySis.gameObject.SetActive(true);
                    angryRed.gameObject.SetActive(true);
                    sisBao.gameObject.SetActive(false);
                    transform.GetComponent<endControl>().judge(0);
                });
            });
        }
        else if(who == "sis")
        {
            choiceSelect2.achievementChange(16);
            bro.DOLocalMoveX(260, 0.5f).OnComplete(() =>
            {
                broStone.DOLocalMove(sisPos, 0.6f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    soundManager.Instance.PlayAudioEffect("L3,8,10ShengQi", 2);
                    broStone.gameObject.SetActive(false);
                    normalSis.gameObject.SetActive(false);
                    angrySis.gameObject.SetActive(true);
                    sisBao.gameObject.SetActive(true);
                    transform.GetComponent<endControl>().judge(0);
                });
            });
        }
        else if (who == "black")
        {
            choiceSelect2.achievementChange(16);
            bro.DOLocalMoveX(260, 0.5f).OnComplete(() =>
            {
                broStone.DOLocalMove(blackPos, 0.6f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    soundManager.Instance.PlayAudioEffect("被石头砸", 2);
                    broStone.gameObject.SetActive(false);
                    normalBlack.gameObject.SetActive(false);
                    angrySis.gameObject.SetActive(true);
                    angryBlack.gameObject.SetActive(true);
                    sisBao.gameObject.SetActive(false);
                    transform.GetComponent<endControl>().judge(0);
                });
            });
        }
        else if (who == "crow")
        {
            choiceSelect2.achievementChange(17);
            bro.DOLocalMoveX(260, 0.5f).OnComplete(() =>
            {
                broStone.DOLocalMove(crowPos, 0.6f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    soundManager.Instance.PlayAudioEffect("乌鸦啊", 2);
                    broStone.gameObject.SetActive(false);
                    // Hitting the crow pauses the wait and drink loops and starts the flapping
                    // loop. The crow then flies to (100, -500) over 2 s, where bro is swapped for
                    // crybro and the crow moves on to (380, -150).
                    crowWaitSequence.timeScale = 0;
                    crowDrinkSequence.timeScale = 0;
                    crowFlySequence.timeScale = 1;
                    crowFlySequence.Restart();
                    crow.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
                    crow.DOLocalMove(new Vector3(100, -500, 0), 2f).OnComplete(() =>
                    {
                        soundManager.Instance.PlayAudioEffect("乌鸦啊", 2);
                        soundManager.Instance.PlayAudioEffect("弟弟受伤", 2);
                        bro.gameObject.SetActive(false);
                        crybro.gameObject.SetActive(true);
                        crow.DOLocalMove(new Vector3(380, -150, 0), 2f);
                        // judge(0) runs when the crow reaches bro, 3.1 s after the call (0.5 + 0.6
                        // + 2), not when the crow finishes its last move.
                        transform.GetComponent<endControl>().judge(0);
                    });
                });
            });
        }
    }

    /// <summary>
    /// Shows the handfood child for itemName and moves broMount to the named character over 1.5 s.
    /// On arrival the item moves to that character's end object and broMount returns to origin in 1
    /// s. Only a score of exactly 3 starts the character's drink loop; any other score shows the
    /// refusal object. An unknown name leaves aniMask shown.
    /// </summary>
    public void endAni(int score, string name, string itemName)
    {
        aniMask.gameObject.SetActive(true);
        if (name == "red")
        {
            // itemName must be in itemNameList. Otherwise IndexOf returns -1 and GetChild(-1) is
            // out of range.
            handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
            broMount.DOLocalMove(redPosion, 1.5f).OnComplete(() =>
            {
                handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(false);
                endRed.transform.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
                normalRed.gameObject.SetActive(false);
                broMount.DOLocalMove(new Vector3(0, 0, 0), 1f);

                // A score of 2, for example, takes the else branch: the sigh sound plays and redno
                // appears.
                if(score == 3)
                {
                    soundManager.Instance.PlayAudioEffect("小红好吃", 2);
                    reddrink.gameObject.SetActive(true);
                    redCola.SetActive(false);
                    redSequence.timeScale = 1;
                }
                else
                {
                    soundManager.Instance.PlayAudioEffect("小红叹气", 2);
                    redno.gameObject.SetActive(true);
                }
                // judge receives the same score that chose the branch, right after broMount
                // arrives and while the return move is still running.
                transform.GetComponent<endControl>().judge(score);
                aniMask.gameObject.SetActive(false);

            });
        }
        else if (name == "black")
        { 
            // Follows the red flow with blackPosion. Success starts blackSequence; any other score
            // shows blackno.
            handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
            broMount.DOLocalMove(blackPosion, 1.5f).OnComplete(() =>
            {
                handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(false);
                endBlack.transform.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
                normalBlack.gameObject.SetActive(false);
               
                broMount.DOLocalMove(new Vector3(0, 0, 0), 1f);
                if (score == 3)
                {
                    soundManager.Instance.PlayAudioEffect("小黑好吃", 2);
                    blackdrink.gameObject.SetActive(true);
                    blackSequence.timeScale = 1;
                }
                else
                {
                    soundManager.Instance.PlayAudioEffect("小黑叹气", 2);
                    blackno.gameObject.SetActive(true);
                }
                transform.GetComponent<endControl>().judge(score);
                aniMask.gameObject.SetActive(false);

            });
        }
        else if (name == "sis")
        { 
            // Follows the red flow with sisosion. Success starts sisSequence; any other score
            // shows sisno.
            handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
            broMount.DOLocalMove(sisosion, 1.5f).OnComplete(() =>
            {
                handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(false);
                endSis.transform.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
                normalSis.gameObject.SetActive(false);
                
                broMount.DOLocalMove(new Vector3(0, 0, 0), 1f);
                if (score == 3)
                {
                    soundManager.Instance.PlayAudioEffect("0HaoChi", 2);
                    sisdrink.gameObject.SetActive(true);
                    sisSequence.timeScale = 1;
                }
                else
                {
                    soundManager.Instance.PlayAudioEffect("0BuHaoChi", 2);
                    sisno.gameObject.SetActive(true);
                }
                transform.GetComponent<endControl>().judge(score);
                aniMask.gameObject.SetActive(false);
            });
        }
        
    }
}
