/*
 * Each test builds characters through the shared CharaMgr after the constructor has written a
 * manifest and started a GameMain object, then steps frames and asserts on the resulting
 * GameObjects, animators, materials and positions. WriteModel writes a model's three bundles as
 * text, and LoadedRole waits for loadResCompCall before the test goes on. Movement tests build an
 * A* grid from text rows in which '#' marks a wall. Many of the frame counts rely on about 30
 * frames per simulated second: a 0.5 s action ends after roughly 15 frames, and a 1 s fade is half
 * done after 15. Dispose turns A* off and removes after-images before the base cleanup runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DG.Tweening;
using Game.Extend.animation;
using Game.Manager;
using GameEngine.CharaNS;
using GameEngine.Utils;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Characters as the game runs them: GameMain starts and ticks CharaMgr; looks load from model bundles the
    /// tests write (model, texture, controller under Model/Normal/&lt;id&gt;).
    /// </summary>
    public class CharaTests : TestHost
    {
        /// <summary>
        /// Each "state" line gives a name, a trigger id, a length in seconds and loop or once, the
        /// same fields the State objects in DelegateFactoryTests set. citystand is 2.0 s long so
        /// that the default-anim test can tell it from stand by its length alone.
        /// </summary>
        const string Controller = "controller\nstate stand 1 1.0 loop\nstate attack1 401 0.5 once\nstate citystand 21 2.0 loop\nstate wingstand 22 1.0 loop\n";
        /// <summary>
        /// This is a singleton, so the roles and dummies it holds carry from one test to the next
        /// unless a test removes them.
        /// </summary>
        readonly CharaMgr mgr = CharaMgr.Instance;

        public CharaTests()
        {
            // The manifest bundle has to exist before GameMain starts.
            DataFile("manifest.assetbundle", "manifest\n");
            new GameObject("GameMain", typeof(GameMain));
            // This frame lets GameMain start and begin ticking CharaMgr.
            Frames(1);
            AnimationCtrl.InitAnimationState();
            // Mapping attack1 to 401 is what lets playAnimation(401) resolve to the attack1 state
            // in the action tests.
            AnimationCtrl.SetAnimationState("attack1", 401);
        }

        public override void Dispose()
        {
            PathFindingUtils.ActiveAstar(false);
            AfterImage.RemoveAllAfterImage();
            base.Dispose();
        }

        /// <summary>Model id's bundles: a prefab with an Animator and a skinned body, a 4x2 texture 1, a controller (suffix _01 Battle, _02 City).</summary>
        void WriteModel(int id, string acSuffix = "01")
        {
            // The lower-case path is where the bundles under Model/Normal/<id> are read from.
            string dir = "model/normal/" + id + "/";
            DataFile(dir + "mo" + id + ".assetbundle", "prefab\n. : Animator\nbody : SkinnedMeshRenderer(sharedMaterial=X1/Role)\nbody/sfx\n");
            DataFile(dir + "materials/" + id + "_t_1.assetbundle", "texture 4 2");
            DataFile(dir + "controller/mc" + id + "_" + acSuffix + ".assetbundle", Controller);
            // This registers texture 1 as present for this id, the texture whose 4x2 bundle is
            // written just above.
            RenderInfoHelper.PushExsitTexId(id, 1);
        }

        static void RunUntil(Func<bool> done, int max = 90)
        {
            // The condition is checked before every frame, so a condition that already holds costs
            // no frames. Otherwise this runs at most max frames; with max 90 it waits up to about
            // three seconds.
            for (int i = 0; i < max && !done(); i++) Frames(1);
            Assert.True(done(), "not done after " + max + " frames");
        }

        Character LoadedRole(CHARA_MGR_TYPE type, ulong uid, int model)
        {
            Character c = mgr.AddRole(type, uid);
            bool done = false;
            // The callback is set before setRenderInfo so that a load finishing inside that call,
            // as with a pooled model, is not missed.
            c.loadResCompCall = () => done = true;
            c.setRenderInfo(CharaResType.NORMAL, model, 1, ACType.Battle, false);
            RunUntil(() => done);
            return c;
        }

        static void Near(Vector3 expected, Vector3 actual)
        {
            // A distance tolerance of 1e-4 absorbs float drift from frame-by-frame movement.
            Assert.True(Vector3.Distance(expected, actual) < 1e-4f, "expected " + expected + ", got " + actual);
        }

        static Animator AnimatorOf(Character c) { return c.modelObj.model.GetComponent<Animator>(); }

        [Fact]
        public void Registry_AddsFindsRemovesRolesAndDummies()
        {
            Character hero = mgr.AddRole(CHARA_MGR_TYPE.HERO, 7);
            Assert.Equal("HERO@7", hero.name);
            Assert.Equal(LayerMask.NameToLayer("hero"), hero.gameObject.layer);
            // Adding a uid that already exists returns the existing role rather than a second one.
            Assert.Same(hero, mgr.AddRole(CHARA_MGR_TYPE.HERO, 7));
            Assert.Same(hero, mgr.GetRole(CHARA_MGR_TYPE.ALL, 7));
            // ALL only serves lookups; adding under it gives null.
            Assert.Null(mgr.AddRole(CHARA_MGR_TYPE.ALL, 8));
            Character mon = mgr.AddRole(CHARA_MGR_TYPE.MAIN_MON, 8);
            Assert.Equal(LayerMask.NameToLayer("monster"), mon.gameObject.layer);
            mgr.AddRole(CHARA_MGR_TYPE.MAIN_MON, 9);
            Assert.Equal(new ulong[] { 8, 9 }, mgr.GetRoleDic(CHARA_MGR_TYPE.MAIN_MON).Keys.OrderBy(k => k));

            mgr.RemoveRole(CHARA_MGR_TYPE.HERO, 7);
            mgr.RemoveRoles(CHARA_MGR_TYPE.MAIN_MON);
            Frames(1);
            // These null checks use UnityEngine.Object's rule that a destroyed object equals null,
            // and they are made only after a frame has passed since the removals.
            Assert.True(hero == null && mon == null);
            Assert.Null(mgr.GetRole(CHARA_MGR_TYPE.HERO, 7));
            Assert.Empty(mgr.GetRoleDic(CHARA_MGR_TYPE.MAIN_MON));

            Character d1 = mgr.CreateDummy(CHARA_MGR_TYPE.PET), d2 = mgr.CreateDummy(CHARA_MGR_TYPE.WALKER);
            // Dummies are named from a counter that starts at 1, and GetDummy(2) finds the second
            // one created.
            Assert.Equal("Dummy1", d1.name);
            Assert.Same(d2, mgr.GetDummy(2));
            mgr.RemoveDummyByType(CHARA_MGR_TYPE.PET);
            mgr.RemoveDummy(d2);
            Character walker = mgr.AddRole(CHARA_MGR_TYPE.WALKER, 1);
            mgr.ClearAllRole();
            Frames(1);
            Assert.True(d1 == null && d2 == null && walker == null);
            Assert.Null(mgr.GetDummy(2));
        }

        [Fact]
        public void Visibility_ByTypeAndTheShowLimit_MainRoleFirst()
        {
            mgr.SetRoleTypeShow(CHARA_MGR_TYPE.PET, false);
            Character pet = mgr.AddRole(CHARA_MGR_TYPE.PET, 1);
            Character hero = mgr.AddRole(CHARA_MGR_TYPE.HERO, 1);
            // A role added while its type is hidden starts inactive, and showing the type again
            // reactivates it.
            Assert.False(pet.gameObject.activeSelf);
            Assert.True(hero.gameObject.activeSelf);
            mgr.SetRoleTypeShow(CHARA_MGR_TYPE.PET, true);
            Assert.True(pet.gameObject.activeSelf);
            mgr.HideAllRole();
            Assert.False(pet.gameObject.activeSelf || hero.gameObject.activeSelf);
            mgr.ShowAllRole();
            Assert.True(pet.gameObject.activeSelf && hero.gameObject.activeSelf);

            // With a limit of 2 among 5 walkers, the check keeps the main role plus one other
            // visible and marks the remaining 3 with hide_by_check. It only runs on a frame, hence
            // the Frames(1) below.
            mgr.SetLimitShowNum(CHARA_MGR_TYPE.WALKER, 2);
            var walkers = Enumerable.Range(1, 5).Select(i => mgr.AddRole(CHARA_MGR_TYPE.WALKER, (ulong)i)).ToList();
            walkers[4].isMainRole = true;
            Frames(1);
            Assert.Equal(2, walkers.Count(w => w.gameObject.activeSelf));
            Assert.True(walkers[4].gameObject.activeSelf);
            Assert.Equal(3, walkers.Count(w => w.hide_by_check));
        }

        [Fact]
        public void Look_LoadsModelTextureController_PoolsAndReuses_Prewarms()
        {
            WriteModel(40001);
            Character c = LoadedRole(CHARA_MGR_TYPE.WALKER, 1, 40001);
            GameObject model = c.modelObj.model;
            Assert.Same(c.transform, model.transform.parent);
            Assert.True(model.activeInHierarchy);
            Material mat = model.GetComponentInChildren<SkinnedMeshRenderer>().sharedMaterial;
            Assert.Equal(4, mat.mainTexture.width);
            Assert.Equal("mc40001_01", AnimatorOf(c).runtimeAnimatorController.name);
            Assert.True(AnimatorOf(c).GetCurrentAnimatorStateInfo(0).IsName("stand"));
            // For a WALKER, the body is moved to the ignoreMon layer.
            Assert.Equal(LayerMask.NameToLayer("ignoreMon"), model.transform.Find("body").gameObject.layer);

            mgr.RemoveRole(CHARA_MGR_TYPE.WALKER, 1);
            Frames(1);
            // A removed role's model is kept inactive under modelPool instead of being destroyed.
            Assert.Equal("modelPool", model.transform.parent.name);
            Assert.False(model.activeSelf);
            Character again = mgr.AddRole(CHARA_MGR_TYPE.WALKER, 2);
            bool done = false;
            again.loadResCompCall = () => done = true;
            again.setRenderInfo(CharaResType.NORMAL, 40001, 1, ACType.Battle, false);
            // Reusing the pooled model completes inside setRenderInfo, with no frame in between,
            // and hands back the same instance.
            Assert.True(done);
            Assert.Same(model, again.modelObj.model);
            Assert.Same(again.transform, model.transform.parent);

            WriteModel(40002);
            var warmed = new List<object>();
            // The prewarm callback gets the "p" argument back as its second parameter. After that,
            // setRenderInfo for the same model counts as loaded at once.
            CharaModelPool.Instance.PrewarmModel(RenderInfoHelper.GenRenderInfo(CharaResType.NORMAL, 40002, ACType.Battle, 1), (r, p) => warmed.Add(p), null, GameEngine.LoadSys.LoadPriority.LOW, "p");
            RunUntil(() => warmed.Count == 1);
            Assert.Equal("p", warmed[0]);
            Character third = mgr.AddRole(CHARA_MGR_TYPE.WALKER, 3);
            third.setRenderInfo(CharaResType.NORMAL, 40002, 1, ACType.Battle, false);
            Assert.True(third.isLoaded);
        }

        [Fact]
        public void Look_FinishesWithAFailedControllerOrNoModel()
        {
            // Suffix 02 writes only a City controller while the role asks for Battle (01), so the
            // controller load fails. The look must still finish, with the Animator left without a
            // controller.
            WriteModel(40007, "02");
            Character c = LoadedRole(CHARA_MGR_TYPE.WALKER, 1, 40007);
            Assert.True(c.isLoaded);
            Assert.Null(AnimatorOf(c).runtimeAnimatorController);

            Character none = mgr.AddRole(CHARA_MGR_TYPE.WALKER, 2);
            bool done = false;
            none.loadResCompCall = () => done = true;
            // No bundles are written for this resource type, yet the completion callback still
            // runs inside setRenderInfo.
            none.setRenderInfo((CharaResType)2, 40007, 1, ACType.Battle, false);
            Assert.True(done);
        }

        [Fact]
        public void ModelVisuals_FadeFlashScaleVisibilityLayer()
        {
            WriteModel(40003);
            Character c = LoadedRole(CHARA_MGR_TYPE.HERO, 1, 40003);
            GameObject model = c.modelObj.model;
            Material mat = model.GetComponentInChildren<SkinnedMeshRenderer>().sharedMaterial;
            mat.SetFloat("_Alpha", 1f);
            mat.SetFloat("_RimFalloff", 2f);
            mat.SetColor("_RimColor", Color.white);

            // Going by the checks below, the fade from 1 to 0 takes about 30 frames. The material
            // sits at render queue 3000 while fading and 3001 once alpha reaches 0.
            c.modelObj.beginAlphaFade(1f, 1f, 0f);
            Frames(15);
            Assert.InRange(c.getAlpha(), 0.45f, 0.55f);
            Assert.Equal(3000, mat.renderQueue);
            Frames(16);
            Assert.Equal(0f, c.getAlpha());
            Assert.Equal(3001, mat.renderQueue);

            // The flash sets the rim colour at once, changes the rim falloff while it runs, and
            // puts back the falloff 2 and white rim set above within 15 frames.
            c.modelObj.setFlash(Color.red, 0.2f, 0.4f, 0.5f, 3.5f);
            Assert.Equal(Color.red, mat.GetColor("_RimColor"));
            Frames(3);
            Assert.NotEqual(2f, mat.GetFloat("_RimFalloff"));
            Frames(12);
            Assert.Equal(2f, mat.GetFloat("_RimFalloff"));
            Assert.Equal(Color.white, mat.GetColor("_RimColor"));

            c.scale = 2f;
            Assert.Equal(Vector3.one * 2f, model.transform.localScale);
            c.isModelVisible = false;
            Assert.False(model.activeSelf);
            // ActiveRole(true, true) brings back a model that isModelVisible = false had
            // deactivated.
            c.ActiveRole(true, true);
            Assert.True(model.activeSelf);
            c.setLayer(LayerMask.NameToLayer("Model"));
            // setLayer reaches down to grandchildren such as body/sfx.
            Assert.Equal(LayerMask.NameToLayer("Model"), model.transform.Find("body/sfx").gameObject.layer);
        }

        [Fact]
        public void Actions_PlayWithEndCallback_Blend_Speed_DefaultIdle_Rig()
        {
            WriteModel(40004);
            Character c = LoadedRole(CHARA_MGR_TYPE.WALKER, 1, 40004), other = LoadedRole(CHARA_MGR_TYPE.WALKER, 2, 40004);
            Animator anim = AnimatorOf(c);
            var ended = new List<int>();
            c.playAnimation(401, false, s => ended.Add(s));
            Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("attack1"));
            Frames(10);
            // Both roles load the same model id, but playing on one leaves the other in stand.
            Assert.True(AnimatorOf(other).GetCurrentAnimatorStateInfo(0).IsName("stand"));
            Assert.Empty(ended);
            // attack1 lasts 0.5 s, so its end comes between frames 10 and 20. One frame after
            // that, the animator is back in the stand state.
            RunUntil(() => ended.Count == 1, 10);
            Assert.Equal(401, ended[0]);
            Frames(1);
            Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("stand"));

            c.AddRoleAction(1, "stand");
            c.AddRoleAction(401, "attack1");
            c.playAnimation(401, true, s => ended.Add(s));
            Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("attack1"));
            RunUntil(() => ended.Count == 2, 20);
            c.playAnimation(505, false, s => ended.Add(s));
            Frames(1);
            Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("attack1"));
            c.playAnimation(602, false, s => ended.Add(s));
            // Skip(2) drops the two earlier 401 ends. The test expects exactly two more, 401 then
            // 601, after the calls with 505 and 602, rather than the ids passed in.
            Assert.Equal(new[] { 401, 601 }, ended.Skip(2));

            // The speed parameter moves up to 1 over 0.2 s: it is partway after 3 frames and at
            // full by 8.
            c.setMoveAnimation(MOVE_TYPE.RUN, 0.2f);
            Frames(3);
            Assert.InRange(anim.GetFloat("speed"), 0.1f, 0.9f);
            Frames(5);
            Assert.Equal(1f, anim.GetFloat("speed"));
            c.setAnimSpeed(2f);
            Assert.Equal(2f, anim.speed);
            c.setDefaultAnimByName("citystand");
            // citystand's 2.0 s length shows it became the idle state, and resetDefaultAnim
            // returns to the 1.0 s stand.
            Assert.Equal(2f, anim.GetCurrentAnimatorStateInfo(0).length);
            c.resetDefaultAnim();
            Assert.Equal(1f, anim.GetCurrentAnimatorStateInfo(0).length);

            // The rig bundle carries its own two-state controller, an AnimationEventCallBack and a
            // Bip002 node.
            DataFile("model/charapath/rig1.assetbundle", "prefab\n. : Animator(runtimeAnimatorController=idle 0 1 loop|action 1 0.5 once), AnimationEventCallBack\nBip002\n");
            var pos = new AnimationPosCtrl();
            pos.SetCtrlParentObj(c.gameObject);
            pos.SetCtrlObject(c.modelObj.model);
            bool done = false;
            // Loading the rig moves the model under rig1AnimPosCtrl. The rig's event "attack1"
            // plays that action on the character's own animator, and when the rig finishes, the
            // model goes back under the character and the callback runs.
            pos.SetAnimationPosCtrl("rig1", () => done = true);
            // pos.update() is called by hand after every frame because this AnimationPosCtrl is
            // not ticked by the game.
            for (int i = 0; i < 5; i++) { Frames(1); pos.update(); }
            Assert.Equal("rig1AnimPosCtrl", c.modelObj.model.transform.parent.name);
            GameObject.Find("rig1_root/rig1AnimPosCtrl").GetComponent<AnimationEventCallBack>().StringCallBack("attack1");
            Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("attack1"));
            for (int i = 0; i < 20 && !done; i++) { Frames(1); pos.update(); }
            Assert.True(done);
            Assert.Same(c.transform, c.modelObj.model.transform.parent);

            bool second = false;
            // Starting the same rig again from inside its finish callback has to work and lead to
            // a second finish.
            pos.SetAnimationPosCtrl("rig1", () => pos.SetAnimationPosCtrl("rig1", () => second = true));
            for (int i = 0; i < 60 && !second; i++) { Frames(1); pos.update(); }
            Assert.True(second);

            var early = new AnimationPosCtrl();
            early.SetCtrlParentObj(c.gameObject);
            early.SetCtrlObject(c.modelObj.model);
            // rig9 has no bundle. Stopping before anything loads must leave the model at unit
            // scale and identity rotation.
            early.SetAnimationPosCtrl("rig9");
            early.Stop();
            Assert.Equal(Vector3.one, c.modelObj.model.transform.localScale);
            Assert.Equal(Quaternion.identity, c.modelObj.model.transform.localRotation);
        }

        [Fact]
        public void Actions_QueuedBeforeTheModelLoaded_EndsOnce()
        {
            WriteModel(40008);
            Character c = mgr.AddRole(CHARA_MGR_TYPE.WALKER, 1);
            bool loaded = false;
            c.loadResCompCall = () => loaded = true;
            c.setRenderInfo(CharaResType.NORMAL, 40008, 1, ACType.Battle, false);
            var ended = new List<int>();
            // The action requested before the model has loaded is applied once it loads. The
            // Frames(5) below checks that its end is reported only once.
            c.playAnimation(401, false, s => ended.Add(s));
            RunUntil(() => loaded);
            Assert.True(AnimatorOf(c).GetCurrentAnimatorStateInfo(0).IsName("attack1"));
            Assert.Empty(ended);
            RunUntil(() => ended.Count == 1, 30);
            Frames(5);
            Assert.Equal(new[] { 401 }, ended);
        }

        void AStarGrid(string grid)
        {
            var astar = new GameObject("astar").AddComponent<AstarPath>();
            // The grid text is a header line followed by one row per cell line, with '#' for walls
            // and '.' for open cells.
            astar.astarData.DeserializeGraphs(Encoding.UTF8.GetBytes(grid));
            PathFindingUtils.ActiveAstar(true);
        }

        [Fact]
        public void Move_AlongTheAStarPathAroundWalls_CallsBackWithItsParam()
        {
            // The row of walls covers x 0 to 3 at z 2 to 3, so the path has to pass through x >=
            // 3. The checks on seen confirm exactly that.
            AStarGrid("grid 5 5 1 0 0\n.....\n.....\n###..\n.....\n.....\n");
            Character c = mgr.AddRole(CHARA_MGR_TYPE.WALKER, 1);
            c.setCtrlType(0);
            c.SetPos(new Vector3(0.5f, 0, 0.5f));
            object got = null;
            var seen = new List<Vector3>();
            c.ctrl.goToPosition(new Vector3(0.5f, 0, 4.5f), p => got = p, "arrived");
            for (int i = 0; i < 90 && got == null; i++) { Frames(1); seen.Add(c.GetPos()); }
            Assert.Equal("arrived", got);
            Near(new Vector3(0.5f, 0, 4.5f), c.GetPos());
            Assert.DoesNotContain(seen, v => v.x < 3 && v.z >= 2 && v.z < 3);
            Assert.Contains(seen, v => v.x >= 3);
            // The arrival callback gets the third argument of goToPosition, here "arrived".
            Assert.False(c.ctrl.isMoveing());
        }

        [Fact]
        public void Move_NoPathStopWhileSeekingAndChainedMoves_EndAsAsked()
        {
            // The full row of walls leaves no path, so the callback fires with its param within 2
            // frames and no movement starts.
            AStarGrid("grid 5 5 1 0 0\n.....\n.....\n#####\n.....\n.....\n");
            Character c = mgr.AddRole(CHARA_MGR_TYPE.WALKER, 1);
            c.setCtrlType(0);
            c.SetPos(new Vector3(0.5f, 0, 0.5f));
            object got = null;
            c.ctrl.goToPosition(new Vector3(0.5f, 0, 4.5f), p => got = p, "no way");
            Frames(2);
            Assert.Equal("no way", got);
            Assert.False(c.ctrl.isMoveing());

            c.ctrl.goToPosition(new Vector3(4.5f, 0, 0.5f), p => got = p, "stopped");
            // Stopping straight after the request must leave the role where it is, even after 20
            // frames.
            c.ctrl.stopMove();
            Frames(20);
            Near(new Vector3(0.5f, 0, 0.5f), c.GetPos());
            c.ctrl.goToPosition(new Vector3(4.5f, 0, 0.5f), p => got = p, "replaced");
            // A new straight move replaces the pending path move. The role ends at the straight
            // target and stays there 20 frames later.
            c.ctrl.goToPositionStraight(new Vector3(0.5f, 0, 1.5f), p => got = p, "straight");
            RunUntil(() => "straight".Equals(got), 20);
            Frames(20);
            Near(new Vector3(0.5f, 0, 1.5f), c.GetPos());

            // A new move started from inside an arrival callback must run to its own end.
            c.ctrl.goToPositionStraight(new Vector3(1.5f, 0, 1.5f), p => c.ctrl.goToPositionStraight(new Vector3(1.5f, 0, 0.5f), q => got = q, "chained"));
            RunUntil(() => "chained".Equals(got), 30);
            Near(new Vector3(1.5f, 0, 0.5f), c.GetPos());
        }

        [Fact]
        public void Move_StraightByTimeToRange_AndStop()
        {
            Character c = mgr.AddRole(CHARA_MGR_TYPE.WALKER, 1);
            c.setCtrlType(1);
            // Control type 1 gives a PetLogicCtrl, and its plain goToPosition moves in a straight
            // line without A*.
            Assert.IsType<PetLogicCtrl>(c.ctrl);
            object got = null;
            c.ctrl.goToPosition(new Vector3(0, 0, 2), p => got = p, 1);
            RunUntil(() => got != null, 20);
            Near(new Vector3(0, 0, 2), c.GetPos());
            Assert.Equal(Quaternion.LookRotation(Vector3.forward), c.transform.rotation);

            got = null;
            c.ctrl.goToPositionByTime(new Vector3(0, 0, 12), 1f, p => got = p, 2);
            // The 12-unit move is given 1 s, so nothing has arrived after 27 frames, and arrival
            // comes within 5 more.
            Frames(27);
            Assert.Null(got);
            RunUntil(() => got != null, 5);

            c.SetPos(new Vector3(5, 0, 0));
            got = null;
            // Starting at x 5, the role stops 3 units short of the origin, at x 3. Starting inside
            // that range, at x 2, the callback runs at once with its param and no movement begins.
            c.ctrl.goToPositionRange(Vector3.zero, 3f, p => got = p, 3);
            Assert.Null(got);
            RunUntil(() => got != null, 20);
            Near(new Vector3(3, 0, 0), c.GetPos());
            c.SetPos(new Vector3(2, 0, 0));
            c.ctrl.goToPositionRange(Vector3.zero, 3f, p => got = p, 4);
            Assert.Equal(4, got);
            Assert.False(c.ctrl.isMoveing());

            got = null;
            c.ctrl.goToPositionStraight(new Vector3(20, 0, 0), p => got = p);
            Frames(3);
            // After stopMove the position is frozen and the arrival callback never runs.
            c.ctrl.stopMove();
            Vector3 at = c.GetPos();
            Frames(10);
            Assert.Equal(at, c.GetPos());
            Assert.Null(got);
        }

        [Fact]
        public void BattleMoves_FaceLeftOrRight_SkillMoveAndHitFly()
        {
            WriteModel(40005);
            Character f = LoadedRole(CHARA_MGR_TYPE.FIGHTER, 1, 40005);
            f.setCtrlType(0);
            object got = null;
            f.ctrl.battleMove(new Vector3(-3, 0, 0), 10f, p => got = p, "back");
            // Moving toward -x sets battleDir to RIGHT while the transform faces left; moving
            // toward +x sets it to LEFT.
            Assert.Equal(CharaBattleDir.RIGHT, f.battleDir);
            Near(Vector3.left, f.transform.forward);
            RunUntil(() => got != null, 20);
            Near(new Vector3(-3, 0, 0), f.GetPos());
            f.ctrl.battleMoveByTime(new Vector3(3, 0, 0), 0.5f, null);
            Assert.Equal(CharaBattleDir.LEFT, f.battleDir);
            // The 0.5 s move reaches x 3 within 16 frames.
            Frames(16);
            Near(new Vector3(3, 0, 0), f.GetPos());

            f.ctrl.battleSpecialMove(0.5f, 6f, (int)Ease.Linear, true, 2f, 0f, 40, (int)Ease.Linear, (int)Ease.Linear);
            Frames(6);
            // According to these checks, the special move is near height 2 after 6 frames and
            // lands at x 6 after 18.
            Assert.InRange(f.GetPos().y, 1.9f, 2.01f);
            Frames(12);
            Near(new Vector3(6, 0, 0), f.GetPos());

            // Only the model's local y rises and falls: it peaks at exactly 2 and is back to 0
            // within 30 frames.
            f.ctrl.setHitFly(0f, 10f, 2f, 65f);
            float top = 0;
            for (int i = 0; i < 30; i++) { Frames(1); top = Mathf.Max(top, f.modelObj.model.transform.localPosition.y); }
            Assert.Equal(2f, top);
            Assert.Equal(0f, f.modelObj.model.transform.localPosition.y);
        }

        [Fact]
        public void Shadow_AfterImage_FreeTheirTextureMeshesAndMaterials_StillRoleAddsNoCopy()
        {
            WriteModel(40006);
            Character c = LoadedRole(CHARA_MGR_TYPE.HERO, 1, 40006);
            c.setRealShadow();
            Frames(1);
            RenderTexture tex = c.GetComponent<ShadowManager>().cameraTexture;
            Material shadowMat = GameObject.Find("Shadow/shadowplane_MainRole").GetComponent<Renderer>().sharedMaterial;
            c.GetComponent<ShadowManager>().DestoryCamera();
            Frames(1);
            // DestoryCamera has to free both the camera's RenderTexture and the shadow plane's
            // material, which are null a frame later.
            Assert.True(tex == null && shadowMat == null);

            AfterImage.EnableAfterImage(1, c.modelObj.model, 0, 0, 0, 2, 10f, 0.3f, 0, Color.white);
            Func<List<MeshRenderer>> copies = () => UnityEngine.Object.FindObjectsOfType(typeof(MeshRenderer)).Cast<MeshRenderer>().Where(m => m.name == "meshName_0").ToList();
            Frames(5);
            // While the role stands still for 5 frames, there is only one copy, named meshName_0.
            MeshRenderer first = Assert.Single(copies());
            var made = new List<UnityEngine.Object> { first.GetComponent<MeshFilter>().sharedMesh, first.sharedMaterial };
            for (int x = 1; x <= 2; x++) { c.SetPos(new Vector3(x, 0, 0)); Frames(1); }
            Assert.Equal(2, copies().Count);
            // After the role moves, the first copy's mesh and material are destroyed rather than
            // left behind, and disabling the after-image frees the ones made since.
            Assert.All(made, o => Assert.True(o == null));
            copies().ForEach(m => made.AddRange(new UnityEngine.Object[] { m.GetComponent<MeshFilter>().sharedMesh, m.sharedMaterial }));
            AfterImage.DisableAfterImage(1);
            Frames(1);
            Assert.All(made, o => Assert.True(o == null));
        }

        [Fact]
        public void Wing_Shadow_AfterImage()
        {
            WriteModel(40006);
            WriteModel(50001, "02");
            Character c = LoadedRole(CHARA_MGR_TYPE.HERO, 1, 40006);
            var wing = new GameObject("wing").AddComponent<WingRenderObj>();
            bool done = false;
            wing.loadResCompCall = () => done = true;
            // The wing follows the character's transform and uses the _02 controller, whose
            // wingstand state it plays.
            wing.SetTransformParent(c.transform);
            wing.setRenderInfo(50001, false);
            RunUntil(() => done);
            Assert.Same(c.transform, wing.modelObj.model.transform.parent);
            Frames(1);
            Assert.True(wing.modelObj.model.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("wingstand"));
            c.SetPos(new Vector3(4, 0, 1));
            Assert.Equal(new Vector3(4, 0, 1), wing.modelObj.model.transform.position);
            WriteModel(50002, "02");
            // A layer set before the next setRenderInfo carries over to the wing model loaded by
            // it.
            wing.setLayer(LayerMask.NameToLayer("Model"));
            done = false;
            wing.setRenderInfo(50002, false);
            RunUntil(() => done);
            Assert.Equal(LayerMask.NameToLayer("Model"), wing.modelObj.model.transform.Find("body/sfx").gameObject.layer);

            c.setRealShadow();
            Frames(2);
            GameObject cam = GameObject.Find("Shadow/ShadowCamera_MainRole"), plane = GameObject.Find("Shadow/shadowplane_MainRole");
            // The shadow camera renders orthographically into a 512-wide texture that the shadow
            // plane shows.
            Assert.Equal(512, cam.GetComponent<Camera>().targetTexture.width);
            Assert.True(cam.GetComponent<Camera>().orthographic);
            Assert.Same(cam.GetComponent<Camera>().targetTexture, plane.GetComponent<Renderer>().sharedMaterial.mainTexture);
            c.SetPos(new Vector3(10, 0, 0));
            Frames(1);
            // Camera and plane follow the role at fixed offsets: from x 10, the camera sits at x
            // -1.03, y 9.75, z -7 relative to it, and the plane at x +0.8, z +0.83.
            Near(new Vector3(10 - 1.03f, 9.75f, -7f), cam.transform.position);
            Near(new Vector3(10.8f, 0f, 0.83f), plane.transform.position);

            Material role = c.modelObj.model.GetComponentInChildren<SkinnedMeshRenderer>().sharedMaterial;
            AfterImage.EnableAfterImage(1, c.modelObj.model, 0, 0, 0, 3, 0.1f, 0f, 0, Color.white);
            Func<List<MeshRenderer>> copies = () => UnityEngine.Object.FindObjectsOfType(typeof(MeshRenderer)).Cast<MeshRenderer>().Where(m => m.name == "meshName_0").ToList();
            Frames(1);
            Assert.Single(copies());
            Frames(20);
            Assert.Equal(3, copies().Count);
            // Every copy shares the role material's main texture instead of holding its own.
            Assert.All(copies(), m => Assert.Same(role.mainTexture, m.material.GetTexture("_MainTex")));
            AfterImage.DisableAfterImage(1);
            Frames(1);
            Assert.Empty(copies());
        }
    }
}
