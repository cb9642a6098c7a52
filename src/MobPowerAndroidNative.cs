/*
 * Wraps a Java native-ad class through AndroidJavaObject, created with an ad unit ID and a count.
 * preLoadAd calls fillAd and LoadAd calls loadAd. registerView passes a screen rectangle and a
 * campaign key, and unRegisterView passes the same key back. Every exception from the bridge is
 * caught and written to the console rather than propagating.
 */
using UnityEngine;
public class MobPowerAndroidNative
{
    private readonly AndroidJavaObject _nativePlugin;

    public MobPowerAndroidNative(string adUnitId, int number)
    {
        try
        {
            if (Application.platform != RuntimePlatform.Android)
            {
                return;
            }
            // Created only on Android; elsewhere the field stays null.
            _nativePlugin = new AndroidJavaObject(
                "com.mobpowersdk.androidunitybridgelibrary.MobPowerNaitve", adUnitId, number);
        }
        catch (System.Exception e)
        {
            System.Console.WriteLine("Exception caught: {0}", e);
        }



    }
    public void preLoadAd()
    {
        try
        {
            // This call has no platform check, so off Android the call on the null object throws
            // and is caught below.
            _nativePlugin.Call("fillAd");
        }

        catch (System.Exception e)
        {
            System.Console.WriteLine("Exception caught: {0}", e);
        }

    }
    public void LoadAd()
    {
        try
        {
            // Off Android this returns before touching the null object, as do registerView and
            // unRegisterView.
            if (Application.platform != RuntimePlatform.Android)
            {
                return;
            }
            _nativePlugin.Call("loadAd");
        }

        catch (System.Exception e)
        {
            System.Console.WriteLine("Exception caught: {0}", e);
        }

    }
    public void registerView(int left, int top, int width, int height, string index_campain)
    {
        try
        {
            if (Application.platform != RuntimePlatform.Android)
            {
                return;
            }
            _nativePlugin.Call("registerView", left, top, width, height, index_campain);
        }

        catch (System.Exception e)
        {
            System.Console.WriteLine("Exception caught: {0}", e);
        }
    }
    public void unRegisterView(string index_campain)
    {
        try
        {
            if (Application.platform != RuntimePlatform.Android)
            {
                return;
            }
            _nativePlugin.Call("unRegisterView", index_campain);
        }

        catch (System.Exception e)
        {
            System.Console.WriteLine("Exception caught: {0}", e);
        }

    }

}
