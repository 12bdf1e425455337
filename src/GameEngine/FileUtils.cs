using UnityEngine;

namespace GameEngine
{
    /// <summary>
    /// Folders of the game's files.
    /// </summary>
    public static class FileUtils
    {
        /// <summary>The resource root: the game's data folder.</summary>
        public static string resRoot
        {
            get { return Application.dataPath; }
        }
    }
}
