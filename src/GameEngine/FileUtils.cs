using System.IO;
using System.Text;
using UnityEngine;

namespace GameEngine
{
    /// <summary>
    /// Folders of the game's files, and the file helpers the managers share.
    /// </summary>
    public static class FileUtils
    {
        /// <summary>The resource root: the game's data folder.</summary>
        public static string resRoot
        {
            get { return Application.dataPath; }
        }

        /// <summary>Where downloaded packs are unzipped: the Res folder under the persistent data path.</summary>
        public static string packResRoot
        {
            get { return Application.persistentDataPath + "/Res"; }
        }

        /// <summary>
        /// Deletes everything inside the folder, and the folder itself when deleteSelf is set. A missing
        /// folder is left as it is.
        /// </summary>
        public static void DeleteDir(string path, bool deleteSelf)
        {
            if (!Directory.Exists(path))
            {
                return;
            }
            if (deleteSelf)
            {
                Directory.Delete(path, true);
                return;
            }
            foreach (string file in Directory.GetFiles(path))
            {
                File.Delete(file);
            }
            foreach (string dir in Directory.GetDirectories(path))
            {
                Directory.Delete(dir, true);
            }
        }

        public static void MakeSureDirExists(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        public static bool IsFileExists(string path)
        {
            return File.Exists(path);
        }

        public static void DeleteFile(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        /// <summary>Writes the text as UTF-8, creating the file's folder if needed and replacing an old file.</summary>
        public static void CreateOrWriteTxtFile(string path, string text)
        {
            MakeSureDirExists(Path.GetDirectoryName(path));
            File.WriteAllText(path, text, new UTF8Encoding(false));
        }
    }
}
