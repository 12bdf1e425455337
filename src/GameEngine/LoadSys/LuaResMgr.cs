/*
 * Supplies Lua script bytes and proto text either from one packed asset bundle or, until that
 * bundle is parsed, straight from files on disk. handleLuaAsset requests the bundle through
 * ResMgr, and its callback parses a count-prefixed list of name and byte entries into luaPathDict
 * and sets both flags. getLuaDataByName and getProtoDataByName switch on _isInited. Packed lookups
 * normalize the name and try a list of directory prefixes. Disk lookups go through LuaFileUtils or
 * LuaConst.SearchLuaPath.
 */
using System.Collections.Generic;
using GameEngine.Utils;
using LuaInterface;
using LuaFramework;
using System.IO;
using UnityEngine;
using System.Text;
using Logger = GameEngine.Utils.Logger;

namespace GameEngine.LoadSys {
    /// <summary>
    /// Lua资源管理器，用于打包luadata 使用，没有用到外部资源加载模块
    /// </summary>
    public class LuaResMgr
    {
        /// <summary>
        /// Prefixes are tried in this order, so for a non-Chinese language its localized config
        /// directory is searched before chnconfig and the plain config directory.
        /// </summary>
        private LuaResMgr() {
            pathList.Add("gamescript/datahelper/");
            pathList.Add("gamescript/tbbattle/");

            if (LanguageDefine.instance.language != LanguageDefine.LanguageType.CHN) {
                pathList.Add("config/" + LanguageDefine.GetLanguageStr(LanguageDefine.instance.language).ToLower() + "config/");
            }
            pathList.Add("config/chnconfig/");
            pathList.Add("config/");
        }

        private static readonly LuaResMgr _instance = new LuaResMgr();

        public static LuaResMgr instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Resets both flags, so lookups fall back to disk and handleLuaAsset will request the
        /// bundle again; luaPathDict keeps its entries.
        /// </summary>
        public void destroy() {
            _isInited = false;
            _isReady = false;
        }

        private bool _isInited = false;
        private bool _isReady = false;
        private Dictionary<string, byte[]> luaPathDict = new Dictionary<string,byte[]>();
        private List<string> pathList = new List<string>();

        public void handleLuaAsset() {
            if (_isInited) {
                return;
            }
            //真机禁用这个
            if (Application.platform == RuntimePlatform.WindowsPlayer) {
                // On a Windows player the bundle is never loaded. It is reported ready while
                // _isInited stays false, so every lookup reads from disk.
                _isReady = true;
                return;
            }

            //先尝试加载合集的
            string packName = "Data/Lua/luaData.assetbundle";
            // For a non-Chinese language the path gains a location prefix: "location_" + language
            // string + "/Data/Lua/luaData.assetbundle".
            if (LanguageDefine.instance.language != LanguageDefine.LanguageType.CHN) {
                packName = "location_" + LanguageDefine.GetLanguageStr(LanguageDefine.instance.language)  + "/" + packName;
            }

            ResMgr.instance.GetAssetRes(packName, initBindataCallBack, initFailedCallBack, LoadPriority.PriorLV2);
        }

        void initFailedCallBack(LoadResult result, object param) {
            Logger.Info("~~~~~~~~~~~~~~~~~~~~~~~~~~~LUA包出错:" );
        }

        void initBindataCallBack(LoadResult result, object param) {
            TextAsset ta = result.asset as TextAsset;
            if (ta != null) {
                MemoryStream ms = new MemoryStream(ta.bytes);
                BinaryReader br = new BinaryReader(ms);
                // The data is an Int32 entry count followed, per entry, by a BinaryReader
                // length-prefixed string key, an Int32 byte length and that many bytes; a repeated
                // key keeps the later bytes.
                int compCount = br.ReadInt32();

                int index = 0;
                for (index = 0; index < compCount; index++) {
                    string file = br.ReadString();
                    int length = br.ReadInt32();
                    byte[] luaData = br.ReadBytes(length);

                    luaPathDict[file] = luaData;
                }
                br.Close();
                ms.Close();
                _isInited = true;
                _isReady = true;
               
            }
            else {
                Logger.Info("~~~~~~~~~~~~~~~~~~~~~~~~~~~LUA包出错:");
            }
            // The cache reference taken by GetAssetRes is released on success and on failure
            // alike.
            ResMgr.instance.DecRes(result.filePath);
        }

        [NoToLua]
        public byte[] getLuaDataByName(string name) {
            byte[] data = null;
            if (_isInited) {
                // Names are normalized to the packed key form. For example, "GameScript.Main.lua"
                // becomes "gamescript.main" and then "gamescript/main.lua"; a name without ".lua"
                // still gets it appended after its dots become slashes.
                name = name.ToLower();
                if (name.EndsWith(".lua")) {
                    int point = name.LastIndexOf('.');
                    name = name.Substring(0, point);//去掉扩展名称
                }
                name = name.Replace('.', '/') + ".lua";

                if (luaPathDict.ContainsKey(name)) {
                    data = luaPathDict[name];
                }
                else {
                    bool isFound = false;
                    //如果传进来的路径是这样"datahelper.lua"的话，没有目录的，所以需要加目录在试一下找
                    for (int i = 0; i < pathList.Count; i++) {
                        // The first prefix that gives a known key wins, so "herodata" is tried as
                        // "gamescript/datahelper/herodata.lua" before the tbbattle and config
                        // directories.
                        string path = pathList[i];
                        string tryName = path + name;
                        if (luaPathDict.ContainsKey(tryName)) {
                            data = luaPathDict[tryName];
                            isFound = true;
                            break;
                        }
                    }
                    if (!isFound) {
                        Logger.Info("~~~~~~~~~~~~~~~~LUA包出错:" + name);
                    }
                }

            }
            else {
                // The disk path uses the name as passed in, without the normalization above; a
                // missing file leaves the result null.
                string filepath = LuaInterface.LuaFileUtils.Instance.FindFile(name);
                if (File.Exists(filepath)) {
                    data = File.ReadAllBytes(filepath);
                }
            }
            return data;
        }

        public string getProtoDataByName(string name) {
            byte[] data = null;
            if (_isInited) {
               
                // Proto keys are "proto/" plus the name exactly as given, with no lower-casing.
                name = "proto/" + name;
                if (luaPathDict.ContainsKey(name)) {
                    data = luaPathDict[name];
                }
                else {
                    Logger.Info("~~~~~~~~~~~~~~~~LUA proto包出错:" + name);
                }
            }
            else {
                string filepath = LuaConst.SearchLuaPath + "proto/" + name;
                if (File.Exists(filepath)) {
                    data = File.ReadAllBytes(filepath);
                }
            }
            // Bytes are decoded with the runtime's Encoding.Default; a missing entry or file
            // returns null rather than an empty string.
            return data == null ? null : Encoding.Default.GetString(data);
        }


        /// <summary>
        /// Returns _isReady, which is also true on a Windows player where no bundle was parsed.
        /// </summary>
        public bool getInitState() {
            return _isReady;
        }
    }
}
