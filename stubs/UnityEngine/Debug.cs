// Stand-in for the Unity engine's Debug (plain own code, not the engine): logs go to the console.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.Out.WriteLine(message); }
    }
}
