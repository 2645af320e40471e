// Stand-in for the device's Java bridge, AndroidJavaClass and AndroidJavaObject (plain own code, not the engine):
// only java/util/Locale.getDefault(), answered from this machine's LANG variable read at the call.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public T Call<T>(string methodName)
        {
            // LANG looks like "fr_FR.UTF-8"; unset, empty, "C" or "POSIX" means the default en_US.
            string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
            lang = lang.Split('.', '@')[0];
            if (lang == "" || lang == "C" || lang == "POSIX") lang = "en_US";
            string[] parts = lang.Split('_');
            if (methodName == "getLanguage") return (T)(object)parts[0];
            if (methodName == "getCountry") return (T)(object)(parts.Length > 1 ? parts[1] : "");
            throw new NotSupportedException("AndroidJavaObject.Call " + methodName);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaClass(string className) { this.className = className; }

        public T CallStatic<T>(string methodName)
        {
            if (className == "java/util/Locale" && methodName == "getDefault") return (T)(object)new AndroidJavaObject();
            throw new NotSupportedException("AndroidJavaClass.CallStatic " + className + "." + methodName);
        }
    }
}
