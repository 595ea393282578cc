/*
 * Plays the scripted animations of a scene with the sister character: a workout blink, three
 * wrench attacks and a feeding ending. Each one is started by a public On… method or by endAni,
 * which launches a coroutine. Start looks up aniMask and itemMount by name, so every later call
 * relies on Start having run first. The attack and ending paths swap which sister pose objects are
 * active, award achievements through choiceSelect2 and report a score to the endControl on the
 * same GameObject. isExercise is set when the wiping pose is visible as the ending begins, and it
 * decides which score-3 outcome plays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class plot11 : MonoBehaviour
{
	[Header("姐姐")]
	public Transform normal;
	public Transform workout;
	public Transform sad;
	public Transform success;
	public Transform angry;
	public Transform pimple;
	public Transform wiping;
	public Transform eat;
	public Transform lemon;
	public Transform lemonMask;
	public Transform afterLemon;
	Transform aniMask;
	public Transform watermelon;
	bool isExercise;  //健身成功
	[Header("扳手攻击")]
	public Transform wrench1;
	public Transform melon;
	public Transform melons;
	public Transform melonMask;
	public Transform wrench2;
	public Transform bad;
	public Transform shock;
	public Transform smoke;
	public Transform wrench3;
	public Transform Trajectory;
	[Header("end")]
	public Transform handfood;
	public Transform broMount;
	public Vector3 toPosion;
	/// <summary>
	/// Order must match the children of handfood, because end() shows the child whose index is the
	/// item name's position in this list. A name missing from the list gives index -1, which
	/// GetChild rejects with an exception.
	/// </summary>
	public List<string> itemNameList;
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

	public void OnWork()
	{
		StartCoroutine(Work());
	}

	/// <summary>
	/// Blinks Trajectory on and off in 0.3-second steps while the workout pose replaces the normal
	/// one, and leaves it visible after about 1.5 seconds.
	/// </summary>
	IEnumerator Work()
	{
		normal.gameObject.SetActive(false);
		workout.gameObject.SetActive(true);
		Trajectory.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		Trajectory.gameObject.SetActive(false);
		yield return new WaitForSeconds(0.3f);
		Trajectory.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		Trajectory.gameObject.SetActive(false);
		yield return new WaitForSeconds(0.3f);
		Trajectory.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		Trajectory.gameObject.SetActive(true);
	}

	public void OnAttackSis()
	{
		StartCoroutine(AttackSis());
	}

	IEnumerator AttackSis()
	{
		choiceSelect2.achievementChange(20);    //成就-不听话
		soundManager.Instance.PlayAudioEffect("L3,8,10ShengQi", 1);
		aniMask.gameObject.SetActive(true);
		wrench3.gameObject.SetActive(true);
		yield return new WaitForSeconds(1.1f);
		wrench3.gameObject.SetActive(false);
		normal.gameObject.SetActive(false);
		angry.gameObject.SetActive(true);
		pimple.gameObject.SetActive(true);

		// The score is 0 whatever else happened, and it is reported only after the angry and
		// pimple poses are in place.
		transform.GetComponent<endControl>().judge(0);
		aniMask.gameObject.SetActive(false);
	}

	public void OnAttackScales()
	{
		StartCoroutine(AttackScales());
	}

	IEnumerator AttackScales()
	{
		wrench2.gameObject.SetActive(true);
		yield return new WaitForSeconds(1.1f);
		wrench2.gameObject.SetActive(false);
		bad.gameObject.SetActive(true);
		shock.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		shock.gameObject.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		shock.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		shock.gameObject.SetActive(false);
		smoke.gameObject.SetActive(true);
		angry.gameObject.SetActive(true);
		normal.gameObject.SetActive(false);
		transform.GetComponent<endControl>().judge(0);
		// Runs eleven passes, i from 0 to 10, each after a 0.2-second wait. shock turns on for
		// even i and off for odd i, so it flickers for 2.2 seconds and ends on at i = 10.
		for (int i = 0; i <= 10; i++)
		{
			yield return new WaitForSeconds(0.2f);
			if (i % 2 == 0)
			{
				shock.gameObject.SetActive(true);
			}
			else
			{
				shock.gameObject.SetActive(false);
			}
		}
	}

	public void OnAttackWatermelon()
	{
		StartCoroutine(AttackWatermelon());
	}

	IEnumerator AttackWatermelon()
	{
		soundManager.Instance.PlayAudioEffect("倒地或被砸", 1);
		wrench1.gameObject.SetActive(true);
		melonMask.gameObject.SetActive(true);
		yield return new WaitForSeconds(1.1f);
		melonMask.gameObject.SetActive(false);
		wrench1.gameObject.SetActive(false);
		// melon is destroyed rather than hidden, melons takes its place, and the wrench item is
		// handed over through itemControl.
		Destroy(melon.gameObject);
		melons.gameObject.SetActive(true);
		itemMount.transform.GetComponent<itemControl>().newItem("itemWrench", true, false);
	}

	public void endAni(int score, string name, string itemName)
	{
		StartCoroutine(end(score, itemName));
	}

	IEnumerator end(int score, string itemName)
	{
		//判断出错误选项
		if (wiping.gameObject.activeSelf)
		{
			// Captured before wiping is hidden a few steps later, so the score-3 branch can still
			// tell whether the wiping pose was showing.
			isExercise = true;
		}
		aniMask.gameObject.SetActive(true);
		handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(true);
		// broMount carries the food out to toPosion over 1.5 seconds, hides it, then returns to
		// the origin over 1 second. The coroutine waits only for the 1.5-second outbound leg, so
		// the return overlaps the reaction below.
		broMount.DOLocalMove(toPosion, 1.5f).OnComplete(() =>
		{
			handfood.GetChild(itemNameList.IndexOf(itemName)).gameObject.SetActive(false);
			broMount.DOLocalMove(new Vector3(0, 0, 0), 1f).OnComplete(() =>
			{

			});
		});
		yield return new WaitForSeconds(1.5f);
		normal.gameObject.SetActive(false);
		wiping.gameObject.SetActive(false);
		// A score of 3 shows eating for 1.5 seconds, then slides the normal pose to (-10, -20)
		// over 1 second. It ends on success if isExercise is set, otherwise on sad.
		if (score == 3)
		{
			eat.gameObject.SetActive(true);
			yield return new WaitForSeconds(1.5f);
			if (isExercise)
			{
				eat.gameObject.SetActive(false);
				normal.gameObject.SetActive(true);
				normal.DOLocalMove(new Vector2(-10, -20), 1).OnComplete(() =>
				{
					soundManager.Instance.PlayAudioEffect("0HaoChi", 1);
					normal.gameObject.SetActive(false);
					success.gameObject.SetActive(true);
				});
			}
			else
			{
				choiceSelect2.achievementChange(21);    //成就-坏习惯
				eat.gameObject.SetActive(false);
				normal.gameObject.SetActive(true);
				normal.DOLocalMove(new Vector2(-10, -20), 1).OnComplete(() =>
				{
					soundManager.Instance.PlayAudioEffect("0BuHaoChi", 1);
					normal.gameObject.SetActive(false);
					sad.gameObject.SetActive(true);
				});
				// Lowered to 0 so endControl judges a failed ending. judge runs straight away,
				// before the slide tween and its swap to sad finish.
				score = 0;
			}

		}
		else if (score == 2)
		{
			soundManager.Instance.PlayAudioEffect("姐姐疑惑", 1);
			choiceSelect2.achievementChange(19);    //成就-多吃一点
			watermelon.gameObject.SetActive(true);
		}
		else
		{
			// Every score other than 3 and 2 lands here, including 0 and 1.
			choiceSelect2.achievementChange(18);    //成就-酸柠檬
			lemon.gameObject.SetActive(true);
			lemonMask.gameObject.SetActive(true);
			soundManager.Instance.PlayAudioEffect("L3,8,10ShengQi", 1);

			// The mask grows to 50 by 44 over 1 second, matched by the 1-second wait below, and
			// then lemon is swapped for afterLemon.
			lemonMask.GetComponent<Image>().rectTransform.DOSizeDelta(new Vector2(50, 44), 1f).OnComplete(() =>
			{
				lemon.gameObject.SetActive(false);
				lemonMask.gameObject.SetActive(false);
				afterLemon.gameObject.SetActive(true);
			});
			yield return new WaitForSeconds(1);
		}
		aniMask.gameObject.SetActive(false);
		transform.GetComponent<endControl>().judge(score);
	}
}
