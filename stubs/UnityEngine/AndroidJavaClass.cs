// Stand-in for Unity's bridge to Android's Java classes: the game's activity and GameServices
// classes and the phone's game service are not on this machine. Each call is printed and kept.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaClass
    {
        public static List<string> calls = new List<string>();

        protected string className;

        public AndroidJavaClass(string className) => this.className = className;

        public void CallStatic(string methodName, params object[] args)
        {
            calls.Add(className + "." + methodName + "(" + string.Join(", ", args) + ")");
            Console.WriteLine("Android: " + calls[^1]);
        }
    }
}
