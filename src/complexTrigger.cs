/*
 * Watches a 2D trigger area for dragged objects. When the drag of the object inside ends and its
 * name equals needItem, the object is removed if its mountPoint is zero or more, and the method
 * named aniName is called by reflection on the plot's pubPlot object. who is passed as the only
 * argument when it is not empty; otherwise the call has no arguments.
 */
using UnityEngine;

public class complexTrigger : MonoBehaviour
{
    public bool isIn;
    public GameObject inItem;
    public GameObject plot;
    public string who="";
    public string aniName;
    public string needItem;

    void OnTriggerEnter2D(Collider2D collider)
    {
        inItem=collider.gameObject;
        if(inItem.transform.GetComponent<drag>().beginDrag)
        {
            isIn=true;
        }
        // An object named snCorn counts as inside even when it entered without being dragged.
        if(inItem.name=="snCorn")
        {
            isIn=true;
        }
    }

    void OnTriggerExit2D(Collider2D collider)
    {
        // Only the object that last entered resets the state, so another collider leaving does not
        // clear it.
        if(collider.gameObject!=inItem) return;
        inItem=null;
        isIn=false;
    }

    void Update()
    {
        if(inItem!=null&&isIn)
        {
           
            if(inItem.transform.GetComponent<drag>().endFlag)
            {
                
                if (inItem.transform.name==needItem)
                {
                    if (inItem.transform.GetComponent<drag>().mountPoint>=0)
                    {
                        inItem.transform.GetComponent<drag>().destroySelf();
                    }
                    if(who=="")
                    {
                        plot.GetComponent<plotManager>().pubType.GetMethod(aniName).Invoke(plot.GetComponent<plotManager>().pubPlot,null);
                    }
                    else
                    {
                        plot.GetComponent<plotManager>().pubType.GetMethod(aniName).Invoke(plot.GetComponent<plotManager>().pubPlot,new object[] {who});
                    }
                    
                }
            }
        }
    }
}
