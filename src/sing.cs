/*
 * Builds an endlessly looping sequence that tweens local Z to 0.1 over 15 seconds and plays
 * "0HaoChi" from the tween's completion callback; other scripts pause it by setting its timeScale.
 */
using DG.Tweening;
using UnityEngine;

public class sing : MonoBehaviour
{
    public Sequence singSequence;

    private void Awake()
    {
        singSequence = DOTween.Sequence();
        singSequence.Append(transform.DOLocalMoveZ(0.1f, 15f).OnComplete(() =>
          {
              soundManager.Instance.PlaySTaudio("0HaoChi");
          }));
        singSequence.SetLoops(-1);

    }

    void Start()
    {
    }

    void Update()
    {

    }
}
