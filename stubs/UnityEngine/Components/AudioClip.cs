// Stand-in for UnityEngine.AudioClip: a named sound; there is no audio data (the stand-in is silent).

namespace UnityEngine
{
    public class AudioClip : Object
    {
        /// <summary>Seconds a non-looping play of this clip lasts.</summary>
        public float length = 1f;

        public AudioClip(string clipName)
        {
            name = clipName;
        }
    }
}
