// Stand-in for Unity's delegate types that ToLua's DelegateFactory registers and no other stand-in declares.
namespace UnityEngine
{
    public sealed partial class Font : Object
    {
        public delegate void FontTextureRebuildCallback();
    }

    public sealed partial class AudioClip : Object
    {
        public delegate void PCMReaderCallback(float[] data);
        public delegate void PCMSetPositionCallback(int position);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
