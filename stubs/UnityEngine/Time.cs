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

        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }
    }
}
