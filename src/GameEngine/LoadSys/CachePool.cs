/*
 * Holds each LoadResult under its file path in one dictionary. Callers Add a result once, then
 * raise and lower its two counts by path through AddRef and SubRef. DisposeAllUnusedCaches runs as
 * a coroutine: it frees entries whose two counts are both zero and which are not resident, unless
 * forced, and rescans a frame later because onDispose handlers may lower other entries' counts.
 * DisposeAllCache frees everything regardless of counts.
 */
using System.Collections;
using System.Collections.Generic;

namespace GameEngine.LoadSys
{
    public class CacheItem
    {
        public LoadResult cache;
    }

    /// <summary>
    /// 资源缓存池：以小写路径为键，按引用计数释放
    /// </summary>
    public class CachePool
    {
        private CachePool() {
        }

        private static readonly CachePool _instance = new CachePool();

        public static CachePool instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Keys are the results' filePath strings. The unused scan casts each key to string, so a
        /// key of another type would throw there.
        /// </summary>
        public Dictionary<object, CacheItem> _pool = new Dictionary<object, CacheItem>();

        // 释放的缓存数，由ResMgr读取并清零
        public int cache_dispose_cnt = 0;

        public bool HasCache(string filePath) {
            return _pool.ContainsKey(filePath);
        }

        public T Get<T>(string filePath) where T : class {
            CacheItem item;
            // A missing path, or a stored result that is not a T, both give null.
            return _pool.TryGetValue(filePath, out item) ? item.cache as T : null;
        }

        public void Add(LoadResult result) {
            // A second result with the same path is ignored, and the first one stays pooled.
            if (!_pool.ContainsKey(result.filePath)) {
                CacheItem item = new CacheItem();
                item.cache = result;
                _pool.Add(result.filePath, item);
            }
        }

        public void AddRef(string filePath, RefType refType, int count) {
            CacheItem item;
            // An unknown path is silently skipped. LoadResult clamps decrements at zero.
            if (_pool.TryGetValue(filePath, out item)) {
                item.cache.AddRef(refType, count);
            }
        }

        public void SubRef(string filePath, RefType refType, int count) {
            CacheItem item;
            if (_pool.TryGetValue(filePath, out item)) {
                item.cache.SubRef(refType, count);
            }
        }

        /// <summary>
        /// Reads only the configured key set, not the pool.
        /// </summary>
        public bool IsGCLoad(string filePath) {
            return PoolSysConf.gcLoadKeyDict.ContainsKey(filePath);
        }

        /// <summary>
        /// 释放所有没有引用的缓存（常驻的除非force）。释放会减少其依赖项的计数，
        /// 所以下一帧再查一遍，直到没有可释放的为止
        /// </summary>
        public IEnumerator DisposeAllUnusedCaches(bool force) {
            while (true) {
                // Keys are collected first because removing from a Dictionary while enumerating it
                // throws.
                List<object> unused = new List<object>();
                foreach (KeyValuePair<object, CacheItem> kvPair in _pool) {
                    LoadResult result = kvPair.Value.cache;
                    // Example: cacheRefCount 0 and depRefCount 1 keeps the entry. Once its
                    // dependent is freed and depRefCount falls to 0, a later pass frees it.
                    if (result.cacheRefCount <= 0 && result.depRefCount <= 0 &&
                        (force || !PoolSysConf.residentCacheKeyDict.ContainsKey((string)kvPair.Key))) {
                        unused.Add(kvPair.Key);
                    }
                }
                if (unused.Count <= 0) {
                    yield break;
                }
                foreach (object key in unused) {
                    DisposeCache(key);
                }
                // Waits one frame before the next scan.
                yield return null;
            }
        }

        public void DisposeAllCache() {
            // Iterates a copy because DisposeCache removes keys.
            foreach (object key in new List<object>(_pool.Keys)) {
                DisposeCache(key);
            }
        }

        private void DisposeCache(object key) {
            CacheItem item;
            if (!_pool.TryGetValue(key, out item)) {
                return;
            }
            // Removed before Dispose runs, so an onDispose handler that checks HasCache for this
            // path sees false.
            _pool.Remove(key);
            cache_dispose_cnt++;
            item.cache.Dispose();
        }
    }
}
