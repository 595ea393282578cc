/*
 * Runs the in-level hint panel. initSelf sets up, for the chosen level, a session list of solved
 * steps and a saved string with one character per step marking which hints are unlocked.
 * levelAddTips marks steps as solved while objects are revealed, and showTipsMount opens the
 * paused panel at the first unsolved step. The arrow methods move between steps, each showing
 * either its hint image from a shared asset bundle or the unlock prompt. Unlocking through ok,
 * baipiao or resuming after comment writes '1' into the saved string. initSelf must run before the
 * others, since they index stepsList and stepsArchive.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class tipsControl : MonoBehaviour
{
    /// <summary>
    /// Hint step count per level, indexed by the zero-based choiceMenu.nowLevel; it sets the length
    /// of stepsList and of a newly built archive string.
    /// </summary>
    public List<int> tipsList;
    /// <summary>
    /// Session progress only: 0 for an unsolved step, 1 once levelAddTips has seen its name. It is
    /// rebuilt by initSelf and never saved.
    /// </summary>
    List<int> stepsList;
    /// <summary>
    /// One character per step, '1' where the hint is unlocked, persisted in PlayerPrefs. It is read
    /// by character index with tipNow, so it must be at least as long as stepsList.
    /// </summary>
    public static string stepsArchive;
    string initArchive;
    /// <summary>
    /// Set by comment so that the next resume in OnApplicationPause unlocks the hint at tipNow.
    /// </summary>
    public bool showT;
    public Transform numberMount;
    /// <summary>
    /// Alternative panel variants; checkTips hides all three and then activates one.
    /// </summary>
    public Transform normal,nonet,withtip;
    /// <summary>
    /// Zero-based index of the step on show; the panel labels show it one-based.
    /// </summary>
    public int tipNow;
    public Transform adLoadImage;
    public GameObject gameChoiceLayer;
    public Transform tipImage,failText;
    /// <summary>
    /// WhetherAd is the unlock prompt shown while a step's hint is locked; tipsMount is the panel
    /// that showTipsMount opens and cancle and close hide.
    /// </summary>
    public GameObject WhetherAd,tipsMount;
    public Transform tipBookHand;
    /// <summary>
    /// Static, so every instance shares one loaded bundle; it stays null until LoadAB's request
    /// completes, and every hint sprite is loaded from it by name.
    /// </summary>
    public static AssetBundle tipAb;
    void Start()
    {
        StartCoroutine(LoadAB());
    }
    private IEnumerator LoadAB()
    {
        // The bundle stays loaded for later scenes, and loading it again would fail.
        if (tipAb != null) yield break;
        string path = Application.dataPath + "!assets/tip.assetbundle";
        AssetBundleCreateRequest request = AssetBundle.LoadFromFileAsync(path);
        yield return request;
        // If loading fails, assetBundle is null and tipAb stays null, so the next Start of any
        // instance tries again.
        tipAb = request.assetBundle;
    }
    void Update()
    {
    }
    public void initSelf()
    {
        // A new list on each call, so setting up a level drops the session progress from before.
        stepsList=new List<int>();
        // Archives are keyed by stepsArchive_ plus the one-based level number, e.g. nowLevel 2
        // reads stepsArchive_3; a missing key yields "0", which stands for no archive yet.
        stepsArchive=PlayerPrefs.GetString("stepsArchive_"+(gameChoiceLayer.GetComponent<choiceMenu>().nowLevel+1),"0");
        Debug.Log("!!!!!!"+stepsArchive);
        Debug.Log(gameChoiceLayer.GetComponent<choiceMenu>().nowLevel+1);
        // For level 3, a stored archive shorter than six characters gets three more locked steps
        // and is saved back, e.g. "01" becomes "01000"; the "0" default is left for the branch
        // below.
        if ((gameChoiceLayer.GetComponent<choiceMenu>().nowLevel+1)==3&&stepsArchive!="0"&&stepsArchive.Length<6)
        {
            stepsArchive=stepsArchive+"000";
            PlayerPrefs.SetString("stepsArchive_"+(gameChoiceLayer.GetComponent<choiceMenu>().nowLevel+1),stepsArchive);
        }
        // With no archive, one '0' per step is built from tipsList, e.g. 4 steps give "0000".
        // Saving it right away keeps a string of the right length for later index reads.
        if (stepsArchive=="0")
        {
            initArchive="";
            for(int i=0;i<tipsList[gameChoiceLayer.GetComponent<choiceMenu>().nowLevel];i++)
            {
                initArchive+="0";
            }
            PlayerPrefs.SetString("stepsArchive_"+(gameChoiceLayer.GetComponent<choiceMenu>().nowLevel+1),initArchive);
            stepsArchive=initArchive;
        }
        // Every step starts unsolved on each setup, whatever the archive says about unlocked
        // hints.
        for(int i=0;i<tipsList[gameChoiceLayer.GetComponent<choiceMenu>().nowLevel];i++)
        {
            stepsList.Add(0);
        }
        Debug.Log("!!!!!!"+stepsList);
    }
    /// <summary>
    /// Marks as solved the step whose object or event name is reported for the given level. Names
    /// not listed for that level and levels not listed change nothing. An index past stepsList's
    /// length throws, so tipsList must give each level enough steps.
    /// </summary>
    public void levelAddTips(int level,string name)
    {
        Debug.Log(level+"!!!!"+name);
        // itemBook1 is handled before any level. It clears the tip2 flag in PlayerPrefs and in
        // init.tip2, hides tipBookHand and marks no step.
        if (name=="itemBook1")
		{
			PlayerPrefs.SetString("tip2", "false");
            init.tip2="false";
            tipBookHand.gameObject.SetActive(false);
            return;
		}
        // Each case sets entries by fixed index. A name such as itemPlug or itemCupWater maps to a
        // different index in each level, and reporting a name again leaves its entry at 1.
        switch (level)
		{
            case 2:
                if(name=="itemTomato")
                {
                    stepsList[0]=1;
                }
                if(name=="snTomato")
                {
                    stepsList[1]=1;
                }
                if(name=="snTomatoSliced")
                {
                    stepsList[2]=1;
                }
			break;
            case 3:
                if(name=="itemCupEmpty")
                {
                    stepsList[0]=1;
                }
                if(name=="itemCupWater")
                {
                    stepsList[1]=1;
                }
                if(name=="itemEgg")
                {
                    stepsList[2]=1;
                }
                if(name=="OnPourWater")
                {
                    stepsList[3]=1;
                }
                if(name=="OnShake")
                {
                    stepsList[4]=1;
                }
			break;
            case 4:
                if(name=="itemKey")
                {
                    stepsList[0]=1;
                }
                if(name=="itemPlug")
                {
                    stepsList[1]=1;
                }
                if(name=="itemMume")
                {
                    stepsList[2]=1;
                }
                if(name=="snJuicerPlugInstall")
                {
                    stepsList[3]=1;
                }
                if(name=="snJuicerInnerMume")
                {
                    stepsList[4]=1;
                }
			break;
            case 5:
                if(name=="itemBowlRice")
                {
                    stepsList[0]=1;
                }
                if(name=="itemFish")
                {
                    stepsList[1]=1;
                }
                if(name=="itemBowlRiceCook")
                {
                    stepsList[2]=1;
                }
                if(name=="itemFishCook")
                {
                    stepsList[3]=1;
                }
                if(name=="itemRod")
                {
                    stepsList[4]=1;
                }
                if(name=="itemWalnut")
                {
                    stepsList[5]=1;
                }
                if(name=="itemWalnutSeed")
                {
                    stepsList[6]=1;
                }
			break;
            case 6:
                if(name=="itemIroncanIce")
                {
                    stepsList[0]=1;
                }
                if(name=="itemIroncan")
                {
                    stepsList[1]=1;
                }
                if(name=="itemCorn")
                {
                    stepsList[2]=1;
                }
                if(name=="itemPopcorn")
                {
                    stepsList[3]=1;
                }
			break;
            case 7:
                if(name=="itemBroom")
                {
                    stepsList[0]=1;
                }
                if(name=="itemSweetPotato")
                {
                    stepsList[1]=1;
                }
                if(name=="itemSunnyDoll1")
                {
                    stepsList[2]=1;
                }
                if(name=="OnLeafDrop")
                {
                    stepsList[3]=1;
                }
                if(name=="OnBroomLeaf")
                {
                    stepsList[4]=1;
                }
                if(name=="itemIcicle")
                {
                    stepsList[5]=1;
                }
                if(name=="OnSunny")
                {
                    stepsList[6]=1;
                }
                if(name=="OnFire")
                {
                    stepsList[7]=1;
                }
                if(name=="itemSweetPotatoBaked")
                {
                    stepsList[8]=1;
                }
			break;
            case 8:
                if(name=="itemExcalibur")
                {
                    stepsList[0]=1;
                }
                if(name=="itemApple")
                {
                    stepsList[1]=1;
                }
                if(name=="itemBasinEmpty")
                {
                    stepsList[2]=1;
                }
                if(name=="OnPutApple")
                {
                    stepsList[3]=1;
                }
                if(name=="OnGetJuicer")
                {
                    stepsList[4]=1;
                }
                if(name=="OnSlimeJump")
                {
                    stepsList[5]=1;
                }
                if(name=="OnPut")
                {
                    stepsList[6]=1;
                }
			break;
            case 9:
                if(name=="itemCola")
                {
                    stepsList[0]=1;
                }
                if(name=="itemKnife")
                {
                    stepsList[1]=1;
                }
                if(name=="itemPlug")
                {
                    stepsList[2]=1;
                }
                if(name=="OnWire")
                {
                    stepsList[3]=1;
                }
                if(name=="itemIceCola")
                {
                    stepsList[4]=1;
                }
                if(name=="itemColaEmpty")
                {
                    stepsList[5]=1;
                }
                if(name=="itemCoin")
                {
                    stepsList[6]=1;
                }
                if(name=="OnPlayIceCream")
                {
                    stepsList[7]=1;
                }
                if(name=="itemIcecream")
                {
                    stepsList[8]=1;
                }
			break;
            case 10:
                if(name=="itemCupEmpty")
                {
                    stepsList[0]=1;
                }
                if(name=="itemCupWater")
                {
                    stepsList[1]=1;
                }
                if(name=="itemKey")
                {
                    stepsList[2]=1;
                }
                if(name=="itemMilk")
                {
                    stepsList[3]=1;
                }
                if(name=="itemTeaFresh")
                {
                    stepsList[4]=1;
                }
                if(name=="itemTea")
                {
                    stepsList[5]=1;
                }
                if(name=="OnToTea")
                {
                    stepsList[6]=1;
                }
                if(name=="OnTeaPour")
                {
                    stepsList[7]=1;
                }
                if(name=="OnToAsamu")
                {
                    stepsList[8]=1;
                }
                if(name=="OnAsamuPour")
                {
                    stepsList[9]=1;
                }
                if(name=="itemIceCola")
                {
                    stepsList[10]=1;
                }
			break;
            case 11:
                if(name=="itemWrench")
                {
                    stepsList[0]=1;
                }
                if(name=="itemWatermelons")
                {
                    stepsList[1]=1;
                }
                if(name=="workout")
                {
                    stepsList[2]=1;
                }
			break;
            case 12:
                if(name=="itemCupWater")
                {
                    stepsList[0]=1;
                }
                if(name=="basinFlour")
                {
                    stepsList[1]=1;
                }
                if(name=="basinDough")
                {
                    stepsList[2]=1;
                }
                if(name=="itemDoughPole")
                {
                    stepsList[3]=1;
                }
                if(name=="itemFriedCicada")
                {
                    stepsList[4]=1;
                }
                if(name=="itemFritters")
                {
                    stepsList[5]=1;
                }
			break;
            case 13:
                if(name=="itemBowlRice")
                {
                    stepsList[0]=1;
                }
                if(name=="OnRiceShake")
                {
                    stepsList[1]=1;
                }
                if(name=="itemTriangleRice")
                {
                    stepsList[2]=1;
                }
                if(name=="itemCylinderRice")
                {
                    stepsList[3]=1;
                }
                if(name=="potRiceGreen")
                {
                    stepsList[4]=1;
                }
                if(name=="itemBallRiceMustard")
                {
                    stepsList[5]=1;
                }
			break;
            case 14:
                if(name=="itemCoin")
                {
                    stepsList[0]=1;
                }
                if(name=="itemSis")
                {
                    stepsList[1]=1;
                }
                if(name=="OnBlackSuit")
                {
                    stepsList[2]=1;
                }
                if(name=="itemBowlRiceCook")
                {
                    stepsList[3]=1;
                }
			break;
            case 15:
                if(name=="OnCheerup")
                {
                    stepsList[0]=1;
                }
                // Either of the two names solves the same step here.
                if(name=="itemColaGas"||name=="itemPlug")
                {
                    stepsList[1]=1;
                }
                if(name=="itemCola")
                {
                    stepsList[2]=1;
                }
                if(name=="OnAppleFall")
                {
                    stepsList[3]=1;
                }
                if(name=="OnPutApple")
                {
                    stepsList[4]=1;
                }
                if(name=="itemCupTea")
                {
                    stepsList[5]=1;
                }
			break;
            case 16:
                if(name=="OnWellCola")
                {
                    stepsList[0]=1;
                }
                if(name=="OnRedCola")
                {
                    stepsList[1]=1;
                }
                if(name=="OnTwoHappy")
                {
                    stepsList[2]=1;
                }
                if(name=="OnCrossing")
                {
                    stepsList[3]=1;
                }
                if(name=="itemLollipop")
                {
                    stepsList[4]=1;
                }
			break;
            case 17:
                if(name=="OnWushuS")
                {
                    stepsList[0]=1;
                }
                if(name=="OnPlaySwitch")
                {
                    stepsList[1]=1;
                }
                // Both names solve step 2, as with the pair in level 15.
                if(name=="CutWm2"||name=="CutWm")
                {
                    stepsList[2]=1;
                }
                if(name=="itemWatermelons")
                {
                    stepsList[3]=1;
                }
                if(name=="OnAttackFatC")
                {
                    stepsList[4]=1;
                }
                if(name=="open")
                {
                    stepsList[5]=1;
                }
			break;
            case 18:
                if(name=="OnExcavate")
                {
                    stepsList[0]=1;
                }
                if(name=="itemMelonSeeds")
                {
                    stepsList[1]=1;
                }
                if(name=="OnC")
                {
                    stepsList[2]=1;
                }
                if(name=="itemCupWater")
                {
                    stepsList[3]=1;
                }
			break;
            case 19:
                if(name=="OnPlaySwitch")
                {
                    stepsList[0]=1;
                }
                if(name=="lighter")
                {
                    stepsList[1]=1;
                }
                if(name=="itemLighter")
                {
                    stepsList[2]=1;
                }
                if(name=="itemBranch")
                {
                    stepsList[3]=1;
                }
                if(name=="itemMushroom")
                {
                    stepsList[4]=1;
                }
                if(name=="OnFall")
                {
                    stepsList[5]=1;
                }
                if(name=="OnFire")
                {
                    stepsList[6]=1;
                }
                if(name=="OnPourMilk")
                {
                    stepsList[7]=1;
                }
			break;
            case 20:
                if(name=="OnFallIce")
                {
                    stepsList[0]=1;
                }
                if(name=="itemIcicle")
                {
                    stepsList[1]=1;
                }
                if(name=="stoneBranch")
                {
                    stepsList[2]=1;
                }
                if(name=="OnFire")
                {
                    stepsList[3]=1;
                }
                if(name=="OnSmoke")
                {
                    stepsList[4]=1;
                }
                if(name=="grill")
                {
                    stepsList[5]=1;
                }
                if(name=="itemHoney")
                {
                    stepsList[6]=1;
                }
                if(name=="itemSakura")
                {
                    stepsList[7]=1;
                }
                if(name=="itemFragrans")
                {
                    stepsList[8]=1;
                }
                if(name=="basinDough")
                {
                    stepsList[9]=1;
                }
                if(name=="twoOriginCake")
                {
                    stepsList[10]=1;
                }
                if(name=="itemSakuraCake")
                {
                    stepsList[11]=1;
                }
                if(name=="itemFragransCake")
                {
                    stepsList[12]=1;
                }
			break;
		}
    }
    public void showTipsMount()
    {
        // Pauses the game while the panel is open; cancle and close set timeScale back to 1.
        Time.timeScale=0;
        soundManager.Instance.PlaySTaudio("0AnNiuUi");
        // The failure text is hidden and collapsed to zero scale each time the panel opens, as ok,
        // baipiao and the resume path also do.
        failText.gameObject.SetActive(false);
        failText.localScale=Vector2.zero;
        tipsMount.SetActive(true);
        // Opens at the first step not solved in this session. If every step is solved, the loop
        // finds none, so tipNow keeps its previous value and the prompt, image and labels are left
        // as they were.
        for(int i=0;i<stepsList.Count;i++)
        {
            if(stepsList[i]==0)
            {
                tipNow=i;
                // A locked hint shows the unlock prompt, and an unlocked one shows its image,
                // named by level and one-based step, e.g. level 4 with index 2 loads "4-3".
                if (stepsArchive[tipNow].ToString()=="0")
                {
                    WhetherAd.SetActive(true);
                }   
                if (stepsArchive[tipNow].ToString()=="1")
                {
                    WhetherAd.SetActive(false);
                    tipImage.gameObject.SetActive(true);
                    tipImage.GetComponent<Image>().sprite=tipAb.LoadAsset(plotManager.levelNow+"-"+(tipNow+1),typeof(Sprite))as Sprite;
                }   
                // Child 0 of numberMount shows the one-based step number and child 2 shows the
                // step count, e.g. index 1 of 5 steps shows 2 and 5.
                numberMount.transform.GetChild(0).GetComponent<Text>().text=(tipNow+1).ToString();
                numberMount.transform.GetChild(2).GetComponent<Text>().text=stepsList.Count.ToString();
                break;
            }
        }
         // Runs even when no unsolved step was found, so the panel variant and the step marker
         // always match tipNow.
         checkTips();
    }
    public void tipsLeft()
    {
        soundManager.Instance.PlaySTaudio("0AnNiuUi");
        // Stops at the first step. The label is set before tipNow drops, so the old tipNow is
        // already the new step's one-based number, e.g. moving from index 3 shows 3 for index 2.
        if(tipNow==0)
        {
            return;
        }
        numberMount.transform.GetChild(0).GetComponent<Text>().text=(tipNow).ToString();
        tipNow-=1;
        // checkTips reads tipNow, so it runs after the index changes.
        checkTips();
        if (stepsArchive[tipNow].ToString()=="0")
        {
            WhetherAd.SetActive(true);
        }   
        if (stepsArchive[tipNow].ToString()=="1")
        {
            WhetherAd.SetActive(false);
            tipImage.gameObject.SetActive(true);
            tipImage.GetComponent<Image>().sprite=tipAb.LoadAsset(plotManager.levelNow+"-"+(tipNow+1),typeof(Sprite))as Sprite;
        }  
    }
    public void tipsRight()
    {
        soundManager.Instance.PlaySTaudio("0AnNiuUi");
        // Stops at the last step; tipNow+2 is the next step's one-based number, e.g. moving from
        // index 1 shows 3 for index 2.
        if(tipNow==stepsList.Count-1)
        {
            return;
        }
        numberMount.transform.GetChild(0).GetComponent<Text>().text=(tipNow+2).ToString();
        tipNow+=1;
        checkTips();
        if (stepsArchive[tipNow].ToString()=="0")
        {
            WhetherAd.SetActive(true);
        }   
        if (stepsArchive[tipNow].ToString()=="1")
        {
            WhetherAd.SetActive(false);
            tipImage.gameObject.SetActive(true);
            tipImage.GetComponent<Image>().sprite=tipAb.LoadAsset(plotManager.levelNow+"-"+(tipNow+1),typeof(Sprite))as Sprite;
        }  
    }
    /// <summary>
    /// Closes the panel and restores time; unlike close, it leaves adLoadImage and failText as they
    /// are.
    /// </summary>
    public void cancle()
    {
        Time.timeScale=1;
        soundManager.Instance.PlaySTaudio("0AnNiuUi");
        tipsMount.SetActive(false);
    }
    public void ok()
    {
        OnAd.adType=2;
        soundManager.Instance.PlaySTaudio("0AnNiuUi");
        // When init.isDebug is set, the hint is unlocked at once. The character at the current
        // index becomes '1', e.g. "0000" with index 2 becomes "0010", and it is saved under the
        // key for plotManager.levelNow before the image is shown.
        if (init.isDebug)
        {
            failText.gameObject.SetActive(false);
            failText.localScale=Vector2.zero;
            int index=transform.GetComponent<tipsControl>().tipNow;
            stepsArchive=stepsArchive.Substring(0,index)+"1"+stepsArchive.Substring(index+1);
            PlayerPrefs.SetString("stepsArchive_"+plotManager.levelNow,stepsArchive);
            WhetherAd.SetActive(false);
            tipImage.gameObject.SetActive(true);
            Debug.Log("tips/"+plotManager.levelNow+"_"+(index+1));
            tipImage.GetComponent<Image>().sprite=tipAb.LoadAsset(plotManager.levelNow+"-"+(index+1),typeof(Sprite))as Sprite;
        }
        else
        {
            // Otherwise 60 is added to suspend.startTime and a reward ad is requested. This method
            // itself does not unlock the hint on this path.
            suspend.startTime+=60;
            TTAd.Instance.ShowRewardAd();
        }
    }
    public void comment()
    {
        // After the page is opened, iscomment is stored so that checkTips stops choosing the
        // withtip variant, and showT makes the next resume unlock the current hint.
        Application.OpenURL("https://www.taptap.com/app/APP_ID/review");
        PlayerPrefs.SetString("iscomment","true");
        showT=true;
    }
    public void close()
    {
        Time.timeScale=1;
        soundManager.Instance.PlaySTaudio("0AnNiuUi");
        tipsMount.SetActive(false);
        adLoadImage.gameObject.SetActive(false);
        failText.gameObject.SetActive(false);
    }
     /// <summary>
     /// Hides the three panel variants and then shows one: nonet without network, otherwise withtip
     /// while iscomment is not "true" and the saved level is at least 3, otherwise normal.
     /// </summary>
     public void checkTips()
     {
         adLoadImage.gameObject.SetActive(false);
         failText.gameObject.SetActive(false);
         normal.gameObject.SetActive(false);
         nonet.gameObject.SetActive(false);
         withtip.gameObject.SetActive(false);
         if(Application.internetReachability==NetworkReachability.NotReachable)
        {
            nonet.gameObject.SetActive(true);
        }
        else if(PlayerPrefs.GetString("iscomment")!="true"&&PlayerPrefs.GetInt("level",0)>=3)
        {
            withtip.gameObject.SetActive(true);
        }
         else  
         {
             normal.gameObject.SetActive(true);
         }
         // Child 3 of numberMount marks a step that is solved this session but whose hint is still
         // locked; it is hidden in every other case.
         if (stepsArchive[tipNow].ToString()=="0"&&stepsList[tipNow]==1)
         {
             numberMount.transform.GetChild(3).gameObject.SetActive(true);
         }
         else
         {
             numberMount.transform.GetChild(3).gameObject.SetActive(false);
         }
     }
     /// <summary>
     /// Unlocks the hint at tipNow directly. It shows the image and writes '1' at that index of the
     /// archive, saved under the key for plotManager.levelNow, as ok does when init.isDebug is set.
     /// </summary>
     public void baipiao()
     {
        adLoadImage.gameObject.SetActive(false);
        WhetherAd.SetActive(false);
        tipImage.gameObject.SetActive(true);
        tipImage.GetComponent<Image>().sprite=tipAb.LoadAsset(plotManager.levelNow+"-"+(tipNow+1),typeof(Sprite))as Sprite;
        failText.gameObject.SetActive(false);
        failText.localScale=Vector2.zero;
        stepsArchive=stepsArchive.Substring(0,tipNow)+"1"+stepsArchive.Substring(tipNow+1);
        PlayerPrefs.SetString("stepsArchive_"+plotManager.levelNow,stepsArchive);
     }
    /// <summary>
    /// Only on resume, and only when comment has set showT, the hint at tipNow is unlocked as in
    /// baipiao. showT is cleared first, so later resumes change nothing.
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
        if(!pause)
        {
            if(showT)
            {
                showT=false;
                WhetherAd.SetActive(false);
                tipImage.gameObject.SetActive(true);
                tipImage.GetComponent<Image>().sprite=tipAb.LoadAsset(plotManager.levelNow+"-"+(tipNow+1),typeof(Sprite))as Sprite;
                failText.gameObject.SetActive(false);
                failText.localScale=Vector2.zero;
                stepsArchive=stepsArchive.Substring(0,tipNow)+"1"+stepsArchive.Substring(tipNow+1);
                PlayerPrefs.SetString("stepsArchive_"+plotManager.levelNow,stepsArchive);
            } 
        }
    }
}
