/*
 * Runs the cicada-and-frying scene: catching the cicada with a rod, scaring it away, frying a
 * cicada or dough in oil, and an ending where food is carried to one of two characters. Each
 * public On… method either chains DOTween callbacks or starts a coroutine, and hands items to the
 * itemControl found on itemMount. Start must run first so that aniMask and itemMount are found.
 * Both fry paths share isUse, so only one fry runs at a time, and endAni picks the character by
 * the target name and reports the score to endControl.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class plot12 : MonoBehaviour
{
	[Header("油炸")]
	public Transform oil;
	public Transform oil2;
	public Transform cicada;
	public Transform fritters;
	public Transform snRod;
	public Transform catchc;
	bool isUse;
	/// <summary>
	/// x and y hold the last offset produced by MyVector.
	/// </summary>
	float x;
	float y;
	[Header("姐姐")]
	public Transform sisnormal;
	public Transform siscrazy;
	public Transform sisok;
	public Transform sisno;
	[Header("红子")]
	public Transform rednormal;
	public Transform redquestion;
	public Transform redok;
	public Transform redno;
	[Header("其他")]
	public Transform cicadaFly;
	public Transform bro;
	public Transform snRod2;    //打枣杆
	bool isVoice;
	[Header("结束")]
	public Transform broMount;
	public Transform handfood;

	public GameObject endRed;
	public GameObject endSis;
	/// <summary>
	/// Order must match the children of handfood, endRed and endSis, which endAni indexes by the
	/// item's position in this list. A name absent from the list gives -1, and GetChild throws on
	/// it.
	/// </summary>
	public List<string> itemNameList;
	Transform aniMask;

	/// <summary>
	/// These are the targets broMount moves to when serving the red character or the sister.
	/// </summary>
	public Vector3 redPosion;
	public Vector3 sisosion;

	GameObject tipsLayer;   //弹窗容器
	GameObject itemMount;   //拥有的物品
	// Start is called before the first frame update
	void Start()
	{
		tipsLayer = GameObject.Find("tipsLayer");
		GameObject uiLayer = GameObject.Find("uiLayer");
		aniMask = uiLayer.transform.Find("itemLayer/aniMask");
		itemMount = GameObject.Find("itemMount");
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void OnGetCicada()
	{
		snRod.gameObject.SetActive(true);
		// Chains three tweens. First the rod reaches the cicada in 0.5 seconds and the catch pose
		// replaces the flying cicada. Next the rod lifts 17 units in 0.3 seconds. Finally it
		// rotates to -90 degrees while moving down to (60, -45) over 1 second, and when that move
		// ends the rod hides and the cicada item is granted.
		snRod.transform.DOLocalMove(new Vector3(73, 308, 0), 0.5f).SetEase(Ease.Linear).OnComplete(() =>
		{
			soundManager.Instance.PlayAudioEffect("蝉鸣",2);
			catchc.gameObject.SetActive(true);
			cicadaFly.gameObject.SetActive(false);
			snRod.transform.DOLocalMove(new Vector3(73, 325, 0), 0.3f).SetEase(Ease.Linear).OnComplete(() =>
			{
				snRod.transform.DOLocalRotate(new Vector3(0, 0, -90), 1);
				snRod.transform.DOLocalMove(new Vector3(60, -45, 0), 1).OnComplete(() =>
				{
					snRod.gameObject.SetActive(false);
					itemMount.transform.GetComponent<itemControl>().newItem("itemCicada");
				});
			});
		});
	}

	public void OnCicadaFly()
	{
		choiceSelect2.achievementChange(22);    //成就-发情蝉
		snRod2.gameObject.SetActive(true);
		// A loop count of 1 plays the move once, so the Yoyo type adds no return leg. On
		// completion the cicada is flipped and flies off to (344, 580), and the scene is judged
		// with a score of 0.
		snRod2.transform.DOLocalMove(new Vector3(48, 390, 0), 0.8f).SetLoops(1, LoopType.Yoyo).OnComplete(() =>
		{
			soundManager.Instance.PlayAudioEffect("蝉鸣",2);
			snRod2.gameObject.SetActive(false);
			cicadaFly.localRotation = Quaternion.Euler(new Vector3(0, 180, 60));
			cicadaFly.transform.DOLocalMove(new Vector3(344, 580, 0), 0.8f).OnComplete(() =>
			{
				soundManager.Instance.PlayAudioEffect("0BuHaoChi",2);
				bro.gameObject.SetActive(true);
				transform.GetComponent<endControl>().judge(0);
				
			});
		});
	}

	public void OnFriedCicada()
	{
		// isUse is shared with OnFriedFritters. While either fry is running, a new request does
		// not start and instead calls newItem with this path's input item and true.
		if (isUse)
		{
			itemMount.transform.GetComponent<itemControl>().newItem("itemCicada", true);
			return;
		}
		isUse = true;
		StartCoroutine(FriedCicada());
	}



	IEnumerator FriedCicada()
	{
		soundManager.Instance.PlayAudioEffect("油炸",1);
		cicada.gameObject.SetActive(true);
		oil.gameObject.SetActive(true);
		oil2.gameObject.SetActive(true);
		// Runs three rounds of 0.7 seconds, 2.1 seconds in all. Each round restarts the DGTAni on
		// oil and places it at a fresh random spot from MyVector.
		oil.transform.GetComponent<DGTAni>().Restart();
		oil.localPosition = MyVector();
		yield return new WaitForSeconds(0.7f);
		oil.transform.GetComponent<DGTAni>().Restart();
		oil.localPosition = MyVector();
		yield return new WaitForSeconds(0.7f);
		oil.transform.GetComponent<DGTAni>().Restart();
		oil.localPosition = MyVector();
		yield return new WaitForSeconds(0.7f);
		oil.gameObject.SetActive(false);
		oil2.gameObject.SetActive(false);
		cicada.gameObject.SetActive(false);
		itemMount.transform.GetComponent<itemControl>().newItem("itemFriedCicada");
		// Cleared only after the fried item is granted, so the other fry path stays blocked for
		// the full 2.1 seconds.
		isUse = false;
	}

	public void OnVoice()
	{
		StartCoroutine(Voice());
	}

	IEnumerator Voice()
	{
		Debug.Log("----------");
		// A call within 3 seconds of the last accepted one finds isVoice set and exits at once, so
		// the cicada sound cannot stack.
		if (isVoice)
		{
			yield break;
		}
		isVoice = true;
		Debug.Log("!!!!!!!!!!!!!!!!!");
	    soundManager.Instance.PlayAudioEffect("蝉鸣", 2);
		yield return new WaitForSeconds(3);
		isVoice = false;
	}

	public void OnFriedFritters()
	{
		if (isUse)
		{
			itemMount.transform.GetComponent<itemControl>().newItem("itemDough", true);
			return;
		}
		isUse = true;
		StartCoroutine(FriedFritters());
	}

	IEnumerator FriedFritters()
	{
		soundManager.Instance.PlayAudioEffect("油炸",1);
		fritters.gameObject.SetActive(true);
		oil2.gameObject.SetActive(true);
		oil.gameObject.SetActive(true);
		oil.transform.GetComponent<DGTAni>().Restart();
		oil.localPosition = MyVector();
		yield return new WaitForSeconds(0.7f);
		oil.transform.GetComponent<DGTAni>().Restart();
		oil.localPosition = MyVector();
		yield return new WaitForSeconds(0.7f);
		oil.transform.GetComponent<DGTAni>().Restart();
		oil.localPosition = MyVector();
		yield return new WaitForSeconds(0.7f);
		oil.gameObject.SetActive(false);
		oil2.gameObject.SetActive(false);
		fritters.gameObject.SetActive(false);
		itemMount.transform.GetComponent<itemControl>().newItem("itemFritters");
		isUse = false;
	}

	public Vector3 MyVector()
	{
		// Random.Range with floats includes both ends, so x lies from 0 to 21 and y falls along a
		// descending line. For x = 10 and noise 1, y = -10 + 30 + 1 = 21; at x = 0, y ranges from
		// 28 to 33, and at x = 21 it ranges from 7 to 12.
		x = UnityEngine.Random.Range(0f, 21f);
		y = -x + 30 + UnityEngine.Random.Range(-2f, 3f);
		return new Vector3(x, y, 0);
	}

	public void endAni(int score, string name, string itemName)
	{
		// aniMask is hidden only inside the tween callbacks, so it stays up through the 1.5-second
		// walk. A name other than redMount or sisMount leaves it active and moves nothing.
		aniMask.gameObject.SetActive(true);
		Debug.Log(name);
		if (name == "redMount")
		{
			handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
			broMount.DOLocalMove(redPosion, 1.5f).OnComplete(() =>
			{
				handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(false);
				endRed.transform.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
				rednormal.gameObject.SetActive(false);
				// broMount heads back to (0, -200) while the reaction shows, and judge runs at
				// arrival, not after this return.
				broMount.DOLocalMove(new Vector3(0, -200, 0), 1f);
				// Red reactions: 3 is pleased, 1 is puzzled and grants achievement 24, and any
				// other score, 0 and 2 included, is disappointed.
				if (score == 3)
				{
				         soundManager.Instance.PlayAudioEffect("小红好吃",1);
					redok.gameObject.SetActive(true);
				}
				else if (score == 1)
				{
				         soundManager.Instance.PlayAudioEffect("红子疑惑",1);
					choiceSelect2.achievementChange(24);    //成就-玻璃渣子
					redquestion.gameObject.SetActive(true);
				}
				else
				{
				         soundManager.Instance.PlayAudioEffect("小红叹气",1);
					redno.gameObject.SetActive(true);
				}
				transform.GetComponent<endControl>().judge(score);
				aniMask.gameObject.SetActive(false);
			});
		}
		else if (name == "sisMount")
		{
			handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
			broMount.DOLocalMove(sisosion, 1.5f).OnComplete(() =>
			{
				handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(false);
				endSis.transform.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
				sisnormal.gameObject.SetActive(false);
				broMount.DOLocalMove(new Vector3(0, -200, 0), 1f);
				// The sister's reactions split differently: 3 is pleased, 0 is disliked, and 1, 2
				// or any other score shows the crazy pose and grants achievement 23.
				if (score == 3)
				{
				         soundManager.Instance.PlayAudioEffect("0HaoChi",1);
					sisok.gameObject.SetActive(true);
				}
				else if (score == 0)
				{
				         soundManager.Instance.PlayAudioEffect("0BuHaoChi",1);
					sisno.gameObject.SetActive(true);
				}
				else
				{
				         soundManager.Instance.PlayAudioEffect("姐姐哎呀",1);
					choiceSelect2.achievementChange(23);    //成就-我的膝盖呢？
					siscrazy.gameObject.SetActive(true);
				}
				transform.GetComponent<endControl>().judge(score);
				aniMask.gameObject.SetActive(false);
			});
		}
	}
}
