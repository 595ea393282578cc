/*
 * Runs the puzzle in one scene. Click handlers swap which sprite variants of the sister, the
 * monkey, the fire and a stone pot are active, and hand items back through itemControl.newItem
 * when an action does not apply. The pot's cooking state is never stored in a field: it is read
 * from whichever of StonePotUse, StonePotMilk and StonePotMilkM is active, and the monkey handlers
 * move it through those states. Start must run before any handler, because it looks up tipsLayer,
 * itemMount and aniMask and builds the two looping tweens. The scene ends through OnSisCook, which
 * always calls endControl.judge(0), or through endAni, which passes the score it is given.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class plot19 : MonoBehaviour {
    [Header("光晕")]
    public Transform light1;
    public Transform light2;
    /// <summary>
    /// Crossfades light1 and light2 forever; it is built in Start and killed with this GameObject
    /// through SetLink.
    /// </summary>
    public Sequence lightSequence;

    [Header("火焰")]
    public Transform fire;

    [Header("石锅")]
    public Transform StonePot;
    public Transform StonePotMask;
    /// <summary>
    /// 0 means the pot has not moved yet. It becomes 1 only when the first move finishes, and at 1
    /// the next click picks the pot up.
    /// </summary>
    public int StonePotCount;
    public Transform insert;
    /// <summary>
    /// Built in Start with timeScale 0, so it is frozen until OnStonePot sets timeScale to 1 at the
    /// end of the pot's move.
    /// </summary>
    public Sequence insertSequence;

    [Header("石锅烤煮")]
    public Transform insertCook;
    public Transform StonePotUse;
    public Transform StonePotMilk;
    public Transform StonePotMilkM;
    public bool isMilk;

    [Header("猴子")]
    public Transform monkeySit;
    public Transform monkeyFall;
    public Transform monkeyRead;
    public Transform monkeyCook;
    public Transform toastm;
    public Transform dumpmilk;
    public Transform dumpm;
    /// <summary>
    /// Set for one second by Voice so that repeated clicks inside that second do not stack the
    /// sound.
    /// </summary>
    bool isVoice;
    /// <summary>
    /// True only while the milk pour in waitPourMilk runs. During that time OnPourMilk and
    /// OnCookMushroom return the item instead of acting.
    /// </summary>
    public bool monkeyUse;

    [Header("姐姐")]
    public Transform sisback;
    public Transform sisdirect;
    public Transform sisswitch;
    public Transform sisScared;
    public Transform sisOk;
    public Transform sisNo;
    public Transform sisfall;
    public Transform sisVomit;
    public Transform plant;
    public Transform handBook;
    public Transform handMilk;
    public Transform handM;

    [Header("end")]
    public Transform handfood;
    public Transform tablefood;
    public Transform broMount;
    public Vector3 toPosion;
    /// <summary>
    /// The position of an item name in this list picks the matching child of both handfood and
    /// tablefood, so the list and the children must be in the same order. Every name passed to
    /// endAni must be in the list, because IndexOf gives -1 otherwise.
    /// </summary>
    public List<string> itemNameList;
    GameObject itemMount;
    GameObject tipsLayer;
    Transform aniMask;
    void Start() {
        tipsLayer = GameObject.Find("tipsLayer");
        GameObject uiLayer = GameObject.Find("uiLayer");
        aniMask = uiLayer.transform.Find("itemLayer/aniMask");
        itemMount = GameObject.Find("itemMount");
        // Timeline: from 0 to 1 s, light1 fades out while light2 fades in (Insert at 0). From 1 to
        // 2 s, light1 fades back in while light2 fades out (Insert at 1). SetLoops(-1) repeats the
        // 2 s cycle.
        lightSequence = DOTween.Sequence();
        lightSequence.Append(light1.GetComponent<Image>().DOFade(0, 1).SetEase(Ease.InOutCubic));
        lightSequence.Insert(0, light2.GetComponent<Image>().DOFade(1, 1).SetEase(Ease.InOutCubic));
        lightSequence.Append(light1.GetComponent<Image>().DOFade(1, 1).SetEase(Ease.InOutCubic));
        lightSequence.Insert(1, light2.GetComponent<Image>().DOFade(0, 1).SetEase(Ease.InOutCubic));
        lightSequence.SetLoops(-1).SetLink(gameObject);

        // One loop lasts 40 s: the insert moves to x = -200 over 20 s and turns 180° about Y, then
        // moves to x = 200 over 20 s and turns back.
        insertSequence = DOTween.Sequence();
        insertSequence.Append(insert.DOLocalMoveX(-200, 20).OnComplete(() => {
            insert.localRotation=Quaternion.Euler(new Vector3(0,180,0));
        }));
        insertSequence.Append(insert.DOLocalMoveX(200, 20).OnComplete(() => {
            insert.localRotation=Quaternion.Euler(new Vector3(0,0,0));
        }));
        insertSequence.SetLoops(-1).SetLink(gameObject);
        insertSequence.timeScale = 0;
    }
    /*************************************sis**************************************/
    public void OnPlaySwitch() {
        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow,"OnPlaySwitch");
        sisback.gameObject.SetActive(false);
        sisdirect.gameObject.SetActive(true);
        // sisswitch appears only after the 1 s rise to y = 520. OnSisCook and end later hide
        // sisswitch again.
        sisdirect.DOLocalMoveY(520, 1).OnComplete(() => {
            sisdirect.gameObject.SetActive(false);
            sisswitch.gameObject.SetActive(true);
        });
    }
    /// <summary>
    /// who picks the prop in the hand: "itemMilk" shows handMilk, and any other name shows handM.
    /// This path always ends the level with score 0 through waitSis.
    /// </summary>
    public void OnSisCook(string who) {
        choiceSelect2.achievementChange(34);
        sisswitch.gameObject.SetActive(false);
        sisback.gameObject.SetActive(true);
        handBook.gameObject.SetActive(false);
        soundManager.Instance.PlayAudioEffect("L3,5ZhuFan",1);
        if(who=="itemMilk") {
            handMilk.gameObject.SetActive(true);
        }
        else {
            handM.gameObject.SetActive(true);
        }
        sisback.DOLocalMoveX(250, 1);
        StartCoroutine(waitSis());
    }
    /// <summary>
    /// Fixed timeline starting from the call in OnSisCook: at 1 s (when the 1 s slide of sisback
    /// ends) sisfall and plant appear, at 2 s sisvomit appears, and at 3 s judge(0) is called.
    /// </summary>
    IEnumerator waitSis() {
        yield return new WaitForSeconds(1.0f);
        sisback.gameObject.SetActive(false);
        sisfall.gameObject.SetActive(true);
        plant.gameObject.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        sisfall.gameObject.SetActive(false);
        sisVomit.gameObject.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        transform.GetComponent<endControl>().judge(0);
    }
    /*************************************monkey**************************************/
    public void OnFall() {
        soundManager.Instance.PlayAudioEffect("猴子叫声",2);
        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow,"OnFall");
        monkeySit.gameObject.SetActive(false);
        monkeyFall.gameObject.SetActive(true);
        // monkeyRead appears only after the fall. The pour and mushroom coroutines later switch it
        // off and back on.
        monkeyFall.DOLocalMoveY(0, 1).OnComplete(() => {
            monkeyFall.gameObject.SetActive(false);
            monkeyRead.gameObject.SetActive(true);
        });
    }
    public void OnVoice() {
        StartCoroutine(Voice());
    }
    /// <summary>
    /// A second call inside the one-second window leaves at once, so this path plays the sound at
    /// most once per second.
    /// </summary>
    IEnumerator Voice() {
        if(isVoice) {
            yield break;
        }
        isVoice=true;
        soundManager.Instance.PlayAudioEffect("猴子叫声",2);
        yield return new WaitForSeconds(1.0f);
        isVoice=false;
    }
    /// <summary>
    /// The fade takes 3 s but the scale completes in 1 s. At that point, soup is produced if the
    /// pot already holds milk and mushroom (StonePotMilkM). waitCookMushroomOk does the same when
    /// the fire is already lit, so soup results whichever of fire and mushroom comes last.
    /// </summary>
    public void OnFire() {
        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow,"OnFire");
        fire.gameObject.SetActive(true);
        fire.GetComponent<Image>().DOFade(1, 3);
        fire.DOScale(Vector3.one,1).OnComplete(()=> {
            if(StonePotMilkM.gameObject.activeSelf) {
                itemMount.transform.GetComponent<itemControl>().newItem("itemStonepotSoup",false,false);
                StonePotMilkM.gameObject.SetActive(false);
                StonePotUse.gameObject.SetActive(true);
            }
        });
    }
    /// <summary>
    /// First click: the mask is shown while the pot moves to (220, -220) over 1 s, and the count
    /// changes and the insert starts walking only when the move completes. Second click: the pot is
    /// hidden and itemStonepot is handed over.
    /// </summary>
    public void OnStonePot() {
        if(StonePotCount==0) {
            StonePotMask.gameObject.SetActive(true);
            StonePot.DOLocalMove(new Vector3(220,-220,0),1).OnComplete(()=> {
                StonePotMask.gameObject.SetActive(false);
                StonePotCount=1;
                insertSequence.timeScale=1;
            });
        }
        else if(StonePotCount==1) {
            StonePot.gameObject.SetActive(false);
            itemMount.transform.GetComponent<itemControl>().newItem("itemStonepot",false,false);
        }
    }
    /// <summary>
    /// While the pot shows StonePotUse or StonePotMilk, the caterpillar is returned unchanged.
    /// Otherwise it is cooked, and after 1.2 s itemCaterpillarFire is handed over.
    /// </summary>
    public void OnCookInsert() {
        if(StonePotUse.gameObject.activeSelf||StonePotMilk.gameObject.activeSelf) {
            itemMount.transform.GetComponent<itemControl>().newItem("itemCaterpillar",true,false);
        }
        else {
            insertCook.gameObject.SetActive(true);
            StartCoroutine(waitCookInsert());
        }
    }
    IEnumerator waitCookInsert() {
        soundManager.Instance.PlayAudioEffect("猴子叫声",2);
        yield return new WaitForSeconds(1.2f);
        insertCook.gameObject.SetActive(false);
        itemMount.transform.GetComponent<itemControl>().newItem("itemCaterpillarFire",false,false);
    }
    /// <summary>
    /// There are three outcomes. If the monkey is busy, the milk is returned. If the pot is not in
    /// its StonePotUse state, the milk is also returned. Otherwise the pour starts, and monkeyUse
    /// is set at once so that a second milk arriving during the 1 s pour is returned.
    /// </summary>
    public void OnPourMilk() {
        if(monkeyUse) {
            itemMount.transform.GetComponent<itemControl>().newItem("itemMilk",true,false);
        }
        else {
            if(!StonePotUse.gameObject.activeSelf) {
                itemMount.transform.GetComponent<itemControl>().newItem("itemMilk",true,false);
            }
            else {
                soundManager.Instance.PlayAudioEffect("猴子叫声",2);
                tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow,"OnPourMilk");
                monkeyUse=true;
                monkeyRead.gameObject.SetActive(false);
                monkeyCook.gameObject.SetActive(true);
                dumpmilk.gameObject.SetActive(true);
                StartCoroutine(waitPourMilk());
            }
        }
    }
    /// <summary>
    /// The cooking sound plays only if the fire is already lit. After 1 s the pot changes from
    /// StonePotUse to StonePotMilk and the monkey is free again.
    /// </summary>
    IEnumerator waitPourMilk() {
        if(fire.gameObject.activeSelf) {
            soundManager.Instance.PlayAudioEffect("L3,5ZhuFan",2);
        }
        yield return new WaitForSeconds(1.0f);
        monkeyRead.gameObject.SetActive(true);
        monkeyCook.gameObject.SetActive(false);
        dumpmilk.gameObject.SetActive(false);
        StonePotUse.gameObject.SetActive(false);
        StonePotMilk.gameObject.SetActive(true);
        isMilk=true;
        monkeyUse=false;
    }
    /// <summary>
    /// who tells a cooked mushroom ("itemMushroomFire") from any other. A cooked mushroom is
    /// accepted only into the milk pot. A raw one goes into the milk pot too, or is toasted when
    /// the fire is lit and the pot shows neither StonePotUse nor StonePotMilk. For example, with
    /// the fire on and the pot in neither state, a raw mushroom returns as itemMushroomFire after 1
    /// s. The sound plays in every branch except the busy one, including refusals.
    /// </summary>
    public void OnCookMushroom(string who) {
        if(monkeyUse) {
            itemMount.transform.GetComponent<itemControl>().newItem(who,true,false);
        }
        else {
            soundManager.Instance.PlayAudioEffect("猴子叫声",2);
            if(who=="itemMushroomFire") {
                if(StonePotMilk.gameObject.activeSelf) {
                    monkeyRead.gameObject.SetActive(false);
                    monkeyCook.gameObject.SetActive(true);
                    dumpm.gameObject.SetActive(true);
                    StartCoroutine(waitCookMushroomOk());
                }
                else {
                    itemMount.transform.GetComponent<itemControl>().newItem("itemMushroomFire",true,false);
                }
            }
            else {
                if(StonePotMilk.gameObject.activeSelf) {
                    monkeyRead.gameObject.SetActive(false);
                    monkeyCook.gameObject.SetActive(true);
                    dumpm.gameObject.SetActive(true);
                    StartCoroutine(waitCookMushroomOk());
                }
                else if(fire.gameObject.activeSelf&&!StonePotUse.gameObject.activeSelf&&!StonePotMilk.gameObject.activeSelf) {
                    monkeyRead.gameObject.SetActive(false);
                    monkeyCook.gameObject.SetActive(true);
                    toastm.gameObject.SetActive(true);
                    StartCoroutine(waitCookMushroomFire());
                }
                else {
                    itemMount.transform.GetComponent<itemControl>().newItem("itemMushroom",true,false);
                }
            }
        }
    }
    /// <summary>
    /// After 1 s the pot changes from StonePotMilk to StonePotMilkM. If the fire is lit, soup is
    /// handed over at once and the pot goes back to StonePotUse; otherwise the next OnFire does
    /// that. Both toastm and dumpm are hidden, so this clears the props of either cooking branch.
    /// </summary>
    IEnumerator waitCookMushroomOk() {
        yield return new WaitForSeconds(1.0f);
        monkeyRead.gameObject.SetActive(true);
        monkeyCook.gameObject.SetActive(false);
        dumpm.gameObject.SetActive(false);
        toastm.gameObject.SetActive(false);
        StonePotMilk.gameObject.SetActive(false);
        StonePotMilkM.gameObject.SetActive(true);
        if(fire.gameObject.activeSelf) {
            itemMount.transform.GetComponent<itemControl>().newItem("itemStonepotSoup",false,false);
            StonePotMilkM.gameObject.SetActive(false);
            StonePotUse.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// The toast path leaves the pot alone and only hands back itemMushroomFire after 1 s.
    /// </summary>
    IEnumerator waitCookMushroomFire() {
        yield return new WaitForSeconds(1.0f);
        monkeyRead.gameObject.SetActive(true);
        monkeyCook.gameObject.SetActive(false);
        toastm.gameObject.SetActive(false);
        dumpm.gameObject.SetActive(false);
        itemMount.transform.GetComponent<itemControl>().newItem("itemMushroomFire",false,false);
    }
    // Update is called once per frame
    void Update() {

    }
    /*************************************end**************************************/
    public void endAni(int score,string name,string itemName) {
        StartCoroutine(end(score,itemName));
    }
    /// <summary>
    /// Both the coroutine's 1.5 s wait and broMount's move to toPosion take 1.5 s, so the sister
    /// reacts about when the food moves from the hand to the table and broMount starts its 1 s
    /// return to zero.
    /// </summary>
    IEnumerator end(int score,string itemName) {
        aniMask.gameObject.SetActive(true);
        handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
        broMount.DOLocalMove(toPosion,1.5f).OnComplete(()=> {
            handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(false);
            tablefood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
            broMount.DOLocalMove(Vector3.zero,1);
        });
        yield return new WaitForSeconds(1.5f);
        // A score of 3 shows sisOk and 2 shows sisNo. A score of 1 and any other value take
        // identical branches that show sisScared. The mask is hidden only after the reaction,
        // right before judge receives the score.
        if(score==3) {
            soundManager.Instance.PlayAudioEffect("0HaoChi",1);
            sisswitch.gameObject.SetActive(false);
            sisOk.gameObject.SetActive(true);
        }
        else if(score==2) {
            soundManager.Instance.PlayAudioEffect("0BuHaoChi",1);
            sisswitch.gameObject.SetActive(false);
            sisNo.gameObject.SetActive(true);
        }
        else if(score==1) {
            soundManager.Instance.PlayAudioEffect("姐姐哎呀",1);
            sisswitch.gameObject.SetActive(false);
            sisScared.gameObject.SetActive(true);
        }
        else {
            soundManager.Instance.PlayAudioEffect("姐姐哎呀",1);
            sisswitch.gameObject.SetActive(false);
            sisScared.gameObject.SetActive(true);
        }
        aniMask.gameObject.SetActive(false);
        transform.GetComponent<endControl>().judge(score);
    }
}
