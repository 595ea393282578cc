/*
 * Picks the story-logic component for the level this object sits under by matching its parent's
 * name against "level1" through "level20". It records the result in three places: the component
 * instance, its runtime Type, and a static level number that every script can read. The lookup
 * runs once, in Start, so other scripts should read levelNow or pubPlot only after this object's
 * Start has run. When the parent's name matches no case, all three keep their earlier values.
 * Because levelNow is static, it then still holds whatever level last set it.
 */
using UnityEngine;
using UnityEngine.UI;

public class plotManager : MonoBehaviour
{
    /// <summary>
    /// Object that must carry the plotN components; it has to be assigned in the Inspector before
    /// Start, because choicePlot reads plot.transform.
    /// </summary>
    public GameObject plot;
    /// <summary>
    /// Holds the matched component typed as object, so callers must cast it, for instance to
    /// pubType, before using level-specific members. If plot lacks the matching component,
    /// GetComponent finds nothing and this holds no usable component.
    /// </summary>
    public System.Object pubPlot;
    /// <summary>
    /// Found by bare type name, and Type.GetType with a bare name searches only the calling
    /// assembly and mscorlib. It therefore resolves only while the plotN classes live in the same
    /// assembly as this script.
    /// </summary>
    public System.Type pubType;
    /// <summary>
    /// Static, so there is one value for all instances: the last plotManager to run choicePlot
    /// wins. For example, under a parent named "level7" it becomes 7.
    /// </summary>
    public static int levelNow;
	void Start () {
        choicePlot();
        // Debug output of the chosen component and type after the lookup.
        Debug.Log("s"+ pubPlot+" _" + pubType);
    }
	
	
	void Update () {

    }

    /// <summary>
    /// Reads only transform.parent.name, so this object must have a parent. The match is exact and
    /// case-sensitive, so "Level1" or a duplicated "level1 (1)" falls through to default.
    /// </summary>
    public void choicePlot()
    {
        switch(transform.parent.name)
        {
            // Each case sets the same three fields for its number. Adding a level needs a new case
            // here and a matching plotN component on plot.
            case "level1":
                {
                    pubPlot = plot.transform.GetComponent<plot1>();
                    pubType = System.Type.GetType("plot1");
                    levelNow = 1;
                    break;
                }
            case "level2":
                {
                    pubPlot = plot.transform.GetComponent<plot2>();
                    pubType = System.Type.GetType("plot2");
                    levelNow = 2;
                    break;
                }
            case "level3":
                {
                    pubPlot = plot.transform.GetComponent<plot3>();
                    pubType = System.Type.GetType("plot3");
                    levelNow = 3;
                    break;
                }
            case "level4":
                {
                    pubPlot = plot.transform.GetComponent<plot4>();
                    pubType = System.Type.GetType("plot4");
                    levelNow = 4;
                    break;
                }
            case "level5":
                {
                    pubPlot = plot.transform.GetComponent<plot5>();
                    pubType = System.Type.GetType("plot5");
                    levelNow = 5;
                    break;
                }
            case "level6":
                {
                    pubPlot = plot.transform.GetComponent<plot6>();
                    pubType = System.Type.GetType("plot6");
                    levelNow = 6;
                    break;
                }
            case "level7":
                {
                    pubPlot = plot.transform.GetComponent<plot7>();
                    pubType = System.Type.GetType("plot7");
                    levelNow = 7;
                    break;
                }
            case "level8":
                {
                    pubPlot = plot.transform.GetComponent<plot8>();
                    pubType = System.Type.GetType("plot8");
                    levelNow = 8;
                    break;
                }
            case "level9":
                {
                    pubPlot = plot.transform.GetComponent<plot9>();
                    pubType = System.Type.GetType("plot9");
                    levelNow = 9;
                    break;
                }
            case "level10":
                {
                    pubPlot = plot.transform.GetComponent<plot10>();
                    pubType = System.Type.GetType("plot10");
                    levelNow = 10;
                    break;
                }
            case "level11":
                {
                    pubPlot = plot.transform.GetComponent<plot11>();
                    pubType = System.Type.GetType("plot11");
                    levelNow = 11;
                    break;
                }
            case "level12":
                {
                    pubPlot = plot.transform.GetComponent<plot12>();
                    pubType = System.Type.GetType("plot12");
                    levelNow = 12;
                    break;
                }
            case "level13":
                {
                    pubPlot = plot.transform.GetComponent<plot13>();
                    pubType = System.Type.GetType("plot13");
                    levelNow = 13;
                    break;
                }
            case "level14":
                {
                    pubPlot = plot.transform.GetComponent<plot14>();
                    pubType = System.Type.GetType("plot14");
                    levelNow = 14;
                    break;
                }
            case "level15":
                {
                    pubPlot = plot.transform.GetComponent<plot15>();
                    pubType = System.Type.GetType("plot15");
                    levelNow = 15;
                    break;
                }
            case "level16":
                {
                    pubPlot = plot.transform.GetComponent<plot16>();
                    pubType = System.Type.GetType("plot16");
                    levelNow = 16;
                    break;
                }
            case "level17":
                {
                    pubPlot = plot.transform.GetComponent<plot17>();
                    pubType = System.Type.GetType("plot17");
                    levelNow = 17;
                    break;
                }
            case "level18":
                {
                    pubPlot = plot.transform.GetComponent<plot18>();
                    pubType = System.Type.GetType("plot18");
                    levelNow = 18;
                    break;
                }
            case "level19":
                {
                    pubPlot = plot.transform.GetComponent<plot19>();
                    pubType = System.Type.GetType("plot19");
                    levelNow = 19;
                    break;
                }
            case "level20":
                {
                    pubPlot = plot.transform.GetComponent<plot20>();
                    pubType = System.Type.GetType("plot20");
                    levelNow = 20;
                    break;
                }

            default: break;

        }              
    }
}
