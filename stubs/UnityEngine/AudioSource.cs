// Plain stand-in for Unity's AudioSource (UnityEngine is not available here): only a component type to pass around.
namespace UnityEngine
{
    public sealed partial class AudioSource : Behaviour { }
}
