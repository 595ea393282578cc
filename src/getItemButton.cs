/*
 * Closes an item pop-up and moves its item into the next free bar slot. Slot index
 * itemControl.itemNum is the next free slot. That slot is switched on and the count goes up. Every
 * item's mountPoint is then renumbered. The dark mask is hidden once no other pop-up is left.
 * Last, the item is recorded as a tip for the current level and the pop-up is removed.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class getItemButton : MonoBehaviour
{
  
    GameObject uiItemList;
    GameObject itemMount;
    GameObject item;
    GameObject itemMask;
    GameObject tipsLayer;
    void Start()
    {

    }


    void Update()
    {
        
    }
    public void OnClick()
    {
        tipsLayer = GameObject.Find("tipsLayer");

        itemMount = GameObject.Find("itemMount");
        uiItemList = GameObject.Find("uiItemList");
        itemMask = GameObject.Find("itemMask");
        // Child 1 is the item, because itemControl.newItem puts it at sibling index 1 under this
        // pop-up.
        item=this.transform.GetChild(1).gameObject;

        
        


        // Set before itemNum is incremented, so an item moved into slot 2 gets mountPoint 2.
        item.transform.GetComponent<drag>().mountPoint = itemControl.itemNum;  
        item.transform.SetParent(itemMount.transform.GetChild(itemControl.itemNum).transform);
        item.transform.localPosition = Vector3.zero;

        if (item.name == "itemPictureSis")
        {
            // Only this picture is shown at reduced size in the bar; every other item is shown at
            // full size.
            item.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
        }
        else
        {
            item.transform.localScale = new Vector3(1f, 1f, 1f);
        }



        itemMount.GetComponent<itemControl>().itemList[itemControl.itemNum].SetActive(true);
        itemControl.itemNum++;
        // Same renumbering as itemControl.itemSort: each filled, active slot stamps its index into
        // its item's drag.mountPoint.
        for (int i=0;i<itemMount.transform.childCount;i++)
        {
            if(itemMount.transform.GetChild(i).gameObject.activeSelf==true)
            {
                if(itemMount.transform.GetChild(i).childCount !=0)
                    itemMount.transform.GetChild(i).transform.GetChild(0).GetComponent<drag>().mountPoint= i;

            }


        }

        // This pop-up is still a child here, because Destroy waits until the end of the frame; a
        // count of 1 means no other pop-up is waiting.
        if (uiItemList.transform.childCount==1)
        {
            itemMask.SetActive(false);
            itemMask.transform.GetComponent<Image>().color= new Color(0,0,0,0);
        }

        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow,item.name);
        Destroy(this.gameObject);

    }
}
