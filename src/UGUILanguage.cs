/*
 * Applies a language to the localization system and to init.language, then shows the matching logo
 * child and language objects. Start applies init.defaultIanguage once with the click sound
 * suppressed. After that, each Change method plays the click first. Each language has three
 * objects (0/00/000, 1/11/111, 2/22/222) that are toggled together.
 */
using UnityEngine;

public class UGUILanguage : MonoBehaviour
{
    public GameObject logo;
    public GameObject language0;
    public GameObject language00;
    public GameObject language000;
    public GameObject language1;
    public GameObject language11;
    public GameObject language111;
    public GameObject language2;
    public GameObject language22;
    public GameObject language222;

    void Start()
    {
        // 初始化默认语言
        Debug.Log(init.defaultIanguage);
        // A value other than the three codes matches no case, so nothing is applied here, but
        // isFirst is still cleared below.
        switch (init.defaultIanguage)
        {
            case "zh-Hans":
                ChangeCN();
                break;
            case "en":
                ChangeEN();
                break;
            case "jap":
                ChangeJap();
                break;
        }
        isFirst = false;
    }
    /// <summary>
    /// Stays true only while Start runs, so the language applied at start plays no click.
    /// </summary>
    private bool isFirst = true;
    // 设置中文
    public void ChangeCN()
    {
        if (!isFirst) soundManager.Instance.PlaySTaudio("0AnNiuUi");//为了区别开游戏初始化的时候,而不是点击中文按钮切换

        Localization.SwitchLanguage("zh-Hans");
        init.language = "zh-Hans";
        setLogoFalse();
        logo.transform.GetChild(0).gameObject.SetActive(true);

        // Each Change method hides only one other language's objects: Chinese hides Japanese,
        // English hides Chinese and Japanese hides English.
        language0.SetActive(true);
        language2.SetActive(false);

        language00.SetActive(true);
        language22.SetActive(false);

        language000.SetActive(true);
        language222.SetActive(false);

    }

    // 设置英文
    public void ChangeEN()
    {
        if (!isFirst) soundManager.Instance.PlaySTaudio("0AnNiuUi");

        Localization.SwitchLanguage("en");
        init.language = "en";
        setLogoFalse();
        logo.transform.GetChild(1).gameObject.SetActive(true);

        language1.SetActive(true);
        language0.SetActive(false);

        language11.SetActive(true);
        language00.SetActive(false);

        language111.SetActive(true);
        language000.SetActive(false);

    }

    // 设置日语
    public void ChangeJap()
    {
        if (!isFirst) soundManager.Instance.PlaySTaudio("0AnNiuUi");

        Localization.SwitchLanguage("jap");
        init.language = "jap";
        setLogoFalse();
        logo.transform.GetChild(2).gameObject.SetActive(true);

        language2.SetActive(true);
        language1.SetActive(false);

        language22.SetActive(true);
        language11.SetActive(false);

        language222.SetActive(true);
        language111.SetActive(false);
    }

    public void setLogoFalse()
    {
        // Logo children 0, 1 and 2 belong to zh-Hans, en and jap. The logo needs at least three
        // children, or GetChild throws.
        logo.transform.GetChild(0).gameObject.SetActive(false);
        logo.transform.GetChild(1).gameObject.SetActive(false);
        logo.transform.GetChild(2).gameObject.SetActive(false);
    }

    public void setButtonFalse()
    {
        // Hides only the first object of each language set; the 00/000-style objects keep their
        // current state.
        language0.SetActive(false);
        language1.SetActive(false);
        language2.SetActive(false);
    }


}
