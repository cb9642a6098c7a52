/*
 * Static bridge to the Java UnityAndroidBridge class for SDK setup and the upload-data level. Each
 * method calls a static Java method and logs any exception to the console instead of rethrowing.
 * setUploadDataLevel has effect only before initialMPSDK runs.
 */
using System;
using UnityEngine;

public class MobPowerConfig
{
    static bool isInit=false;
        /// <summary>
        /// Null on other platforms, so every call there throws inside its try block and is only
        /// logged.
        /// </summary>
        static readonly AndroidJavaObject _staticObject = Application.platform == RuntimePlatform.Android ? new AndroidJavaObject("com.mobpowersdk.androidunitybridgelibrary.UnityAndroidBridge") : null;

       // 初始化SDK
        public static  void initialMPSDK(string appId, string apiKey)
        {
            if(isInit)return;
            // The flag is set before the Java call, so a second call returns early even when the
            // first one threw.
            isInit=true;
            try 
            {
                Debug.Log("initialMPSDK..."+appId);
                _staticObject.CallStatic("initAppliction",appId, apiKey);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception caught: {0}", e);
            }
        }

        public static  void showUploadDataNotifyDialog(string appId, string apiKey)
        {
            try 
            {
                Debug.Log("showUploadDataNotifyDialog..."+appId);
                _staticObject.CallStatic("showUploadDataNotifyDialog",appId, apiKey);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception caught: {0}", e);
            }
        }

         public static  void setUploadDataLevel(int level)
        {
            // Once initialMPSDK has run, level changes are ignored; they must be made before
            // initialization.
            if(isInit)return;

            try 
            {
                Debug.Log("setUploadDataLevel..."+level);
                _staticObject.CallStatic("setUploadDataLevel",level);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception caught: {0}", e);
            }
        }

        public static int getUploadDataLevel()
        {
            // Callers get -1 when the Java call throws, including off Android where _staticObject
            // is null.
            int status=-1;
            try 
            {
                Debug.Log("getUploadDataLevel...");
                status= _staticObject.CallStatic<int>("getUploadDataLevel");
                
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception caught: {0}", e);
            }
            return status;
        }
}
