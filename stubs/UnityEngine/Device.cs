// Plain stand-in for Unity's device services (UnityEngine is not available here): Handheld, the legacy
// Network's player address, and the Android Java bridge, which logs each call and answers the type's default.
using System.Linq;

namespace UnityEngine
{
    public static class Handheld
    {
        /// <summary>There is no motor to run.</summary>
        public static void Vibrate() { }
    }

    public struct NetworkPlayer
    {
        /// <summary>The legacy networking layer is not running: no address.</summary>
        public string ipAddress { get { return string.Empty; } }
    }

    public static class Network
    {
        public static NetworkPlayer player { get { return new NetworkPlayer(); } }
    }

    /// <summary>A Java object on the device. No Java runs here: a call is logged, and answers default(T)
    /// ("" for a string); an object field answers an object of that name.</summary>
    public class AndroidJavaObject
    {
        readonly string m_Name;

        public AndroidJavaObject(string className, params object[] args) { m_Name = className; }

        public void Call(string methodName, params object[] args) { Call<object>(methodName, args); }

        public T Call<T>(string methodName, params object[] args)
        {
            Debug.Log(string.Format("AndroidJavaObject({0}).Call<{1}> {2}({3})", m_Name, typeof(T).Name, methodName,
                string.Join(", ", (args ?? new object[0]).Select(a => a == null ? "null" : a + ":" + a.GetType().Name))));
            return Default<T>();
        }

        public T GetStatic<T>(string fieldName)
        {
            Debug.Log(string.Format("AndroidJavaObject({0}).GetStatic<{1}> {2}", m_Name, typeof(T).Name, fieldName));
            return typeof(AndroidJavaObject).IsAssignableFrom(typeof(T)) ? (T)(object)new AndroidJavaObject(fieldName) : Default<T>();
        }

        static T Default<T>() { return typeof(T) == typeof(string) ? (T)(object)string.Empty : default(T); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
