// Stand-in for UnityEngine.Application: LoadLevel takes effect at the end of the frame (Engine.LoadLevelNow);
// OpenURL and ExternalEval only print what was asked.
namespace UnityEngine
{
    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;

        public static void LoadLevel(string name)
        {
            Engine.RequestLoad(name);
        }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
        }

        public static void ExternalEval(string script)
        {
            Debug.Log("ExternalEval: " + script);
        }
    }
}
