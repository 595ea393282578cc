/*
 * Loads every clip from an asset bundle into a name-keyed dictionary during Awake, then sends play
 * requests to five AudioSources on the same GameObject: looping music, overlapping one-shots and
 * one source per room for effects. Other scripts reach it through the static Instance, so their
 * calls must come after Awake. Unknown clip names are silently ignored.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class soundManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; if several copies exist, the last one to wake wins.
    /// </summary>
    public static soundManager Instance;

    private Dictionary<string, AudioClip> _soundDictionary; //音效字典
    private AudioSource[] audioSources; //播放source

    private Object[] audioString; //音效文件

    private AudioSource bgAudioSource;
    private AudioSource stAudioSource;
    private AudioSource audioSourceEffectRoom1;
    private AudioSource audioSourceEffectRoom2;
    private AudioSource audioSourceEffectRoom3;

    void Awake()
    {
        Instance = this;
        _soundDictionary = new Dictionary<string, AudioClip>();
        AssetBundle assetbundle = AssetBundle.LoadFromFile(Application.dataPath + "!assets/audio.assetbundle");
        Object[] audioAssets = assetbundle.LoadAllAssets();
        // The clips stay loaded; the bundle is let go so that a later load of this scene can load it again.
        assetbundle.Unload(false);
        // Needs at least five AudioSource components, and their order fixes the roles: 0 is music,
        // 1 is one-shots, 2 to 4 are rooms 1 to 3.
        audioSources = GetComponents<AudioSource>();
        bgAudioSource = audioSources[0];
        stAudioSource = audioSources[1];
        bgAudioSource.loop = true;
        audioSourceEffectRoom1 = audioSources[2];
        audioSourceEffectRoom2 = audioSources[3];
        audioSourceEffectRoom3 = audioSources[4];
        foreach (var audioAsset in audioAssets)
        {
            // Each bundle asset must be an AudioClip with a unique name, or the cast or Add throws
            // and loading stops.
            _soundDictionary.Add(audioAsset.name, (AudioClip)audioAsset);
        }
    }

    void Start()
    {

    }

    public void PlayBGaudio(string audioName)
    {
        if (_soundDictionary.ContainsKey(audioName))
        {
            // Swapping the clip restarts the music from its beginning; looping was set in Awake.
            bgAudioSource.clip = _soundDictionary[audioName];
            bgAudioSource.Play();
        }
    }
    public void PlaySTaudio(string audioName)
    {
        if (_soundDictionary.ContainsKey(audioName))
        {
            // PlayOneShot layers sounds on one source without replacing its clip.
            stAudioSource.PlayOneShot(_soundDictionary[audioName]);
        }
    }
    public void PlayAudioEffect(string audioEffectName, int roomId = 1)
    {
        if (_soundDictionary.ContainsKey(audioEffectName))
        {
            // Room ids other than 1 to 3 play nothing.
            if (roomId == 1)
                audioSourceEffectRoom1.PlayOneShot(_soundDictionary[audioEffectName]);
            if (roomId == 2)
                audioSourceEffectRoom2.PlayOneShot(_soundDictionary[audioEffectName]);
            if (roomId == 3)
            {
                audioSourceEffectRoom3.PlayOneShot(_soundDictionary[audioEffectName]);
            }
        }

    }
    public void SetMute(int roomId, bool use)
    {
        switch (roomId)
        {
            // Id 0 means all rooms; music and one-shot sources are never muted here.
            case 0:
                {
                    audioSourceEffectRoom1.mute = use;
                    audioSourceEffectRoom2.mute = use;
                    audioSourceEffectRoom3.mute = use;
                    break;
                }
            case 1:
                {
                    audioSourceEffectRoom1.mute = use;
                    break;
                }
            case 2:
                {
                    audioSourceEffectRoom2.mute = use;
                    break;
                }
            case 3:
                {
                    audioSourceEffectRoom3.mute = use;
                    break;
                }


        }
    }
    /// <summary>
    /// One shared level for all five sources; Unity keeps it within 0 to 1.
    /// </summary>
    public void SetVolume(float volume)
    {
        bgAudioSource.volume = volume;
        stAudioSource.volume = volume;
        audioSourceEffectRoom1.volume = volume;
        audioSourceEffectRoom2.volume = volume;
        audioSourceEffectRoom3.volume = volume;

    }
}
