using UnityEngine;
public class MobPowerAndroidNative
{
    private readonly AndroidJavaObject _appWallPlugin;

    public MobPowerAndroidNative(string adUnitId, int number)
    {
        try
        {
            if (Application.platform != RuntimePlatform.Android)
            {
                return;
            }
            _appWallPlugin = new AndroidJavaObject(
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
            _appWallPlugin.Call("fillAd");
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
            if (Application.platform != RuntimePlatform.Android)
            {
                return;
            }
            _appWallPlugin.Call("loadAd");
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
            _appWallPlugin.Call("registerView", left, top, width, height, index_campain);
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
            _appWallPlugin.Call("unRegisterView", index_campain);
        }

        catch (System.Exception e)
        {
            System.Console.WriteLine("Exception caught: {0}", e);
        }

    }

}
