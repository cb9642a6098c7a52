/*
 * Unity-side receiver for SDK callbacks. A single persistent GameObject carrying this component is
 * created on first use of the class, and its public string methods are the callback targets. Each
 * handler logs through MobPower.showMsg and then raises the matching static event if it has
 * subscribers, most of them with the payload prefixed by "unity :". onNativeAdLoaded also parses
 * its payload into nativeCampaign before raising. MobPowerNativeObj reads that field and currAd as
 * shared state.
 */
using System;
using UnityEngine;

public class MobPowerManager : MonoBehaviour
{
    /// <summary>
    /// The campaign being shown. MobPowerNativeObj sets it to the first parsed campaign and clears
    /// it before each new request.
    /// </summary>
    public static MPCampaign currAd;
    /// <summary>
    /// Replaced on every native load callback and set to null by MobPowerNativeObj.loadNative, so
    /// null means no campaign is available yet.
    /// </summary>
    public static MPCampaignArrayWrapper nativeCampaign;

    public static event Action<string> onRewardedVideoLoadedEvent;
    public static event Action<string> onRewardedVideoStartEvent;
    public static event Action<string> onRewardedVideoCompleteEvent;
    public static event Action<string> onRewardedVideoCloseEvent;
    public static event Action<string> onRewardedVideoFailedEvent;
    public static event Action<string> onRewardedVideoClickedEvent;
    public static event Action<string> onRewardedVideoADS2SCallbackEvent;
    public static event Action<string> onRewardedVideoResumeEvent;
    public static event Action<string> onVideoPauseEvent;
    public static event Action<string> onNativeAdLoadedEvent;
    public static event Action<string> onNativeLoadErrorEvent;
    public static event Action<string> onNativeAdfilledEvent;
    public static event Action<string> onNativeAdClickedEvent;
    public static event Action<string> onNativeAdClickStartEvent;
    public static event Action<string> onNativeAdClickEndEvent;
    public static event Action<string> onSDKInitSuccessedEvent;
    public static event Action<string> onSDKInitFailedEvent;

     /// <summary>
     /// A static constructor runs once, on first access to any member of the class, such as a
     /// subscriber adding a handler. That creates the receiver before callbacks can arrive, and
     /// DontDestroyOnLoad keeps it across scene changes.
     /// </summary>
     static MobPowerManager()
    {
        var type = typeof(MobPowerManager);
        try
        {
            // skip creation if the manager already exists in the scene
            var existing = FindObjectOfType(type) as MonoBehaviour;
            if (existing != null)
                return;

            // this will automatically create a GameObject so it can receive callbacks from the native libs
            var go = new GameObject(type.ToString());
            go.AddComponent(type);
            DontDestroyOnLoad(go);
        }
        catch (UnityException)
        {
            // A UnityException here ends creation without a receiver, leaving only this warning.
            Debug.LogWarning("It looks like you have the " + type + " on a GameObject in your scene. Please remove the script from your scene.");
        }
    }

    void Start()
    {
        // Forces the name, so a receiver placed in a scene ends up named the same as one created
        // by the static constructor.
        this.name=  "MobPowerManager";
    }


    //影片廣告
    //加載影片廣告成功
    public void onRewardedVideoLoaded(string json)
    {
        // showMsg goes through MobPower's tools bridge, so loadToolsPlugins must have run before
        // any callback arrives.
        MobPower.showMsg("unity onRewardedVideoLoaded:" + json,true);
        if (onRewardedVideoLoadedEvent != null )
        {
            onRewardedVideoLoadedEvent("unity :" + json);
        }
    }
    //影片廣告開始播放
    public void onRewardedVideoStart(string errorMsg)
    {
        MobPower.showMsg("unity onRewardedVideoStart:" + errorMsg,true);
        if (onRewardedVideoStartEvent != null)
        {
            // This handler and onRewardedVideoClose pass their payload on without the "unity :"
            // prefix that the other handlers add.
            onRewardedVideoStartEvent(errorMsg);
        }
    }
    //影片廣告播放成功
    public void onRewardedVideoComplete(string json)
    {
        MobPower.showMsg("unity onRewardedVideoComplete:" + json, true);
        if (onRewardedVideoCompleteEvent != null)
        {
            onRewardedVideoCompleteEvent("unity :" + json);
        }
    }
    //影片廣告播放關閉
    public void onRewardedVideoClose(string json)
    {
        MobPower.showMsg("unity onRewardedVideoClose:" + json,true);
        if (onRewardedVideoCloseEvent != null)
        {
            onRewardedVideoCloseEvent(json);
        }
    }
    //影片廣告被點擊
    public void onRewardedVideoClicked(string json)
    {
        MobPower.showMsg("unity onRewardedVideoClicked:" + json,true);
        if (onRewardedVideoClickedEvent != null)
        {
            onRewardedVideoClickedEvent("unity :" + json);
        }
    }
    public void onRewardedVideoADS2SCallback(string json)
    {
        MobPower.showMsg("unity onRewardedVideoADS2SCallback:" + json, true);
        if (onRewardedVideoADS2SCallbackEvent != null)
        {
            onRewardedVideoADS2SCallbackEvent("unity :" + json);
        }
    }
    //影片廣告繼續播放
    public void onRewardedVideoResume(string json)
    {
        MobPower.showMsg("unity onRewardedVideoResume:" + json, true);
        if (onRewardedVideoResumeEvent != null)
        {
            onRewardedVideoResumeEvent("unity :" + json);
        }
    }

