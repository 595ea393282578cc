/*
 * Slides a scene item between two local x positions on each click and sets a trigger flag on
 * another object according to where the item sits. Clicks alternate between moveX and resetMoveX,
 * each as a 0.5 s DOTween move. Drag events pass through to the shared "Scroll View", and clicks
 * are refused while a drag is under way.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class materialMove : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    private bool acceptClick = true;
    public GameObject setTriggerItem; //关闭物体trigger 碰撞
    public float moveX;
    public float resetMoveX;
    /// <summary>
    /// When false, the next click goes to moveX. It flips on every accepted click, even if the
    /// previous tween has not finished.
    /// </summary>
    bool isReset;
    float newX;
    private ScrollRect scrollRect;
    private GameObject scrollControl;

    void Start()
    {
        scrollControl = GameObject.Find("Scroll View");
        scrollRect = scrollControl.GetComponent<ScrollRect>();
        GetComponent<Button>().onClick.AddListener(OnClick);
    }

    void OnClick()
    {
        if (acceptClick)
        {
            // The sound plays only for objects whose name contains "Window"; the match is
            // case-sensitive.
            if (transform.name.Contains("Window"))
            {
                soundManager.Instance.PlayAudioEffect("关开窗", 1);
            }
            if (!isReset)
            {
                newX = moveX;
                isReset = true;
            }
            else
            {
                newX = resetMoveX;
                isReset = false;
            }
            transform.DOLocalMoveX(newX, 0.5f);
        }
    }

    void Update()
    {
        if (setTriggerItem != null)
        {
            // Checked every frame, so acceptTrigger tracks the item during the tween: at x = -60
            // it is true, and at exactly -50 it is false. setTriggerItem must carry an hsTrigger.
            if (transform.localPosition.x < -50)
            {
                setTriggerItem.transform.GetComponent<hsTrigger>().acceptTrigger = true;
            }
            else
            {
                setTriggerItem.transform.GetComponent<hsTrigger>().acceptTrigger = false;
            }
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        findScroll();
        acceptClick = false;
        // Forwards the drag so the ScrollRect behind this item still scrolls.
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
        // Requires a SliderControl on the Scroll View, called before the ScrollRect ends its drag.
        scrollControl.GetComponent<SliderControl>().getTargetValue();
        scrollRect.OnEndDrag(eventData);
        scrollRect.enabled = true;
        acceptClick = true;
    }

    /// <summary>
    /// Re-finds the active "Scroll View" only if the cached ScrollRect is null.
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
