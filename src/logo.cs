/*
 * Fades the logo image to transparent over two seconds, then hides this object, shows the title
 * layer and starts the "bgm1" background music.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class logo : MonoBehaviour
{
    public Transform logoN;
    public Transform titleLayer;

    void Start()
    {
        logoN.GetComponent<Image>().DOFade(0, 2f).OnComplete(() =>
        {
            this.transform.gameObject.SetActive(false);
            titleLayer.gameObject.SetActive(true);
            soundManager.Instance.PlayBGaudio("bgm1");
        });
    }

    // Update is called once per frame
    void Update()
    {

    }
}
