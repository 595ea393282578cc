/*
 * Randomizes the menu scene: on Start it picks which of the two children under sis is shown and
 * which single child of itemMount is active. titleMenu calls both methods again each time it
 * brings the title screen back.
 */
using DG.Tweening;
using UnityEngine;

public class menuAction : MonoBehaviour
{
    public GameObject itemMount;
    public Transform sis;

    void Start()
    {
        rolePlay();
        itemShow();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void rolePlay()
    {
        // Random.Range with ints excludes the upper bound, so this branch has a one-in-three
        // chance.
        if (Random.Range(0, 3) == 0)
        {
            soundManager.Instance.PlaySTaudio("0HaoChi");
            sis.GetChild(0).gameObject.SetActive(true);
            sis.GetChild(0).GetComponent<sing>().singSequence.Restart();
            sis.GetChild(0).GetComponent<sing>().singSequence.timeScale = 1;

            sis.GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            sis.GetChild(1).gameObject.SetActive(true);
            sis.GetChild(0).gameObject.SetActive(false);
            // Setting the hidden child's sequence timeScale to 0 stops it from advancing, so its
            // completion callback cannot play sound.
            sis.GetChild(0).GetComponent<sing>().singSequence.timeScale = 0;
        }
    }

    public void itemShow()
    {
        int itemId = Random.Range(0, itemMount.transform.childCount);
        for (int i = 0; i < itemMount.transform.childCount; i++)
        {
            if (i == itemId)
                itemMount.transform.GetChild(i).gameObject.SetActive(true);
            else
                itemMount.transform.GetChild(i).gameObject.SetActive(false);
        }
    }
}
