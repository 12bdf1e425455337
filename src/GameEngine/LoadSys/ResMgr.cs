/*
 * Front door for loading asset bundles: callers ask by path with callbacks, cached results are
 * answered at once, and misses become tasks in LoadTaskMgr. Each request lowercases its path,
 * resolves a language-specific variant through LanguageDefine, then checks CachePool before
 * calling LoadTaskMgr.GenLoadTask. Update drives LoadTaskMgr each frame, but only once Init has
 * handed over the manifest. UnloadUnusedReses starts a coroutine that disposes caches. While it
 * runs, is_gc_time parks most new requests in _gc_cache_loadinfo_list, and the first Update after
 * it ends replays them in order.
 */
using GameEngine.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Logger = GameEngine.Utils.Logger;

namespace GameEngine.LoadSys
{
    public class ResMgr
    {
        /// <summary>
        /// Snapshot of one cache entry's key and reference counts, used only for sorting in
        /// GetResCacheArray.
        /// </summary>
        private class CacheRefInfo {
            public string name;
            public int cache_num;
            public int dep_num;
        }

        #region Singleton

        private ResMgr() {
        }

        private static readonly ResMgr _instance = new ResMgr();

        public static ResMgr instance
        {
            get { return _instance; }
        }

        #endregion

        /// <summary>
        /// Minimum number of seconds between two non-forced Lua garbage collections.
        /// </summary>
        private const float gc_delta_time = 1f;
        private float _last_gc_time = 0f;


