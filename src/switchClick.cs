/*
 * Turns itemShow on and itemClose off when clicked, without hiding itself. It forwards drag events
 * to the "Scroll View" ScrollRect so dragging this item still scrolls the view. Clicks are refused
 * from drag start until drag end.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class switchClick : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    private bool acceptClick = true;
    public GameObject itemShow;
    public GameObject itemClose;
    private ScrollRect scrollRect;
    private GameObject scrollControl;

    void Start()
    {
        scrollControl = GameObject.Find("Scroll View");
        scrollRect = scrollControl.GetComponent<ScrollRect>();
        GetComponent<Button>().onClick.AddListener(OnClick);
    }

    /// <summary>
    /// Both targets are optional, so with neither set a click does nothing. Repeated clicks simply
    /// reapply the same states.
    /// </summary>
    void OnClick()
    {
        if (acceptClick)
        {
            if (itemShow != null)
            {
                itemShow.SetActive(true);
            }

            if (itemClose != null)
            {
                itemClose.SetActive(false);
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
        // This item takes the drag events, so they are passed on by hand or the view behind it
        // would not scroll.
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
        // The Scroll View must carry a SliderControl, whose getTargetValue runs before the
        // ScrollRect ends the drag.
        scrollControl.GetComponent<SliderControl>().getTargetValue();
        scrollRect.OnEndDrag(eventData);
        scrollRect.enabled = true;
        // Only here are clicks accepted again.
        acceptClick = true;
    }

    /// <summary>
    /// Looks the ScrollRect up by name only when the cached reference is null; the Scroll View must
    /// be active for Find to see it.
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
