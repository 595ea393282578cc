/*
 * Plays a frame animation on the attached Image by chaining DOTween steps that only supply timing,
 * swapping sprites in their completion callbacks. Start builds the sequence once, OnEnable
 * separately starts a sound loop, and Restart replays the sequence Start built, which is kept for
 * that when it completes and killed with the object.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DGTAni : MonoBehaviour
{
    public List<Sprite> spriteList;
    public float spriteInterval;
    public float aniInterval;
    public float voiceInterval;
    public string soundName;
    public int roomName;
    public int loop = -1;
    public bool toOne = true;
    public GameObject endGameObject;
    public Sequence aniSequence;

    // Start is called before the first frame update
    void Start()
    {
        aniSequence = DOTween.Sequence().SetAutoKill(false).SetLink(gameObject);

        // Starts at index 1 because frame 0 is taken to be showing already; each step waits
        // spriteInterval, then shows the next frame.
        for(int i = 1;i < spriteList.Count;i++)
        {
            // Each callback needs its own copy of the index, because capturing i would see Count
            // after the loop ends.
            int newi = i;
            aniSequence.Append(transform.DOLocalMoveZ(0.1f, spriteInterval).OnComplete(delegate
            {
                transform.GetComponent<Image>().sprite = spriteList[newi];
            }));
        }

        // Holds the last frame for one interval, then returns to frame 0 when toOne is set, so
        // each loop starts from the first frame.
        aniSequence.Append(transform.DOLocalMoveZ(0.1f, spriteInterval).OnComplete(delegate
        {
            if (toOne)
            {
                transform.GetComponent<Image>().sprite = spriteList[0];
            }
        }));

        if(aniInterval != 0)
        {
            aniSequence.AppendInterval(aniInterval);
        }

        if(loop == -1)
        {
            aniSequence.SetLoops(-1);
        }
        else
        {
            if(endGameObject != null)
            {
                // After the set number of loops, this object hides and endGameObject is shown in
                // its place.
                aniSequence.SetLoops(loop).OnComplete(delegate
                {
                    transform.gameObject.SetActive(false);
                    endGameObject.SetActive(true);
                });
            }
            else
            {
                aniSequence.SetLoops(loop);
            }
        }
    }

    IEnumerator voice()
    {
        // Checked again after each wait, so the sound stops once the object is deactivated.
        while (transform.gameObject.activeSelf)
        {
            soundManager.Instance.PlayAudioEffect(soundName, roomName);
            yield return new WaitForSeconds(voiceInterval);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnEnable()
    {
        if(soundName != "")
        {
            StartCoroutine(voice());
        }
    }

    public void Restart()
    {
        // Needs Start to have built the sequence first.
        aniSequence.Restart();
    }
}
