/*
 * Shows a row of page dots for the level picked in the choice menu and keeps the highlighted dot
 * in step with the scroll view's current room. initPage enables the dot group for the level's room
 * count and marks the first dot. Update then polls SliderControl.roomNow and animates the change
 * with DOTween. clearSelf hides every group and stops polling until initPage runs again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class pageNumControl : MonoBehaviour {
    public Sprite pot0;
    public Sprite pot1;
    public Sprite pot2;
    public Sprite pot3;
    public Transform gameChoiceLayer;
    public List<int> levelRoomCount;
    private GameObject scrollControl;
    int roomNum;
    private int selfRoomNow;
    private int selfRoomLast;
    private Transform mount;
    public Transform tipHand;
    public Transform tipBookHand;
    public bool begin;
    void Start () {
    }

    public void clearSelf() {
        for (int i = 0; i < transform.GetChild(0).childCount; i++) {
            transform.GetChild(0).GetChild(i).gameObject.SetActive(false);
        }
        begin = false;
    }

    public void initPage() {
        // The room count is kept in a local here; the roomNum field is left unchanged.
        int roomNum = levelRoomCount[gameChoiceLayer.GetComponent<choiceMenu>().nowLevel];
        tipBookHand.gameObject.SetActive(false);
        if (gameChoiceLayer.GetComponent<choiceMenu>().nowLevel == 0 && init.tip2 == "true") tipBookHand.gameObject.SetActive(true);
        selfRoomNow = 1;
        // With a single room, begin stays false, so no dots appear, Update does nothing and the
        // level 2 tip hand is not shown.
        if (roomNum == 1) {
            return;
        } else if (roomNum == 2) {
            // Groups sit at index count minus one: two rooms use child 1, three rooms use child 2,
            // with one dot per room.
            mount = transform.GetChild(0).GetChild(1);
            mount.gameObject.SetActive(true);
            mount.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = pot1;
            mount.GetChild(1).GetComponent<UnityEngine.UI.Image>().sprite = pot0;
        } else if (roomNum == 3) {
            mount = transform.GetChild(0).GetChild(2);
            mount.gameObject.SetActive(true);
            mount.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = pot1;
            mount.GetChild(1).GetComponent<UnityEngine.UI.Image>().sprite = pot0;
            mount.GetChild(2).GetComponent<UnityEngine.UI.Image>().sprite = pot0;
        }
        begin = true;
        if (gameChoiceLayer.GetComponent<choiceMenu>().nowLevel == 2 && init.tip1 == "true") tipHand.gameObject.SetActive(true);
    }
    // Update is called once per frame
    void Update () {
        if (!begin) return;
        // The scroll view is looked up by name once, on the first active frame.
        if (scrollControl == null) scrollControl = GameObject.Find("Scroll View");
        // roomNow is 1-based, so the dot index is room minus one. Going from room 1 to 2 shrinks
        // child 0 to 0.55 over 0.3 s, then resets it to pot0 at full scale, while child 1 gets
        // pot2 and grows from 0.55 to 1.
        if (selfRoomNow != scrollControl.transform.GetComponent<SliderControl>().roomNow) {
            selfRoomLast = selfRoomNow;
            selfRoomNow = scrollControl.transform.GetComponent<SliderControl>().roomNow;
            Transform last = mount.GetChild(selfRoomLast-1);
            // The callback captures last, so it still resets the old dot if the room changes again
            // before the tween ends.
            last.DOScale(0.55f, 0.3f).OnComplete(()=> {
                last.GetComponent<UnityEngine.UI.Image>().sprite = pot0;
                last.localScale = new Vector3(1, 1, 1);
            });
            if (selfRoomNow == 1) {
                mount.GetChild(selfRoomNow - 1).GetComponent<UnityEngine.UI.Image>().sprite = pot1;
            } else if (selfRoomNow == 2) {
                mount.GetChild(selfRoomNow - 1).GetComponent<UnityEngine.UI.Image>().sprite = pot2;
                // Reaching room 2 on level 2 hides the hand and stores tip1 as "false" so the tip
                // is not shown again.
                if (gameChoiceLayer.GetComponent<choiceMenu>().nowLevel == 2 && init.tip1 == "true") {
                    PlayerPrefs.SetString("tip1", "false");
                    init.tip1 = "false";
                    tipHand.gameObject.SetActive(false);
                }
            }else if (selfRoomNow == 3) {
                mount.GetChild(selfRoomNow - 1).GetComponent<UnityEngine.UI.Image>().sprite = pot3;
            }
            mount.GetChild(selfRoomNow - 1).localScale = new Vector3(0.55f, 0.55f, 0.55f);
            mount.GetChild(selfRoomNow - 1).DOScale(1f, 0.3f);
        }
    }
}
