/*
 * Pulses the object by scaling its Y to 1.1 over two seconds and back, forever.
 */
using DG.Tweening;
using UnityEngine;

public class fenceMove : MonoBehaviour
{
    void Start()
    {
        transform.DOScaleY(1.1f,2.0f).SetLoops(-1,LoopType.Yoyo);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
