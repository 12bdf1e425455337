/*
 * Runs Effect objects through the game's own start-up: the constructor writes a manifest bundle
 * and creates GameMain, and each test then writes effect bundles with DataFile, spawns effects
 * through Effect.getEffectCtrl and steps frames before it checks the scene. WriteEffect, Spawn,
 * Loaded and RunUntil are shared by every test, and Loaded combines the first three so that a test
 * starts from an effect that is already shown. The tests cover spawning with layer and detail
 * settings, pooling and prewarming, lifetime, mounting, tint and alpha, trails on dispose, and
 * pool invalidation.
 */
using System;
using System.Collections.Generic;
using GameEngine.CharaNS;
using GameEngine.EffectNS;
using GameEngine.LoadSys;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Effects as the game spawns them through Effect.getEffectCtrl, on effect bundles the tests write
    /// (Effect/&lt;type&gt;/&lt;id&gt;: a renderer first, the H/M/L detail children, a trail).
    /// </summary>
    public class EffectTests : TestHost
    {
        /// <summary>
        /// Bundle text that the tests read by child name: "body" carries the renderer whose
        /// material gets tinted, H, M and L are toggled by the detail level, and "tail" holds the
        /// particle system that is detached on dispose.
        /// </summary>
        const string Prefab = "prefab\nbody : MeshRenderer(sharedMaterial=X1/Particle)\nH\nM\nL\ntail : ParticleSystem\n";

        /// <summary>
        /// The manifest file has to exist before GameMain is created, and one frame gives GameMain
        /// time to start before any test asks for an effect.
        /// </summary>
        public EffectTests()
        {
            DataFile("manifest.assetbundle", "manifest\n");
            new GameObject("GameMain", typeof(GameMain));
            Frames(1);
        }

        /// <summary>
        /// Only the type folder is lowercased on disk, so an id has to be written exactly as it is
        /// spawned. Pool keys keep the mixed-case "Effect/Type/id" form, while ResMgr cache keys
        /// are all lowercase.
        /// </summary>
        void WriteEffect(string type, string id) { DataFile("effect/" + type.ToLower() + "/" + id + ".assetbundle", Prefab); }

        static void RunUntil(Func<bool> done, int max = 30)
        {
            // The condition is checked before every frame, so no frame runs when it already holds,
            // and the assert reports the cap once max frames have run without success.
            for (int i = 0; i < max && !done(); i++) Frames(1);
            Assert.True(done(), "not done after " + max + " frames");
        }

        static Effect Spawn(EffectResType type, string id, float life = 0, int detail = 3, Effect.LoadEffectCallFunc cb = null, int layer = 0)
        {
            // Every effect in these tests goes through the Battle manager with the same fixed
            // positional arguments; only the type, id, life, layer, detail and callback vary.
            return Effect.getEffectCtrl(EFF_MGR_TYPE.Battle, 1, type, id, life, true, layer, detail, cb);
        }

        Effect Loaded(EffectResType type, string id, float life = 0)
        {
            WriteEffect(type.ToString(), id);
            Effect e = Spawn(type, id, life);
            // Waiting for effectRes alone is not enough, because the resource is attached first
            // and shown later.
            RunUntil(() => e.effectRes != null && e.effectRes.activeSelf);
            return e;
        }

        static void Near(Vector3 expected, Vector3 actual)
        {
            // Transforms are compared within 1e-4 because positions and scales go through float
            // math.
            Assert.True(Vector3.Distance(expected, actual) < 1e-4f, "expected " + expected + ", got " + actual);
        }

        [Fact]
        public void Spawn_EachResType_LayeredShownAtEndOfFrame_DetailChildren_PoolAndPrewarm()
        {
            // The layer is looked up by name; the check on "tail" shows that the layer reaches
            // children, not just the root.
            int layer = LayerMask.NameToLayer("UIEffect");
            foreach (EffectResType type in Enum.GetValues(typeof(EffectResType)))
            {
                WriteEffect(type.ToString(), "e1");
                var got = new List<Effect>();
                bool shownInCallback = true;
                // Detail 2 keeps M on and turns H off. The callback records activeSelf at the
                // moment it runs, and a false value shows that the callback fires before the
                // resource is shown, later in the same frame.
                Effect e = Spawn(type, "e1", 0, 2, fx => { got.Add(fx); shownInCallback = fx.effectRes.activeSelf; }, layer);
                RunUntil(() => got.Count == 1);
                Assert.Same(e, got[0]);
                Assert.False(shownInCallback);
                Assert.True(e.effectRes.activeInHierarchy);
                Assert.Same(e.transform, e.effectRes.transform.parent);
                Assert.Equal(layer, e.effectRes.transform.Find("tail").gameObject.layer);
                Assert.False(e.effectRes.transform.Find("H").gameObject.activeSelf);
                Assert.True(e.effectRes.transform.Find("M").gameObject.activeSelf);
            }

            // Pool reuse: once a disposed effect is gone, a new spawn of the same path gets the
            // same GameObject back without waiting any frames.
            Effect first = Loaded(EffectResType.Skill, "e2");
            GameObject res = first.effectRes;
            first.dispose();
            Frames(1);
            // The == null check uses Unity's destroyed-object comparison, so it holds after the
            // effect is destroyed even though the reference is still set.
            Assert.True(first == null);
            // Detail 1 turns M off on the reused resource, and the later spawn with detail 3 turns
            // H and M back on, so each spawn sets the detail children again instead of keeping the
            // last state.
            Effect again = Spawn(EffectResType.Skill, "e2", 0, 1);
            Assert.Same(res, again.effectRes);
            Frames(1);
            Assert.True(res.activeInHierarchy);
            Assert.False(res.transform.Find("M").gameObject.activeSelf);
            again.dispose();
            Spawn(EffectResType.Skill, "e2", 0, 3);
            Frames(1);
            Assert.True(res.transform.Find("H").gameObject.activeSelf && res.transform.Find("M").gameObject.activeSelf);

            WriteEffect("Main", "e3");
            var warmed = new List<object>();
            // Prewarming fills the pool without creating an effect. The "w" parameter comes back
            // as p in the callback, and the key is the mixed-case path that the pool is later
            // queried with.
            Effect.PrewarmEffect("Effect/Main/e3.assetbundle", (r, p) => warmed.Add(p), null, LoadPriority.Normal, "w");
            RunUntil(() => warmed.Count == 1);
            Assert.True(EffectObjPool.Instance.isObjExsit("Effect/Main/e3.assetbundle"));
            // Right after the prewarm, the spawn finds its resource in the pool at once.
            Assert.NotNull(Spawn(EffectResType.Main, "e3").effectRes);
        }

        [Fact]
        public void Lifetime_EndsByItself_DisposeBeforeLoadCancelsIt()
        {
            WriteEffect("Common", "life");
            // A life of 1 makes the effect end on its own. It is still shown after 28 frames and
            // gone after 31, and its resource then goes back to the pool instead of being
            // destroyed.
            Effect e = Spawn(EffectResType.Common, "life", 1f);
            Frames(28);
            Assert.True(e.effectRes.activeInHierarchy);
            Frames(3);
            Assert.True(e == null);
            Assert.True(EffectObjPool.Instance.isObjExsit("Effect/Common/life.assetbundle"));

            WriteEffect("Common", "early");
            var got = new List<Effect>();
            Effect early = Spawn(EffectResType.Common, "early", 0, 3, fx => got.Add(fx));
            // Disposing before the load finishes means the callback never runs, and the bundle's
            // cache entry is dropped; a count of -1 marks a path with no entry.
            early.dispose();
            Frames(10);
            Assert.Empty(got);
            Assert.Equal(-1, ResMgr.instance.GetCacheRefNum("effect/common/early.assetbundle"));
        }

        [Fact]
        public void Mount_FollowsAFighterMirroredByDirection_TranParentBreakSetPos_TranDirPlaced_GoesWithItsMount()
        {
            // Mounting on a fighter does not parent the effect. Its position follows the fighter
            // plus the offset, and its x scale flips to -1 for RIGHT and back to 1 for LEFT, each
            // time after a frame.
            Character fighter = CharaMgr.Instance.AddRole(CHARA_MGR_TYPE.FIGHTER, 1);
            Effect e = Loaded(EffectResType.Skill, "m1");
            e.mountEffect(fighter, true, true, new Vector3(0, 1, 0));
            Assert.Null(e.transform.parent);
            fighter.SetPos(new Vector3(5, 0, 2));
            fighter.SetBattleDir(CharaBattleDir.RIGHT);
            Frames(1);
            Near(new Vector3(5, 1, 2), e.transform.position);
            Near(new Vector3(-1, 1, 1), e.transform.localScale);
            fighter.SetBattleDir(CharaBattleDir.LEFT);
            Frames(1);
            Near(Vector3.one, e.transform.localScale);

            Character walker = CharaMgr.Instance.AddRole(CHARA_MGR_TYPE.WALKER, 2);
            // Mounting on a walker, unlike on a fighter, parents the effect to the walker's
            // transform straight away.
            e.mountEffect(walker, true, true, new Vector3(0, 2, 0));
            Assert.Same(walker.transform, e.transform.parent);

            var target = new GameObject("target");
            target.transform.position = new Vector3(1, 0, 0);
            Effect t = Loaded(EffectResType.Skill, "m2");
            // This mount follows the target's position plus the offset without parenting. After
            // BreakMount the effect stays where it was even when the target moves, and setPos
            // moves it at once.
            t.mountEffectTran(target.transform, true, false, new Vector3(0, 0, 3));
            target.transform.position = new Vector3(2, 0, 0);
            Frames(1);
            Near(new Vector3(2, 0, 3), t.transform.position);
            t.BreakMount();
            target.transform.position = new Vector3(9, 0, 0);
            Frames(1);
            Near(new Vector3(2, 0, 3), t.transform.position);
            t.setPos(new Vector3(4, 4, 4));
            Near(new Vector3(4, 4, 4), t.transform.position);
            // mountToParent parents the effect and snaps it to the target's position.
            t.mountToParent(target.transform);
            Assert.Same(target.transform, t.transform.parent);
            Near(target.transform.position, t.transform.position);
            target.transform.forward = Vector3.right;
            Effect d = Loaded(EffectResType.Skill, "m4");
            // With these flags the offset is laid along the target's facing: the target at (9,0,0)
            // facing +x with offset z 2 gives (11,0,0). Both the position and the forward are set
            // without a frame.
            d.mountEffectTran(target.transform, false, true, new Vector3(0, 0, 2));
            Near(new Vector3(11, 0, 0), d.transform.position);
            Near(Vector3.right, d.transform.forward);

            Effect onFighter = Loaded(EffectResType.Skill, "m3");
            onFighter.mountEffect(fighter, true, false, Vector3.zero);
            // Removing the fighter destroys an effect mounted on it within two frames.
            CharaMgr.Instance.RemoveRole(CHARA_MGR_TYPE.FIGHTER, 1);
            Frames(2);
            Assert.True(onFighter == null);
        }

        [Fact]
        public void Appearance_TintColor_AlphaFadeBeginEnd_ParticleScale()
        {
            WriteEffect("UI", "a1");
            Effect e = Spawn(EffectResType.UI, "a1");
            // Colour and scale are set before the resource exists and are applied once it loads;
            // scale only touches x and y, so z stays 1.
            e.setEffectColor(Color.red);
            e.setParticleScale(2f, 3f);
            RunUntil(() => e.effectRes != null);
            // Renderer.material gives the instance that the effect later tints, so this same
            // reference shows each later colour and alpha change.
            Material mat = e.effectRes.transform.Find("body").GetComponent<Renderer>().material;
            Assert.Equal(Color.red, mat.GetColor("_TintColor"));
            Near(new Vector3(2, 3, 1), e.transform.localScale);
            e.setParticleScale(4f, 3f);
            Near(new Vector3(4, 3, 1), e.transform.localScale);

            e.setEffectColor(Color.blue);
            Assert.Equal(Color.blue, mat.GetColor("_TintColor"));
            // With a first argument of 1, alpha starts at the second value (0) and is about
            // halfway to the third after 15 frames. With a first argument of 0 it lands on the
            // third value (0.2) at once.
            e.beginAlphaChage(1f, 0f, 1f);
            Assert.Equal(0f, mat.GetColor("_TintColor").a);
            Frames(15);
            Assert.InRange(mat.GetColor("_TintColor").a, 0.45f, 0.55f);
            e.beginAlphaChage(0f, 0f, 0.2f);
            Assert.Equal(0.2f, mat.GetColor("_TintColor").a, 4);
            // Ending the fade brings alpha back to 1 after a frame.
            e.endAlphaChange();
            Frames(1);
            Assert.Equal(1f, mat.GetColor("_TintColor").a);
        }

        [Fact]
        public void Tails_OnDispose_DetachedStoppedAndDestroyedAfterTheirTime()
        {
            Effect e = Loaded(EffectResType.Skill, "t1");
            GameObject tail = e.effectRes.transform.Find("tail").gameObject;
            // dispose(true) leaves the trail behind: it is unparented and stopped in the same
            // frame, survives 56 frames, and is destroyed by frame 62.
            e.dispose(true);
            Frames(1);
            Assert.True(e == null);
            Assert.Null(tail.transform.parent);
            Assert.False(tail.GetComponent<ParticleSystem>().isPlaying);
            Frames(55);
            Assert.False(tail == null);
            Frames(6);
            Assert.True(tail == null);
        }

        [Fact]
        public void Pool_DropsObjectsOfAnEarlierRoundAndDestroyedOnes()
        {
            const string key = "Effect/Common/p.assetbundle";
            Effect old = Loaded(EffectResType.Common, "p");
            // Raising BattleCnt after loading marks the resource as belonging to an earlier round,
            // so disposing it destroys the object and leaves the pool without that key.
            EffectObjPool.Instance.BattleCnt++;
            GameObject res = old.effectRes;
            old.dispose();
            Frames(1);
            Assert.True(res == null);
            Assert.False(EffectObjPool.Instance.isObjExsit(key));

            Effect e = Loaded(EffectResType.Common, "p");
            e.dispose();
            // Destroying the "effectPool" object destroys the pooled object with it, and the pool
            // then answers null instead of returning a destroyed object.
            UnityEngine.Object.DestroyImmediate(GameObject.Find("effectPool"));
            Assert.Null(EffectObjPool.Instance.getObjFormPool(key));
        }
    }
}
