// Stand-in for UnityEngine.Screen: the design screen of the game, 768 x 1024.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; private set; } = 768;
        public static int height { get; private set; } = 1024;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }
}
