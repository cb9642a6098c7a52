using System;
using UnityEngine;

public class MobPowerAndroidVideo
{
    readonly AndroidJavaObject _appWallPlugin;

    public MobPowerAndroidVideo(string adUnitId, int orientation, int isFullSreen, int isSilent)
    {
        try
        {
            if (Application.platform != RuntimePlatform.Android) return;
            _appWallPlugin = new AndroidJavaObject("com.mobpowersdk.androidunitybridgelibrary.MPRewardVoide", adUnitId, orientation, isFullSreen, isSilent);
            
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
            _appWallPlugin.Call("loadRewardView");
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
             _appWallPlugin.Call("showRewardView",rewardId,userid);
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
            return _appWallPlugin.Call<bool>("isReady");
         }
        catch (Exception e)
        {
            Console.WriteLine("Exception caught: {0}", e);
        }
        return false;
     }
    
}
