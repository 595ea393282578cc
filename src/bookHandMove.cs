/*
 * Loops a tapping-hand hint forever: the hand drops to local Y 0, then the red mark grows and
 * fades while the hand lifts back to Y 10, until the hint is destroyed.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class bookHandMove : MonoBehaviour
{
    public Transform hand;
    public Transform red;
    public Sequence handSequence;
    void Start()
    {
        handSequence = DOTween.Sequence();
        handSequence.Append(hand.DOLocalMoveY(0,0.5f).OnComplete(()=>{
                    red.DOScale(new Vector3(1.5f,1.5f,1.5f),0.5f);
                    red.GetComponent<Image>().DOFade(0,0.5f);
                    hand.DOLocalMoveY(10,0.5f);
                }));
                handSequence.Append(hand.DOLocalMoveY(10,0.6f).OnComplete(()=>{
                    // Restores half scale and full opacity so each loop's grow-and-fade starts
                    // from the same state.
                    red.localScale = new Vector3(0.5f,0.5f,0.5f);
                    red.GetComponent<Image>().color = new Color(1,1,1,1);
                }));
                handSequence.SetLoops(-1).SetLink(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
