/*
 * Wraps one Java rewarded-video object per ad unit, created in the constructor and then driven by
 * load, show and readiness calls. Every call catches exceptions and writes them to the console, so
 * failures never reach the caller; isAdReady then answers false.
 */
using System;
using UnityEngine;

public class MobPowerAndroidVideo
{
    readonly AndroidJavaObject _videoPlugin;

    public MobPowerAndroidVideo(string adUnitId, int orientation, int isFullSreen, int isSilent)
    {
        try
        {
            // Off Android the constructor returns early and _videoPlugin stays null.
            if (Application.platform != RuntimePlatform.Android) return;
            _videoPlugin = new AndroidJavaObject("com.mobpowersdk.androidunitybridgelibrary.MPRewardVoide", adUnitId, orientation, isFullSreen, isSilent);
            
        }
        catch (Exception e)
        {
            Console.WriteLine("Exception caught: {0}", e);
        }
    }
    public void loadVideoAD(string adUnitId)
    {
        try 
        {
            // This method has no platform check, so off Android the call on the null field throws
            // and the catch only logs it.
            _videoPlugin.Call("loadRewardView");
        }
        catch (Exception e)
        {
            Console.WriteLine("Exception caught: {0}", e);
        }

    }
    public void showVideoView(string adUnitId, string rewardId, string userid)
    {
        try
        {
            if (Application.platform != RuntimePlatform.Android)
                return;
             _videoPlugin.Call("showRewardView",rewardId,userid);
        }
        catch (Exception e)
        {
            Console.WriteLine("Exception caught: {0}", e);
        }
    }

     public bool isAdReady(String adUnitId) 
     {
         try
         {
            if (Application.platform != RuntimePlatform.Android)
                return false;
            // Off Android this returns false before touching the null field.
            return _videoPlugin.Call<bool>("isReady");
         }
        catch (Exception e)
        {
            Console.WriteLine("Exception caught: {0}", e);
        }
        return false;
     }
    
}
