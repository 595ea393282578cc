/*
 * Test buttons: one stores 20 under the saved "level" key, the other erases all PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;



public class test : MonoBehaviour
{
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
     
    }

    public void levelall()
    {
        PlayerPrefs.SetInt("level", 20);
    }
    public void clearall()
    {
        PlayerPrefs.DeleteAll();
    }
}
