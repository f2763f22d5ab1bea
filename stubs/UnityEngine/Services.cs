// Stand-in for Unity's analytics service and its Android bridge: there is no analytics server and no
// Android device here, so each call is printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Console.WriteLine("analytics: " + customEventName + string.Concat(eventData.Select(e => " " + e.Key + "=" + e.Value)));
        }
    }
}

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string objectName;

        public AndroidJavaObject(string className, params object[] args) { objectName = className; }

        public void Call(string methodName, params object[] args) { Call<object>(methodName, args); }

        public T Call<T>(string methodName, params object[] args)
        {
            Console.WriteLine("android: " + objectName + "." + methodName + "(" + string.Join(", ", args) + ")");
            return default(T);
        }

        /// <summary>A string field gives its own name; any other a new object named class.field.</summary>
        public T GetStatic<T>(string fieldName)
        {
            if (typeof(T) == typeof(string)) return (T)(object)fieldName;
            return (T)(object)new AndroidJavaObject(objectName + "." + fieldName);
        }

        public override string ToString() { return objectName; }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
