/*
 * Connects the MobPower SDK as one rewarded-video network and also starts its native ads. Start
 * runs Init, which starts the SDK and loads the rewarded and native plugins. It then passes
 * NativeId to the native object and subscribes handlers to the SDK's static events. Only the
 * video-complete event acts, by calling GetRewarded so the queued action runs. The init events set
 * IsInit, and the other handlers do nothing.
 */
using UnityEngine;
using UnityEngine.Events;
using mobpower;
public class MobPowerAdManager : AdsClass {
	[Header("初始化")]
	public string AppId = "YOUR_MOBPOWER_APP_ID";
	public string AppKey = "YOUR_MOBPOWER_APP_KEY";

	public string NativeId = "YOUR_MOBPOWER_NATIVE_ID";
	public bool IsInit;

	public MobPowerNativeObj MobPowerNative_Obj;
	public void Start() {
		// MobPowerNative_Obj must be assigned before Start, because it is used here without a null
		// check.
		Init();
		MobPowerNative_Obj.Init(NativeId);
		AddEvent();
	}

	public void AddEvent() {
		// These subscriptions are on the SDK's static events; OnDestroy removes them.
		MobPowerManager.onRewardedVideoADS2SCallbackEvent += onRewardedVideoADS2SCallbackEvent;
		MobPowerManager.onVideoPauseEvent += onVideoPauseEvent;
		MobPowerManager.onRewardedVideoResumeEvent += onRewardedVideoResumeEvent;
		MobPowerManager.onRewardedVideoLoadedEvent += onRewardedVideoLoadedEvent;
		MobPowerManager.onRewardedVideoFailedEvent += onRewardedVideoFailedEvent;
		MobPowerManager.onRewardedVideoCompleteEvent += onRewardedVideoCompleteEvent;
		MobPowerManager.onRewardedVideoCloseEvent += onRewardedVideoCloseEvent;
		MobPowerManager.onRewardedVideoClickedEvent += onRewardedVideoClickedEvent;
		MobPowerManager.onSDKInitSuccessedEvent += onSDKInitSuccessedEvent;
		MobPowerManager.onSDKInitFailedEvent += onSDKInitFailedEvent;

	}
	void OnDestroy() {
		MobPowerManager.onRewardedVideoADS2SCallbackEvent -= onRewardedVideoADS2SCallbackEvent;
		MobPowerManager.onVideoPauseEvent -= onVideoPauseEvent;
		MobPowerManager.onRewardedVideoResumeEvent -= onRewardedVideoResumeEvent;
		MobPowerManager.onRewardedVideoLoadedEvent -= onRewardedVideoLoadedEvent;
		MobPowerManager.onRewardedVideoFailedEvent -= onRewardedVideoFailedEvent;
		MobPowerManager.onRewardedVideoCompleteEvent -= onRewardedVideoCompleteEvent;
		MobPowerManager.onRewardedVideoCloseEvent -= onRewardedVideoCloseEvent;
		MobPowerManager.onRewardedVideoClickedEvent -= onRewardedVideoClickedEvent;
		MobPowerManager.onSDKInitSuccessedEvent -= onSDKInitSuccessedEvent;
		MobPowerManager.onSDKInitFailedEvent -= onSDKInitFailedEvent;
	}
	public override void Init() {
		// base.Init sets VideoId from Android_AdId, and the rewarded plugin load below needs that
		// value.
		base.Init();
		//MobPower初始化
		MobPower.initMPSDK(AppId, AppKey);
		MobPower.loadToolsPlugins();
		MobPower.showMsg("showMsg(initSDK) ", true);
		//載入影片獎
		string[] adUnitArray = new string[] { VideoId };
		MobPower.loadRewardedVideoPluginsForAdUnits(adUnitArray, 1, 0, 1);
		//載入原生廣告
		string[] adArray = new string[] { NativeId };
		MobPower.loadNativePluginsForAdUnits(adArray, 2);
	}

	/// <summary>
	/// Repeats the native plugin load from Init for the same NativeId.
	/// </summary>
	public void ResetNativeInit() {
		string[] adArray = new string[] { NativeId };
		MobPower.loadNativePluginsForAdUnits(adArray, 2);
	}

	public void TestGetAdsReady() {
		print("IsReady:" + GetAdsReady());
	}
	public void TestShowRewardedAd() {
		print("Show MobPower Ads");
		MobPower.showRewardedVideo(VideoId, "rewardId", "userid");
	}

	#region  邏輯
	public override bool GetAdsReady() {
		// When no video is ready, the poll itself requests one, so a false result now may turn
		// true on a later GetAdsReady.
		IsReady = MobPower.isVideoReadyToPlay(VideoId);
		if(!IsReady) {
			print("VideoId:" + VideoId);
			MobPower.requestRewardedVideo(VideoId);
		}
		return IsReady;
	}
	public override void ShowRewardedAd(UnityAction _Action) {
		Unity_Event.RemoveAllListeners();
		Unity_Event.AddListener(_Action);
		// The reward arrives later, through onRewardedVideoCompleteEvent.
		MobPower.showRewardedVideo(VideoId, "rewardId", "userid");
	}
	#endregion
	#region  事件系統
	//廣告加載完成
	private void onRewardedVideoLoadedEvent(string json) {
	}

	//開始播放廣告.此時可以暫停遊戲
	private void onRewardedVideoStartEvent(string errorMsg) {
	}

	//成功播放廣告.此時可以恢復遊戲並給予相應的獎勵
	private void onRewardedVideoCompleteEvent(string json) {
		//獲得獎勵
		GetRewarded();
	}

	//廣告被關閉.此時可以恢復遊戲
	private void onRewardedVideoCloseEvent(string json) {
	}

	//播放廣告時失敗.此時可以恢復遊戲
	private void onRewardedVideoFailedEvent(string errorMsg) {
	}

	/**
	 * 廣告被點擊
	 * @param	json  相應的廣告資訊
	 */
	private void onRewardedVideoClickedEvent(string json) {
	}

	//當使用了自定義事件作為填充廣告，並且成功載入後，會收到這個事件，ADN開發者收到這個事件後conversion=1，其他事件後conversion=0;
	private void onRewardedVideoADS2SCallbackEvent(string json) {
	}

	private void onRewardedVideoResumeEvent(string json) {
	}

	private void onVideoPauseEvent(string json) {
	}

	/**
	 * 初始化成功
	 * @param	json  相應的初始化資訊
	 */
	private void onSDKInitSuccessedEvent(string json) {
		// IsInit only records the SDK result; nothing in this class reads it.
		IsInit = true;
		print("sdk初始化成功");
	}

	/**
	 * 初始化失败
	 * @param	json  相應的初始化資訊
	 */
	private void onSDKInitFailedEvent(string json) {
		IsInit = false;
		print("sdk初始化失敗");
	}
	#endregion

}
