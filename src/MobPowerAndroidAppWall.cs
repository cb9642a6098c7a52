/*
 * Wraps a Java app-wall class through AndroidJavaObject. The constructor creates it with the ad
 * unit ID, and the two methods forward preload and open calls. Off Android every member returns at
 * once. Any exception from the bridge is caught and written to the console instead of propagating.
 */
using UnityEngine;

public class MobPowerAndroidAppWall
{
    private readonly AndroidJavaObject _appWallPlugin;

    public MobPowerAndroidAppWall(string adUnitId)
    {
        try
        {
            if (Application.platform != RuntimePlatform.Android)
            {
                return;
            }
            // Created only on Android; elsewhere the field stays null and the methods return
            // before using it.
            _appWallPlugin = new AndroidJavaObject(
                "com.mobpowersdk.androidunitybridgelibrary.MPAppWall", adUnitId);
        }
        catch (System.Exception e)
        {
            System.Console.WriteLine("Exception caught: {0}", e);
        }



    }
    public void preLoadAppWallAd(string adUnitId)
    {
        try
        {
            if (Application.platform != RuntimePlatform.Android)
            {
                return;
            }
            _appWallPlugin.Call("preloadWall");
        }

        catch (System.Exception e)
        {
            System.Console.WriteLine("Exception caught: {0}", e);
        }

    }
    public void showAppWallAd(string adUnitId)
    {
        try
        {
            if (Application.platform != RuntimePlatform.Android)
            {
                return;
            }
            _appWallPlugin.Call("openWall");
        }

        catch (System.Exception e)
        {
            System.Console.WriteLine("Exception caught: {0}", e);
        }
    }
}
