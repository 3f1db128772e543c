// Stand-in for the Android side that the game reaches through the engine's Java bridge: the
// current activity of a phone with an ad service. It plays no ad and calls nothing back; each call
// prints one line and is kept in Calls, for the host and the tests to read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public static readonly List<string> Calls = new List<string>();

        public void Call(string methodName, params object[] args)
        {
            string call = methodName + "(" + string.Join(", ", args.Select(a => a.ToString())) + ")";
            Calls.Add(call);
            Console.WriteLine("activity: " + call);
        }

        // No native reference is held here, so there is nothing to release.
        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }

        // Only com.unity3d.player.UnityPlayer's "currentActivity" is asked for.
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() => new T();
    }
}
