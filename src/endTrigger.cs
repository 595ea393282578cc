/*
 * Scores items dropped on this area. Item names map to scores from the two inspector lists. When a
 * drag ends here with a listed name, clock.isTimeOver is cleared, the item is removed and the
 * plot's endAni method is called by reflection with the score, this object's name and the item
 * name. On some levels the flag is cleared only after a set number of scoring drops.
 */
using System.Collections.Generic;
using UnityEngine;

public class endTrigger : MonoBehaviour
{
    /// <summary>
    /// Filled in Start from strList and intList pair by pair, so the two lists must line up index
    /// for index, and a repeated name makes Dictionary.Add throw.
    /// </summary>
    public Dictionary<string,int> endDic=new Dictionary<string, int>();
    public bool isIn;
    public GameObject inItem;
    public string itemName;
    public GameObject plot;
    public List<string> strList;
    public List<int> intList;
    /// <summary>
    /// Counts the scoring drops on this trigger for the multi-drop levels; it is never reset, so it
    /// keeps counting for as long as this component exists.
    /// </summary>
    int threeCount=0;
    Sprite sprite;
    void OnTriggerEnter2D(Collider2D collider)
    {
        inItem=collider.gameObject;
        if(inItem.transform.GetComponent<drag>().beginDrag)
        {
            isIn=true;
        }
    }

    void OnTriggerExit2D(Collider2D collider)
    {
        inItem=null;
        isIn=false;
    }

    void Start()
    {
        for(int i=0;i<strList.Count;i++)
        {
            endDic.Add(strList[i],intList[i]);
        }
    }

    void Update()
    {
        if(inItem!=null&&isIn)
        {
            if(inItem.transform.GetComponent<drag>().endFlag)
            {
                if(endDic.ContainsKey(inItem.transform.name))
                {
                    // While clock.isTimeRefuse is set, drops are ignored and the item is left in
                    // place.
                    if (clock.isTimeRefuse)
                    {
                        return;
                    }
                    itemName=inItem.transform.name;
                    
                        int score=endDic[itemName];
                        if (plot.transform.parent.name=="level5"||plot.transform.parent.name=="level10"||plot.transform.parent.name=="level13"||plot.transform.parent.name=="level20")
                        {
                            // On level5, level10, level13 and level20 the flag is cleared only on
                            // the third drop; drops one and two still score and remove the item
                            // but leave clock.isTimeOver as it is.
                            threeCount+=1;
                            if(threeCount==3)
                            {
                                clock.isTimeOver=false;
                            }
                        }
                        else if(plot.transform.parent.name=="level12"||plot.transform.parent.name=="level15"||plot.transform.parent.name=="level17")
                        {
                            // The same counter, but these levels need two drops, e.g. the second
                            // drop on level12 clears the flag.
                            threeCount+=1;
                            if(threeCount==2)
                            {
                                clock.isTimeOver=false;
                            }
                        }
                        else
                        {
                            clock.isTimeOver=false;
                        }
                        inItem.transform.GetComponent<drag>().destroySelf();
                        doEnd(score);
                }
            }
        }
    }
    public void doEnd(int score)
    {
        plot.GetComponent<plotManager>().pubType.GetMethod("endAni").Invoke(plot.GetComponent<plotManager>().pubPlot,new object[]{score,transform.name,itemName});
    }
}
