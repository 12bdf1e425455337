using System;
using System.IO;
using System.Reflection;
using GameEngine.LoadSys;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Each test starts on a fresh stand-in scene with its own data and persistent folders.
    /// </summary>
    public abstract class TestHost : IDisposable
    {
        protected readonly string dir;

        protected TestHost()
        {
            Engine.Reset();
            // The managers are process-wide singletons: each test starts them afresh, as a new player run
            // does (their constructors run again on the same instances).
            foreach (object mgr in new object[] { ResMgr.instance, LoadTaskMgr.instance, LoaderMgr.instance, CachePool.instance, ShaderMgr.instance, LuaResMgr.instance, GameEngine.CharaNS.CharaMgr.Instance, GameEngine.CharaNS.CharaModelPool.Instance, GameEngine.EffectNS.EffectObjPool.Instance })
                mgr.GetType().GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(mgr, null);
            PoolSysConf.gcLoadKeyDict.Clear();
            PoolSysConf.residentCacheKeyDict.Clear();
            dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Application.dataPath = Path.Combine(dir, "data");
            Application.persistentDataPath = Path.Combine(dir, "persistent");
            Application.temporaryCachePath = Path.Combine(dir, "cache");
            Application.platform = RuntimePlatform.LinuxPlayer;
            Application.isEditor = false;
            Directory.CreateDirectory(Application.dataPath);
        }

        /// <summary>Writes a file under the data folder.</summary>
        protected internal static string DataFile(string relative, string text)
        {
            string path = Path.Combine(Application.dataPath, relative);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        protected static void Frames(int n) { Engine.Run(n); }

        protected static LuaScriptMgr Lua { get { return LuaScriptMgr.Instance; } }

        /// <summary>Starts GameMain as the editor player does (loose Lua files) on a Main.lua holding the script.</summary>
        protected void StartGame(string mainLua = "")
        {
            DataFile("Lua/Main.lua", mainLua);
            Application.isEditor = true;
            new GameObject("GameMain", typeof(GameMain));
            Frames(1);
            Assert.True(LuaScriptMgr.IsValue());
        }

        protected static object Eval(string expr) { return Lua.DoString("return " + expr)[0]; }

        public virtual void Dispose()
        {
            LuaScriptMgr.SafeDestroy();
            LuaResMgr.instance.destroy();
            Engine.Reset();
        }
    }
}
