// Stand-in of the Unity 4 engine (UnityEngine): AndroidJavaObject/AndroidJavaClass, only reached on Android, so they throw if used.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        protected AndroidJavaObject() { throw new NotSupportedException("AndroidJavaObject is only available on Android."); }
        public T GetStatic<T>(string fieldName) { throw new NotSupportedException(); }
        public void CallStatic(string methodName, params object[] args) { throw new NotSupportedException(); }
        public T CallStatic<T>(string methodName, params object[] args) { throw new NotSupportedException(); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}
