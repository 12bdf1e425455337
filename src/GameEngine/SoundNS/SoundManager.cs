using UnityEngine;

namespace GameEngine.SoundNS
{
    /// <summary>
    /// Only the callback types that DelegateFactory registers: a loaded sound (its name and the
    /// source that plays it) and the end of a fade-out.
    /// </summary>
    public class SoundManager
    {
        public delegate void SoundLoaded(string name, AudioSource source);
        public delegate void FadeoutCallback();
    }
}
