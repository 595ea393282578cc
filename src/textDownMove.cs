/*
 * Eases this UI element's anchored position toward (0,0), closing 2×deltaTime of the remaining gap
 * each frame, then pins it at the origin and stops once y drops below 0.01.
 */
using UnityEngine;

public class textDownMove : MonoBehaviour
{
    private bool moveOk;
    void Start()
    {
        moveOk = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(moveOk)
        {
            gameObject.GetComponent<RectTransform>().anchoredPosition = Vector2.Lerp(gameObject.GetComponent<RectTransform>().anchoredPosition,new Vector2(0,0),Time.deltaTime*2);
        }
        if(gameObject.GetComponent<RectTransform>().anchoredPosition.y < 0.01f)
        {
            moveOk = false;
            gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,0);
        }
    }
}
