/*
 * While the static init.ExistAd is true, eases this item's anchored position toward (0, 100) each
 * frame. At 60 fps, t is about 0.17, closing roughly a sixth of the remaining gap per frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemDaoju : MonoBehaviour {

    public bool ExistAd
    {
        get;
        set;
    }
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (init.ExistAd)
        {
            gameObject.GetComponent<RectTransform>().anchoredPosition = Vector2.Lerp(gameObject.GetComponent<RectTransform>().anchoredPosition, new Vector2(0, 100), Time.deltaTime * 10);
        }
	}
}
