/*
 * Plays one of two voice clips through soundManager.Instance, choosing the call by
 * plotManager.levelNow: level 0 uses PlaySTaudio with the clip name alone, and every other level
 * uses PlayAudioEffect with an extra number.
 */
using UnityEngine;

public class aniVoice : MonoBehaviour
{
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void playVoiceRead()
    {
        if (plotManager.levelNow == 0)
            soundManager.Instance.PlaySTaudio("0FanShu");
        else if (plotManager.levelNow == 1)
            soundManager.Instance.PlayAudioEffect("0FanShu", 1);
        else
            soundManager.Instance.PlayAudioEffect("0FanShu", 1);
    }

    /// <summary>
    /// roomId is used only outside level 0; level 0 ignores it.
    /// </summary>
    public void playVoiceSigh(int roomId)
    {
        if (plotManager.levelNow == 0)
            soundManager.Instance.PlaySTaudio("0KanShuTanQi");
        else if (plotManager.levelNow == 1)
            soundManager.Instance.PlayAudioEffect("0KanShuTanQi", roomId);
        else
            soundManager.Instance.PlayAudioEffect("0KanShuTanQi", roomId);
    }
}
