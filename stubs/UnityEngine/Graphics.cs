// Plain stand-in for Unity's Graphics (UnityEngine is not available here): nothing is rendered, so a blit does nothing.
namespace UnityEngine
{
    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { }

        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass = -1) { }
    }
}
