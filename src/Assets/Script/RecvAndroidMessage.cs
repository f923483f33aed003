/*
 * Connects the game to a static Android activity class. Each call method gets the current Unity
 * activity through UnityPlayer and calls a static Java method for init, billing, exit or the music
 * setting. On any other platform these calls do nothing, and IsMusicEnabled returns true.
 * OnCallback takes a string key and maps it onto three static events for success, failure and
 * cancel, or quits the application. Listeners attach to the static events directly, so they need
 * no reference to an instance.
 */
using UnityEngine;
using LitJson;

public class RecvAndroidMessage : MonoBehaviour
{

    /// <summary>
    /// Backing field for Instance, filled on first access.
    /// </summary>
    private static RecvAndroidMessage _instance;
    public delegate void callBackDelegate();
    /// <summary>
    /// Static events stay subscribed until a listener removes itself, whichever instance raises
    /// them.
    /// </summary>
    public static event callBackDelegate callBackSuccessFunDelegate;
    public static event callBackDelegate callBackFailFunDelegate;
    public static event callBackDelegate callBackCancleFunDelegate;


    #region  安卓接口接收
    public void callBackSuccessFun()              //支付成功回调
    {
        // Raising an event with no subscribers would throw, so each raise helper checks for null
        // first.
        if (callBackSuccessFunDelegate != null)
        {
            callBackSuccessFunDelegate();
        }
    }
    public void callBackFailFun()                //支付失败回调
    {
        if (callBackFailFunDelegate != null)
        {
            callBackFailFunDelegate();
        }
    }
    public void callBackCancleDegate()          //支付取消回调
    {
        if (callBackCancleFunDelegate != null)
        {
            callBackCancleFunDelegate();
        }
    }
    #endregion



    public static RecvAndroidMessage Instance
    {
        get
        {
            // The first access creates the instance, and every later access returns that same
            // cached one.
            if (_instance == null)
            {
                _instance = new RecvAndroidMessage();
            }
            return _instance;

        }
    }


    #region  安卓方法调用
    public void InitializeApp()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // The using blocks dispose the UnityPlayer class handle and the activity handle once
            // the Java call returns.
            using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    Debug.LogError("this is begin1111111111111111111111");
                    AndroidJavaClass jc = new AndroidJavaClass("com.example.test002.MainActivity");
                    Debug.LogError("this is init start");
                    // The Java init receives the current activity as its only argument.
                    jc.CallStatic("init", obj_Activity);
                }
            }

        }
    }
    //调用计费方法
    public void getFee(string key, string name)
    {

        if (Application.platform == RuntimePlatform.Android)
        {

            using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    Debug.LogError("this is begin1111111111111111111111");
                    AndroidJavaClass jc = new AndroidJavaClass("com.example.test002.MainActivity");
                    Debug.LogError("this is 222222222222");
                    // The Java getFee receives the activity, the key and the fixed string
                    // "RecvAndroidMessage".
                    jc.CallStatic("getFee", obj_Activity, key, "RecvAndroidMessage");
                }
            }

        }

    }

    public void exitGame()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    Debug.LogError("this is begin1111111111111111111111");
                    AndroidJavaClass jc = new AndroidJavaClass("com.example.test002.MainActivity");
                    Debug.LogError("this is 222222222222");
                    // The Java exit receives the activity and the same fixed string that getFee
                    // passes.
                    jc.CallStatic("exit", obj_Activity, "RecvAndroidMessage");
                }
            }

        }
    }

    public bool IsMusicEnabled()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    Debug.LogError("this is begin1111111111111111111111");
                    using (AndroidJavaClass jc = new AndroidJavaClass("com.example.test002.MainActivity"))
                    {
                        Debug.LogError("this is 222222222222");
                        // Returning from inside the using blocks still disposes all three Java
                        // handles.
                        return jc.CallStatic<bool>("isMusicEnabled");
                    }
                }
            }

        }
        // Off Android, music counts as enabled.
        return true;
    }

    #endregion



    void OnCallback(string key)
    {

        Debug.Log("OnCallback_______________key=" + key);
        // Keys "001" through "009" all raise the success event. For example, "005" reaches
        // callBackSuccessFun and runs every success subscriber. "100000" raises failure, "10000"
        // raises cancel and "102" quits. "100", "101" and any unlisted key do nothing.
        if (key == "001")
        {
            callBackSuccessFun();
        }
        else if (key == "002")
        {
            callBackSuccessFun();
        }
        else if (key == "003")
        {
            callBackSuccessFun();
        }
        else if (key == "004")
        {
            callBackSuccessFun();
        }
        else if (key == "005")
        {
            callBackSuccessFun();
        }
        else if (key == "006")
        {
            callBackSuccessFun();
        }
        else if (key == "007")
        {
            callBackSuccessFun();
        }
        else if (key == "008")
        {
            callBackSuccessFun();
        }
        else if (key == "009")
        {
            callBackSuccessFun();
        }

        else if (key == "100000")                //支付失败
        {
            callBackFailFun();
        }
        else if (key == "10000")                  //支付取消
        {
            callBackCancleDegate();
        }
        else if (key == "102")                   //确认退出游戏
        {
            // Application.Quit ends the player on device builds but has no effect in the editor.
            Application.Quit();
        }
        else if (key == "100" || key == "101")
        {
           
        }


    }


}
