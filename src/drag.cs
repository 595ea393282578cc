/*
 * Lets an item in the bar be dragged around on screen and then snap back into its slot. The item's
 * slot is given by mountPoint. Pressing records where the item sits and asks itemControl to
 * renumber every item. Releasing puts the item back under slot mountPoint at the position it was
 * pressed from. destroySelf removes the item and lets itemControl shift the later items down one
 * slot.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class drag : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler, IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// endFlag and beginDrag are only set here, as public drag-state flags.
    /// </summary>
    public bool endFlag;
    public bool beginDrag;
    //放置坐标
    public Vector2 itemPosition = Vector2.zero;
    //放置挂载点
    public int mountPoint;


    Transform itemMount;
    public void Start()
    {
        itemMount = GameObject.Find("itemMount").transform;


    }
    public void OnPointerDown(PointerEventData eventData)
    {

        // Recorded on press, before any drag moves the item, so OnEndDrag can return it to this
        // exact spot.
        itemPosition = transform.localPosition;

        // Renumbers every item before a drag can start, so mountPoint matches the slot the item
        // sits in now.
        itemMount.transform.GetComponent<itemControl>().itemSort();



    }
    public void OnPointerUp(PointerEventData eventData)
    {

    }
    //委托
    public void OnBeginDrag(PointerEventData eventData)
    {

        beginDrag = true;
        endFlag = false;
        
        SetDraggedPosition(eventData);



    }



    public void OnDrag(PointerEventData eventData)
    {

        SetDraggedPosition(eventData);

    }
    public void OnEndDrag(PointerEventData eventData)
    {

        beginDrag = false;
        endFlag = true;

        SetDraggedPosition(eventData);
        // The item always goes back to its own slot; dropping it over another slot does not swap
        // or move it.
        transform.SetParent(itemMount.transform.GetChild(mountPoint).transform);
        transform.localPosition = itemPosition;



    }


    public void destroySelf()
    {
        // Destroy takes effect at the end of the frame, so the item is still a child of its slot
        // while destroyItem shifts the later items.
        Destroy(this.gameObject);
        itemMount.transform.GetComponent<itemControl>().destroyItem(mountPoint);
    }
    private void SetDraggedPosition(PointerEventData eventData)
    {

        //详解COPY过来的后面的参数
        RectTransform rt = this.gameObject.GetComponent<RectTransform>();

        //返回值是bool,屏幕点(事件位置),eventdata的相机,输出的world点
        Vector3 globalMousePos;
        // Projects the pointer onto the plane of this RectTransform; if the pointer ray misses
        // that plane, the item stays where it is.
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(rt, eventData.position, eventData.pressEventCamera, out globalMousePos))
        {
            rt.position = globalMousePos;
        }
    }
}
