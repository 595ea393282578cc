/*
 * Spins this object clockwise at 200 degrees per second of real time, so the spin keeps going even
 * when Time.timeScale is zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class adLoadingMove : MonoBehaviour {

    float counter;

    public bool d = true;

    // Use this for initialization
    void Start () {
        counter = 0;
        counter += Time.unscaledDeltaTime;
    }
	
	// Update is called once per frame
	void Update () {
        counter += Time.unscaledDeltaTime*-200;
        transform.localEulerAngles = new Vector3(0, 0, counter);
    }
}
