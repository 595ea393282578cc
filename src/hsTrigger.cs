/*
 * Handles dropping the item named needItem onto this area. It removes the dropped object, hides
 * one scene object and shows up to two others while reporting them to tipsControl as solved hint
 * steps. It can add items to the inventory held under itemMount, deactivate this trigger, give the
 * used item back when keepItem is set, and play voiceName for the given room.
 */
using UnityEngine;

public class hsTrigger : MonoBehaviour
{
    public bool isIn;
    public GameObject inItem;
    public bool keepItem;
    public bool destroySelf=true;
    /// <summary>
    /// When false, Update returns at once, so drops on this area are ignored.
    /// </summary>
    public bool acceptTrigger=true;
    public string needItem;
    public string showItem;
    public string hshowItem;
    public GameObject showSn,showSn2, hideSn;
    public string voiceName;
    public int room;
    GameObject itemMount;
    GameObject tipsLayer;

    void OnTriggerEnter2D(Collider2D collider)
    {
        inItem=collider.gameObject;
        if(inItem.transform.GetComponent<drag>().beginDrag)
        {
            isIn=true;
        }
    }

    void OnTriggerExit2D(Collider2D collider)
    {
        inItem=null;
        isIn=false;
    }

    void Start()
    {
        // Both objects are found by name once, and Update uses them without null checks, so
        // objects named itemMount and tipsLayer are expected to exist when Start runs.
        itemMount=GameObject.Find("itemMount");
        tipsLayer=GameObject.Find("tipsLayer");
    }

    void Update()
    {
        if(!acceptTrigger)
        {
            return;
        } 
        if(inItem!=null&&isIn)
        {
            if(inItem.transform.GetComponent<drag>().endFlag)
            {
                if (inItem.transform.name==needItem)
                {
                    inItem.transform.GetComponent<drag>().destroySelf();
                    if (hideSn!=null)
                    {
                        hideSn.SetActive(false);
                    }
                    if (showSn!=null)
                    {
                        // The shown object's name is passed with plotManager.levelNow so
                        // tipsControl can mark the matching hint step as solved; this happens
                        // before the object is activated.
                        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow,showSn.name);
                        showSn.SetActive(true);
                    }
                    if (showSn2!=null)
                    {
                        tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow,showSn2.name);
                        showSn2.SetActive(true);
                    }
                    if(showItem!="")
                    {
                        // showItem and hshowItem are handled the same way except for the second
                        // argument to newItem, false here and true below; an empty string adds
                        // nothing.
                        itemMount.transform.GetComponent<itemControl>().newItem(showItem,false,false);
                    }
                    if(hshowItem!="")
                    {
                        itemMount.transform.GetComponent<itemControl>().newItem(hshowItem,true,false);
                    }
                    if(destroySelf)
                    {
                        // Deactivating this object stops its Update, so the drop is handled once;
                        // the steps below still run in this frame.
                        this.gameObject.SetActive(false);
                    }
                    if(keepItem)
                    {
                        itemMount.transform.GetComponent<itemControl>().newItem(needItem,true,false);
                    }
                    if(voiceName!=null)
                    {
                        soundManager.Instance.PlayAudioEffect(voiceName,room);
                    }


                }
            }
        }
    }
}
