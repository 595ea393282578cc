/*
 * Runs one puzzle scene: cake assembly, a season dial, falling ice, a campfire, thrown meat, an
 * angry or dead bee, flower and honey picking, and a final food delivery to one of three
 * characters. Public On* handlers are the entry points, and the longer ones start coroutines or
 * DOTween chains that switch aniMask on for the animation and off when it ends. The handlers share
 * a few flags. seasonNow decides which trees and bee appear and whether the bee can be smoked.
 * beeDie, once set by Smoke, changes what picking flowers and poking the nest produce. Start must
 * resolve tipsLayer, aniMask and itemMount before any handler runs.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class plot20 : MonoBehaviour
{
    [Header("蛋糕")]
    public Transform cake1;
    public Transform cake2;
    public Transform cakeF;
    public Transform cakeS;
    public Transform honeyF;
    public Transform honeyS;
    public Transform sbutton;
    public Transform fbutton;
    [Header("姐姐")]
    public Transform sisNormal;
    public Transform sisOk;
    public Transform sisNo;
    public Transform sisQuestion;
    [Header("红子")]
    public Transform redNormal;
    public Transform redOk;
    public Transform redNo;
    public Transform redQuesion;
    [Header("黑子")]
    public Transform blackNormal;
    public Transform blackOk;
    public Transform blackNo;
    public Transform blackMagic;
    public Transform blackQuestion;
    [Header("采摘")]
    public Transform broFlower;
    public Transform broCry;
    public Transform broBee;
    public Transform broShy2;
    public Transform sFlower;
    public Transform fFlower;
    public Transform snHoneycomb1;
    public Transform snHoneycomb2;
    public Transform snHoney;
    /// <summary>
    /// Shared by both flower picks, so only one pick runs at a time. It goes back to false only
    /// when a pick succeeds; after a bee attack it stays true and later picks are ignored.
    /// </summary>
    private bool isGetF = false;
    [Header("失败")]
    public Transform broThrow;
    public Transform broShy;
    public Transform meat;
    public Transform meat2;
    [Header("四季")]
    public Transform hand;
    public Transform otherS;
    public Transform winterS;
    public Transform eaves;
    public Transform winterEaves;
    public Transform springTree;
    public Transform summerTree;
    public Transform autumnTree;
    public Transform winterTree;
    public Transform twig;
    /// <summary>
    /// Set only when winter hides a twig that was showing, so spring brings back exactly that twig
    /// and not one that was already gone.
    /// </summary>
    private bool hideTwig = false;
    [Header("蜜蜂")]
    public Transform beeNormal;
    public Transform beeAngry;
    public Transform beeDied;
    /// <summary>
    /// Set only by Smoke, and no shown code clears it. While true, the bee never reappears on
    /// season change, and flower picks and nest pokes take their bee-free paths.
    /// </summary>
    private bool beeDie = false;
    [Header("冰")]
    public Transform snIce;
    public Transform snIceF;
    /// <summary>
    /// Becomes true only when the falling-icicle tween completes, and the return to spring clears
    /// it. OnGetIce does nothing while it is false.
    /// </summary>
    public bool canGetIce;
    public Transform snIceRod;
    [Header("篝火")]
    public Transform fire;
    public Transform useIce;
    public Transform lightf;
    public Transform smoke;
    public Transform grill;
    public Transform stoneBranch;
    public Transform stoneBranchWater;
    [Header("结束")]
    public Transform broMount;
    public Transform handfood;
    public GameObject endRed;
    public GameObject endSis;
    public GameObject endBlack;
    /// <summary>
    /// Item names in the same order as the children of handfood, endSis, endRed and endBlack. end
    /// turns an item name into a child index through IndexOf, so every itemName passed to endAni
    /// must appear here at the matching position.
    /// </summary>
    public List<string> itemNameList;
    public Vector3 redPosition;
    public Vector3 sisPosition;
    public Vector3 blackPosition;
    private GameObject tipsLayer;
    private GameObject itemMount;
    private Transform aniMask;
    /// <summary>
    /// Lets OnGetPine hand out one pine. ChangeSeason re-arms it on every season change.
    /// </summary>
    private bool canGetPine = true;
    /// <summary>
    /// Compared as a plain string. ChangeSeason cycles it spring, summer, autumn, winter and back
    /// to spring, and any value other than the first three is treated as winter.
    /// </summary>
    public string seasonNow = "spring";

    // Start is called before the first frame update
    void Start()
    {
        // Resolved by name once. Every handler below relies on these lookups, so none may run
        // before Start.
        tipsLayer = GameObject.Find("tipsLayer");
        GameObject uiLayer = GameObject.Find("uiLayer");
        aniMask = uiLayer.transform.Find("itemLayer/aniMask");
        itemMount = GameObject.Find("itemMount");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Two-step assembly. If the plain cake2 is still showing, this is the first topping and cakeS
    /// replaces it. Otherwise honey went on first, so honeyS is removed and the finished cake item
    /// is created. Example: OnPutHoney, then OnPutS, shows honeyS, then hides it and yields
    /// itemSakuraCake.
    /// </summary>
    public void OnPutS()
    {
        if (cake2.gameObject.activeSelf)
        {
            cake2.gameObject.SetActive(false);
            cakeS.gameObject.SetActive(true);
        }
        else
        {
            honeyS.gameObject.SetActive(false);
            itemMount.transform.GetComponent<itemControl>().newItem("itemSakuraCake");
        }
    }

    /// <summary>
    /// Mirror of OnPutS for the other cake. If cake1 is showing, cakeF replaces it. If honey was
    /// added first, honeyF is cleared and itemFragransCake is created.
    /// </summary>
    public void OnPutF()
    {
        if (cake1.gameObject.activeSelf)
        {
            cake1.gameObject.SetActive(false);
            cakeF.gameObject.SetActive(true);
        }
        else
        {
            honeyF.gameObject.SetActive(false);
            itemMount.transform.GetComponent<itemControl>().newItem("itemFragransCake");
        }
    }

    /// <summary>
    /// Applies honey to both cakes in one call, and each cake is checked on its own. A plain cake
    /// gets its honey sprite. A cake that already has its flower topping is completed into its
    /// item, so one call can finish both cakes.
    /// </summary>
    public void OnPutHoney()
    {
        if (cake1.gameObject.activeSelf)
        {
            cake1.gameObject.SetActive(false);
            honeyF.gameObject.SetActive(true);
        }
        else
        {
            cakeF.gameObject.SetActive(false);
            itemMount.transform.GetComponent<itemControl>().newItem("itemFragransCake");
        }
        if (cake2.gameObject.activeSelf)
        {
            cake2.gameObject.SetActive(false);
            honeyS.gameObject.SetActive(true);
        }
        else
        {
            cakeS.gameObject.SetActive(false);
            itemMount.transform.GetComponent<itemControl>().newItem("itemSakuraCake");
        }
    }

    public void OnChangeSeason()
    {
        StartCoroutine(ChangeSeason());
    }

    /// <summary>
    /// The dial turns to a fixed z angle for each new season: -45 for summer, -135 for autumn, -215
    /// for winter and 45 for spring. blackMagic shows for the 0.5 s wait, which matches the
    /// rotation time.
    /// </summary>
    IEnumerator ChangeSeason()
    {
        aniMask.gameObject.SetActive(true);
        blackNormal.gameObject.SetActive(false);
        blackMagic.gameObject.SetActive(true);
        if (seasonNow == "spring")
        {
            hand.transform.DOLocalRotate(new Vector3(0, 0, -45), 0.5f);
            seasonNow = "summer";
            springTree.gameObject.SetActive(false);
            summerTree.gameObject.SetActive(true);
            // The bee is only visible in spring and autumn, which is also the only time Smoke and
            // PokeNest can reach it.
            beeNormal.gameObject.SetActive(false);
        }
        else if (seasonNow == "summer")
        {
            hand.transform.DOLocalRotate(new Vector3(0, 0, -135), 0.5f);
            seasonNow = "autumn";
            summerTree.gameObject.SetActive(false);
            autumnTree.gameObject.SetActive(true);

            // A bee killed by smoke stays gone when its season returns.
            if (!beeDie)
                beeNormal.gameObject.SetActive(true);
        }
        else if (seasonNow == "autumn")
        {
            hand.transform.DOLocalRotate(new Vector3(0, 0, -215), 0.5f);
            seasonNow = "winter";
            autumnTree.gameObject.SetActive(false);
            winterTree.gameObject.SetActive(true);
            beeNormal.gameObject.SetActive(false);
            // Winter swaps these scenery pieces for their snowy versions, and the spring branch
            // swaps them back.
            otherS.gameObject.SetActive(false);
            winterS.gameObject.SetActive(true);
            eaves.gameObject.SetActive(false);
            winterEaves.gameObject.SetActive(true);

            if (twig.gameObject.activeSelf)
            {
                twig.gameObject.SetActive(false);
                hideTwig = true;
            }
        }
        else
        {
            hand.transform.DOLocalRotate(new Vector3(0, 0, 45), 0.5f);
            seasonNow = "spring";
            winterTree.gameObject.SetActive(false);
            springTree.gameObject.SetActive(true);

            if (!beeDie)
                beeNormal.gameObject.SetActive(true);

            otherS.gameObject.SetActive(true);
            winterS.gameObject.SetActive(false);
            eaves.gameObject.SetActive(true);
            winterEaves.gameObject.SetActive(false);

            // Returning to spring restores the icicle puzzle. The flag is cleared, the hanging
            // icicle comes back, and the falling one returns to y -210 from its fall target of
            // -540. The rod is straightened so OnFallIce can replay from the start.
            canGetIce = false;
            snIceF.gameObject.SetActive(false);
            snIce.gameObject.SetActive(true);
            snIceF.transform.localPosition = new Vector3(17, -210, 0);
            snIceRod.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));

            if (hideTwig)
            {
                hideTwig = false;
                twig.gameObject.SetActive(true);
            }
        }

        // Re-armed after every season change, so one pine can be collected per season.
        canGetPine = true;

        // The smoke is collapsed and made transparent so that Smoke can grow and fade it in again.
        smoke.localScale = Vector3.zero;
        smoke.transform.GetComponent<Image>().color = new Color(1, 1, 1, 0);

        // The wait matches the 0.5 s dial rotation, so the magic pose and aniMask end together
        // with the tween.
        yield return new WaitForSeconds(0.5f);

        blackNormal.gameObject.SetActive(true);
        blackMagic.gameObject.SetActive(false);
        aniMask.gameObject.SetActive(false);
    }

    /// <summary>
    /// Gives the icicle only after OnFallIce's fall animation has finished and set canGetIce.
    /// </summary>
    public void OnGetIce()
    {
        if (canGetIce)
        {
            snIceF.gameObject.SetActive(false);            
            itemMount.transform.GetComponent<itemControl>().newItem("itemIcicle");
        }
    }

    /// <summary>
    /// Sequence of about 1.5 s under aniMask. The rod swings to 30 degrees over 0.5 s with an
    /// InSine ease, then the rod item is created with the flag true. The hanging icicle then
    /// becomes the loose one, which drops to y -540 over 1 s, and only then can the icicle be
    /// picked up and the mask lifted.
    /// </summary>
    public void OnFallIce() 
    {
        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow, "OnFallIce");
        aniMask.gameObject.SetActive(true);
        snIceRod.gameObject.SetActive(true);
        snIceRod.transform.DOLocalRotate(new Vector3(0, 0, 30), 0.5f).SetEase(Ease.InSine).OnComplete(()=> {
            itemMount.transform.GetComponent<itemControl>().newItem("itemRod", true);
            snIceRod.gameObject.SetActive(false);
            snIce.gameObject.SetActive(false);
            snIceF.gameObject.SetActive(true);
            snIceF.DOLocalMoveY(-540, 1).OnComplete(()=> {
                canGetIce = true;
                aniMask.gameObject.SetActive(false);
            });
        });
    }

    /// <summary>
    /// If meat2 is showing, the meat has already put the fire out, and the call only passes
    /// itemIcicle with the flag true to newItem, with no animation. Otherwise the light fades in
    /// over 1 s, and then the same newItem call is made.
    /// </summary>
    public void OnFire()
    {
        if (meat2.gameObject.activeSelf)
        {
            itemMount.transform.GetComponent<itemControl>().newItem("itemIcicle", true);
        }
        else
        {
            tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow, "OnFire");
            aniMask.gameObject.SetActive(true);
            fire.gameObject.SetActive(true);
            useIce.gameObject.SetActive(true);
            lightf.gameObject.SetActive(true);
            lightf.GetComponent<Image>().DOFade(1, 1).OnComplete(()=> {
                useIce.gameObject.SetActive(false);
                itemMount.transform.GetComponent<itemControl>().newItem("itemIcicle", true);
                lightf.gameObject.SetActive(false);
                aniMask.gameObject.SetActive(false);
                // Fire fades to full alpha over 3 s while it scales to one over 1 s. ThrowMeat
                // resets both values to zero, so this can replay. When the scale finishes, the
                // stone branch switches to its wet version.
                fire.GetComponent<Image>().DOFade(1, 3);
                fire.DOScale(Vector3.one, 1).OnComplete(()=> {
                    stoneBranch.gameObject.SetActive(false);
                    stoneBranchWater.gameObject.SetActive(true);
                });
            });
        }
    }

    public void OnThrowMeat()
    {
        StartCoroutine(ThrowMeat());
    }

    /// <summary>
    /// The meat jumps to (50, -210) with height 100 in one 0.5 s hop, and the wait matches it.
    /// After that the fire is put out and reset to transparent at zero scale, the branch turns dry,
    /// and meat2 marks the meat as thrown for OnFire.
    /// </summary>
    IEnumerator ThrowMeat()
    {
        aniMask.gameObject.SetActive(true);
        broThrow.gameObject.SetActive(true);
        meat.gameObject.SetActive(true);

        meat.DOLocalJump(new Vector3(50, -210, 0), 100, 1, 0.5f);
        yield return new WaitForSeconds(0.5f);

        fire.gameObject.SetActive(false);
        broThrow.gameObject.SetActive(false);

        stoneBranch.gameObject.SetActive(true);
        stoneBranchWater.gameObject.SetActive(false);
        fire.gameObject.SetActive(false);
        fire.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        fire.localScale = Vector3.zero;
        meat.gameObject.SetActive(false);
        meat2.gameObject.SetActive(true);

        // Puts the thrown meat sprite back at its starting spot so a later throw starts from the
        // same place.
        meat.localPosition = new Vector2(-140, -284);

        aniMask.gameObject.SetActive(false);
    }

    public void OnGetPine()
    {
        if (canGetPine)
        {
            itemMount.transform.GetComponent<itemControl>().newItem("itemPine");
            canGetPine = false;
        }
    }

    /// <summary>
    /// Checks and sets isGetF, which is shared with OnGetFragrans, so a second tap during the 0.5 s
    /// reach animation starts nothing.
    /// </summary>
    public void OnGetSakura()
    {
        if (!isGetF)
        {
            isGetF = true;
            StartCoroutine(GetSakura());
        }
    }

    /// <summary>
    /// After the 0.5 s reach, the path depends on beeDie. With the bee alive, achievement 35 is
    /// reported and the angry bee starts where the calm bee was. It flies to (8, -185) over 0.5 s
    /// and makes the brother cry. judge(0) is called right away, without waiting for the tween.
    /// With the bee dead, the flower is picked into itemSakura and isGetF is released.
    /// </summary>
    IEnumerator GetSakura()
    {
        aniMask.gameObject.SetActive(true);
        broFlower.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);

        if (!beeDie)
        {
            choiceSelect2.achievementChange(35);
            beeNormal.gameObject.SetActive(false);
            beeAngry.gameObject.SetActive(true);
            // The calm bee was just hidden, but its localPosition still holds its spot, so the
            // angry bee starts from where the calm one stood.
            beeAngry.localPosition = beeNormal.localPosition;
            beeAngry.DOLocalMove(new Vector3(8, -185, 0), 0.5f).OnComplete(()=> {
                soundManager.Instance.PlayAudioEffect("弟弟受伤", 2);
                broFlower.gameObject.SetActive(false);
                broCry.gameObject.SetActive(true);
            });

            transform.GetComponent<endControl>().judge(0);
        }
        else
        {
            broFlower.gameObject.SetActive(false);
            sFlower.gameObject.SetActive(false);
            itemMount.transform.GetComponent<itemControl>().newItem("itemSakura");

            isGetF = false;
        }

        // Reached right after the tween is started, so the mask lifts while the bee may still be
        // flying.
        aniMask.gameObject.SetActive(false);
    }

    public void OnGetFragrans()
    {
        if (!isGetF)
        {
            isGetF = true;
            StartCoroutine(GetFragrans());
        }
    }

    /// <summary>
    /// Same flow as GetSakura, but the success path removes fFlower and creates itemFragrans. Here
    /// too, a bee attack leaves isGetF set.
    /// </summary>
    IEnumerator GetFragrans()
    {
        aniMask.gameObject.SetActive(true);
        broFlower.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);

        if (!beeDie)
        {
            choiceSelect2.achievementChange(35);
            beeNormal.gameObject.SetActive(false);
            beeAngry.gameObject.SetActive(true);
            beeAngry.localPosition = beeNormal.localPosition;
            beeAngry.DOLocalMove(new Vector3(8, -185, 0), 0.5f).OnComplete(() => {
                soundManager.Instance.PlayAudioEffect("弟弟受伤", 2);
                broFlower.gameObject.SetActive(false);
                broCry.gameObject.SetActive(true);
            });

            transform.GetComponent<endControl>().judge(0);
        }
        else
        {
            broFlower.gameObject.SetActive(false);
            fFlower.gameObject.SetActive(false);
            itemMount.transform.GetComponent<itemControl>().newItem("itemFragrans");
            isGetF = false;
        }
        aniMask.gameObject.SetActive(false);
    }

    public void OnSmoke()
    {
        StartCoroutine(Smoke());
    }

    /// <summary>
    /// Contains no wait, only yield break, so the whole body runs within the StartCoroutine call.
    /// The smoke fades in over 1 s while it stretches to four times its height, and then wets the
    /// branch. A live bee dies only in spring or autumn, when it is on screen. The dead bee drops
    /// to y -400 over 1 s and then fades out over 0.5 s.
    /// </summary>
    IEnumerator Smoke()
    {
        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow, "OnSmoke");
        smoke.gameObject.SetActive(true);
        smoke.GetComponent<Image>().DOFade(1,1);
        smoke.DOScale(new Vector3(1, 4, 1), 1).OnComplete(()=> {
            stoneBranch.gameObject.SetActive(false);
            stoneBranchWater.gameObject.SetActive(true);
        });

        if (!beeDie)
        {
            if (seasonNow == "spring" || seasonNow == "autumn")
            {
                beeDie = true;
                beeNormal.gameObject.SetActive(false);
                beeDied.gameObject.SetActive(true);
                beeDied.localPosition = beeNormal.localPosition;
                beeDied.DOLocalMoveY(-400, 1).OnComplete(()=> {
                    beeDied.transform.GetComponent<Image>().DOFade(0, 0.5f);
                });
            }
        }

        yield break;
    }

    public void OnPokeNest()
    {
        StartCoroutine(PokeNest());
    }

    /// <summary>
    /// Three outcomes after the 0.5 s reach. A live bee in spring or autumn attacks, and judge(0)
    /// is called in the tween callback 0.5 s later. Otherwise the honeycomb drops to y -500 over 1
    /// s and swaps to its fallen sprite. After that, summer or winter reports achievement 36 and
    /// calls judge(0), and spring or autumn reveals the honey.
    /// </summary>
    IEnumerator PokeNest()
    {
        aniMask.gameObject.SetActive(true);
        broBee.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);

        if (!beeDie)
        {
            // With the bee alive, only spring and autumn bring the attack. In summer or winter the
            // nest can be knocked down without one.
            if (seasonNow == "spring" || seasonNow == "autumn")
            {
                choiceSelect2.achievementChange(35);
                beeNormal.gameObject.SetActive(false);
                beeAngry.gameObject.SetActive(true);
                beeAngry.localPosition = beeNormal.localPosition;
                beeAngry.DOLocalMove(new Vector3(8, -185, 0), 0.5f).OnComplete(() =>
                {
                    soundManager.Instance.PlayAudioEffect("弟弟受伤", 2);
                    broBee.gameObject.SetActive(false);
                    broCry.gameObject.SetActive(true);

                    transform.GetComponent<endControl>().judge(0);
                });
            }
            else
            {
                broBee.gameObject.SetActive(false);

                snHoneycomb1.DOLocalMoveY(-500, 1).OnComplete(() =>
                {
                    snHoneycomb1.gameObject.SetActive(false);
                    snHoneycomb2.gameObject.SetActive(true);
                });

                yield return new WaitForSeconds(1f);
                if(seasonNow == "summer" || seasonNow == "winter") {
                    choiceSelect2.achievementChange(36);
                    broShy2.gameObject.SetActive(true);
                    transform.GetComponent<endControl>().judge(0);
                } else {
                    snHoney.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            broBee.gameObject.SetActive(false);

            snHoneycomb1.DOLocalMoveY(-500, 1).OnComplete(()=> {
                snHoneycomb1.gameObject.SetActive(false);
                snHoneycomb2.gameObject.SetActive(true);
            });

            yield return new WaitForSeconds(1f);
            if(seasonNow == "summer" || seasonNow == "winter") {
                choiceSelect2.achievementChange(36);
                broShy2.gameObject.SetActive(true);
                transform.GetComponent<endControl>().judge(0);
            } else {
                snHoney.gameObject.SetActive(true);
            }
        }

        // In the attack case there is no wait before this line, so the mask lifts while the
        // angry-bee tween is still running.
        aniMask.gameObject.SetActive(false);
    }

    /// <summary>
    /// Entry point for the final delivery. name picks the character branch in end, and score picks
    /// its reaction; 3 and 0 have their own reactions.
    /// </summary>
    public void endAni(int score, string name, string itemName)
    {
        StartCoroutine(end(score, name, itemName));
    }

    /// <summary>
    /// Each branch follows the same pattern. The item's sprite shows in broMount's hand, broMount
    /// moves to the character over 1.5 s, and the sprite moves from the hand to the character's
    /// matching child. broMount then heads back to (0, -200) over 1 s. After the 1.5 s wait, score
    /// picks the reaction, and judge gets the same score. A name that matches no case goes to
    /// default, and aniMask stays on.
    /// </summary>
    IEnumerator end(int score, string name, string itemName)
    {
        aniMask.gameObject.SetActive(true);

        switch (name)
        {
            case "sisMount":
                // The hand sprite and the character's sprite are found by the same list index, so
                // itemNameList, handfood and each end object must keep the same child order.
                handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
                broMount.DOLocalMove(sisPosition, 1.5f).OnComplete(()=> {
                    handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(false);
                    endSis.transform.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);

                    broMount.DOLocalMove(new Vector3(0, -200), 1);
                });
                yield return new WaitForSeconds(1.5f);
                // Score 3 plays the pleased reaction. Score 0 shows the puzzled pose and reports
                // achievement 37. Any other score, for example 1 or 2, shows the refusal pose.
                if (score == 3)
                {
                    soundManager.Instance.PlayAudioEffect("0HaoChi", 1);
                    sisNormal.gameObject.SetActive(false);
                    sisOk.gameObject.SetActive(true);
                }
                else 
                {
                    if (score == 0)
                    {
                        soundManager.Instance.PlayAudioEffect("姐姐疑惑", 1);
                        choiceSelect2.achievementChange(37);
                        sisNormal.gameObject.SetActive(false);
                        sisQuestion.gameObject.SetActive(true);
                    }
                    else
                    {
                        soundManager.Instance.PlayAudioEffect("0BuHaoChi", 1);
                        sisNormal.gameObject.SetActive(false);
                        sisNo.gameObject.SetActive(true);
                    }
                }

                transform.GetComponent<endControl>().judge(score);
                aniMask.gameObject.SetActive(false);
            break;

            // Same sequence as the sisMount case, using redPosition, endRed and the red
            // character's poses and sounds.
            case "redMount":
                handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
                broMount.DOLocalMove(redPosition, 1.5f).OnComplete(()=> {
                    handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(false);
                    endRed.transform.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);

                    broMount.DOLocalMove(new Vector3(0, -200), 1);
                });
                yield return new WaitForSeconds(1.5f);

                if (score == 3)
                {
                    soundManager.Instance.PlayAudioEffect("小红好吃", 1);
                    redNormal.gameObject.SetActive(false);
                    redOk.gameObject.SetActive(true);
                }
                else
                {
                    if (score == 0)
                    {
                        soundManager.Instance.PlayAudioEffect("红子疑惑", 1);
                        choiceSelect2.achievementChange(37);
                        redNormal.gameObject.SetActive(false);
                        redQuesion.gameObject.SetActive(true);
                    }
                    else
                    {
                        soundManager.Instance.PlayAudioEffect("小红叹气", 1);
                        redNormal.gameObject.SetActive(false);
                        redNo.gameObject.SetActive(true);
                    }                        
                }

                transform.GetComponent<endControl>().judge(score);
                aniMask.gameObject.SetActive(false);
                break;

            // Same sequence again, using blackPosition, endBlack and the black character's poses
            // and sounds.
            case "blackMount":
                
                handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
                broMount.DOLocalMove(blackPosition, 1.5f).OnComplete(() =>
                {
                    handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(false);
                    endBlack.transform.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);

                    broMount.DOLocalMove(new Vector3(0, -200), 1);
                });
                yield return new WaitForSeconds(1.5f);

                if (score == 3)
                {
                    soundManager.Instance.PlayAudioEffect("小黑好吃", 1);
                    blackNormal.gameObject.SetActive(false);
                    blackOk.gameObject.SetActive(true);
                }
                else
                {
                    if (score == 0)
                    {
                        soundManager.Instance.PlayAudioEffect("黑子疑惑", 1);
                        choiceSelect2.achievementChange(37);
                        blackNormal.gameObject.SetActive(false);
                        blackQuestion.gameObject.SetActive(true);
                    }
                    else
                    {
                        soundManager.Instance.PlayAudioEffect("小黑叹气", 1);
                        blackNormal.gameObject.SetActive(false);
                        blackNo.gameObject.SetActive(true);
                    }                        
                }

                transform.GetComponent<endControl>().judge(score);
                aniMask.gameObject.SetActive(false);
                break;

            default:
                break;
        }
    }
}
