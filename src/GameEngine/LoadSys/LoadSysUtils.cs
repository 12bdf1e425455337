/*
 * Logs load-system messages tagged with the part that sent them, and picks the lesser of two load
 * priorities.
 */
using System;

namespace GameEngine.LoadSys
{
    using Logger = GameEngine.Utils.Logger;

    public static class LoadSysUtils
    {
        public enum LoadSysSrc
        {
            Loader,
            LoadResult,
            ResMgr,
            LoaderMgr,
        }

        // Debug lines carry the source as their filter (Logger.DebugFilterStr).
        public static void DebugLog(string fmt, LoadSysSrc src, params object[] args) {
            Logger.Debug(src.ToString(), fmt, args);
        }

        public static void DebugLogWarning(string fmt, LoadSysSrc src, params object[] args) {
            // The tag is put in front of the format itself, so ResMgr with "miss {0}" becomes the
            // format "[ResMgr] miss {0}" before args fill it.
            Logger.Warning("[" + src + "] " + fmt, args);
        }

        public static void DebugLogError(string fmt, LoadSysSrc src, params object[] args) {
            Logger.Error("[" + src + "] " + fmt, args);
        }

        // 两个优先级中较低的一个
        public static LoadPriority ToLowerPriority(LoadPriority a, LoadPriority b) {
            // Compares the enums' underlying values; on a tie a is returned.
            return a <= b ? a : b;
        }
    }
}
