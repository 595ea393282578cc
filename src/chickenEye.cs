/*
 * Moves this object around a circle of radius r centred on local (-9, 38), advancing the angle w
 * by speed radians per second of scaled game time.
 */
using UnityEngine;
using UnityEngine.UI;

public class chickenEye : MonoBehaviour {

    public Vector3 point = new Vector3(-10, 0, 0);
    public float r;
    public float w;
    public float speed;
    public float x;
    public float y;
    

    void Awake()
    {       
        // Starting angle in radians. Setting it in Awake overrides any Inspector value.
        w = 0.3f;
    }
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        w += speed * Time.deltaTime;
        x = Mathf.Cos(w) * r;
        y = Mathf.Sin(w) * r;
        transform.localPosition = new Vector3(x - 9, y + 38, transform.localPosition.z);
    }
}
