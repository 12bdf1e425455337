/*
 * Static tuning values for the loaders and the key sets CachePool consults. Each dictionary serves
 * as a set, and CachePool only checks its keys.
 */
using System.Collections.Generic;

namespace GameEngine.LoadSys
{
    public static class LoadSysConf
    {
        // 加载失败后的重试次数
        public static int LoadRetryCount = 2;

        // Loader数量
        public static int LoaderCount = 3;
    }

    public static class PoolSysConf
    {
        // gc中也可以加载的资源
        public static Dictionary<string, bool> gcLoadKeyDict = new Dictionary<string, bool>();

        // 常驻缓存的资源，没有引用也不释放
        public static Dictionary<string, bool> residentCacheKeyDict = new Dictionary<string, bool>();
    }
}
