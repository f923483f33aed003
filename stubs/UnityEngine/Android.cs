// Stand-in of the Unity 4 engine's Android bridge (AndroidJavaClass/AndroidJavaObject) and of what the game reaches
// through it: UnityPlayer.currentActivity and the billing SDK com.example.test002.MainActivity, which cannot be had here.
// The SDK answers unpaid: init does nothing; getFee(activity, key, receiver) sends OnCallback("100000") (支付失败) and
// exit(activity, receiver) sends OnCallback("102") to the GameObject named receiver, on the next frame, as Java's
// UnitySendMessage arrives. No key makes it answer paid. Anything else throws.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal string className;

        protected AndroidJavaObject() { }

        public T GetStatic<T>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity") return (T)(object)new AndroidJavaObject();
            throw new NotSupportedException(className + "." + fieldName);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            if (className != "com.example.test002.MainActivity") throw new NotSupportedException(className + "." + methodName);
            if (methodName == "getFee") UnitySendMessage((string)args[2], "OnCallback", "100000");
            else if (methodName == "exit") UnitySendMessage((string)args[1], "OnCallback", "102");
            else if (methodName != "init") throw new NotSupportedException(className + "." + methodName);
        }

        public T CallStatic<T>(string methodName, params object[] args) { throw new NotSupportedException(className + "." + methodName); }

        public void Dispose() { }

        static void UnitySendMessage(string receiver, string methodName, string message)
        {
            PlayerLoop.Post(() =>
            {
                GameObject go = GameObject.Find(receiver);
                if (go) go.SendMessage(methodName, message);
            });
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { this.className = className; }
    }
}
