/*
 * Connects the Viidle SDK as a rewarded-video network. Start builds the ad for the Android id,
 * hooks up the callbacks and loads one video. A completed reward calls GetRewarded, and closing a
 * video loads the next one.
 */
using UnityEngine;
using ViidleUnityPlugin.AD;
using UnityEngine.Events;

public class ViidleManager : AdsClass {
	ViidleAd Viidle_Ad;
	// Use this for initialization
	void Start() {
		VideoId = Android_AdId;
		//供鎖定指定内容
		Viidle_Ad = ViidleAd.NewInstance(VideoId);
		// Without an instance, no handlers are attached and GetAdsReady always returns false.
		if(Viidle_Ad == null) {
			print("找不到Viidle_ad");
			return;
		}
		// 加載完成
		Viidle_Ad.LoadCompleted += (ViidleAd instance) => {
			print("Viidle加載完成");
		};
		// 加載失敗
		Viidle_Ad.LoadFailed += (ViidleAd instance, ViidleAd.ViidleAdErrorType errorCode, string errorMessage) => {
			print("Viidle加載失敗");
		};
		// 播放失敗
		Viidle_Ad.ShowVideoFailed += (ViidleAd instance) => {
			print("Viidle播放失敗");
		};
		// 開始播放
		Viidle_Ad.VideoDisplayed += (ViidleAd instance) => {
			print("Viidle播放中");
		};
		// 廣告關閉
		Viidle_Ad.VideoClosed += (ViidleAd instance) => {
			print("Viidle關閉影片>執行加載");
			Viidle_Ad.Load();
		};
		// 獲取獎勵
		Viidle_Ad.RewardCompleted += (ViidleAd instance, string currencyName, int currencyAmount) => {
			print("Viidle獲取獎勵");
			// The currency name and amount from the SDK are ignored, because the queued action is
			// the reward.
			GetRewarded();
		};
		// 先加載一個影片
		Viidle_Ad.Load();
	}
	public void TestGetAdsReady() {
		print("IsReady:" + GetAdsReady());
	}
	public void TestShowRewardedAd() {
		print("Show Viidle Ads");
		Viidle_Ad.StartTestMode();
	}


	#region 邏輯
	public override bool GetAdsReady() {
		if(Viidle_Ad == null) {
			return false;
		}
		IsReady = Viidle_Ad.IsReady;
		if(!IsReady) {
			// When nothing is ready, the poll itself starts a new load.
			Viidle_Ad.Load();
		}
		return IsReady;
	}
	public override void ShowRewardedAd(UnityAction _Action) {
		Unity_Event.RemoveAllListeners();
		Unity_Event.AddListener(_Action);
		Viidle_Ad.Show();
	}
	#endregion
}
