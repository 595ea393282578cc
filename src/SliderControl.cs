/*
 * Snaps a horizontal room scroller to whole rooms and unmutes only the current room's sound
 * channel. When a gesture ends, getTargetValue reads the scrollbar value relative to the position
 * last snapped to, picks a target of 0, 0.5 or 1 and updates roomNow and roomLast; Update then
 * eases the scrollbar there with SmoothDamp. Pointer down cancels a snap in progress. The shock
 * and penetration drag forwarders call getTargetValue themselves when a drag ends.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SliderControl : MonoBehaviour,IPointerDownHandler,IPointerUpHandler 
{
    public Scrollbar m_Scrollbar;
    public ScrollRect m_ScrollRect;
    /// <summary>
    /// Only its Count is read: two or three rooms are snapped, one or none disables Update, and any
    /// other count keeps the previous target.
    /// </summary>
    public List<GameObject> roomList;
    public int roomNow = 1;
    public int roomLast = 1;
    private float mTargetValue;
    private bool mNeedMove = false;
    private const float MOVE_SPEED = 1f;
    private const float SMOOTH_TIME = 0.1f;
    private float mMoveSpeed;
    /// <summary>
    /// Position the last move headed to; getTargetValue measures its thresholds from it.
    /// </summary>
    private float nowValue;
    void Start()
    {
        nowValue = 0;
        // Id 0 unmutes all three rooms; 2 and 3 are muted again, so room 1 is heard first.
        soundManager.Instance.SetMute(0,false);
        soundManager.Instance.SetMute(2,true);
        soundManager.Instance.SetMute(3,true); 
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        mNeedMove = false;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        getTargetValue();
    }

    public void getTargetValue()
    {
        // Two rooms: moving more than 0.2 away from the current end switches rooms, e.g. from 0 a
        // release at 0.25 goes to room 2 at 1.
        if(roomList.Count == 2)
        {
            if(nowValue == 0)
            {
                if(m_Scrollbar.value <= 0.2f)
                {
                    mTargetValue = 0;
                }
                if(m_Scrollbar.value > 0.2f)
                {
                    mTargetValue = 1;
                    roomLast = 1;
                    roomNow = 2;
                }
            }
            else{
                if(m_Scrollbar.value <= 0.8f)
                {
                    mTargetValue = 0;
                    roomLast = 2;
                    roomNow = 1;
                }
                else if(m_Scrollbar.value > 0.8f)
                {
                    mTargetValue = 1;
                }
            }
        }
        // Three rooms at 0, 0.5 and 1: from room 2, a release at 0.45 stays, 0.38 goes to room 1
        // and 0.65 to room 3.
        if(roomList.Count == 3)
        {
            if(nowValue == 0)
            {
                if(m_Scrollbar.value <= 0.1f)
                {
                    mTargetValue = 0;
                }
                else if(m_Scrollbar.value > 0.1f && m_Scrollbar.value <= 0.6f)
                {
                    mTargetValue = 0.5f;
                    roomLast = 1;
                    roomNow = 2;
                }
                else
                {
                    mTargetValue = 1;
                    roomLast = 1;
                    roomNow = 3;
                }
            }
            else if(nowValue == 0.5)
            {
                if(m_Scrollbar.value <= 0.4f)
                {
                    mTargetValue = 0;
                    roomLast = 2;
                    roomNow = 1;
                }
                else if(m_Scrollbar.value > 0.4f && m_Scrollbar.value <= 0.6f)
                {
                    mTargetValue = 0.5f;
                }
                else
                {
                    mTargetValue = 1;
                    roomLast = 2;
                    roomNow = 3;
                }
            }
            else
            {
                if(m_Scrollbar.value <= 0.4f)
                {
                    mTargetValue = 0;
                    roomLast = 3;
                    roomNow = 1;
                }
                else if(m_Scrollbar.value > 0.4f && m_Scrollbar.value <= 0.9f)
                {
                    mTargetValue = 0.5f;
                    roomLast = 3;
                    roomNow = 2;
                }
                else
                {
                    mTargetValue = 1;
                }
            }
        }
        mNeedMove = true;
        // Starting from zero velocity keeps SmoothDamp from carrying speed over from an earlier
        // move.
        mMoveSpeed = 0;
    }

    void Update()
    {
        if(roomList.Count <= 1)
            return;
        if(mNeedMove)
        {
            // Within 0.01 the value is set exactly and the move ends, but only once a frame below
            // has taken the target and its mutes, even when the release landed right on it.
            if(nowValue == mTargetValue && Mathf.Abs(m_Scrollbar.value - mTargetValue)<0.01f)
            {
                m_Scrollbar.value = mTargetValue;
                mNeedMove = false;
                return;
            }
            // Set as soon as a move starts, so a gesture that interrupts it is judged from the
            // destination.
            nowValue = mTargetValue;
            //我们要使用SmoothDamp函数，将最后速度的参数传进去
            m_Scrollbar.value = Mathf.SmoothDamp(m_Scrollbar.value,mTargetValue,ref mMoveSpeed,SMOOTH_TIME);
            // Mutes are reapplied on every frame of the move; room n unmutes channel n.
            if(roomNow == 1)
            {
                soundManager.Instance.SetMute(1,false);
                soundManager.Instance.SetMute(2,true);
                soundManager.Instance.SetMute(3,true);
            }
            else if(roomNow == 2)
            {
                 soundManager.Instance.SetMute(1,true);
                soundManager.Instance.SetMute(2,false);
                soundManager.Instance.SetMute(3,true);
            }
            else if(roomNow == 3)
            {
                soundManager.Instance.SetMute(1,true);
                soundManager.Instance.SetMute(2,true);
                soundManager.Instance.SetMute(3,false);
            }
        }
    }
    /// <summary>
    /// Sends the scroller back to room 1 at 0, keeping the current SmoothDamp velocity.
    /// </summary>
    public void MoveOne()
    {
        mTargetValue = 0;
        roomLast = 2;
        roomNow = 1;
        mNeedMove = true;
    }

    private void OnDestroy()
    {
    }
}
