/*
 * Static front door for the ad SDK on Android. Callers register ad-unit ids once through the
 * load*PluginsForAdUnits methods. Each of these builds one bridge object per id and keeps it in a
 * dictionary for that ad kind. Later calls look the id up and forward to that object, or log
 * ADUNIT_NOT_FOUND_MSG when the id was never registered. Setup and data-level calls go straight to
 * MobPowerConfig. showMsg needs loadToolsPlugins to have run first, and both native view
 * registration and MobPowerManager's callbacks go through it.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using AOT;

public class MobPower
{
    /// <summary>
    /// {0} receives the ad-unit id that had no registered plugin.
    /// </summary>
    public const string ADUNIT_NOT_FOUND_MSG = "AdUnit {0} not found: no plugin was initialized";
    public static  IntPtr nativeMPManager; 
    private static Dictionary<string,MobPowerAndroidAppWall> _appWallPluginsDict = new Dictionary<string,MobPowerAndroidAppWall>();
    private static Dictionary<string, MobPowerAndroidVideo> _rewardedVideoPluginsDict = new Dictionary<string, MobPowerAndroidVideo>();
    private static Dictionary<string, MobPowerAndroidNative> _nativePluginsDict = new Dictionary<string, MobPowerAndroidNative>();
    /// <summary>
    /// Null until loadToolsPlugins runs; showMsg dereferences it without a check.
    /// </summary>
    private static MobPowerAndroidMsgTools msgTools;


    /// <summary>
    /// Ids already present are skipped, so the orientation, full-screen and silent settings passed
    /// the first time an id is loaded stay in force. A null array throws before any id is added.
    /// </summary>
    public static void loadRewardedVideoPluginsForAdUnits(string[] rewardedVideoAdUnitIds , int orientation ,int isFullSreen ,int isSilent)
    {
        foreach (var adUnitId in rewardedVideoAdUnitIds)
        {
            if (!_rewardedVideoPluginsDict.ContainsKey(adUnitId))
            {
                _rewardedVideoPluginsDict.Add(adUnitId, (new MobPowerAndroidVideo(adUnitId, orientation,isFullSreen,isSilent)));
            }
        }
    }

    /// <summary>
    /// Follows the same first-wins rule per id as the rewarded-video loader.
    /// </summary>
    public static void loadAppWallPluginsForAdUnits(string[] appWallAdUnitIds)
    {
        foreach (var adUnitId in appWallAdUnitIds)
        {
            if(!_appWallPluginsDict.ContainsKey(adUnitId))
            {
                _appWallPluginsDict.Add(adUnitId,(new MobPowerAndroidAppWall(adUnitId)));
            }
        }
    }

     /// <summary>
     /// number is handed to each new MobPowerAndroidNative; ids already registered keep the number
     /// they were created with.
     /// </summary>
     public static void loadNativePluginsForAdUnits(string[] nativeAdInfos, int number)
    {
         foreach (var adUnitId in nativeAdInfos)
        {
            if(!_nativePluginsDict.ContainsKey(adUnitId))
            {
                _nativePluginsDict.Add(adUnitId,(new MobPowerAndroidNative(adUnitId ,number)));
            }
        }
    }

    public static void loadToolsPlugins()
    {
        msgTools = new MobPowerAndroidMsgTools();
    }
   
    //初始化SDK
    public static void initMPSDK(string appId,string apiKey)
    {
        Debug.Log("initMPSDK..unity init..");
        MobPowerConfig.initialMPSDK(appId,apiKey);
    }
    //顯示上傳資料說明頁
    public static void showUploadDataNotifyDialog(string appId,string apiKey)
    {
        Debug.Log("showUploadDataNotifyDialog..unity..");
         MobPowerConfig.showUploadDataNotifyDialog(appId,apiKey);
    }
     //設置上傳資料等級
    public static void setUploadDataLevel(int level)
    {
        Debug.Log("setUploadDataLevel..unity ..");
         MobPowerConfig.setUploadDataLevel(level);
    }
    public static int getUploadDataLevel()
    {
        Debug.Log("getUploadDataLevel..unity ..");
        // Yields -1 when the Java call fails, since MobPowerConfig.getUploadDataLevel falls back
        // to that value.
        return MobPowerConfig.getUploadDataLevel();
    }

    //激勵式影片請求廣告
    public static void requestRewardedVideo(string adUnitId)
    {
        MobPowerAndroidVideo plugin;
        // This lookup guards every per-unit call: an unknown id only logs a warning and the
        // request is dropped.
        if (_rewardedVideoPluginsDict.TryGetValue(adUnitId, out plugin))
            plugin.loadVideoAD(adUnitId);
        else
            Debug.LogWarning(string.Format(ADUNIT_NOT_FOUND_MSG, adUnitId));
    }
    //激勵式影片播放廣告
    public static void showRewardedVideo(string adUnitId, string rewardId, string userid)
    {
        MobPowerAndroidVideo plugin;
        if (_rewardedVideoPluginsDict.TryGetValue(adUnitId, out plugin))
            plugin.showVideoView(adUnitId, rewardId, userid);
        else
            Debug.LogWarning(string.Format(ADUNIT_NOT_FOUND_MSG, adUnitId));
    }
    /// <summary>
    /// Writes to the Unity log and then forwards a prefixed copy to the Android tools bridge. It
    /// throws NullReferenceException if loadToolsPlugins has not run, which also reaches every
    /// MobPowerManager callback and registerViewNativeAd.
    /// </summary>
    public static void showMsg(string msg, bool needTosat)
    {
        Debug.Log("showMsg.print unity log..."+msg);
        msgTools.printMsg("android printl-------->:"+msg);
    }

    public static bool isVideoReadyToPlay(string adUnitId)
    {
        // Stays false for an unknown id, so an unregistered unit reads as not ready rather than
        // throwing.
        bool result = false;
        MobPowerAndroidVideo plugin;

        if (_rewardedVideoPluginsDict.TryGetValue(adUnitId, out plugin))
            result = plugin.isAdReady(adUnitId);
        else
            Debug.LogWarning(string.Format(ADUNIT_NOT_FOUND_MSG, adUnitId));
        return result;
    }

    //播放積分牆廣告
    public static void showAppWallAd(string adUnitId)
    {
        MobPowerAndroidAppWall plugin;
        if(_appWallPluginsDict.TryGetValue(adUnitId, out plugin))
            plugin.showAppWallAd(adUnitId);
        else
            Debug.LogWarning(string.Format(ADUNIT_NOT_FOUND_MSG, adUnitId));
    }
    //預載積分牆廣告
    public static void preloadAppWallAd(string adUnitId)
    {
        MobPowerAndroidAppWall plugin;
        if(_appWallPluginsDict.TryGetValue(adUnitId, out plugin))
            plugin.preLoadAppWallAd(adUnitId);
        else
            Debug.LogWarning(string.Format(ADUNIT_NOT_FOUND_MSG, adUnitId));
    }
        
    //填充Native廣告
    public static void fillNativeAd(string adUnitId)
    {
        MobPowerAndroidNative plugin;
        // Filling calls the plugin's preLoadAd, while requestNativeAd calls LoadAd. The id is used
        // only for the lookup, since the plugin was bound to it when created.
        if(_nativePluginsDict.TryGetValue(adUnitId,out plugin))
            plugin.preLoadAd();
        else
            Debug.LogWarning(string.Format(ADUNIT_NOT_FOUND_MSG, adUnitId));
    }

    //請求Native廣告
    public static void requestNativeAd(string adUnitId)
    {
            MobPowerAndroidNative plugin;
         if(_nativePluginsDict.TryGetValue(adUnitId, out plugin))
            plugin.LoadAd();
        else
            Debug.LogWarning(string.Format(ADUNIT_NOT_FOUND_MSG, adUnitId));
    }
    //播放Native廣告
    public static void registerViewNativeAd(string adUnitId,int left, int top, int width, int height,string index_campain)
    {
           // The rectangle is in screen pixels as computed by MobPowerNativeObj.SetClickRange, and
           // index_campain is the index field of the chosen MPCampaign.
           MobPowerAndroidNative plugin;
         if(_nativePluginsDict.TryGetValue(adUnitId, out plugin))
         {
            showMsg(" call plugin.registerView",true);
            plugin.registerView(left,top,width,height,index_campain);
         }
        else
            Debug.LogWarning(string.Format(ADUNIT_NOT_FOUND_MSG, adUnitId));
    }

    public static void unRegisterViewNativeAd(string adUnitId,string index_campain)
    {
        MobPowerAndroidNative plugin;
         // Unregistering identifies the view only by the campaign index that was passed at
         // registration.
         if(_nativePluginsDict.TryGetValue(adUnitId, out plugin))
         {
            showMsg(" call plugin.registerView",true);
            plugin.unRegisterView(index_campain);
         }
        else
            Debug.LogWarning(string.Format(ADUNIT_NOT_FOUND_MSG, adUnitId));
    }
}
