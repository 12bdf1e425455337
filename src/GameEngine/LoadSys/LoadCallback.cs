namespace GameEngine.LoadSys
{
    /// <summary>
    /// 一次资源请求的回调
    /// </summary>
    public class LoadCallback
    {
        public string filePath;
        public ResLoaded loaded;
        public ResLoadFailed loadFailed;
        public ResLoadProgress loadProgress;
        public object param;
        public bool isParamSensitive;
        public bool need_cache_res;

        /// <summary>
        /// Every delivered load of a request that asked for the cache holds one cache reference,
        /// which its owner gives back with ResMgr.DecRes.
        /// </summary>
        public void CallLoaded(LoadResult result)
        {
            if (loaded != null) {
                if (need_cache_res) {
                    result.AddRef(RefType.CacheRef);
                }
                loaded(result, param);
            }
        }

        public void CallLoadFailed(LoadResult result)
        {
            if (loadFailed != null) {
                loadFailed(result, param);
            }
        }

        public void CallLoadProgress(float progress)
        {
            if (loadProgress != null) {
                loadProgress(progress, param);
            }
        }

        public void Dispose()
        {
            loaded = null;
            loadFailed = null;
            loadProgress = null;
            param = null;
        }

        /// <summary>
        /// The same request: the same delegates, and the same param when both sides are param
        /// sensitive.
        /// </summary>
        public override bool Equals(object obj)
        {
            LoadCallback other = obj as LoadCallback;
            if (other == null) {
                return false;
            }
            if (loaded != other.loaded || loadFailed != other.loadFailed || loadProgress != other.loadProgress) {
                return false;
            }
            return !(isParamSensitive && other.isParamSensitive) || object.Equals(param, other.param);
        }

        public override int GetHashCode()
        {
            return loaded == null ? 0 : loaded.GetHashCode();
        }
    }
}
