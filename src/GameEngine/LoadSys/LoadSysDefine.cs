/*
 * Shared load-system types: request priorities, the two reference kinds LoadResult counts, the
 * callback delegates LoadCallback invokes with each request's param, and onDispose's empty event
 * args.
 */
using System;

namespace GameEngine.LoadSys
{
    /// <summary>
    /// 加载优先级：数值越大越先加载
    /// </summary>
    public enum LoadPriority
    {
        LOW = 0,
        Normal = 1,
        PRIORITY_NORMAL = 2,
        PriorLV2 = 3,
    }

    /// <summary>
    /// 引用类型：使用者的引用 / 被依赖的引用
    /// </summary>
    public enum RefType
    {
        CacheRef,
        DepRef,
    }

    public delegate void ResLoaded(LoadResult result, object param);

    public delegate void ResLoadFailed(LoadResult result, object param);

    public delegate void ResLoadProgress(float progress, object param);

    /// <summary>
    /// 缓存对象释放时的事件参数
    /// </summary>
    public class ICacheableEventArgs : EventArgs
    {
    }
}
