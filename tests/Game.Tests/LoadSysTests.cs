/*
 * Drives the ResMgr load system the way the game does: StartGame writes a manifest whose lines
 * name a bundle and its dependency, creates GameMain and steps a frame, after which requests go
 * through ResMgr.instance while frames advance. Every logger message is collected in the
 * constructor, and the tests read the order of "DoLoad" lines, failure lines and the UNLOAD_RES
 * event from that list. The tests cover dependency order, shared tasks, priority, retries,
 * cancellation, reference counts, the unused sweep with resident paths, and shader lookup. Dispose
 * unregisters the listener so that later tests do not write into this instance's list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GameEngine;
using GameEngine.LoadSys;
using UnityEngine;
using Xunit;
using Logger = GameEngine.Utils.Logger;

namespace Game.Tests
{
    /// <summary>
    /// The load system as the game runs it: GameMain hands ResMgr the manifest and ticks it; requests go
    /// through ResMgr; bundles are files the tests write.
    /// </summary>
    public class LoadSysTests : TestHost
    {
        readonly List<string> log = new List<string>();
        /// <summary>
        /// The delegate is kept so that the same instance can be unregistered in Dispose.
        /// </summary>
        readonly Logger.LogMsgCallBack listen;

        public LoadSysTests()
        {
            listen = (msg, level) => log.Add(msg);
            Logger.RegisterLogMsgCallBack(listen);
        }

        public override void Dispose()
        {
            Logger.UnRegisterLogMsgCallBack(listen);
            base.Dispose();
        }

        void StartGame(string manifest)
        {
            // Manifest lines have the form "bundle: dependency"; an empty string gives a manifest
            // with no dependencies.
            DataFile("manifest.assetbundle", "manifest\n" + manifest);
            new GameObject("GameMain", typeof(GameMain));
            Frames(1);
        }

        /// <summary>
        /// This cap is higher than in the effect tests, and the retry test raises it further to
        /// 120.
        /// </summary>
        static void RunUntil(Func<bool> done, int max = 60)
        {
            for (int i = 0; i < max && !done(); i++) Frames(1);
            Assert.True(done(), "not done after " + max + " frames");
        }

        [Fact]
        public void GetRes_LoadsDependenciesFirst_ReportsProgress_JoinsTheRunningTask_AnswersACacheHitAtOnce()
        {
            StartGame("role/hero.assetbundle: tex/hero.assetbundle");
            DataFile("role/hero.assetbundle", "prefab\n. : MeshRenderer\nbody/mount_head\n");
            DataFile("tex/hero.assetbundle", "texture 4 2");
            var got = new List<LoadResult>();
            var progress = new List<float>();
            int depRefsAtLoad = -1;
            // The dependency's count is read inside the callback, so it records the value at the
            // moment of delivery.
            ResLoaded loaded = (r, p) => { got.Add(r); depRefsAtLoad = ResMgr.instance.GetDepRefNum("tex/hero.assetbundle"); };

            // The first request uses a mixed-case path and has a progress callback. The second,
            // made a frame later in lowercase, joins the same running task, so both callbacks get
            // the same LoadResult and the cache count reaches 2, one per request.
            ResMgr.instance.GetRes("Role/Hero.assetbundle", loaded, (f, p) => progress.Add(f), null, true, true, LoadPriority.Normal, 1);
            Frames(1);
            ResMgr.instance.GetRes("role/hero.assetbundle", loaded, null, true, true, LoadPriority.Normal, 2);
            RunUntil(() => got.Count == 2);

            // The dependency's DoLoad line comes before the dependent's, which shows that the
            // dependency is loaded first.
            int texAt = log.FindIndex(l => l.Contains("DoLoad") && l.Contains("tex/hero.assetbundle"));
            int roleAt = log.FindIndex(l => l.Contains("DoLoad") && l.Contains("role/hero.assetbundle"));
            Assert.True(texAt >= 0 && texAt < roleAt);
            Assert.Equal(1, depRefsAtLoad);
            Assert.Same(got[0], got[1]);
            Assert.Equal(2, ResMgr.instance.GetCacheRefNum("role/hero.assetbundle"));
            Assert.Equal(1f, progress.Last());
            Assert.All(progress, f => Assert.InRange(f, 0f, 1f));
            Texture2D tex = CachePool.instance.Get<LoadResult>("tex/hero.assetbundle").asset as Texture2D;
            Assert.Equal(4, tex.width);

            // The loaded prefab is inactive and not in the scene, while an instantiated copy is
            // active and keeps its renderer and nested child.
            GameObject prefab = got[0].asset as GameObject;
            Assert.Equal("hero", prefab.name);
            Assert.False(prefab.activeInHierarchy);
            Assert.Null(GameObject.Find("hero"));
            GameObject hero = UnityEngine.Object.Instantiate(prefab);
            Assert.True(hero.activeInHierarchy);
            Assert.NotNull(hero.GetComponent<MeshRenderer>());
            Assert.NotNull(hero.transform.Find("body/mount_head"));

            // A cache hit calls back during GetAssetRes itself, with no frame in between, and
            // still adds one to the count.
            ResMgr.instance.GetAssetRes("role/hero.assetbundle", loaded, null, LoadPriority.Normal, 3);
            Assert.Equal(3, got.Count);
            Assert.Same(got[0], got[2]);
            Assert.Equal(3, ResMgr.instance.GetCacheRefNum("role/hero.assetbundle"));
        }

        [Fact]
        public void Priority_AHigherRequestIsHandedOutBeforeALowerOneQueuedEarlier()
        {
            StartGame("");
            DataFile("a/low.assetbundle", "texture 1 1");
            DataFile("a/high.assetbundle", "texture 2 2");
            var order = new List<object>();
            ResLoaded loaded = (r, p) => order.Add(p);

            // Both requests are queued in the same frame; the PriorLV2 one is handed out first
            // even though the LOW one was queued earlier.
            ResMgr.instance.GetAssetRes("a/low.assetbundle", loaded, null, LoadPriority.LOW, "low");
            ResMgr.instance.GetAssetRes("a/high.assetbundle", loaded, null, LoadPriority.PriorLV2, "high");
            RunUntil(() => order.Count == 2);

            Assert.Equal(new object[] { "high", "low" }, order);
        }

        [Fact]
        public void MissingFile_FailsAfterTheRetries_AndAFailedDependencyFailsItsDependent()
        {
            StartGame("role/b.assetbundle: tex/gone.assetbundle");
            DataFile("role/b.assetbundle", "prefab\n");
            var failed = new List<LoadResult>();
            bool loaded = false;

            // A missing dependency is retried, logging LoadRetryCount + 1 failure lines, and then
            // fails its dependent. A missing bundle with no dependency fails as well; neither
            // success callback runs.
            ResMgr.instance.GetAssetRes("role/b.assetbundle", (r, p) => loaded = true, (r, p) => failed.Add(r));
            ResMgr.instance.GetAssetRes("role/none.assetbundle", (r, p) => loaded = true, (r, p) => failed.Add(r));
            RunUntil(() => failed.Count == 2, 120);

            Assert.False(loaded);
            Assert.Equal(new[] { "role/b.assetbundle", "role/none.assetbundle" }, failed.Select(r => r.filePath).OrderBy(p => p));
            Assert.All(failed, r => Assert.Equal(LoadResult.Status.LoadFailed, r.status));
            Assert.Equal(LoadSysConf.LoadRetryCount + 1, log.Count(l => l.Contains("次加载失败：tex/gone.assetbundle")));
            // A bundle that failed to load leaves no cache entry behind.
            Assert.Equal(-1, ResMgr.instance.GetCacheRefNum("tex/gone.assetbundle"));
        }

        [Fact]
        public void Cancel_ItsCallbackNeverRuns_CancellingTheLastRequestOfAQueuedTaskDropsIt()
        {
            StartGame("");
            DataFile("a/x.assetbundle", "texture 1 1");
            var got = new List<object>();
            ResLoaded loaded = (r, p) => got.Add(p);

            // Requests are matched on cancel by path, callback and parameter, so "drop" can be
            // cancelled while "keep" on the same path is left alone.
            ResMgr.instance.GetAssetRes("a/x.assetbundle", loaded, null, LoadPriority.Normal, "keep");
            ResMgr.instance.GetAssetRes("a/x.assetbundle", loaded, null, LoadPriority.Normal, "drop");
            ResMgr.instance.GetAssetRes("a/y.assetbundle", loaded, null, LoadPriority.LOW, "y");
            // "y" is cancelled before any frame runs, so it is never loaded and no DoLoad line
            // appears for it.
            ResMgr.instance.CancelGettingRes("a/y.assetbundle", loaded, null, "y");
            Frames(1);
            // After one frame the task for a/x is no longer only queued; cancelling "drop" leaves
            // "keep" as the only callback and a cache count of 1.
            ResMgr.instance.CancelGettingRes("a/x.assetbundle", loaded, null, "drop");
            Frames(30);

            Assert.Equal(new object[] { "keep" }, got);
            Assert.Equal(1, ResMgr.instance.GetCacheRefNum("a/x.assetbundle"));
            Assert.DoesNotContain(log, l => l.Contains("DoLoad") && l.Contains("a/y.assetbundle"));
        }

        [Fact]
        public void Cancel_OfARunningLoad_FreesItsBundle_SoTheNextRequestLoadsIt()
        {
            StartGame("");
            DataFile("a/z.assetbundle", "texture 1 1");
            var got = new List<object>();
            ResLoaded loaded = (r, p) => got.Add(p);

            ResMgr.instance.GetAssetRes("a/z.assetbundle", loaded, null, LoadPriority.Normal, "first");
            Frames(1);
            // The load is already running after one frame. Cancelling it frees the bundle, leaving
            // no entry, so a new request has to load the file again instead of finding a stale
            // one.
            ResMgr.instance.CancelGettingRes("a/z.assetbundle", loaded, null, "first");
            Frames(30);
            Assert.Empty(got);
            Assert.Equal(-1, ResMgr.instance.GetCacheRefNum("a/z.assetbundle"));

            ResMgr.instance.GetAssetRes("a/z.assetbundle", loaded, null, LoadPriority.Normal, "again");
            RunUntil(() => got.Count == 1);
            Assert.Equal("again", got[0]);
        }

        [Fact]
        public void Cancel_OfARunningLoadOfAMissingFile_ThrowsNothing()
        {
            StartGame("");
            Frames(10);
            ResLoaded loaded = (r, p) => { };
            ResMgr.instance.GetAssetRes("a/gone.assetbundle", loaded, null);
            Frames(1);
            ResMgr.instance.CancelGettingRes("a/gone.assetbundle", loaded, null);
            Frames(10);
            // Exceptions reach the logger, so a NullReferenceException line would show up in log
            // if cancelling a failing running load went wrong.
            Assert.DoesNotContain(log, l => l.Contains("NullReferenceException"));
        }

        [Fact]
        public void RefCounts_DecResToZeroLetsTheSweepDisposeTheEntryAndItsDependency_ThenUnloadResReachesLua()
        {
            StartGame("role/hero.assetbundle: tex/hero.assetbundle");
            DataFile("role/hero.assetbundle", "prefab\n. : MeshRenderer\n");
            DataFile("tex/hero.assetbundle", "texture 4 4");
            LoadResult hero = null;
            ResMgr.instance.GetAssetRes("role/hero.assetbundle", (r, p) => hero = r, null);
            RunUntil(() => hero != null);
            LoadResult tex = CachePool.instance.Get<LoadResult>("tex/hero.assetbundle");
            AssetBundle texBundle = tex.assetBundle;
            object disposedBy = null;
            tex.onDispose += (s, e) => disposedBy = s;
            // The dependency has a cache count of 0 but a dependency count of 1: counts from
            // dependents are kept apart from counts from requests.
            Assert.Equal(1, ResMgr.instance.GetCacheRefNum("role/hero.assetbundle"));
            Assert.Equal(0, ResMgr.instance.GetCacheRefNum("tex/hero.assetbundle"));
            Assert.Equal(1, ResMgr.instance.GetDepRefNum("tex/hero.assetbundle"));

            // Bringing the count to 0 does not free anything by itself. The sweep started by
            // UnloadUnusedReses runs over frames, disposes the entry and its now unused
            // dependency, and finishes by raising UNLOAD_RES to Lua.
            ResMgr.instance.DecRes("role/hero.assetbundle");
            Assert.Equal(0, ResMgr.instance.GetCacheRefNum("role/hero.assetbundle"));
            ResMgr.instance.UnloadUnusedReses();
            RunUntil(() => log.Any(l => l.Contains("TriggerLuaEvent UNLOAD_RES")));

            Assert.Equal(-1, ResMgr.instance.GetCacheRefNum("role/hero.assetbundle"));
            Assert.Equal(-1, ResMgr.instance.GetCacheRefNum("tex/hero.assetbundle"));
            // onDispose is raised with the LoadResult as sender, and the dependency's AssetBundle
            // is unloaded, which Unity's == null reports.
            Assert.Same(tex, disposedBy);
            Assert.True(texBundle == null);
        }

        [Fact]
        public void Sweep_KeepsResidentPaths_ParksRequestsUntilItEnds_CacheArraySorts()
        {
            StartGame("");
            foreach (string name in new[] { "keep", "gone", "one", "two" })
                DataFile("a/" + name + ".assetbundle", "texture 1 1");
            int got = 0;
            ResLoaded loaded = (r, p) => got++;
            // Paths are matched without regard to case, so "A/Keep" covers the lowercase request.
            // A resident path stays cached at count 0 through a sweep.
            ResMgr.instance.SetResResidentCache("A/Keep.assetbundle", false);
            foreach (string path in new[] { "a/keep.assetbundle", "a/gone.assetbundle", "a/one.assetbundle", "a/two.assetbundle" })
                ResMgr.instance.GetAssetRes(path, loaded, null);
            // The two extra requests raise a/two to a count of 3, so six callbacks in total are
            // expected.
            ResMgr.instance.GetAssetRes("a/two.assetbundle", loaded, null, LoadPriority.Normal, 2);
            ResMgr.instance.GetAssetRes("a/two.assetbundle", loaded, null, LoadPriority.Normal, 3);
            RunUntil(() => got == 6);
            ResMgr.instance.DecRes("a/keep.assetbundle");
            ResMgr.instance.DecRes("a/gone.assetbundle");

            ResMgr.instance.UnloadUnusedReses();
            int unloadLogAt = -1;
            // This request is made while the sweep is running. It is held back, so the callback
            // does not run synchronously, and by the time it runs the UNLOAD_RES line is already
            // in the log.
            ResMgr.instance.GetAssetRes("a/one.assetbundle", (r, p) => unloadLogAt = log.FindIndex(l => l.Contains("TriggerLuaEvent UNLOAD_RES")), null);
            Assert.Equal(-1, unloadLogAt);
            RunUntil(() => unloadLogAt != -1);

            Assert.Equal(0, ResMgr.instance.GetCacheRefNum("a/keep.assetbundle"));
            Assert.Equal(-1, ResMgr.instance.GetCacheRefNum("a/gone.assetbundle"));
            // With these paths and counts, a positive argument gives one order and -3 gives its
            // exact reverse; the swept a/gone is absent from both.
            Assert.Equal(new[] { "a/keep.assetbundle", "a/one.assetbundle", "a/two.assetbundle" }, ResMgr.instance.GetResCacheArray(1));
            Assert.Equal(new[] { "a/two.assetbundle", "a/one.assetbundle", "a/keep.assetbundle" }, ResMgr.instance.GetResCacheArray(-3));
        }

        [Fact]
        public void ShaderMgr_FindsAListedShader_FallsBackToShaderFind()
        {
            // The shader list bundle is written before start-up because GameMain requests it
            // during start; its cache count reaching 1 shows that it loaded.
            DataFile("shader/shaderlist.assetbundle", "prefab\n. : ShaderList(list=X1/Diffuse, X1/Water)\n");
            StartGame("");
            RunUntil(() => ResMgr.instance.GetCacheRefNum(GameCommPaths.ShaderListFilePath) == 1);

            Shader water = ShaderMgr.instance.FindShader("X1/Water");
            Assert.Equal("X1/Water", water.name);
            // A listed shader is returned as the same object on each call and logs nothing. An
            // unlisted name still resolves through Shader.Find but logs that it was not found in
            // the list.
            Assert.Same(water, ShaderMgr.instance.FindShader("X1/Water"));
            Assert.DoesNotContain(log, l => l.Contains("找不到shader：X1/Water"));
            Assert.Equal("Other/Glow", ShaderMgr.instance.FindShader("Other/Glow").name);
            Assert.Contains(log, l => l.Contains("在ShaderList中找不到shader：Other/Glow"));
        }
    }
}
