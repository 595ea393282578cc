/*
 * Owns the five-slot item bar and the pop-ups that come before it. Item prefabs are loaded from an
 * AssetBundle that opens asynchronously in Start, and newItem needs it to be loaded. newItem shows
 * the mask and builds a pop-up with its item. Clicking the mask, or passing isGet, makes
 * getItemButton move the item into slot itemNum. destroyItem and itemSort keep the slots packed
 * from index 0 and keep each item's mountPoint equal to its slot.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class itemControl : MonoBehaviour
{
    //总控制
    [Header("总控制")]
    public static int itemNum = 0;

    //item背景

    [Header("item背景")]
    public GameObject itemMask;
    public Transform uiItemList;
    public GameObject itemBg;
    public GameObject itemTipBg;
    /// <summary>
    /// One entry per slot, in slot order; clearSelf expects this object's children to be in the
    /// same order.
    /// </summary>
    public List<GameObject> itemList = new List<GameObject>();

    AssetBundle itemAb;
    GameObject newItemBg;

    void Start()
    {
      
        StartCoroutine(LoadAB());
    }
    IEnumerator LoadAB()
    {
        // The bundle path is built from Application.dataPath; itemAb stays null until the load
        // finishes.
        string abinURL = Application.dataPath+"!assets/item.assetbundle";
        AssetBundleCreateRequest bundleRequest = AssetBundle.LoadFromFileAsync(abinURL);
        yield return bundleRequest;
        itemAb = bundleRequest.assetBundle;
    }
    // Lets the bundle go with the scene, so that a later load of the scene can load it again.
    void OnDestroy()
    {
        if (itemAb != null) itemAb.Unload(false);
    }
    /// <summary>
    /// Empties the bar: it resets the count, destroys the item in each slot and hides every slot.
    /// </summary>
    public void clearSelf()
    {
        itemNum = 0;
        for (int i = 0; i < itemList.Count; i++)
        {

            if (this.transform.GetChild(i).childCount != 0)
            {
                Destroy(this.transform.GetChild(i).GetChild(0).gameObject);
            }
            itemList[i].SetActive(false);
        }

  
    }
    private void Update()
    {
        
    }
    //生成新的item
    public void newItem(string itemName,bool isGet=false,bool isTip=false)
    {
        //生成背景
        itemMask.SetActive(true);
        // The mask fades to half opacity over 0.1 seconds.
        itemMask.transform.GetComponent<Image>().DOFade(0.5f,0.1f);
        Button itemMaskButton=itemMask.transform.GetComponent<Button>();

        if (isTip)
        {
            newItemBg = Instantiate(itemTipBg);
            // A click on the mask closes the pop-up that was made in this call.
            itemMaskButton.onClick.AddListener(newItemBg.transform.GetComponent<getTipButton>().OnClick);
        }
        else
        {
            newItemBg = Instantiate(itemBg);
            itemMaskButton.onClick.AddListener(newItemBg.transform.GetComponent<getItemButton>().OnClick);
        }
        newItemBg.name = itemName + "bg";
        newItemBg.transform.SetParent(uiItemList);
        newItemBg.transform.localPosition = Vector3.zero;
        newItemBg.transform.localScale = Vector3.one;
        // Sibling index 0 draws the new pop-up first among uiItemList's children, which puts it
        // behind any pop-ups already showing.
        newItemBg.transform.SetSiblingIndex(0);
        //生成道具
        GameObject item = Instantiate(itemAb.LoadAsset(itemName)) as GameObject;
        Debug.Log(item);

        item.name = itemName;
        item.transform.SetParent(newItemBg.transform);
        // This picture gets its own offset, 15-degree tilt and 0.6 scale in the pop-up, matching
        // the smaller scale getItemButton gives it in the bar.
        if (itemName=="itemPictureSis")
        {
            item.transform.localPosition = new Vector2(0,-30);
            item.transform.localRotation = Quaternion.Euler(new Vector3(0,0,15));
            item.transform.localScale = new Vector3(0.6f,0.6f,0);
        }
        else
        {
            item.transform.localPosition = Vector2.zero;
            item.transform.localScale = Vector3.one;
        }

        item.transform.SetSiblingIndex(1);

        if (isGet)
        {

            // With isGet, the item goes straight into the bar, with no pickup sound and no grow
            // animation.
            newItemBg.transform.GetComponent<getItemButton>().OnClick();
            return;
        }

        soundManager.Instance.PlaySTaudio("0ShiQuWuPin");
        newItemBg.transform.localScale = Vector3.zero;
        // The pop-up grows from nothing to full size over 0.3 seconds.
        newItemBg.transform.DOScale(Vector3.one,0.3f);
    }
    public void destroyItem(int index)//点击背包 销毁物品用 移动后续物品顺位
    {
        // If no later slot holds an item, the removed slot itself is the last filled slot and gets
        // hidden.
        int indexForWhile=itemNum-1;
        // Each later item moves back one slot. Example: with 3 items, removing index 0 moves slot
        // 1 to 0 and slot 2 to 1; slot 2 is then hidden and the count drops to 2.
        for (int i = index + 1; i < 5; i++)
        {
            if (itemList[i].transform.childCount != 0)
            {
                Transform item = itemList[i].transform.GetChild(0);
                item.SetParent(itemList[i - 1].transform);
                item.localPosition = Vector2.zero;
                indexForWhile = i;
            }

        }

        itemList[indexForWhile].SetActive(false);
        itemNum--;
    }

    public void itemSort()//调整序号用
    {
        for (int i=0;i<itemList.Count;i++)
        {
            if(itemList[i].gameObject.activeSelf==true)
            {
                if(itemList[i].transform.childCount !=0)
                {
                    itemList[i].transform.GetChild(0).GetComponent<drag>().mountPoint= i;
                }

            }
        }
    }


}
