// Stand-in for UnityEngine.Time: frame times advanced by Engine.Step. deltaTime is the frame time
// times timeScale; unscaledDeltaTime is the frame time.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }

        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
            unscaledTime += dt;
            realtimeSinceStartup += dt;
            frameCount++;
        }

        internal static void Reset()
        {
            deltaTime = 0;
            unscaledDeltaTime = 0;
            timeScale = 1f;
            time = 0;
            unscaledTime = 0;
            realtimeSinceStartup = 0;
            frameCount = 0;
        }
    }
}
