/*
 * Runs a scene with a knocking door, a juicer and a visitor who drinks what the player serves.
 * Start builds an endlessly looping tween sequence that flashes the knock graphic until OnOpenDoor
 * freezes it and plays the visitor's entrance. OnPutMume, OnJuicer and OnGetJuicer form the
 * juicing steps: OnJuicer acts only once the fruit is in and the plug installed, and collecting
 * the juice creates the itemJuice item. endAni hands the score to a coroutine that shows the
 * matching drink, reports the score to endControl and plays the reaction.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class plot4 : MonoBehaviour {
    GameObject itemMount;
    [Header("门")]
    public float nockDoorInterval;
    public GameObject nockDoor;
    public GameObject doorOpen;
    public GameObject doorClose;
    public GameObject doorMask;
    [Header("榨汁机")]
    public GameObject shake;
    public GameObject snJuicerInner;
    public GameObject snJuicerLampGreen;
    public GameObject snJuicerLampRed;
    public GameObject snJuicerInnerMume;
    public GameObject snJuicerInnerMumeJuice;
    public GameObject snJuicerPlugInstall;
    public GameObject juicerMask;
    public string itemJuice;
    [Header("姐姐")]
    public GameObject people;
    public GameObject handBag;
    public GameObject drink;
    public GameObject sit;
    public GameObject unWell;
    public GameObject vomit;
    /// <summary>
    /// Guards OnOpenDoor so the entrance plays only once.
    /// </summary>
    bool doorIsOpen;
    Sequence doorSequence;
    public Sprite beerDrink;
    public Sprite mumeDrink;
    public Sprite milkDrink;
    public Sprite juicerDrink;
    Transform aniMask;

    // Start is called before the first frame update
    void Start () {
        GameObject uiLayer = GameObject.Find ("uiLayer");
        aniMask = uiLayer.transform.Find ("itemLayer/aniMask");
        itemMount = GameObject.Find ("itemMount");
        doorSequence = DOTween.Sequence ();
        // Each DOMoveZ to 0.1 serves as a timer. After the first one the Z value already sits at
        // 0.1, so these tweens only wait nockDoorInterval and toggle the knock graphic in their
        // callbacks, three on-off pairs per loop.
        doorSequence.Append (nockDoor.transform.DOMoveZ (0.1f, nockDoorInterval).OnComplete (() => {
            nockDoor.SetActive (true);
        }));
        doorSequence.Append (nockDoor.transform.DOMoveZ (0.1f, nockDoorInterval).OnComplete (() => {
            nockDoor.SetActive (false);
        }));
        doorSequence.Append (nockDoor.transform.DOMoveZ (0.1f, nockDoorInterval).OnComplete (() => {
            nockDoor.SetActive (true);
        }));
        doorSequence.Append (nockDoor.transform.DOMoveZ (0.1f, nockDoorInterval).OnComplete (() => {
            nockDoor.SetActive (false);
        }));
        doorSequence.Append (nockDoor.transform.DOMoveZ (0.1f, nockDoorInterval).OnComplete (() => {
            nockDoor.SetActive (true);
        }));
        doorSequence.Append (nockDoor.transform.DOMoveZ (0.1f, nockDoorInterval).OnComplete (() => {
            nockDoor.SetActive (false);
        }));
        // Random.Range runs once while the sequence is built, so every loop pauses for the same
        // gap of 2 to 3 seconds.
        doorSequence.Append (nockDoor.transform.DOMoveZ (0.1f, Random.Range (2f, 3f)));
        // A loop count of -1 repeats forever, and SetLink kills the sequence when this GameObject
        // is destroyed.
        doorSequence.SetLoops (-1).SetLink (gameObject);
    }

    // Update is called once per frame
    void Update () { }

    public void OnOpenDoor () {
        if (!doorIsOpen) {
            doorIsOpen = true;
            // A timeScale of 0 freezes the knocking without killing the sequence.
            doorSequence.timeScale = 0;
            nockDoor.SetActive (false);
            doorClose.SetActive (false);
            nockDoor.SetActive (false);
            doorMask.SetActive (false);
            doorOpen.SetActive (true);
            people.transform.GetChild (0).gameObject.SetActive (true);
            // Child 0 rises for 1.5 seconds and is then replaced by children 1 and 2, with child 2
            // fading out over 2 seconds while the handbag's first child appears.
            people.transform.GetChild (0).DOLocalMoveY (260, 1.5f).OnComplete (() => {
                people.transform.GetChild (0).gameObject.SetActive (false);
                people.transform.GetChild (1).gameObject.SetActive (true);
                people.transform.GetChild (2).gameObject.SetActive (true);
                people.transform.GetChild (2).GetComponent<Image> ().DOFade (0, 2);
                handBag.transform.GetChild (0).gameObject.SetActive (true);
            });
        }
    }
    public void OnJuicer () {
        // Does nothing unless both the plug and the fruit are active, so OnPutMume must have run
        // first.
        if (snJuicerPlugInstall.activeSelf && snJuicerInnerMume.activeSelf) {
            // juicerMask stays up through the 3 second juice fade, with the green lamp replacing
            // the red one; both revert when the fade completes.
            juicerMask.SetActive (true);
            snJuicerLampGreen.SetActive (true);
            snJuicerLampRed.SetActive (false);
            snJuicerInnerMumeJuice.SetActive (true);
            soundManager.Instance.PlayAudioEffect ("L4,8ZhaZhiJi", 1);
            snJuicerInnerMumeJuice.GetComponent<Image> ().DOFade (1, 3).OnComplete (() => {
                snJuicerInnerMume.SetActive (false);
                juicerMask.SetActive (false);
                snJuicerLampGreen.SetActive (false);
                snJuicerLampRed.SetActive (true);
            });
            shake.SetActive (true);
            // Three grow-and-shrink cycles of 0.5 seconds per step add up to the 3 second fade,
            // toggling the shake graphic in step.
            snJuicerInnerMume.transform.DOScaleX (1.1f, 0.5f).OnComplete (() => {
                shake.SetActive (false);
                snJuicerInnerMume.transform.DOScaleX (1f, 0.5f).OnComplete (() => {
                    shake.SetActive (true);
                    snJuicerInnerMume.transform.DOScaleX (1.1f, 0.5f).OnComplete (() => {
                        shake.SetActive (false);
                        snJuicerInnerMume.transform.DOScaleX (1f, 0.5f).OnComplete (() => {
                            shake.SetActive (true);
                            snJuicerInnerMume.transform.DOScaleX (1.1f, 0.5f).OnComplete (() => {
                                shake.SetActive (false);
                                snJuicerInnerMume.transform.DOScaleX (1f, 0.5f);
                            });
                        });
                    });
                });
            });
        }
    }
    public void OnGetJuicer () {
        // Shows the empty inner juicer again and hides the juice, so the cycle can restart with
        // OnPutMume.
        snJuicerInner.SetActive (true);
        snJuicerInnerMumeJuice.SetActive (false);
        itemMount.transform.GetComponent<itemControl> ().newItem (itemJuice, false, false);
    }
    public void OnPutMume () {
        snJuicerInner.SetActive (false);
        snJuicerInnerMume.SetActive (true);
    }

    public void endAni (int score, string name, string itemName) {
        StartCoroutine (end (score));

    }
    /// <summary>
    /// Scores 0 to 3 each pick a drink sprite; any other score keeps the sprite drink already had,
    /// and SetNativeSize resizes the image to whichever sprite is set.
    /// </summary>
    IEnumerator end (int score) {
        aniMask.gameObject.SetActive (true);
        people.transform.GetChild (1).gameObject.SetActive (false);
        drink.SetActive (true);
        if (score == 3) {
            drink.transform.GetComponent<Image> ().sprite = juicerDrink;
        }
        if (score == 2) {
            drink.transform.GetComponent<Image> ().sprite = milkDrink;
        }
        if (score == 1) {
            drink.transform.GetComponent<Image> ().sprite = mumeDrink;
        }
        if (score == 0) {
            drink.transform.GetComponent<Image> ().sprite = beerDrink;
        }
        drink.GetComponent<Image> ().SetNativeSize ();
        yield return new WaitForSeconds (0.7f);
        drink.SetActive (false);
        aniMask.gameObject.SetActive (false);
        // judge runs after the 0.7 second drink display and before the reaction. Any score other
        // than 3 unlocks achievement 4 and shows unWell for 0.7 seconds before vomit.
        transform.GetComponent<endControl> ().judge (score);
        if (score == 3) {
            soundManager.Instance.PlayAudioEffect ("0HaoChi", 1);
            sit.SetActive (true);
        } else {
            //chioceAchievement
            choiceSelect2.achievementChange (4);
            unWell.SetActive (true);
            yield return new WaitForSeconds (0.7f);
            unWell.SetActive (false);
            vomit.SetActive (true);
        }
    }
}
