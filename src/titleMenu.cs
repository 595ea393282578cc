/*
 * Switches the title screen to and from the level-choice and achievement layers, playing the click
 * sound and showing or hiding the bottom and center ad panels as it goes. Whenever it hides the
 * title screen it sets the timeScale of the first sis child's sing sequence to 0. When it brings
 * the title screen back, it reruns menuAction's random pick of character and item.
 */
using UnityEngine;

public class titleMenu : MonoBehaviour
{
    public GameObject gameChoiceLayer;
    public GameObject achievementLayer;
    public GameObject overLayer;
    public Transform sis;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowGameChoiceLayer()
    {
        soundManager.Instance.PlaySTaudio("0AnNiuUi");
        gameChoiceLayer.SetActive(true);
        this.gameObject.SetActive(false);
        gameChoiceLayer.transform.GetComponent<choiceSelect>().levelLockInit();
        sis.GetChild(0).GetComponent<sing>().singSequence.timeScale = 0;

        TTAd.Instance.ShowTTAdBottom();
    }

    public void CloseGameChoiceLayer()
    {
        soundManager.Instance.PlaySTaudio("0AnNiuUi");
        this.transform.GetComponent<menuAction>().rolePlay();
        this.transform.GetComponent<menuAction>().itemShow();
        gameChoiceLayer.SetActive(false);
        this.gameObject.SetActive(true);
        TTAd.Instance.HideTTAdBottom();
    }

    public void ShowAchievementLayer()
    {
        soundManager.Instance.PlaySTaudio("0AnNiuUi");
        achievementLayer.SetActive(true);
        TTAd.Instance.ShowTTAdBottom();
        TTAd.Instance.HideTTAdCenter();
        achievementLayer.transform.GetComponent<choiceSelect2>().achievementInit();

        // The achievement layer can open over the over layer or the level-choice layer; only when
        // neither is active is the title screen itself hidden and the sequence frozen.
        if (!overLayer.gameObject.activeSelf && !gameChoiceLayer.gameObject.activeSelf)
        {
            this.gameObject.SetActive(false);
            sis.GetChild(0).GetComponent<sing>().singSequence.timeScale = 0;
        }
    }

    public void CloseAchievementLayer()
    {
        soundManager.Instance.PlaySTaudio("0AnNiuUi");
        achievementLayer.SetActive(false);
        // Restores whichever screen the achievement layer was opened from: the over layer, the
        // level-choice layer, or otherwise the title screen.
        if (overLayer.gameObject.activeSelf || gameChoiceLayer.gameObject.activeSelf)
        {
            if (overLayer.gameObject.activeSelf)
            {
                TTAd.Instance.HideTTAdBottom();
                TTAd.Instance.ShowTTAdCenter();
                // Hides the first child of the second entry under the over layer's "twoButton"
                // object; this path must exist, or Find returns null and the chained call throws.
                overLayer.transform.Find("twoButton").GetChild(1).GetChild(0).gameObject.SetActive(false);
            }
            if (gameChoiceLayer.gameObject.activeSelf)
            {
                overLayer.transform.Find("twoButton").GetChild(1).GetChild(0).gameObject.SetActive(false);
                return;
            }
        }
        else
        {
            TTAd.Instance.HideTTAdBottom();
            this.gameObject.SetActive(true);
            this.transform.GetComponent<menuAction>().rolePlay();
            this.transform.GetComponent<menuAction>().itemShow();
        }
    }
}
