/*
 * Passes drags that start on this element through to the "Scroll View" ScrollRect so the rooms
 * still scroll, as shock does but with no click handling.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class penetration : MonoBehaviour,IBeginDragHandler,IDragHandler,IEndDragHandler
{
    private ScrollRect scrollRect;
    private GameObject scrollControl;
    void Start()
    {
        scrollControl = GameObject.Find("Scroll View");
        scrollRect = scrollControl.GetComponent<ScrollRect>();
    }

    void Update()
    {
        
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        findScroll();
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
        // Picks the snap target from the scrollbar value where the finger was lifted, before the
        // ScrollRect ends its own drag.
        scrollControl.GetComponent<SliderControl>().getTargetValue();
        scrollRect.OnEndDrag(eventData);
        scrollRect.enabled = true;
    }
    /// <summary>
    /// Looks the scroll view up only when no ScrollRect is cached, so the handlers work even if
    /// called before Start.
    /// </summary>
    public void findScroll()
    {
        if(scrollRect == null)
        {
            scrollControl = GameObject.Find("Scroll View");
            scrollRect = scrollControl.GetComponent<ScrollRect>();
        }
    }
}
