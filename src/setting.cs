/*
 * Drives the settings, pause and level-flow buttons through a two-step handoff. Click is wired to
 * each button: it plays a click sound and copies the button's name into the static phase. The next
 * Update performs the matching action and resets phase to "none". Because phase is static, every
 * setting instance shares it, and whichever Update runs first handles it. The actions toggle
 * layers, Time.timeScale, ad panels, mute state and the saved voice and shake preferences.
 */
using UnityEngine;

public class setting : MonoBehaviour
{
    /// <summary>
    /// Starts as null, which matches no case, so Update does nothing until Click assigns a name.
    /// </summary>
    public static string phase;
    public GameObject gameLayer;
    public GameObject titleLayer;
    public GameObject gameChoiceLayer;
    public GameObject settingLayer;
    /// <summary>
    /// Each switch has two children: child 0 is shown while the option is on and child 1 while it
    /// is off; the ...2 copies mirror the same state on a second panel.
    /// </summary>
    public Transform shakeSwitch;
    public Transform voiceSwitch;
    public Transform shakeSwitch2;
    public Transform voiceSwitch2;
    public GameObject achievementLayer;
    public GameObject overLayer;
    public GameObject suspendLayer;
    public GameObject uiHeaderBg;
    public GameObject itemLayer;
    public GameObject pageLayer;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        switch (phase)
        {
            case "settingButton":
                // Update keeps running when timeScale is 0, so the close button can still resume
                // the game.
                Time.timeScale = 0;
                settingLayer.SetActive(true);
                phase = "none";
                break;
            case "closeButton":
                Time.timeScale = 1;
                settingLayer.SetActive(false);
                phase = "none";
                break;
            // Tears down the current level and rebuilds the same one: UI layers are hidden, the
            // level object under gameLayer is destroyed, then newLevel is called with the
            // unchanged nowLevel.
            case "restartButton":
                Time.timeScale = 1;
                TTAd.Instance.ShowTTAdBottom();
                TTAd.Instance.HideTTAdCenter();
                soundManager.Instance.SetMute(0, true);
                gameChoiceLayer.GetComponent<choiceMenu>().clearUI();
                itemLayer.SetActive(false);
                uiHeaderBg.SetActive(false);
                pageLayer.SetActive(false);
                overLayer.SetActive(false);
                settingLayer.SetActive(false);
                titleLayer.SetActive(false);
                //清 levelMount 子物体
                Destroy(gameLayer.transform.GetChild(0).gameObject);
                gameLayer.SetActive(false);
                // Destroy takes effect only at the end of this frame, so the old level object
                // still counts as child 0 of gameLayer while newLevel runs.
                gameChoiceLayer.GetComponent<choiceMenu>().newLevel(gameChoiceLayer.GetComponent<choiceMenu>().nowLevel);
                phase = "none";
                break;
            // Same teardown as restart, but it also resets plotManager.levelNow to 0 and, instead
            // of building a level, returns to the level-choice layer after refreshing its lock
            // state.
            case "backButton":
                Time.timeScale = 1;
                TTAd.Instance.ShowTTAdBottom();
                TTAd.Instance.HideTTAdCenter();
                soundManager.Instance.SetMute(0, true);
                plotManager.levelNow = 0;
                gameChoiceLayer.GetComponent<choiceMenu>().clearUI();
                itemLayer.SetActive(false);
                uiHeaderBg.SetActive(false);
                pageLayer.SetActive(false);
                overLayer.SetActive(false);
                settingLayer.SetActive(false);
                titleLayer.SetActive(false);
                Destroy(gameLayer.transform.GetChild(0).gameObject);
                gameLayer.SetActive(false);
                gameChoiceLayer.transform.GetComponent<choiceSelect>().levelLockInit();
                gameChoiceLayer.SetActive(true);
                phase = "none";
                break;
            // Advances nowLevel by one before rebuilding; unlike restart, the other layers keep
            // their state and only the over layer is hidden.
            case "nextButton":
                Time.timeScale = 1;
                TTAd.Instance.ShowTTAdBottom();
                TTAd.Instance.HideTTAdCenter();
                overLayer.SetActive(false);
                gameChoiceLayer.GetComponent<choiceMenu>().nowLevel++;
                Destroy(gameLayer.transform.GetChild(0).gameObject);
                gameChoiceLayer.GetComponent<choiceMenu>().newLevel(gameChoiceLayer.GetComponent<choiceMenu>().nowLevel);
                phase = "none";
                break;
            // The "On" button turns voice off: it shows child 1 on both switches, sets volume to
            // 0, and stores "false" both in init.voice and under the "Voice" PlayerPrefs key, so
            // the choice persists.
            case "voiceOnButton":
                voiceSwitch.GetChild(0).gameObject.SetActive(false);
                voiceSwitch.GetChild(1).gameObject.SetActive(true);
                voiceSwitch2.GetChild(0).gameObject.SetActive(false);
                voiceSwitch2.GetChild(1).gameObject.SetActive(true);
                soundManager.Instance.SetVolume(0);
                init.voice = "false";
                PlayerPrefs.SetString("Voice", "false");
                phase = "none";
                break;
            // Reverse of the above: restores volume 0.5 and stores "true".
            case "voiceCloseButton":
                voiceSwitch.GetChild(1).gameObject.SetActive(false);
                voiceSwitch.GetChild(0).gameObject.SetActive(true);
                voiceSwitch2.GetChild(1).gameObject.SetActive(false);
                voiceSwitch2.GetChild(0).gameObject.SetActive(true);
                soundManager.Instance.SetVolume(0.5f);
                init.voice = "true";
                PlayerPrefs.SetString("Voice", "true");
                phase = "none";
                break;
            // Shake follows the same pattern but changes no sound setting; only the init.shake
            // flag and the "Shake" preference change.
            case "shakeOnButton":
                shakeSwitch.GetChild(0).gameObject.SetActive(false);
                shakeSwitch.GetChild(1).gameObject.SetActive(true);
                shakeSwitch2.GetChild(0).gameObject.SetActive(false);
                shakeSwitch2.GetChild(1).gameObject.SetActive(true);
                init.shake = "false";
                PlayerPrefs.SetString("Shake", "false");
                phase = "none";
                break;
            case "shakeCloseButton":
                shakeSwitch.GetChild(1).gameObject.SetActive(false);
                shakeSwitch.GetChild(0).gameObject.SetActive(true);
                shakeSwitch2.GetChild(1).gameObject.SetActive(false);
                shakeSwitch2.GetChild(0).gameObject.SetActive(true);
                init.shake = "true";
                PlayerPrefs.SetString("Shake", "true");
                phase = "none";
                break;
            // Resets the shared suspend.isShow flag at the same time the layer is hidden, so the
            // two stay in step.
            case "suspendLayerCloseButton":
                suspendLayer.SetActive(false);
                suspend.isShow = false;
                Time.timeScale = 1;
                phase = "none";
                break;
            case "openAchievementButton":
                achievementLayer.gameObject.SetActive(true);
                phase = "none";
                break;
            case "closeAchievementButton":
                achievementLayer.gameObject.SetActive(false);
                phase = "none";
                break;
            case "none":
                break;
        }
    }

    /// <summary>
    /// Receives the clicked button's object, and the name must match a case exactly. Otherwise
    /// phase keeps its current value, and only the click sound plays.
    /// </summary>
    public void Click(GameObject sender)
    {
        soundManager.Instance.PlaySTaudio("0AnNiuUi");
        switch (sender.name)
        {
            case "settingButton":
                phase = "settingButton";
                break;
            case "closeButton":
                phase = "closeButton";
                break;
            case "restartButton":
                phase = "restartButton";
                break;
            case "backButton":
                phase = "backButton";
                break;
            case "nextButton":
                phase = "nextButton";
                break;
            case "voiceOnButton":
                phase = "voiceOnButton";
                break;
            case "voiceCloseButton":
                phase = "voiceCloseButton";
                break;
            case "shakeOnButton":
                phase = "shakeOnButton";
                break;
            case "shakeCloseButton":
                phase = "shakeCloseButton";
                break;
            case "suspendLayerCloseButton":
                phase = "suspendLayerCloseButton";
                break;
            case "openAchievementButton":
                phase = "openAchievementButton";
                break;
            case "closeAchievementButton":
                phase = "closeAchievementButton";
                break;
        }
    }
}
