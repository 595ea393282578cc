/*
 * Drives the first level's character: it steps through idle poses as the clock runs and, when an
 * answer arrives, stops that sequence. It then passes the score to the endControl on the same
 * object and shows a pleased or displeased pose with sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[RequireComponent(typeof(endControl))]
public class plot1 : MonoBehaviour
{
    GameObject clock;

    [Header("姐姐")]
    public GameObject read;
    public GameObject sigh;
    public GameObject hungry;
    public GameObject ok;
    public GameObject no;

    private bool isEnd;

    // Use this for initialization
    void Start()
    {
        clock = GameObject.Find("clock");

        StartCoroutine (timeCheck());
        
        
    }

    IEnumerator timeCheck()
    {
        int clockTime=clock.transform.GetComponent<clock>().timeOut;
        // clockTime/3 is integer division, so a timeOut of 10 gives waits of 3 seconds and the
        // last pose appears at 6 seconds.
        yield return new WaitForSeconds(clockTime/3);
        // isEnd is checked after each wait so an answer given mid-sequence keeps the pose endAni
        // chose.
        if (isEnd)
        {
            yield break;
        }
        read.SetActive(false);
        sigh.SetActive(true);
        yield return new WaitForSeconds(clockTime/3);
        if (isEnd)
        {
            yield break;
        }
        sigh.SetActive(false);
        hungry.SetActive(true);
        soundManager.Instance.PlayAudioEffect("DuZiE",1);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void stop()
    {
        
    }

    public void start()
    {
        
    }

   

    

    public void endAni(int score,string name,string itemName)
    {
        isEnd=true;
        read.SetActive(false);
        sigh.SetActive(false);
        hungry.SetActive(false);
        transform.GetComponent<endControl>().judge(score);
        // Only a score of 3 counts as correct, matching the rule in endControl.judge.
        if (score==3)
        {
            //你答对了吧！好香好甜
            ok.SetActive(true);
            soundManager.Instance.PlayAudioEffect("0HaoChi",1);
        }else
        {
            choiceSelect2.achievementChange(0);
            //没吃到或者答错啦！不是那种好香好甜
            soundManager.Instance.PlayAudioEffect("0BuHaoChi",1);
            no.SetActive(true);
        }
    }

}
