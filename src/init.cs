/*
 * Runs once at launch to copy inspector settings into static fields and load saved preferences
 * that other scripts read, such as language for the result overlay. Awake makes the object survive
 * scene loads and picks the saved language over the inspector default. Start stores that language
 * back and reads the sound, shake and tip flags as the strings "true" or "false". It then applies
 * a muted voice setting to the switches and sound volume, and prepares three per-achievement
 * strings.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class init : MonoBehaviour {

    public bool isDebug_;
    public static bool isDebug;

    [Header("设置默认语言")]
    public string defaultIanguage_;
    /// <summary>
    /// Holds the inspector default only until Awake replaces it with the saved Language preference
    /// when one exists.
    /// </summary>
    public static string defaultIanguage;

    [Header("设置平台")]
    public string defaultPlatform_;
    public static string defaultPlatform;

    [Header("成就")]
    public int aNum;

    [Header("其他")]
    public static string  language;
    public static string  voice;
    public static string  shake;
    public static string  tip1;
    public static string  tip2;
    public static string  achievementString;    //成就状态
    public static string  achievementAdString;    //物理角色弹窗记录
    public static string  achievementRedString;    //物理角色红点状态
    public Transform voiceSwitch;
    public Transform voiceSwitch2;

    public static bool ExistAd=false;
    private void Awake()
    {
        Input.multiTouchEnabled = false;
        
        DOTween.Init(false, true, LogBehaviour.ErrorsOnly);
        DontDestroyOnLoad(gameObject);
        isDebug = isDebug_;

        defaultIanguage=defaultIanguage_;
        defaultPlatform=defaultPlatform_;

        defaultIanguage=PlayerPrefs.GetString("Language",defaultIanguage);
    }
    // Use this for initialization
    void Start()
    {
        PlayerPrefs.SetString("iscomment","false");
        PlayerPrefs.SetString("Language", defaultIanguage);
        language =defaultIanguage;
        voice =PlayerPrefs.GetString("Voice", "true");
        shake =PlayerPrefs.GetString("Shake", "true");
        tip1=PlayerPrefs.GetString("tip1", "true");
        tip2=PlayerPrefs.GetString("tip2", "true");
        
        
        // Only the string "false" mutes; any other saved value keeps the voice switches as laid
        // out in the scene.
        if (voice=="false")
        {
            voiceSwitch.GetChild(0).gameObject.SetActive(false);
            voiceSwitch.GetChild(1).gameObject.SetActive(true);
            voiceSwitch2.GetChild(0).gameObject.SetActive(false);
            voiceSwitch2.GetChild(1).gameObject.SetActive(true);
            soundManager.Instance.SetVolume(0);
        }

        //成就初始化
        achievementString=PlayerPrefs.GetString("achievementString","0");
        // A value of exactly "0" is treated as uninitialised and padded with zeros to aNum
        // characters, one per achievement; with aNum 4 the result is "0000", and with aNum of 1 or
        // less it stays "0".
        if (achievementString=="0")
        {
            for (int i = 1; i < aNum; i++)
            {
                achievementString+="0";
            }
            PlayerPrefs.SetString("achievementString",achievementString);
        }

        //物理成就弹窗记录初始化
        achievementAdString=PlayerPrefs.GetString("achievementAdString","0");

        if (achievementAdString=="0")
        {
            for (int i = 1; i < aNum; i++)
            {
                achievementAdString+="0";
            }
            PlayerPrefs.SetString("achievementAdString",achievementAdString);
        }

        //物理成就红点记录初始化
        achievementRedString=PlayerPrefs.GetString("achievementRedString","0");

        if (achievementRedString=="0")
        {
            for (int i = 1; i < aNum; i++)
            {
                achievementRedString+="0";
            }
            PlayerPrefs.SetString("achievementRedString",achievementRedString);
        }
        
        

        
        
        //计算进入游戏时间
        suspend.startTime=suspend.ConvertDateTimeToLong(System.DateTime.Now); 
    }


	// Update is called once per frame
	void Update () {
	}

}
