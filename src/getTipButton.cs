/*
 * Closes a tip pop-up. The mask is hidden only when this is the last pop-up in uiItemList. Tips
 * never touch the item bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class getTipButton : MonoBehaviour
{

    GameObject uiItemList;

    GameObject itemMask;
    void Start()
    {
        uiItemList = GameObject.Find("uiItemList");
        itemMask = GameObject.Find("itemMask");
    }


    void Update()
    {

    }
    public void OnClick()
    {


        if (uiItemList.transform.childCount == 1)
        {
            itemMask.SetActive(false);
            itemMask.transform.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        }
        Destroy(this.gameObject);
    }
}
