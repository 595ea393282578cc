/*
 * Runs a level's countdown: a second hand rotates in four linear steps to z 0, -90, -180 and -270,
 * each lasting timeOut/4 seconds, and if the static isTimeOver is still true at the end, TimeOut
 * shows the failure screen. TimeOut records an achievement, mutes all rooms, plays a failure
 * sound, sets isTimeRefuse, swaps ads, recolours the overlay found under "uiLayer" and enables
 * only the text, role and button children for this ending.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class clock : MonoBehaviour
{ 
    /// <summary>
    /// Integer division: a timeOut of 10 gives 2 s per step, so the hand runs 8 s in all.
    /// </summary>
    public int timeOut;//经过多少时间被强吻
    public GameObject seconHand;
    public GameObject overLayer;
    public static bool isTimeOver;
    public static bool isTimeRefuse;
    public Sequence clockSequence;
    private Color nowColor;
    private Sprite sprite;

    // Start is called before the first frame update
    void Start()
    {
        // Another script must set isTimeOver false before the last step ends to stop TimeOut.
        isTimeOver = true;
        isTimeRefuse = false;
        GameObject uiLayer = GameObject.Find("uiLayer");
        overLayer = uiLayer.transform.Find("overLayer").gameObject;
        clockSequence = DOTween.Sequence();
        // Only this first rotation belongs to clockSequence; each later step is a separate tween
        // started from the previous one's OnComplete.
        clockSequence.Append(seconHand.transform.DOLocalRotate(new Vector3(0, 0,0),timeOut / 4).SetEase(Ease.Linear).OnComplete(()=>{
            seconHand.transform.DOLocalRotate(new Vector3(0,0,-90),timeOut / 4).SetEase(Ease.Linear).OnComplete(()=>{
                seconHand.transform.DOLocalRotate(new Vector3(0,0,-180),timeOut / 4).SetEase(Ease.Linear).OnComplete(()=>{
                    seconHand.transform.DOLocalRotate(new Vector3(0,0,-270),timeOut / 4).SetEase(Ease.Linear).OnComplete(()=>{
                        if(isTimeOver)
                        {
                            TimeOut();
                        }
                    });
                });
            });
        }));
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void TimeOut()
    {
        choiceSelect2.achievementChange(1);
        CameraFilterPack_Color_RGB.cameraColor = false;
        soundManager.Instance.SetMute(0,true);
        soundManager.Instance.PlaySTaudio("0ShiBai1");
        isTimeRefuse = true;
        overLayer.SetActive(true);
        TTAd.Instance.ShowTTAdCenter();
        TTAd.Instance.HideTTAdBottom();
        ColorUtility.TryParseHtmlString("#60BBDDFF",out nowColor);
        overLayer.transform.Find("bg").GetComponent<Image>().color = nowColor;
        ColorUtility.TryParseHtmlString("#3B80ABFF",out nowColor);
        overLayer.transform.Find("bgShadow1").GetComponent<Image>().color = nowColor;
        // All three language roots are hidden and the one named by init.language shown, so it must
        // equal one of those names or Find returns null and the next line throws.
        overLayer.transform.Find("zh-Hans").gameObject.SetActive(false);
        overLayer.transform.Find("jap").gameObject.SetActive(false);
        overLayer.transform.Find("en").gameObject.SetActive(false);
        overLayer.transform.Find(init.language).gameObject.SetActive(true);
        // In the language, role and twoButton groups children are chosen by index, so their order
        // in the hierarchy matters.
        overLayer.transform.Find(init.language).GetChild(0).gameObject.SetActive(false);
        overLayer.transform.Find(init.language).GetChild(1).gameObject.SetActive(false);
        overLayer.transform.Find(init.language).GetChild(2).gameObject.SetActive(true);
        overLayer.transform.Find("role").GetChild(0).gameObject.SetActive(false);
        overLayer.transform.Find("role").GetChild(1).gameObject.SetActive(false);
        overLayer.transform.Find("role").GetChild(2).gameObject.SetActive(true);
        overLayer.transform.Find("twoButton").GetChild(0).gameObject.SetActive(false);
        overLayer.transform.Find("twoButton").GetChild(1).gameObject.SetActive(true);

        if(choiceSelect2.isNew)
        {
            overLayer.transform.Find("twoButton").GetChild(1).GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            overLayer.transform.Find("twoButton").GetChild(1).GetChild(0).gameObject.SetActive(false);
        }
    }
}