        /// <summary>
        /// Stores the lowercased path in one of two PoolSysConf sets: the gc-load set when gc_load
        /// is true, otherwise the resident set.
        /// </summary>
        public void SetResResidentCache(string filePath, bool gc_load) {
            filePath = filePath.ToLower();
            if (gc_load) {
                PoolSysConf.gcLoadKeyDict[filePath] = true;
            }
            else {
                PoolSysConf.residentCacheKeyDict[filePath] = true;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="manifest"></param>
        public void Init(AssetBundleManifest manifest, TextAsset load_dep)
        {
            // Until this sets _isInited, requests still reach GetResImpl, but Update skips
            // LoadTaskMgr.
            LoadTaskMgr.instance.InitAssetBundleManifest(manifest, load_dep);
            _isInited = true;
        }

        /// <summary>
        /// 获取一个必须被管理的AB包资源
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="onLoaded"></param>
        /// <param name="onLoadFailed"></param>
        /// <param name="priority"></param>
        /// <param name="param"></param>
        public void GetAssetRes(string filePath, ResLoaded onLoaded, ResLoadFailed onLoadFailed, LoadPriority priority = LoadPriority.Normal, object param = null)
        {
            // Requests both loading of the main asset and caching of the result.
            GetRes(filePath, onLoaded, onLoadFailed, true, true, priority, param);
        }

        /// <summary>
        /// 获取一个AB包资源
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="onLoaded"></param>
        /// <param name="onLoadFailed"></param>
        /// <param name="autoload_asset">主动加载主体asset。false需要自己加载asset </param> 
        /// <param name="need_cache">是否要求cache。如果是audio，近cache 不要求cache池子保留，需要自己保留 </param> 
        /// <param name="priority"></param>
        /// <param name="param"></param>
        public void GetRes(string filePath, ResLoaded onLoaded, ResLoadFailed onLoadFailed, bool autoload_asset = true, bool need_cache = true, LoadPriority priority = LoadPriority.Normal, object param = null)
        {
            // Every lookup key is lower-case, so callers may pass any case to GetRes and DecRes. The
            // cache getters do not lower-case, so they need the exact stored key.
            filePath = filePath.ToLower();

            // Both GetRes overloads mark the callback param-sensitive; CancelGettingRes builds its
            // own LoadCallback with the caller's flag and matches it through LoadCallback.Equals.
            LoadCallback callback = new LoadCallback();
            callback.loaded = onLoaded;
            callback.loadFailed = onLoadFailed;
            callback.param = param;
            callback.isParamSensitive = true;
            callback.need_cache_res = need_cache;

            GetResImpl(filePath, callback, priority, autoload_asset);
        }
        /// <summary>
        /// 获取一个AB包资源
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="onLoaded"></param>
        /// <param name="onLoadFailed"></param>
        /// <param name="autoload_asset">主动加载主体asset。false需要自己加载asset </param> 
        /// <param name="need_cache">是否要求cache。如果是audio，近cache 不要求cache池子保留，需要自己保留 </param> 
        /// <param name="priority"></param>
        /// <param name="param"></param>
        public void GetRes(string filePath, ResLoaded onLoaded, ResLoadProgress onProgress, ResLoadFailed onLoadFailed, bool autoload_asset = true, bool need_cache = true, LoadPriority priority = LoadPriority.Normal, object param = null)
        {
            // Lowercased like the other overload, so keys match whichever overload made the
            // request.
            filePath = filePath.ToLower();

            LoadCallback callback = new LoadCallback();
            callback.loaded = onLoaded;
            callback.loadFailed = onLoadFailed;
            callback.loadProgress = onProgress;
            callback.param = param;
            callback.isParamSensitive = true;
            callback.need_cache_res = need_cache;

            GetResImpl(filePath, callback, priority, autoload_asset);
        }

        /// <summary>
        /// 释放一个AB包资源的引用
        /// </summary>
        /// <param name="filePath"></param>
        public void DecRes(string filePath)
        {
            filePath = filePath.ToLower();
            // Drops one cache reference for the lowercased path; unlike GetResImpl, no language
            // path is resolved here.
            CachePool.instance.SubRef(filePath, RefType.CacheRef, 1);
        }

        /// <summary>
        /// 获取资源的实际实现
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="callback"></param>
        /// <param name="priority"></param>
        /// <param name="autoload_asset">主动加载主体asset。false需要自己加载asset</param>
        private void GetResImpl(string filePath, LoadCallback callback, LoadPriority priority, bool autoload_asset) {

            // During a GC pass, a request whose path CachePool does not flag as gc-load is stored
            // rather than started, and its callbacks fire only after UpdateLoadTasks replays it.
            if (is_gc_time && !CachePool.instance.IsGCLoad(filePath)) {
                GC_Cache_LoadInfo temp = new GC_Cache_LoadInfo();
                temp.filePath = filePath;
                temp.callback = callback;
                temp.priority = priority;
                temp.autoload_asset = autoload_asset;

                _gc_cache_loadinfo_list.Add(temp);
                return;
            }

            //如果有语言标记，则增加语言路径尝试读取，基础包中跳过查找
            string langPath = LanguageDefine.instance.getLanguageResPath(filePath);
            // A null language path means there is no localized variant, so the plain path is used
            // for both the cache lookup and the load.
            if (langPath == null) {
                langPath = filePath;
            }

            // A cached result calls the loaded callback synchronously, before GetRes returns, so
            // callers cannot count on it coming later.
            LoadResult loadResult = CachePool.instance.Get<LoadResult>(langPath);
            if (loadResult != null) {
                //缓存中存在该资源
                if (callback != null) {
                    callback.CallLoaded(loadResult);
                }
                return;
            }

            LoadResImpl(langPath, callback, priority, autoload_asset);
        }

        private void LoadResImpl(string filePath, LoadCallback callback, LoadPriority priority, bool autoload_asset)
        {
            // An empty path is logged and dropped, and neither callback is called.
            if (string.IsNullOrEmpty(filePath))
            {
                Logger.Error("要加载的资源路径为空");
                return;
            }
            LoadSysUtils.DebugLog("开始产生加载任务：{0}", LoadSysUtils.LoadSysSrc.ResMgr, filePath);
            LoadTaskMgr.instance.GenLoadTask(filePath, callback, priority, autoload_asset);
        }

        /// <summary>
        /// 取消获取资源
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="onLoaded"></param>
        /// <param name="onLoadFailed"></param>
        public void CancelGettingRes(string filePath, ResLoaded onLoaded, ResLoadFailed onLoadFailed, object param = null, bool isParamSensitive = true)
        {
            LoadCallback callback = new LoadCallback();
            callback.loaded = onLoaded;
            callback.loadFailed = onLoadFailed;
            callback.param = param;
            callback.isParamSensitive = isParamSensitive;

            CancelGettingResImpl(filePath, callback);
        }

        public void CancelGettingRes(string filePath, ResLoaded onLoaded, ResLoadProgress onProgress, ResLoadFailed onLoadFailed, object param = null, bool isParamSensitive = true)
        {
            LoadCallback callback = new LoadCallback();
            callback.loaded = onLoaded;
            callback.loadFailed = onLoadFailed;
            callback.loadProgress = onProgress;
            callback.param = param;
            callback.isParamSensitive = isParamSensitive;

            CancelGettingResImpl(filePath, callback);
        }

        private void CancelGettingResImpl(string filePath, LoadCallback callback) {
            filePath = filePath.ToLower();

            // During a GC pass only parked requests are searched, and the first entry with the
            // same lowercased path and an equal callback is removed. Parked paths are stored
            // before language resolution, so they compare directly with filePath.
            if (is_gc_time && !CachePool.instance.IsGCLoad(filePath)) {
                for (int i = 0, max = _gc_cache_loadinfo_list.Count; i < max; ++i) {
                    GC_Cache_LoadInfo temp = _gc_cache_loadinfo_list[i];
                    if (temp.filePath == filePath && callback.Equals(temp.callback)) {
                        _gc_cache_loadinfo_list.RemoveAt(i);
                        return;
                    }
                }
            }
            else {
                //如果有语言标记，则增加语言路径尝试读取，基础包中跳过查找
                string langPath = LanguageDefine.instance.getLanguageResPath(filePath);
                if (langPath == null) {
                    langPath = filePath;
                }

                // Outside a GC pass, or for gc-load paths, the task is looked up by the resolved
                // language path, the same key GetResImpl passed to LoadTaskMgr.
                LoadTaskMgr.instance.CancelTask(langPath, callback);
            }
        }

        public void Update() {
            UpdateLoadTasks();
        }

        /// <summary>
        /// 刷新加载任务
        /// </summary>
        private void UpdateLoadTasks()
        {
            // Before Init, neither parked requests nor load tasks are processed.
            if (!_isInited)
            {
                return;
            }

            // While a pass runs, LoadTaskMgr is driven with true and parked requests stay where
            // they are.
            if (is_gc_time) {
                LoadTaskMgr.instance.OnHandleLoadTasks(true);
                return;
            }

            // The count is read once, and each parked request goes through GetResImpl again;
            // is_gc_time is false at this point, so the request reaches the cache or LoadTaskMgr
            // instead of being parked again.
            for (int i = 0, max = _gc_cache_loadinfo_list.Count; i < max; ++i) {
                GC_Cache_LoadInfo temp = _gc_cache_loadinfo_list[i];
                GetResImpl(temp.filePath, temp.callback, temp.priority, temp.autoload_asset);
            }
            _gc_cache_loadinfo_list.Clear();
            LoadTaskMgr.instance.OnHandleLoadTasks(false);

        }


        public void UnloadUnusedReses(bool force_clear = false) {
            // A second call while a pass is running is rejected with an error log.
            if (is_gc_time) {
                Logger.Error("UnloadUnusedReses 已经在gc中");
                return;
            }
            Logger.Warning("UnloadUnusedReses");
            // The flag is set before the coroutine starts, so requests are parked from this moment
            // until the pass ends.
            is_gc_time = true;

            bool need_gc = false;
            if (force_clear) {
                need_gc = true;
                _last_gc_time = Time.time;
            }
            else {
                // Lua GC is skipped when the last one was under a second ago. For example, with a
                // last GC at 10.0, a call at 10.6 skips it, while a call at 11.2 runs it and
                // records 11.2. Forced calls always run it.
                if (Time.time - _last_gc_time > gc_delta_time) {
                    need_gc = true;
                    _last_gc_time = Time.time;
                }
            }

            CoroutineMgr.instance.StartCorountine(OnUnloadUnusedReses(force_clear, need_gc));
        }

        private IEnumerator OnUnloadUnusedReses(bool force_clear, bool need_gc) {
            // Waits for CachePool to dispose unused caches; a forced pass then drops the whole
            // cache.
            yield return CachePool.instance.DisposeAllUnusedCaches(force_clear);
            if (force_clear) {
                CachePool.instance.DisposeAllCache();
            }
            if (need_gc) {
                LuaScriptMgr.Instance.LuaGC(false);
            }

            // The flag is cleared before Resources.UnloadUnusedAssets, so parked requests can
            // replay on the next Update while that unload is still running.
            is_gc_time = false;
            // Unity's unused-asset sweep runs only when forced or once CachePool.cache_dispose_cnt
            // reaches 30, and that counter is reset before the sweep.
            if (force_clear || CachePool.instance.cache_dispose_cnt >= 30) {
                Logger.Warning("UnloadUnusedReses cache_dispose_cnt:{0}", CachePool.instance.cache_dispose_cnt);
                CachePool.instance.cache_dispose_cnt = 0;
                yield return Resources.UnloadUnusedAssets();
            }
            // Lua listeners get UNLOAD_RES after every disposal step, including the sweep when it
            // runs.
            EventDispatcher.TriggerLuaEvent("UNLOAD_RES", false);
            yield return true;
        }


        private void TraceAllLoadTasks()
        {
        }

        /// <summary>
        /// Lists the keys in CachePool._pool, sorted by sort_type: 1 name ascending, 2 name
        /// descending, -3 cache refs descending, 4 cache refs ascending, 5 dependency refs
        /// descending, 6 dependency refs ascending. Any other value, 3 included, keeps the
        /// dictionary's enumeration order.
        /// </summary>
        public string[] GetResCacheArray(int sort_type) {
            List<string> strList = new List<string>();
            List<CacheRefInfo> temp_list = new List<CacheRefInfo>();

            foreach (KeyValuePair<object, CacheItem> kvPair in CachePool.instance._pool) {
                var tempInfo = new CacheRefInfo();
                // A key that is not a string gives a null name here.
                tempInfo.name = kvPair.Key as string;
                tempInfo.cache_num = kvPair.Value.cache.cacheRefCount;
                tempInfo.dep_num = kvPair.Value.cache.depRefCount;

                temp_list.Add(tempInfo);
            }

            if (sort_type == 1) {
                // List.Sort is not stable, so entries with equal keys may come out in any order.
                temp_list.Sort((CacheRefInfo a, CacheRefInfo b) => {
                    return a.name.CompareTo(b.name);
                });
            }
            else if (sort_type == 2) {
                temp_list.Sort((CacheRefInfo a, CacheRefInfo b) => {
                    return b.name.CompareTo(a.name);
                });
            }
            else if (sort_type == -3) {
                temp_list.Sort((CacheRefInfo a, CacheRefInfo b) => {
                    return b.cache_num.CompareTo(a.cache_num);
                });
            }
            else if (sort_type == 4) {
                temp_list.Sort((CacheRefInfo a, CacheRefInfo b) => {
                    return a.cache_num.CompareTo(b.cache_num);
                });
            }
            else if (sort_type == 5) {
                temp_list.Sort((CacheRefInfo a, CacheRefInfo b) => {
                    return b.dep_num.CompareTo(a.dep_num);
                });

            }
            else if (sort_type == 6) {
                temp_list.Sort((CacheRefInfo a, CacheRefInfo b) => {
                    return a.dep_num.CompareTo(b.dep_num);
                });
            }

            foreach (CacheRefInfo cur in temp_list) {
                strList.Add(cur.name);
            }

            return strList.ToArray();
        }
        /// <summary>
        /// Returns -1 when the key is absent, so a missing entry can be told apart from one with
        /// zero references.
        /// </summary>
        public int GetCacheRefNum(string cacheKey) {
            if (CachePool.instance._pool.ContainsKey(cacheKey)) {
                return CachePool.instance._pool[cacheKey].cache.cacheRefCount;
            }
            return -1;
        }
        /// <summary>
        /// Same as GetCacheRefNum, but for dependency references.
        /// </summary>
        public int GetDepRefNum(string cacheKey) {
            if (CachePool.instance._pool.ContainsKey(cacheKey)) {
                return CachePool.instance._pool[cacheKey].cache.depRefCount;
            }
            return -1;
        }

        /// <summary>
        /// One parked request. filePath is lowercased but not yet language-resolved, so a replay
        /// repeats the language and cache lookups.
        /// </summary>
        private struct GC_Cache_LoadInfo {
            public string filePath;
            public LoadCallback callback;
            public LoadPriority priority;
            public bool autoload_asset;
        }
        /// <summary>
        /// Filled only while is_gc_time is true, and emptied by the first Update after it clears.
        /// </summary>
        private List<GC_Cache_LoadInfo> _gc_cache_loadinfo_list = new List<GC_Cache_LoadInfo>();
        /// <summary>
        /// True from UnloadUnusedReses until the disposal coroutine clears it.
        /// </summary>
        private bool is_gc_time = false;
        private bool _isInited = false;
    }
}
