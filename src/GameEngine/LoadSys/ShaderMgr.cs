/*
 * Keeps a name-to-Shader map built from a shader list object loaded through ResMgr, and resolves
 * shader names against it. InitShaders wraps the caller's callbacks so the map is rebuilt on
 * success and emptied on failure before they run. FindShader looks in the map first, then asks
 * Unity's Shader.Find, then falls back to the default shader's map entry.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameEngine.LoadSys
{
    public class ShaderMgr
    {
        static private string _DefaultShaderName = "X1/Diffuse";

        #region Singleton

        private ShaderMgr() {
        }

        private static readonly ShaderMgr _instance = new ShaderMgr();

        public static ShaderMgr instance
        {
            get { return _instance; }
        }

        #endregion

        private Dictionary<string, Shader> _shaderDict = new Dictionary<string, Shader>();

        public void InitShaders(ResLoaded onLoaded, ResLoadProgress onProgress, ResLoadFailed onLoadFailed)
        {
            ResLoaded tempOnLoaded = delegate(LoadResult result, object param)
            {
                // The map is cleared first so a reload replaces it; null list entries are skipped,
                // and a repeated name keeps the later shader.
                _shaderDict.Clear();
                GameObject shaderList = result.asset as GameObject;
                foreach (Shader shader in shaderList.GetComponent<ShaderList>().list)
                {
                    if (shader == null)
                        continue;
                    _shaderDict[shader.name] = shader;
                }

                if (onLoaded!= null) {
                    onLoaded(result, param);
                }
            };

            ResLoadFailed tempOnLoadFailed = delegate(LoadResult result, object param)
            {
                _shaderDict.Clear();
                if (onLoadFailed != null) {
                    onLoadFailed(result, param);
                }
            };

            ResMgr.instance.GetRes(GameCommPaths.ShaderListFilePath, tempOnLoaded, onProgress, tempOnLoadFailed, false, true, LoadPriority.Normal, null);
        }

        public Shader FindShader(string shaderName)
        {
            Shader shader = null;

            if (!_shaderDict.TryGetValue(shaderName, out shader)) {
                // 这一种情况应该处理，让策划去加入到shaderlist文件中
                Utils.Logger.Warning("在ShaderList中找不到shader：{0}", shaderName);

                // Shaders found through Shader.Find are not added to the map, so each later lookup
                // of that name logs the warning again; if the default is also missing from the
                // map, null is returned.
                shader = Shader.Find(shaderName);
                if (null == shader) {
                    _shaderDict.TryGetValue(_DefaultShaderName, out shader);
                    Utils.Logger.Error("找不到shader：{0}，使用默认的shader【{1}】代替", shaderName, _DefaultShaderName);
                }
            }
            return shader;
        }

        /// <summary>
        /// 弃用接口，被CSharpHelper中的方法取代
        /// </summary>
        /// <param name="go"></param>
        public void RefreshShaders(GameObject go)
        {
        }



    }
}
