// Stand-in for UnityEngine.Debug: log lines go to standard output, the message
// as is, warnings prefixed "WARNING: ", errors "ERROR: ". A debug build, so the dev tools are on.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static bool isDebugBuild
        {
            get { return true; }
        }

        public static void Log(object message)
        {
            Write(Text(message));
        }

        public static void LogWarning(object message)
        {
            Write("WARNING: " + Text(message));
        }

        public static void LogError(object message)
        {
            Write("ERROR: " + Text(message));
        }

        public static void DrawLine(Vector3 start, Vector3 end)
        {
        }

        private static string Text(object message)
        {
            return message == null ? "Null" : message.ToString();
        }

        private static void Write(string line)
        {
            Console.Out.WriteLine(line);
        }
    }
}
