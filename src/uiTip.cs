/*
 * Shows a hint pop-up when clicked, and still lets the scene scroll under a drag. A click asks
 * itemControl.newItem for a tip pop-up and records the hint for the current level. The button
 * stays in the scene, so it can be clicked again. It never checks the item count, since tips use
 * no bar slot. Drag events go to the shared ScrollRect, and clicks are ignored during a drag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class uiTip : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public string itemName;
    GameObject itemMount;
    ScrollRect scrollRect;
    GameObject scrollControl;
    bool acceptClick = true;
    GameObject tipsLayer;
    // Start is called before the first frame update
    void Start()
    {

        tipsLayer = GameObject.Find("tipsLayer");
        itemMount = GameObject.Find("itemMount");
        scrollControl = GameObject.Find("Scroll View");
        scrollRect = scrollControl.GetComponent<ScrollRect>();
        this.GetComponent<Button>().onClick.AddListener(OnClick);
    }

    private void OnClick()
    {
     
        if (acceptClick == true && itemName != null)
        {
            // isTip true builds the tip pop-up, whose close button is getTipButton; the hint never
            // reaches the bar.
            itemMount.transform.GetComponent<itemControl>().newItem(itemName,false,true);
            tipsLayer.transform.GetComponent<tipsControl>().levelAddTips(plotManager.levelNow, itemName);
        }

    }

    private void Update()
    {

    }

    #region 拖拽委托
    public void OnBeginDrag(PointerEventData eventData)
    {
        findScroll();
        // Stays false until OnEndDrag, so a click during a drag shows no hint.
        acceptClick = false;
        scrollRect.OnBeginDrag(eventData);
        scrollRect.enabled = true;
    }

    public void OnDrag(PointerEventData eventData)
    {
        findScroll();
        scrollRect.OnDrag(eventData);
        scrollRect.enabled = true;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        findScroll();
        scrollControl.GetComponent<SliderControl>().getTargetValue();

        scrollRect.OnEndDrag(eventData);
        scrollRect.enabled = true;
        acceptClick = true;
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
