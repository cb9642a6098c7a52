/*
 * Base for each ad network: it holds the ad unit id, a readiness flag and one UnityEvent that
 * carries the caller's reward action. Subclasses override readiness and showing, and call
 * GetRewarded from their reward callbacks.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;  
public class AdsClass : MonoBehaviour {
	[Header("廣告議題")]
	public string Android_AdId;
	public string Ios_AdId;
	protected string VideoId;

	[Header("SDK是否測試")]
	public bool IsTest;
	public bool IsReady;
	public UnityEvent Unity_Event = new UnityEvent();
	public virtual void Init() {
		VideoId = Android_AdId;
	}

	#region 邏輯
	public virtual bool GetAdsReady() {
		return IsReady;
	}
	public virtual void ShowRewardedAd(UnityAction _Action) {

	}
	public void GetRewarded() {
		StartCoroutine(RunEvent());
		IsReady = false;
	}
	public IEnumerator RunEvent() {
		// The action runs 0.75 s after the reward callback, and the listeners are cleared
		// afterwards, so each reward fires only once.
		yield return new WaitForSeconds(0.75f);
		print("取得獎勵");
		Unity_Event.Invoke();
		Unity_Event.RemoveAllListeners();
	}
	#endregion
}
