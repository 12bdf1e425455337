/*
 * Returns a file's last-write time, formatted by the current culture, as the string
 * GetMD5HashFromFile reports for that file.
 */
using System;
using System.Security.Cryptography;
using System.IO;

namespace GameEngine.Utils
{
    public class MD5Utils
    {
        public MD5Utils()
        {
        }

        public static String GetMD5HashFromFile(string fileName)
        {
            FileInfo fileInfo = new FileInfo(fileName);
            return fileInfo.LastWriteTime.ToString();
        }
    }
}
