/*
 * Maps a bundle's relative path onto the resource root folder.
 */
using System.IO;

namespace GameEngine
{
    public static class PathUtils
    {
        /// <summary>
        /// AB包在磁盘上的路径：资源根目录下的相对路径
        /// </summary>
        public static string ToABResFilePathForNewLoad(string path) {
            // Path.Combine returns path unchanged when it is already rooted.
            return Path.Combine(FileUtils.resRoot, path);
        }
    }
}
