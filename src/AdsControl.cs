/*
 * Chooses which ad network to use and routes reward, banner and remove-ads requests to it.
 * GetRewardAds must run before ShowRewardedAd, because it sets the network that the show call
 * uses.
 */
using UnityEngine;
using UnityEngine.Events;
public class AdsControl : MonoBehaviour {

	public AdsClass[] Ads_Arr;
	AdsClass Target_Ads;
	//自動取得Ads
	public bool GetRewardAds() {
		Target_Ads = null;
		bool Has_Ads = false;
		// Ads_Arr order is the priority: the first ready network wins and the later ones are not
		// polled. An empty array gives false.
		for(int i = 0; i < Ads_Arr.Length; i++) {
			if(Ads_Arr[i].GetAdsReady()) {
				Target_Ads = Ads_Arr[i];
				Has_Ads = true;
				break;
			}
		}
		return Has_Ads;
	}
	public void ShowRewardedAd(UnityAction _Action) {
		if(PlayerPrefs.GetInt("Remove_Ads") == 0) {
			// With no ready network the action never runs; only an error is logged.
			if(Target_Ads == null) {
				Debug.LogError("無廣告卻嘗試調用");
				return;
			}
			print("Target_Ads:" + Target_Ads.gameObject.name);
			Target_Ads.ShowRewardedAd(_Action);
		} else {
			print("已經移除廣告，直接執行獎勵");
			//直接獎勵
			UnityEvent tempEvent = new UnityEvent();
			tempEvent.AddListener(_Action);
			tempEvent.Invoke();
			tempEvent.RemoveAllListeners();
		}

	}

	#region Banner
	public void ShowBannerAd() {
		if(PlayerPrefs.GetInt("Remove_Ads") == 0) {
			AdmobManager admob = FindObjectOfType<AdmobManager>();
			admob.LoadBannerAd();
			admob.ShowBannerAd();
		}
	}
	public void DestroyBannerAd() {
		AdmobManager admob = FindObjectOfType<AdmobManager>();
		admob.DestroyBannerAd();
	}
	#endregion
	public void IAPRemoveAds() {
		PlayerPrefs.SetInt("Remove_Ads", 1);
		AdmobManager admob = FindObjectOfType<AdmobManager>();
		admob.DestroyBannerAd();
		MobPowerNativeObj Mobpower_Native = FindObjectOfType<MobPowerNativeObj>();
		Mobpower_Native.DestoryNative();
	}
}
