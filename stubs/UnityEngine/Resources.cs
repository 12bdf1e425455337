// Plain stand-in for Unity's Resources (UnityEngine is not available here): nothing to free, so the
// unload of unused assets is an operation that finishes at the end of the frame.
namespace UnityEngine
{
    public static partial class Resources
    {
        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            op.CompleteNextFrame(null);
            return op;
        }
    }
}
