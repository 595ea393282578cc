/*
 * Runs one cooking scene. A timer coroutine changes the waiting character's pose as the level
 * clock runs. Player actions pour water and steam an egg, and endAni plays the ending for the dish
 * that was served. PourWater sets isAddWater, which Shake reads only at its end to pick the bowl
 * item, so the water counts only if it is poured before steaming finishes. isEnd, set by endAni,
 * stops the timer from changing poses once the ending starts, and aniMask stays visible until the
 * ending animation completes.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class plot3 : MonoBehaviour {
    GameObject clock;
    GameObject itemMount;
    GameObject tipsLayer;
    [Header("姐姐")]
    public GameObject read;
    public GameObject sigh;
    public GameObject hungry;
    public GameObject ok;
    public GameObject no;
    public GameObject angry;
    [Header("锅与蛋")]
    public GameObject cupWater;
    public GameObject snCupWater;
    public GameObject snEgg;
    public GameObject snSteamer;
    public GameObject stemerMount;
    public GameObject steam;
    public GameObject steamBowlMount;
    bool isAddWater;
    [Header("end")]
    public Transform handfood;
    public Transform tablefood;
    public Transform broMount;
    public Transform nromalBro;
    public Transform playBro;
    public Transform egg;
    public Vector3 toPosion;
    public List<string> itemNameList;
    Transform aniMask;
    /// <summary>
    /// Checked only after each of the timer's two waits, so a pose already switched stays switched.
    /// </summary>
    bool isEnd;
    // Start is called before the first frame update
    void Start () {
        GameObject uiLayer = GameObject.Find ("uiLayer");
        aniMask = uiLayer.transform.Find ("itemLayer/aniMask");
        itemMount = GameObject.Find ("itemMount");
        clock = GameObject.Find ("clock");
        tipsLayer = GameObject.Find ("tipsLayer");
        StartCoroutine (timeCheck ());
    }
    /// <summary>
    /// Splits the clock's timeOut into thirds with integer division. For example, timeOut 10 gives
    /// two 3-second waits, so the hungry pose and sound arrive at about two thirds of the time, not
    /// at its end.
    /// </summary>
    IEnumerator timeCheck () {
        int clockTime = clock.transform.GetComponent<clock> ().timeOut;
        yield return new WaitForSeconds (clockTime / 3);
        if (isEnd) yield break;
        read.SetActive (false);
        sigh.SetActive (true);
        yield return new WaitForSeconds (clockTime / 3);
        if (isEnd) yield break;
        sigh.SetActive (false);
        hungry.SetActive (true);
        soundManager.Instance.PlayAudioEffect ("DuZiE", 1);
    }

    // Update is called once per frame
    void Update () { }



    /// <summary>
    /// Reports the action to the tips layer right away, without waiting for the 0.5 second water
    /// swap in PourWater.
    /// </summary>
    public void OnPourWater () {
        StartCoroutine (PourWater ());
        tipsLayer.transform.GetComponent<tipsControl> ().levelAddTips (plotManager.levelNow, "OnPourWater");
    }
    IEnumerator PourWater () {
        isAddWater = true;
        cupWater.SetActive (true);
        yield return new WaitForSeconds (0.5f);
        cupWater.SetActive (false);
        snCupWater.SetActive (true);
    }
    public void OnShake () {
        snEgg.SetActive (true);
        // The steamer swap, sound, tips report and Shake all wait until the egg finishes its 0.5
        // second move to local Y 25.
        snEgg.transform.DOLocalMoveY (25, 0.5f).OnComplete (() => {
            tipsLayer.transform.GetComponent<tipsControl> ().levelAddTips (plotManager.levelNow, "OnShake");
            snSteamer.SetActive (false);
            snEgg.SetActive (false);
            stemerMount.SetActive (true);
            soundManager.Instance.PlayAudioEffect ("煮饭+5", 1);
            StartCoroutine (Shake ());
        });
    }
    IEnumerator Shake () {
        // The 3 second shake runs alongside the loop below, whose ten 0.3 second steps also total
        // 3 seconds; steam shows on the even steps, five times in all.
        stemerMount.transform.DOShakePosition (3, new Vector3 (2, 2, 1), 10);
        for (int i = 0; i < 10; i++) {
            if (i % 2 == 0) {
                steam.SetActive (true);
            } else {
                steam.SetActive (false);
            }
            yield return new WaitForSeconds (0.3f);
        }
        // The item depends on whether OnPourWater ran before this point, since isAddWater is never
        // reset here.
        if (isAddWater) {
            itemMount.transform.GetComponent<itemControl> ().newItem ("itemBowlEggWater", false, false);
        } else {
            itemMount.transform.GetComponent<itemControl> ().newItem ("itemBowlEggNoWater", false, false);
        }
        steamBowlMount.SetActive (false);
    }
    /// <summary>
    /// Score 1 plays its own branch, where the egg is carried off and the character turns angry.
    /// Every other score moves the served food to the table: 3 gives the positive reaction and any
    /// other value the negative one.
    /// </summary>
    public void endAni (int score, string name, string itemName) {
        isEnd = true;
        aniMask.gameObject.SetActive (true);
        if (score == 1) {
            //chioceAchievement
            choiceSelect2.achievementChange (2);
            playBro.gameObject.SetActive (true);
            playBro.DOLocalMoveX (-280, 0.5f).OnComplete (() => {
                // Reparenting puts the egg under broMount so it follows that mount, and the
                // following local move target is measured in broMount's space.
                egg.SetParent (broMount);
                playBro.DOLocalMoveX (-440, 0.5f);
                soundManager.Instance.PlayAudioEffect ("0RengDongxi2", 1);
                egg.DOLocalMove (new Vector3 (-22, 226, 0), 0.5f).OnComplete (() => {
                    egg.gameObject.SetActive (false);
                    read.SetActive (false);
                    sigh.SetActive (false);
                    hungry.SetActive (false);
                    angry.SetActive (true);
                    soundManager.Instance.PlayAudioEffect ("L3,8,10ShengQi", 1);
                    transform.GetComponent<endControl> ().judge (score);
                    aniMask.gameObject.SetActive (false);
                });
            });
            return;
        }
        nromalBro.gameObject.SetActive (true);
        // itemName must be in itemNameList, and the children of handfood and tablefood must follow
        // that list's order, because its index picks the child in both.
        handfood.GetChild (itemNameList.IndexOf (itemName)).gameObject.SetActive (true);
        broMount.DOLocalMove (toPosion, 1.5f).OnComplete (() => {
            handfood.GetChild (itemNameList.IndexOf (itemName)).gameObject.SetActive (false);
            tablefood.GetChild (itemNameList.IndexOf (itemName)).gameObject.SetActive (true);
            broMount.DOLocalMove (Vector3.zero, 1f).OnComplete (() => {});
            read.SetActive (false);
            sigh.SetActive (false);
            hungry.SetActive (false);
            // judge receives the raw score before the reaction sound and pose are chosen below.
            transform.GetComponent<endControl> ().judge (score);
            if (score == 3) {
                soundManager.Instance.PlayAudioEffect ("0HaoChi", 1);
                ok.SetActive (true);
            } else {
                soundManager.Instance.PlayAudioEffect ("0BuHaoChi", 1);
                no.SetActive (true);
            }
            // Score 0 also unlocks achievement 3, on top of the negative reaction set just above.
            if (score == 0) {
                //chioceAchievement
                choiceSelect2.achievementChange (3);
            }
            aniMask.gameObject.SetActive (false);
        });
    }
}
