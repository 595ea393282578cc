/*
 * Makes a button shake when tapped without blocking the room scroller under it: drag events on the
 * button are forwarded to the ScrollRect on the object named "Scroll View", and the end of a drag
 * also asks that object's SliderControl to snap to a room.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class shock : MonoBehaviour,IBeginDragHandler,IDragHandler,IEndDragHandler
{
    public float shakeDuration = 2.0f;
    public Vector3 shakePosition = new Vector3(3,3,3);
    private ScrollRect scrollRect;
    private GameObject scrollControl;
    /// <summary>
    /// False from drag start to drag end, so taps that are part of a drag don't shake the button.
    /// </summary>
    private bool acceptClick = true;
    void Start()
    {
        scrollControl = GameObject.Find("Scroll View");
        scrollRect = scrollControl.GetComponent<ScrollRect>();
        GetComponent<Button>().onClick.AddListener(OnClick);
    }

    void Update()
    {
        
    }

    void OnClick()
    {
        if(acceptClick)
        {
            // Vibrato 10, randomness 90, no snapping, fading out over shakeDuration.
            transform.DOShakePosition(shakeDuration,shakePosition,10,90,false,true);
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        findScroll();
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
    public void findScroll()
    {
        if(scrollRect == null)
        {
            scrollControl = GameObject.Find("Scroll View");
            scrollRect = scrollControl.GetComponent<ScrollRect>();
        }
    }
}
