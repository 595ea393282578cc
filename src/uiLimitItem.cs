/*
 * Picks up an item from a scene when it is clicked, and still lets the scene scroll under a drag.
 * A click adds nothing while all five slots are full; the bar shakes instead. Otherwise the button
 * hides or destroys itself and starts the pop-up through itemControl.newItem. It can also hide one
 * scene object, show another while recording it as a tip, and play a voice line. Drag events go to
 * the shared ScrollRect, and clicks are ignored during a drag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class uiLimitItem : MonoBehaviour,IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public string itemName;
    GameObject itemMount;
    public GameObject showSn;
    public GameObject hideSn;
    /// <summary>
    /// When true, the button is only turned off instead of destroyed.
    /// </summary>
    public bool justHide;
    public string voiceName;
    public int room;
    ScrollRect scrollRect;
    GameObject scrollControl;
    bool acceptClick=true;
    GameObject tipsLayer;
    // Start is called before the first frame update
    void Start()
    {
        itemMount = GameObject.Find("itemMount");
        tipsLayer = GameObject.Find("tipsLayer");
        scrollControl = GameObject.Find("Scroll View");
        scrollRect = scrollControl.GetComponent<ScrollRect>();
        this.GetComponent<Button>().onClick.AddListener(OnClick);
    }

    private void OnClick()
    {
        // 5 is the number of bar slots; the bar shakes for 2 seconds with strength 4 on each axis
        // and vibrato 10.
        if(itemControl.itemNum>=5)
        {
             itemMount.transform.DOShakePosition(2, new Vector3(4,4,4), 10);
             return;
        }

         if (acceptClick == true && itemName != null)
         {
             if (justHide == true)
             {
                 
                this.gameObject.SetActive(false);
             }
             else
                 Destroy(this.gameObject);
              // This still runs after Destroy on the line above, because the object is removed
              // only at the end of the frame.
              itemMount.transform.GetComponent<itemControl>().newItem(itemName);
             if (Object.Equals(hideSn, null)==false)
             {
                 hideSn.SetActive(false);
             }

             if (Object.Equals(showSn, null) == false)
             {
                // The tip is recorded under the shown object's name before the object is turned
                // on.
                tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow,showSn.name);
                 showSn.SetActive(true);
             }
             if (voiceName != null)
             {
                 soundManager.Instance.PlayAudioEffect(voiceName, room);
             }

         }
    }

    private void Update()
    {

    }

    #region 拖拽委托
    public void OnBeginDrag(PointerEventData eventData)
    {
        findScroll();
        // Stays false until OnEndDrag, so a click during a drag picks nothing up.
        acceptClick=false;
        scrollRect.OnBeginDrag(eventData);
        scrollRect.enabled=true;
    }

    public void OnDrag(PointerEventData eventData)
    {
        findScroll();
        scrollRect.OnDrag(eventData);
        scrollRect.enabled=true;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        findScroll();
        scrollControl.GetComponent<SliderControl>().getTargetValue();
 
        scrollRect.OnEndDrag(eventData);
        scrollRect.enabled=true;
        acceptClick=true;
    }
    #endregion
    public void findScroll()
    {
        // Finds the ScrollRect again if a drag event arrives before Start has run.
        if (scrollRect == null)
        {
            scrollControl = GameObject.Find("Scroll View");
            scrollRect = scrollControl.GetComponent<ScrollRect>();
        }
    }
}
