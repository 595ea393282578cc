/*
 * Slides a row of level pages sideways, swaps the page-number indicators, and unlocks level
 * buttons from saved progress. roomNow is the one-based current page. Each numMount child is an
 * indicator whose child 0 is the enlarged current marker and whose child 1 is the plain marker.
 * Every page moves to (index - roomNow + 1) * 640, so the current page sits at x 0.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class choiceSelect : MonoBehaviour //control scrollview transform
{
    public List<Transform> levelPage;
    public List<GameObject> LockList;
    public Transform numMount;
    public int roomNow;
    // Use this for initialization
    void Start()
    {
        roomNow = 1;
    }
    void OnEnable()
    {
    }
    // Update is called once per frame
    void Update()
    {

    }
    public void toRight()
    {
        soundManager.Instance.PlaySTaudio("0AnNiuUi");
        if (roomNow == levelPage.Count)
        {
            return;
        }
        // Shrinks the outgoing indicator, then switches it to its plain marker and restores its
        // scale so it can be enlarged again later.
        Transform oldDot = numMount.GetChild(roomNow - 1);
        oldDot.GetChild(0).DOScale(0.55f, 0.3f).OnComplete(() =>
        {
            oldDot.GetChild(0).gameObject.SetActive(false);
            oldDot.GetChild(0).localScale = new Vector3(1f, 1f, 1f);
            oldDot.GetChild(1).gameObject.SetActive(true);
        });
        numMount.GetChild(roomNow).GetChild(1).gameObject.SetActive(false);
        numMount.GetChild(roomNow).GetChild(0).gameObject.SetActive(true);
        numMount.GetChild(roomNow).GetChild(0).localScale = new Vector3(0.55f, 0.55f, 0.55f);
        numMount.GetChild(roomNow).GetChild(0).DOScale(1f, 0.3f);
        roomNow++;
        for (int i = 0; i < levelPage.Count; i++)
        {
            // Moving to page 2 puts page 0 at -640, page 1 at 0 and page 2 at 640.
            levelPage[i].DOLocalMoveX((i - roomNow + 1) * 640, 0.5f);
        }
    }
    public void toLeft()
    {
        soundManager.Instance.PlaySTaudio("0AnNiuUi");
        if (roomNow == 1)
        {
            return;
        }
        Transform oldDot = numMount.GetChild(roomNow - 1);
        oldDot.GetChild(0).DOScale(0.55f, 0.3f).OnComplete(() =>
        {
            oldDot.GetChild(0).gameObject.SetActive(false);
            oldDot.GetChild(0).localScale = new Vector3(1f, 1f, 1f);
            oldDot.GetChild(1).gameObject.SetActive(true);
        });
        // roomNow - 2 is the zero-based index of the page to the left.
        numMount.GetChild(roomNow - 2).GetChild(1).gameObject.SetActive(false);
        numMount.GetChild(roomNow - 2).GetChild(0).gameObject.SetActive(true);
        numMount.GetChild(roomNow - 2).GetChild(0).localScale = new Vector3(0.55f, 0.55f, 0.55f);
        numMount.GetChild(roomNow - 2).GetChild(0).DOScale(1f, 0.3f);
        roomNow--;
        for (int i = 0; i < levelPage.Count; i++)
        {
            levelPage[i].DOLocalMoveX((i - roomNow + 1) * 640, 0.5f);
        }
    }
    //按钮锁的初始化
    public void levelLockInit()
    {
        // Defaults to 20 when nothing is saved; locks at indexes up to and including this value
        // are hidden, so a value of 3 unlocks indexes 0 to 3.
        int level = PlayerPrefs.GetInt("level", 20);
        for (int i = 0; i < LockList.Count; i++)
        {
            if (i <= level)
            {
                LockList[i].SetActive(false);
            }
        }
    }
}
