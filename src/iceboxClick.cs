/*
 * Makes a scene item clickable while still letting a drag on it scroll the shared "Scroll View". A
 * click hides this object and shows itemShow, and it can also turn setActiveItemTrue on and
 * setActiveItemFalse off. Drag events are forwarded to the ScrollRect, and clicks are refused from
 * drag start to drag end, so a release that ends a scroll does not count as a click.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class iceboxClick : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    private bool acceptClick = true;
    public GameObject setActiveItemTrue; //设为true的物品
    public GameObject setActiveItemFalse;
    public GameObject itemShow;
    private ScrollRect scrollRect;
    private GameObject scrollControl;

    void Start()
    {
        scrollControl = GameObject.Find("Scroll View");
        scrollRect = scrollControl.GetComponent<ScrollRect>();
        // Needs a Button on the same object; this is the only path into OnClick.
        GetComponent<Button>().onClick.AddListener(OnClick);
    }

    void OnClick()
    {
        if (acceptClick)
        {
            // This object hides itself only when itemShow is set, so without itemShow it stays
            // visible.
            if (itemShow != null)
            {
                gameObject.SetActive(false);
                itemShow.SetActive(true);
            }
            if (setActiveItemTrue != null)
                if (setActiveItemTrue)
                {
                    setActiveItemTrue.SetActive(true);
                }
            if (setActiveItemFalse != null)
                if (setActiveItemFalse)
                {
                    setActiveItemFalse.SetActive(false);
                }
        }
    }

    void Update()
    {
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        findScroll();
        acceptClick = false;
        // Because this object handles drags itself, the ScrollRect behind it would never receive
        // them; forwarding keeps the view scrolling as if it were dragged directly.
        scrollRect.OnBeginDrag(eventData);
        scrollRect.enabled = true;//ios 上必须在OnBeginDrag是设置为true，否则无效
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
        // The Scroll View must also carry a SliderControl, whose getTargetValue runs before the
        // ScrollRect finishes the drag.
        scrollControl.GetComponent<SliderControl>().getTargetValue();
        scrollRect.OnEndDrag(eventData);
        scrollRect.enabled = true;
        // Clicks come back only here, so a drag that never reaches OnEndDrag leaves them refused.
        acceptClick = true;
    }

    /// <summary>
    /// Looks the ScrollRect up again by name only when the cached reference is null.
    /// GameObject.Find sees only active objects, so the Scroll View must be active.
    /// </summary>
    public void findScroll()
    {
        if (scrollRect == null)
        {
            scrollControl = GameObject.Find("Scroll View");
            scrollRect = scrollControl.GetComponent<ScrollRect>();
        }
    }

}
