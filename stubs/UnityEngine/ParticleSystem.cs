// Plain stand-in for Unity's ParticleSystem (UnityEngine is not available here): nothing is simulated; it plays
// from the start until stopped.
namespace UnityEngine
{
    public sealed partial class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; } = true;

        public void Stop() { isPlaying = false; }
    }
}
