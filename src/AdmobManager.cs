/*
 * Drives Google Mobile Ads rewarded video, banner and interstitial ads as one of the ad networks.
 * Start takes the Android ids, hooks the SDK callbacks to logging, GetRewarded and reloads, then
 * requests a banner and a rewarded video. A show call first replaces the single listener in
 * Unity_Event with the caller's action. The SDK callback then calls GetRewarded, which runs that
 * action about 0.75 s later. Closing a rewarded video or an interstitial requests the next one, so
 * each stays preloaded after its first use.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;
using UnityEngine.Events;
public class AdmobManager : AdsClass {
	public string Android_Banner_AdId;
	public string Ios_Banne_AdId;
	public string Android_Interstitial_AdId;
	public string Ios_Interstitial_AdId;

	[Header("獎勵影片")]
	RewardBasedVideoAd AdmobReward_ad;
	[Header("廣告影片")]
	public string BannerId;
	BannerView AdmobBanner_ad;
	[Header("插頁廣告")]
	public string InterstitialId;
	InterstitialAd Interstitial_ad;

	void Start() {
		// LoadAd sends VideoId as the rewarded ad unit, so it has to be set before the LoadAd call
		// at the end of Start.
		VideoId = Android_AdId;
		BannerId = "YOUR_ADMOB_BANNER_ID";

		InterstitialId = Android_Interstitial_AdId;
		// 初始化獎勵影片
		AdmobReward_ad = RewardBasedVideoAd.Instance;
		//Load事件回調
		AdmobReward_ad.OnAdLoaded += (object sender, EventArgs args) => {
			print("Admob加載完成");
		};
		AdmobReward_ad.OnAdFailedToLoad += (object sender, AdFailedToLoadEventArgs args) => {
			print("Admob加載失敗");
		};
		AdmobReward_ad.OnAdOpening += (object sender, EventArgs args) => {
			print("Admob廣告播放");
		};
		AdmobReward_ad.OnAdStarted += (object sender, EventArgs args) => {
			print("Admob廣告播放中");
		};
		AdmobReward_ad.OnAdRewarded += (object sender, Reward args) => {
			print("Admob給廣告獎勵");
			// Grants the reward: the action queued by ShowRewardedAd runs 0.75 s later, and
			// IsReady drops to false at once.
			GetRewarded();
		};
		AdmobReward_ad.OnAdClosed += (object sender, EventArgs args) => {
			print("Admob播放完畢>加載下一個廣告");
			// Requesting on close keeps a rewarded video loading for the next GetAdsReady poll.
			LoadAd();
		};
		AdmobReward_ad.OnAdLeavingApplication += (object sender, EventArgs args) => {
			print("離開應用程式");
		};


		//初始化插頁廣告
		Interstitial_ad = new InterstitialAd(InterstitialId);
		Interstitial_ad.OnAdLoaded += (object sender, EventArgs args) => {
			print("加載插頁廣告完成");
		};
		Interstitial_ad.OnAdOpening += (object sender, EventArgs args) => {
			print("插頁廣告開啟");
			// The interstitial's action runs when the ad opens, not when it closes, again 0.75 s
			// later through GetRewarded.
			GetRewarded();
		};
		Interstitial_ad.OnAdFailedToLoad += (object sender, AdFailedToLoadEventArgs args) => {
			// A failed load sends a new request at once, with no delay and no retry limit.
			LoadInterstitialAd();
			print("插頁廣告加載失敗");
		};
		Interstitial_ad.OnAdClosed += (object sender, EventArgs args) => {
			LoadInterstitialAd();
			print("插頁廣告關閉");
		};
		//加載[廣告影片]+[獎勵影片]
		LoadBannerAd();
		LoadAd();
	}

	public void TestGetAdsReady() {
		print("IsReady:" + GetAdsReady());
	}
	public void TestShowRewardedAd() {
		print("Show Admob Ads");
		AdmobReward_ad.Show();
	}


	#region 廣告影片
	public void LoadBannerAd() {
		// No banner is made when AllStoryOver is 2 or when ads were bought off (Remove_Ads above
		// 0).
		if(PlayerPrefs.GetInt("AllStoryOver") == 2) {
			return;
		}
		if(PlayerPrefs.GetInt("Remove_Ads") > 0) {
			return;
		}
		// Only the first call creates and loads a banner and later calls reuse it, so
		// DestroyBannerAd must run before a new banner can be built.
		if(AdmobBanner_ad == null) {
			AdmobBanner_ad = new BannerView(BannerId, AdSize.SmartBanner, AdPosition.Bottom);
			AdRequest webrequest;
			if(IsTest) {
				webrequest = new AdRequest.Builder().AddTestDevice("SIMULATOR")
					.AddTestDevice("YOUR_TEST_DEVICE_ID").Build();
			} else {
				webrequest = new AdRequest.Builder().Build();
			}
			AdmobBanner_ad.LoadAd(webrequest);
		}
		// This overload always leaves the banner hidden, whether it was just created or already
		// existed.
		HideBannerAd();
	}
	public void LoadBannerAd(int _width, int _height) {
		if(PlayerPrefs.GetInt("AllStoryOver") == 2) {
			return;
		}
		if(PlayerPrefs.GetInt("Remove_Ads") > 0) {
			return;
		}
		AdSize BannerSize = new AdSize(_width, _height);
		// The size applies only when the banner is created; an existing banner keeps its first
		// size and is just shown.
		if(AdmobBanner_ad == null) {
			AdmobBanner_ad = new BannerView(BannerId, BannerSize, AdPosition.Bottom);
			AdRequest webrequest;
			if(IsTest) {
				webrequest = new AdRequest.Builder().AddTestDevice("SIMULATOR").AddTestDevice("YOUR_TEST_DEVICE_ID").Build();
			} else {
				webrequest = new AdRequest.Builder().Build();
			}
			AdmobBanner_ad.LoadAd(webrequest);
		}
		ShowBannerAd();
	}
	public void DestroyBannerAd() {
		if(AdmobBanner_ad == null) {
			return;
		}
		// Destroy and then null, so Hide and Show turn into no-ops and the next LoadBannerAd
		// builds a fresh banner.
		AdmobBanner_ad.Destroy();
		AdmobBanner_ad = null;
	}

	public void HideBannerAd() {
		if(AdmobBanner_ad == null) {
			return;
		}
		AdmobBanner_ad.Hide();
	}
	public void ShowBannerAd() {
		if(AdmobBanner_ad == null) {
			return;
		}
		AdmobBanner_ad.Show();
	}
	#endregion
	#region 插頁廣告
	public void LoadInterstitialAd() {
		AdRequest webrequest;
		if(IsTest) {
			webrequest = new AdRequest.Builder().AddTestDevice("SIMULATOR").AddTestDevice("YOUR_TEST_DEVICE_ID").Build();
		} else {
			webrequest = new AdRequest.Builder().Build();
		}
		Interstitial_ad.LoadAd(webrequest);
	}
	public void ShowInterstitialAd(UnityAction _Action) {
		// Only one action is pending at a time, so any earlier listener that has not run yet is
		// dropped.
		Unity_Event.RemoveAllListeners();
		Unity_Event.AddListener(_Action);
		Interstitial_ad.Show();
	}
	public bool GetInterstitialAdsReady() {
		// Stays false until a load finishes; in this class, loads are requested only from the
		// failed-load and closed callbacks.
		return Interstitial_ad.IsLoaded();
	}
	#endregion
	void LoadAd() {
		AdRequest webrequest;
		if(IsTest) {
			webrequest = new AdRequest.Builder().AddTestDevice("SIMULATOR").AddTestDevice("YOUR_TEST_DEVICE_ID").Build();
		} else {
			webrequest = new AdRequest.Builder().Build();
		}
		AdmobReward_ad.LoadAd(webrequest, VideoId);
	}


	#region 邏輯
	public override bool GetAdsReady() {
		// Refreshes the shared IsReady from the SDK on each poll; unlike the other networks, no
		// load is requested here when nothing is ready.
		IsReady = AdmobReward_ad.IsLoaded();
		return IsReady;
	}
	public override void ShowRewardedAd(UnityAction _Action) {
		Unity_Event.RemoveAllListeners();
		Unity_Event.AddListener(_Action);
		AdmobReward_ad.Show();
	}
	#endregion
}
