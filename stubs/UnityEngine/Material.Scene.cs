// Plain stand-in for Unity's Material texture offset (UnityEngine is not available here): the main texture's
// offset is kept as a property value, as FakeCameraHelper's UV scroll sets it.
namespace UnityEngine
{
    public partial class Material
    {
        public Vector2 mainTextureOffset { get { return Get("_MainTex_Offset", Vector2.zero); } set { properties["_MainTex_Offset"] = value; } }
    }
}
