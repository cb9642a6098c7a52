/*
 * Bridges to a Java message helper through AndroidJavaObject, forwarding a message with a toast
 * flag, or a message to print. The object is created only on Android. The two calls have no
 * platform check, so an exception they raise, including one from a null object, is caught and
 * written to the console.
 */
using UnityEngine;
public class MobPowerAndroidMsgTools
{
    private readonly AndroidJavaObject _Plugin;

    public MobPowerAndroidMsgTools()
    {
        try
        {
            if (Application.platform != RuntimePlatform.Android)
            {
                return;
            }
            _Plugin = new AndroidJavaObject(
                "com.mobpowersdk.androidunitybridgelibrary.MsgTools");
        }
        catch (System.Exception e)
        {
            System.Console.WriteLine("Exception caught: {0}", e);
        }



    }
    public void showMsg(string msg, bool needToast)
    {
        try
        {
            _Plugin.Call("showMsg", msg, needToast);
        }

        catch (System.Exception e)
        {
            System.Console.WriteLine("Exception caught: {0}", e);
        }

    }
    public void printMsg(string msg)
    {
        try
        {
            _Plugin.Call("pirntMsg", msg);
        }

        catch (System.Exception e)
        {
            System.Console.WriteLine("Exception caught: {0}", e);
        }
    }

}
