/*
 * Runs a short scene. A timer coroutine moves the sister's mood sprites from read to sigh to
 * hungry across two thirds of the clock's timeOut, and a knife click crossfades the tomato into
 * its sliced sprite. endAni sets isEnd, which stops the mood timer from changing sprites
 * afterward, then plays the serving animation, reports the score to endControl and shows the
 * reaction.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;

public class plot2 : MonoBehaviour
{
    GameObject itemMount;
    GameObject clock;
    GameObject tipsLayer;
    
    [Header("姐姐")]
    public GameObject read;
    public GameObject sigh;
    public GameObject hungry;
    public GameObject ok;
    public GameObject no;

    [Header("西红柿")]
    public Transform knife;
    public Transform tomato;
    public Transform tomatoSliced;
    
    [Header("end")]
    public Transform handfood;
    public Transform tablefood;
    public Transform broMount;
    public Vector3 toPosion;
    public List<string> itemNameList;
    Transform aniMask;
    bool isEnd;
    void Start() {
        itemMount = GameObject.Find("itemMount");
        GameObject uiLayer = GameObject.Find("uiLayer");
        aniMask = uiLayer.transform.Find("itemLayer/aniMask");
        tipsLayer = GameObject.Find("tipsLayer");
        clock=GameObject.Find("clock");
        StartCoroutine(timeCheck());
    }
    IEnumerator timeCheck() {
        // timeOut is read once. Because clockTime/3 is integer division, a timeOut of 10 gives two
        // waits of 3 s: sigh at 3 s and hungry at 6 s.
        int clockTime = clock.transform.GetComponent<clock>().timeOut;
        yield return new WaitForSeconds(clockTime/3);
        // The check after each wait stops sigh or hungry from reappearing once endAni has cleared
        // the mood sprites and shown ok or no.
        if(isEnd) {
            yield break;
        }
        read.SetActive(false);
        sigh.SetActive(true);
        yield return new WaitForSeconds(clockTime/3);
        if(isEnd) {
            yield break;
        }
        sigh.SetActive(false);
        hungry.SetActive(true);
        soundManager.Instance.PlayAudioEffect("DuZiE",1);
    }
    // Update is called once per frame
    void Update() {

    }
    /*************************************kitchen**************************************/
    public void OnClickKnife() {
        // After slicing, the tomato is destroyed and Unity then treats it as null, so later clicks
        // take the else branch and the knife item is returned.
        if(tomato!=null&&tomato.gameObject.activeSelf) {
            knife.gameObject.SetActive(true);
            knife.DOLocalMove(tomato.transform.localPosition,0.5f).OnComplete(() => {
                soundManager.Instance.PlayAudioEffect("L2QieCai",1);
                // Eight yoyo loops of 0.3 s rock the knife for 2.4 s before it is hidden.
                // Meanwhile the whole and sliced tomatoes crossfade over 1.6 s.
                knife.transform.DOLocalRotate(new Vector3(0,0,30),0.3f).SetLoops(8,LoopType.Yoyo).OnComplete(()=> {
                    knife.gameObject.SetActive(false);
                });
                tomato.GetComponent<Image>().DOFade(0,1.6f).OnComplete(()=> {
                    Destroy(tomato.gameObject);
                });
                tomatoSliced.gameObject.SetActive(true);
                // Alpha is set to 0 before the fade, so the sliced sprite starts invisible rather
                // than fully shown.
                tomatoSliced.GetComponent<Image>().color=new Color(1,1,1,0);
                tomatoSliced.GetComponent<Image>().DOFade(1,1.6f);
            });
            // The tip is logged at the click, before the knife reaches the tomato.
            tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow,"snTomatoSliced");
        }
        else {
            itemMount.transform.GetComponent<itemControl>().newItem("itemKnife",true,false);
        }
    }
    /*************************************end**************************************/
    public void endAni(int score,string name,string itemName) {
        // isEnd is set first so that timeCheck stops at its next check. Unlike plot19, the
        // reaction and judge run inside the 1.5 s move's completion. judge runs before the sprites
        // change, and any score other than 3 shows no.
        isEnd = true;
        aniMask.gameObject.SetActive(true);
        handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
        broMount.DOLocalMove(toPosion,1.5f).OnComplete(()=> {
            handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(false);
            tablefood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
            broMount.DOLocalMove(Vector3.zero,1);
            read.SetActive(false);
            sigh.SetActive(false);
            hungry.SetActive(false);
            transform.GetComponent<endControl>().judge(score);
            aniMask.gameObject.SetActive(false);
            if(score==3) {
                soundManager.Instance.PlayAudioEffect("0HaoChi",1);
                ok.SetActive(true);
            }
            else {
                soundManager.Instance.PlayAudioEffect("0BuHaoChi",1);
                no.SetActive(true);
            }
        });
    }
}
