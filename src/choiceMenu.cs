/*
 * Turns a level-button click into a running level. It hides the selection menu and tears down what
 * the previous level left in the header, item bar, pager and hints. It then instantiates the clock
 * and the chosen level prefab and reinitialises the pager and hints. clearUI must run before the
 * new clock is built, because it finds and destroys the old clock by the name "clock". Level
 * indexes are zero-based and index both levelList and timeList, so both lists need an entry for
 * every level.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class choiceMenu : MonoBehaviour
{
    [Header("ui")]
    public GameObject uiLayer;
    public GameObject itemLayer;
    public GameObject pageLayer;
    public Transform uiHeaderBg;
    public Transform itemMount;
    public Transform tipsLayer;
    [Header("时钟预制")]
    public GameObject Clock;
    public Vector2 clockPosition;
    /// <summary>
    /// Countdown for each level, indexed by the same zero-based level as levelList and copied into
    /// the clock's timeOut.
    /// </summary>
    public List<int> timeList;
 
    [Header("game")]
    public List<GameObject> levelList;
    public GameObject gameLayer;
    /// <summary>
    /// Zero-based index of the level most recently started by newLevel.
    /// </summary>
    public int nowLevel;
    void Start()
    {
        
    }

    void Update()
    {
    
    }

    public void clearUI(){
        uiHeaderBg.gameObject.SetActive(true);
        // Finds the previous clock by the name that newLevel gives it; before the first level none
        // exists, so the null check skips the destroy.
        GameObject oldClock=GameObject.Find("clock");
        if(oldClock!=null){
            Destroy(oldClock);
        }
        itemLayer.SetActive(true);
        itemMount.GetComponent<itemControl>().clearSelf();
        GameObject itemMask=itemLayer.transform.Find("itemMask").gameObject;
        // The mask is reset to fully transparent and hidden, so a new level starts with the item
        // bar uncovered.
        itemMask.transform.GetComponent<UnityEngine.UI.Image>().color=new Color(0f,0f,0f,0f);
        itemMask.SetActive(false);

        Transform itemPage=itemLayer.transform.Find("uiItemList");
        // Destroy is deferred to the end of the frame, so childCount stays the same and
        // index-based looping reaches every child.
        for(int i=0;i<itemPage.childCount;i++){
            Destroy(itemPage.GetChild(i).gameObject);
        }
        pageLayer.transform.GetComponent<pageNumControl>().clearSelf();
        tipsLayer.transform.Find("tipsMount").gameObject.SetActive(false);
    }

    public void newLevel(int levelInt){
        clearUI();
        //加载ui
        {
            uiLayer.SetActive(true);
            //初始化时钟
            {
                GameObject clock =Instantiate(Clock);
                clock.name="clock";
                clock.transform.SetParent(uiHeaderBg);
                clock.transform.localPosition=clockPosition;
                clock.transform.localScale=Vector3.one;
                // As first sibling it is drawn behind the header's other children.
                clock.transform.SetSiblingIndex(0);
                clock.transform.GetComponent<clock>().timeOut=timeList[levelInt];
            }
            
        }
        //加载游戏
        {
            gameLayer.SetActive(true);
            GameObject game=Instantiate(levelList[levelInt]);
            // Uses the one-based button name again, so index 0 becomes level1.
            game.name="level"+(levelInt+1);
            game.transform.SetParent(gameLayer.transform);
            // Zero offsets make the level's rect match its anchor area inside gameLayer.
            game.transform.GetComponent<RectTransform>().offsetMin=new Vector2(0f,0f);
            game.transform.GetComponent<RectTransform>().offsetMax=new Vector2(0f,0f);
            game.transform.localPosition=Vector2.zero;
            game.transform.localScale=Vector3.one;
            game.transform.SetSiblingIndex(0);
        }
        this.nowLevel = levelInt;
         pageLayer.SetActive(true);
        pageLayer.transform.GetComponent<pageNumControl>().initPage();
        tipsLayer.GetComponent<tipsControl>().initSelf();
        // Clears the static isNew flag on choiceSelect2 once a level has started.
        choiceSelect2.isNew=false;
    }
    /// <summary>
    /// Maps the clicked button's name to a zero-based level, so level7 calls newLevel(6); any other
    /// name still hides the menu and plays the sound but starts nothing.
    /// </summary>
    public void Click(GameObject sender)
    {
        Debug.Log("11111111111111111111111111111");
        gameObject.SetActive(false);
        soundManager.Instance.PlaySTaudio("0AnNiuUi");
        switch (sender.name) {
            case "level1":
                newLevel(0);
                break;
            case "level2":
                newLevel(1);
                break;
            case "level3":
                newLevel(2);
                break;
            case "level4":
                newLevel(3);
                break;
            case "level5":
                newLevel(4);
                break;
            case "level6":
                newLevel(5);
                break;
            case "level7":
                newLevel(6);
                break;
            case "level8":
                newLevel(7);
                break;
            case "level9":
                newLevel(8);
                break;
            case "level10":
                newLevel(9);
                break;
            case "level11":
                newLevel(10);
                break;
            case "level12":
                newLevel(11);
                break;
            case "level13":
                newLevel(12);
                break;
            case "level14":
                newLevel(13);
                break;
            case "level15":
                newLevel(14);
                break;
            case "level16":
                newLevel(15);
                break;
            case "level17":
                newLevel(16);
                break;
            case "level18":
                newLevel(17);
                break;
            case "level19":
                newLevel(18);
                break;
            case "level20":
                newLevel(19);
                break;
        }
    }
}
