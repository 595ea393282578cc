/*
 * Builds the achievement grid once from the sprite list. On every call it reads saved flag strings
 * from PlayerPrefs to mark unlocked tiles, show red dots and fill the unlocked and total counts.
 * Progress is kept as strings of '0' and '1' characters indexed by achievement number: one for
 * unlocks, one for ad-revealed hints and one for seen red dots. The static change methods flip one
 * character in the copy held by init and save it back. Each tile is named after its index, and its
 * buttons pass that index to showYes for the detail panel and to showNo for the hint panel. Paging
 * slides every page in steps of 640 and swaps the matching dot under numMount.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;
public class choiceSelect2 : MonoBehaviour
{
    //关卡数量
    [Header("数字")]
    public Text member;
    public Text allM;
    //关卡渲染
    [Header("页码")]
    public List<Transform> levelPage;
    /// <summary>
    /// Tiles per page: tile i goes to page i / hmpage at child index i % hmpage, and
    /// achievementInit uses the same mapping to find tiles again.
    /// </summary>
    public int hmpage;
    public Vector2 startPostion;
    public int increasex;
    public int increasey;
    /// <summary>
    /// Running grid column and row while tiles are placed; they are only reset by wrapping, not per
    /// page.
    /// </summary>
    public int tempx;
    public int tempy;
    //关卡操作
    [Header("操作")]
    public Transform numMount;
    /// <summary>
    /// 1-based page index; its dot is child pageNow - 1 of numMount.
    /// </summary>
    public int pageNow;
    [Header("内容")]
    public GameObject aimg;
    public List<Sprite> imgList;
    //成就详情
    public Transform yesMount;
    public Transform yesBottom;
    public Vector2 yesBottomPosition;
    public Text yesText;

    //少年正在成长
    public Transform noMount;

    private Transform noButton;
    private Transform noShow;

    public Transform examples;


    /// <summary>
    /// Static so that showNo() called with no tile reopens the same hint, as noTip does in debug
    /// mode.
    /// </summary>
    public static int noNow;//记录当前打开哪个完成量
    public static bool isNew;

    int aid;
    int yesNow;
    string titleString;
    string aString;
    string aAdString;
    string aRedString;
    /// <summary>
    /// Makes achievementInit create tiles and button listeners only on its first call; later calls
    /// only refresh their state.
    /// </summary>
    private bool first = true;
    public static choiceSelect2 Instance;
    void Start()
    {
        Instance = this;
        pageNow = 1;
    }
    private void OnEnable()
    {
        
    }
    private void Update()
    {
        
    }

    //向右翻页
    public void toRight()
    {
        //按钮音效
        soundManager.Instance.PlaySTaudio("0AnNiuUi");
        // Already on the last page, so nothing moves.
        if (pageNow == levelPage.Count)
        {
            return;
        }
        //切点
        Transform temp = numMount.GetChild(pageNow - 1);
        // Each dot has child 0 as the highlighted dot and child 1 as the plain one. The current
        // highlight shrinks to 0.55, then is hidden and its scale is reset to 1 so it can grow
        // correctly next time.
        temp.GetChild(0).DOScale(0.55f, 0.3f).OnComplete(() =>
        {
            temp.GetChild(0).gameObject.SetActive(false);
            temp.GetChild(0).localScale = new Vector3(1f, 1f, 1f);
            temp.GetChild(1).gameObject.SetActive(true);
        });
        // GetChild(pageNow) is the next page's dot because pageNow still holds the old 1-based
        // value.
        numMount.GetChild(pageNow).GetChild(1).gameObject.SetActive(false);
        numMount.GetChild(pageNow).GetChild(0).gameObject.SetActive(true);
        numMount.GetChild(pageNow).GetChild(0).localScale = new Vector3(0.55f, 0.55f, 0.55f);
        numMount.GetChild(pageNow).GetChild(0).DOScale(1f, 0.3f);
        pageNow += 1;
        for (int i = 0; i < levelPage.Count; i++)
        {
            // Puts the current page at x 0 and the others 640 apart; after moving to page 2, index
            // 0 sits at -640 and index 2 at 640.
            levelPage[i].DOLocalMoveX((i - pageNow + 1) * 640, 0.5f);
        }

    }
    //向左翻页
    public void toLeft()
    {
        //按钮音效
        soundManager.Instance.PlaySTaudio("0AnNiuUi");
        if (pageNow == 1)
        {
            return;
        }
        //切点
        Transform temp = numMount.GetChild(pageNow - 1);
        temp.GetChild(0).DOScale(0.55f, 0.3f).OnComplete(() =>
        {
            temp.GetChild(0).gameObject.SetActive(false);
            temp.GetChild(0).localScale = new Vector3(1f, 1f, 1f);
            temp.GetChild(1).gameObject.SetActive(true);
        }); ;
        // The previous page's dot is child pageNow - 2; leaving page 2 uses child 0.
        numMount.GetChild(pageNow - 2).GetChild(1).gameObject.SetActive(false);
        numMount.GetChild(pageNow - 2).GetChild(0).gameObject.SetActive(true);
        numMount.GetChild(pageNow - 2).GetChild(0).localScale = new Vector3(0.55f, 0.55f, 0.55f);
        numMount.GetChild(pageNow - 2).GetChild(0).DOScale(1f, 0.3f);
        pageNow -= 1;
        for (int i = 0; i < levelPage.Count; i++)
        {
            levelPage[i].DOLocalMoveX((i - pageNow + 1) * 640, 0.5f);
        }
    }
    //成就列表初始化
    public void achievementInit()
    {
        if (first)
        {
            first = false;
            for (int i = 0; i < imgList.Count; i++)
            {
                //关卡初始化
                GameObject obj = Instantiate(aimg);
                obj.name = i.ToString();
                // Pads the number to three digits: i = 4 gives NO.005 and i = 11 gives NO.012.
                if (i <= 8)
                {
                    titleString = "NO.00" + (i + 1).ToString();
                }
                else
                {
                    titleString = "NO.0" + (i + 1).ToString(); 
                }
                obj.transform.Find("Text").GetComponent<Text>().text = titleString;
                obj.transform.Find("content").GetComponent<Image>().sprite = imgList[i];
                obj.transform.SetParent(levelPage[i / hmpage]);
                obj.transform.localScale = Vector3.one;
                // Lays tiles out in 3 columns and 4 rows, spaced by increasex and increasey. After
                // 12 tiles the row wraps to 0 whatever hmpage is.
                obj.transform.localPosition = new Vector2(startPostion.x+ increasex*tempx, startPostion.y+increasey*tempy);
                tempx++;
                if (tempx == 3)
                {
                    tempx = 0;
                    tempy++;
                }
                if (tempy == 4)
                {
                    tempy = 0;
                }
                //为按钮添加回调
                obj.transform.Find("content").GetComponent<Button>().onClick.AddListener(delegate () { showYes(obj); });
                //问号按钮
                obj.transform.Find("question").GetComponent<Button>().onClick.AddListener(delegate () { showNo(obj); });
                

            }
        }

        int unlockedCount = 0;
        // The string length is shown as the total, and each '1' marks an unlocked achievement.
        aString = PlayerPrefs.GetString("achievementString");
        allM.text = aString.Length.ToString();
        
        for (int t = 0;t < aString.Length;t++)
        {
            if (aString[t].ToString() == "1")
            {
                unlockedCount ++;
                //上锁
                levelPage[t / hmpage].GetChild(t% hmpage).GetChild(0).gameObject.SetActive(true);
                
                
                aRedString = PlayerPrefs.GetString("achievementRedString");
                // A '0' means the unlock has not been viewed yet. The red string must be at least
                // as long as any unlocked index.
                if (aRedString[t].ToString() == "0")
                {
                    //显示红点提示
                    levelPage[t / hmpage].GetChild(t % hmpage).GetChild(0).GetChild(0).gameObject.SetActive(true);
                }
                //关闭问号提示
                levelPage[t / hmpage].GetChild(t % hmpage).GetChild(1).gameObject.SetActive(false);
                

            }
        }
        member.text = unlockedCount.ToString();
    }
    //修改成就
    public static void achievementChange(int w)
    {
        // Only a first unlock sets isNew and saves. The check reads PlayerPrefs while the write
        // copies init.achievementString, so both must hold the same flags.
        if (PlayerPrefs.GetString("achievementString")[w].ToString() != "1")
        {
            isNew = true;
            // Replaces the single character at w; w must lie inside the string or Substring
            // throws.
            init.achievementString = init.achievementString.Substring(0, w) + "1" + init.achievementString.Substring(w + 1);
            PlayerPrefs.SetString("achievementString", init.achievementString);
        }
    }
    //修改广告成就
    public static void achievementAdChange(int w)
    {
        init.achievementAdString = init.achievementAdString.Substring(0, w) + "1" + init.achievementAdString.Substring(w + 1);
        PlayerPrefs.SetString("achievementAdString", init.achievementAdString);
    }
    //修改广告红点提示
    public static void achievementRedChange(int w)
    {
        init.achievementRedString = init.achievementRedString.Substring(0, w) + "1" + init.achievementRedString.Substring(w + 1);
        Debug.Log(init.achievementRedString);
        PlayerPrefs.SetString("achievementRedString", init.achievementRedString);
    }
    //弹出带有广告信息
    public void showNo(GameObject obj = null)
    {
        noMount.gameObject.SetActive(true);
        if (obj != null)
        {
            // Tile names are their indices, set in achievementInit.
            aid = int.Parse(obj.name);
            
            noNow = aid;

        }
        else
        {
            aid = noNow;
        }
        // Localization keys are offset by the index: 300 + aid here, and 400 + aid and 500 + aid
        // for the revealed hint. For example, aid 7 uses 307, 407 and 507.
        noMount.transform.Find("ui").transform.Find("30").transform.GetComponent<LocalizationText>().KeyString = (300 + aid).ToString();

        noButton = noMount.transform.Find("ui").transform.Find("Button").transform;
        noShow = noMount.transform.Find("ui").transform.Find("show").transform;
        // Both are hidden first so that, when the panel is reused, only the one chosen below stays
        // visible.
        noButton.gameObject.SetActive(false);
        noShow.gameObject.SetActive(false);

        aAdString = PlayerPrefs.GetString("achievementAdString");
        //打开看广告
        if (aAdString[aid].ToString() == "0")
        {
            noButton.gameObject.SetActive(true);
            return;

        }
        //打开显示奖励
        else
        {
            noShow.gameObject.SetActive(true);
            noShow.transform.Find("40").transform.GetComponent<LocalizationText>().KeyString = (400 + aid).ToString();
            noShow.transform.Find("50").transform.GetComponent<LocalizationText>().KeyString = (500 + aid).ToString();
        }
    }




    //关闭少年正在成长
    public void closeNo()
    {
        //按钮音效
        soundManager.Instance.PlaySTaudio("0AnNiuUi");
        noMount.gameObject.SetActive(false);
    }
    //关闭详情
    public void closeYes()
    {
        //按钮音效
        soundManager.Instance.PlaySTaudio("0AnNiuUi");
        // Hides the example opened by the last showYes.
        examples.GetChild(yesNow).gameObject.SetActive(false);
        yesMount.gameObject.SetActive(false);
    }
    //去除红点
    public void showYes(GameObject obj)
    {
        Debug.Log(obj.name);
        obj.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
        aid = int.Parse(obj.name);
        // Writes the seen flag on every open, even when it is already set.
        achievementRedChange(aid);

        //按钮音效
        soundManager.Instance.PlaySTaudio("0AnNiuUi");
        yesMount.gameObject.SetActive(true);
        yesNow = aid;
        // Reset to the start position before each open so the panel always slides to y -310 over
        // 0.5 s.
        yesBottom.transform.localPosition = yesBottomPosition;
        yesBottom.transform.DOLocalMoveY(-310f, 0.5f);
        yesBottom.transform.Find("30").transform.GetComponent<LocalizationText>().KeyString = (300 + aid).ToString();
        titleString = "";
        if (aid <= 8)
        {
            // 0 + "" + 0 concatenates to "00", so aid 4 gives NO.005 and aid 11 gives NO.012,
            // matching the tile titles.
            titleString = 0 + "" + 0 + (aid + 1).ToString();
        }
        else
        {
            titleString = 0 + "" + (aid + 1);
        }
        yesText.text = "NO." + titleString;

        examples.GetChild(aid).gameObject.SetActive(true);



    }
    //看广告获得奖励
    public void noTip()
    {
        OnAd.adType = 1;
        // In debug mode the hint is granted at once and the panel is redrawn through showNo() with
        // no tile, which reuses noNow.
        if (init.isDebug)
        {
            achievementAdChange(noNow);
            showNo();
            return;
        }
        // Otherwise startTime is raised by 60 and the reward ad is shown; this method does not set
        // the hint flag on that path.
        suspend.startTime += 60;
        TTAd.Instance.ShowRewardAd();
    }
}
