// Plain stand-in for Unity's ParticleSystem.Play (UnityEngine is not available here): it plays again after a Stop.
namespace UnityEngine
{
    public sealed partial class ParticleSystem
    {
        public void Play() { isPlaying = true; }
    }
}