    public void onVideoPause(string json)
    {
        MobPower.showMsg("unity onVideoPause:" + json, true);
        if (onVideoPauseEvent != null)
        {
            onVideoPauseEvent("unity :" + json);
        }
    } 




    //Native廣告
    //Native加載成功
    public void onNativeAdLoaded (string json)
    {
        
        MobPower.showMsg("unity onNativeAdLoaded:" + json,true);
        // JsonUtility needs an object holding an objects array; for example,
        // {"objects":[{"title":"A","index":"0"}]} yields one MPCampaign with title "A" and index
        // "0". Parsing runs before the event so that subscribers such as
        // MobPowerNativeObj.showNative can read the result.
        nativeCampaign = JsonUtility.FromJson<MPCampaignArrayWrapper>(json);
        if (onNativeAdLoadedEvent != null)
        {
            onNativeAdLoadedEvent("unity :" + json);
        }
    }
    //Native加載失敗
    public void onNativeLoadError(string errorMsg)
    {
        MobPower.showMsg("unity onNativeLoadError:" + errorMsg, true);
        print("調用失敗Native_LoadError");
        // nativeCampaign is left untouched, so a failed load after MobPowerNativeObj.loadNative
        // leaves it null.
        if (onNativeLoadErrorEvent != null)
        {
            onNativeLoadErrorEvent("unity :" + errorMsg);
        }
    }
    //Native-填充
    public void onNativeAdfilled(string json)
    {
        MobPower.showMsg("unity onNativeAdfilled:" + json, true);
        print("Native_filled");
        if (onNativeAdfilledEvent != null)
        {
            // MobPowerNativeObj answers this event by issuing a new native request.
            onNativeAdfilledEvent("unity :" + json);
        }
    }
    //Native廣告被點擊
    public void onNativeAdClicked(string json)
    {
        MobPower.showMsg("unity onNativeAdClicked:" + json, true);
        if (onNativeAdClickedEvent != null)
        {
            onNativeAdClickedEvent("unity :" + json);
        }
    }
    //Native廣告點擊開始
    public void onNativeAdClickStart(string json)
    {
        MobPower.showMsg("unity onNativeAdClickStart:" + json, true);
        if (onNativeAdClickStartEvent != null)
        {
            onNativeAdClickStartEvent("unity :" + json);
        }
    }
    //Native廣告點擊結束
    public void onNativeAdClickEnd(string json)
    {
        MobPower.showMsg("unity onNativeAdClickEnd:" + json, true);
        if (onNativeAdClickEndEvent != null)
        {
            onNativeAdClickEndEvent("unity :" + json);
        }
    }



    public void onSDKInitSuccessed(string json)
    {
        MobPower.showMsg("unity onSDKInitSuccessed:" + json, true);
        if (onSDKInitSuccessedEvent != null)
        {
            onSDKInitSuccessedEvent("unity :" + json);
        }
    }


    public void onSDKInitFailed(string json)
    {
        MobPower.showMsg("unity onSDKInitFailed:" + json, true);
        if (onSDKInitFailedEvent != null)
        {
            onSDKInitFailedEvent("unity :" + json);
        }
    }
}
