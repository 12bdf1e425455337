using System.Collections.Generic;
using System.IO;
using UnityEngine;
using LitJson;
using Plugins;

namespace GameEngine
{
    /// <summary>
    /// The launcher's local information: the url lists and which downloaded packs are unzipped. Both
    /// are JSON files: the url list under the resource root, the pack info under the persistent path.
    /// </summary>
    public class DriverInfo
    {
        private static DriverInfo _instance;

        public static DriverInfo instance
        {
            get
            {
                if (_instance == null)
                {
                    Load();
                }
                return _instance;
            }
        }

        /// <summary>The url list in use.</summary>
        public UrlList localUrlList;
        /// <summary>The url list as the file holds it; saveUrlList changes and writes this one.</summary>
        public UrlList localOriUrlList;
        /// <summary>The url list the server sends; null until one is received.</summary>
        public UrlList serverUrlList;
        public LocalPackInfo localPackInfo;

        /// <summary>
        /// Reads the files again. A missing url list leaves the lists null; a missing pack info starts
        /// with no pack loaded.
        /// </summary>
        public static void Load()
        {
            _instance = new DriverInfo();
            string urlPath = FileUtils.resRoot + "/" + DriverCommPaths.UrlListFilePath;
            if (FileUtils.IsFileExists(urlPath))
            {
                _instance.localUrlList = JsonMapper.ToObject<UrlList>(File.ReadAllText(urlPath));
                _instance.localOriUrlList = JsonMapper.ToObject<UrlList>(File.ReadAllText(urlPath));
            }
            string packPath = packInfoPath;
            _instance.localPackInfo = FileUtils.IsFileExists(packPath) ? JsonMapper.ToObject<LocalPackInfo>(File.ReadAllText(packPath)) : new LocalPackInfo();
        }

        private static string packInfoPath
        {
            get { return Application.persistentDataPath + "/" + DriverCommPaths.LocalPackInfoFilePath; }
        }

        public void saveNewLoaclPackageInfo()
        {
            FileUtils.CreateOrWriteTxtFile(packInfoPath, JsonMapper.ToJson(localPackInfo));
        }
    }

    /// <summary>
    /// Urls and switches of the launcher. Lua sets fields by name, so each is a public string field.
    /// </summary>
    public class UrlList
    {
        public string gameUpdateVersion;
        /// <summary>"1" when the client logs in through the SDK.</summary>
        public string sdkMode;
    }

    public class LocalPackInfo
    {
        /// <summary>The ids of the packs unzipped into the pack root.</summary>
        public List<int> loadedPacks = new List<int>();

        public void SetPackLoaded(int packId)
        {
            if (!loadedPacks.Contains(packId))
            {
                loadedPacks.Add(packId);
            }
        }
    }
}
