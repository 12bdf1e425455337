/*
 * One loaded bundle, and lazily its main asset, with two counts: users' references and dependents'
 * references. CachePool frees it only when both are zero. Its Dispose fires onDispose once and
 * unloads the bundle while keeping objects already loaded from it.
 */
using System;
using UnityEngine;

namespace GameEngine.LoadSys
{
    /// <summary>
    /// 加载结果：AB包或其主体asset，缓存在CachePool中并带引用计数
    /// </summary>
    public class LoadResult
    {
        public enum Status
        {
            Loaded,
            LoadFailed,
        }

        public string filePath;
        public Status status;
        public bool is_load_dep;
        public AssetBundle assetBundle;

        // 使用者的引用数 / 依赖本资源的资源数
        public int cacheRefCount;
        public int depRefCount;

        // 被释放时通知，sender 为本结果
        public event EventHandler<ICacheableEventArgs> onDispose;

        private UnityEngine.Object _asset;

        /// <summary>
        /// When only the bundle is held, the bundle's main asset (named after the file).
        /// </summary>
        public UnityEngine.Object asset
        {
            get
            {
                if (_asset == null && assetBundle != null) {
                    // Read once and kept. If the asset was set directly, the bundle is never
                    // consulted, and with neither set the result is null.
                    _asset = assetBundle.mainAsset;
                }
                return _asset;
            }
            set { _asset = value; }
        }

        public void AddRef(RefType refType, int count = 1)
        {
            // Any RefType other than CacheRef counts toward depRefCount.
            if (refType == RefType.CacheRef) {
                cacheRefCount += count;
            }
            else {
                depRefCount += count;
            }
        }

        public void SubRef(RefType refType, int count = 1)
        {
            if (refType == RefType.CacheRef) {
                // Example: a count of 3 minus 5 gives 0, not -2, so extra releases cannot go
                // negative.
                cacheRefCount = Math.Max(0, cacheRefCount - count);
            }
            else {
                depRefCount = Math.Max(0, depRefCount - count);
            }
        }

        /// <summary>
        /// 从缓存池移除时调用：通知并卸载AB包（已加载的asset由Resources.UnloadUnusedAssets回收）
        /// </summary>
        internal void Dispose()
        {
            if (onDispose != null) {
                onDispose(this, new ICacheableEventArgs());
                // Cleared after firing, so a second Dispose notifies no one.
                onDispose = null;
            }
            if (assetBundle != null) {
                // Passing false frees the bundle's data but leaves objects already loaded from it
                // alive.
                assetBundle.Unload(false);
                assetBundle = null;
            }
        }
    }
}
