// Part of the ToLua runtime stand-in (stubs/LuaInterface): finding and reading Lua scripts through the search paths.
using System;
using System.Collections.Generic;
using System.IO;

namespace LuaInterface
{
    /// <summary>
    /// Finds scripts for require, DoFile and the project. The last instance constructed is Instance, so a project
    /// loader (class LuaLoader : LuaFileUtils) installs itself by being constructed and overrides ReadFile to read
    /// scripts from elsewhere (for example a packed bundle).
    /// </summary>
    public class LuaFileUtils
    {
        static LuaFileUtils instance;
        static readonly List<string> searchPaths = new List<string>();

        public static LuaFileUtils Instance
        {
            get { return instance ?? new LuaFileUtils(); }
            protected set { instance = value; }
        }

        public LuaFileUtils()
        {
            instance = this;
        }

        public void AddSearchPath(string path)
        {
            path = Path.GetFullPath(path);
            if (!searchPaths.Contains(path)) searchPaths.Add(path);
        }

        internal static void ClearSearchPaths()
        {
            searchPaths.Clear();
        }

        /// <summary>The file of a script named "a.b", "a/b" or "a/b.lua" (or a path), looked up in each search
        /// path in the order added, then from the working directory; null when there is none.</summary>
        public virtual string FindFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) return null;
            string name = fileName.EndsWith(".lua") ? fileName.Substring(0, fileName.Length - 4) : fileName;
            name = name.Replace('.', '/') + ".lua";
            foreach (string dir in searchPaths)
            {
                foreach (string candidate in new[] { fileName, name })
                {
                    string full = Path.Combine(dir, candidate);
                    if (File.Exists(full)) return full;
                }
            }
            if (File.Exists(fileName)) return fileName;
            return File.Exists(name) ? name : null;
        }

        /// <summary>The bytes of a script named as FindFile takes it, or null when there is none.</summary>
        public virtual byte[] ReadFile(string fileName)
        {
            string path = FindFile(fileName);
            return path == null ? null : File.ReadAllBytes(path);
        }
    }
}
