/*
 * Turns a scene button into a trigger for a story animation without stopping the scene from
 * scrolling. A click looks up a public method whose name is aniName on plotManager's pubType and
 * runs it on pubPlot. Drag events on the button are passed on to the shared "Scroll View"
 * ScrollRect. While a drag is in progress, clicks are ignored.
 */
using DG.Tweening;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Reflection;



public class complexUiItem : MonoBehaviour,IBeginDragHandler,IDragHandler, IEndDragHandler
{
    public GameObject plot;
    public string aniName;
    bool acceptClick=true;
    ScrollRect scrollRect;
    GameObject scrollControl;
    private void Start()
    {
        scrollControl = GameObject.Find("Scroll View");
        scrollRect = scrollControl.GetComponent<ScrollRect>();

        this.GetComponent<Button>().onClick.AddListener(OnClick);
    }
    private void OnClick()
    {
        if(acceptClick)
            plot.GetComponent<plotManager>().pubType.GetMethod(aniName).Invoke(plot.GetComponent<plotManager>().pubPlot,null);

    }


    private void Update()
    {

    }
    #region 拖拽委托

    public void OnBeginDrag(PointerEventData eventData)
    {
        findScroll();
        // Stays false until OnEndDrag, so a click that arrives while the finger is dragging the
        // scene runs no animation.
        acceptClick = false;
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
        // SliderControl is told the drag ended before the ScrollRect itself gets the end event.
        scrollControl.GetComponent<SliderControl>().getTargetValue();
        scrollRect.OnEndDrag(eventData);
        scrollRect.enabled=true;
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
