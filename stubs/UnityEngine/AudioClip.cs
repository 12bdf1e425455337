// Plain stand-in for Unity's AudioClip (UnityEngine is not available here): nothing is played.
namespace UnityEngine
{
    public partial class AudioClip : Object { }
}
