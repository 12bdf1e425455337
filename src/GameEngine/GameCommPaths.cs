/*
 * Relative bundle paths for the manifest, the keep list and the shader list, each ending in the
 * same .assetbundle ending as Global.ABFilePostfix.
 */
namespace GameEngine
{
    /// <summary>
    /// 公共资源路径（资源根目录下）
    /// </summary>
    public static class GameCommPaths
    {
        // AB包依赖信息
        public static string ManifestFilePath = "manifest.assetbundle";

        // 需要保留AB包的资源列表
        public static string LoadDepFilePath = "load_dep.assetbundle";

        public static string ShaderListFilePath = "shader/shaderlist.assetbundle";
    }
}
