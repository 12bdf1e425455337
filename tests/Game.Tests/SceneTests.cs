/*
 * Loads 3D and 2D scenes from bundle files the tests write into the data folder, with GameMain
 * started by the constructor and frames pumped until each load finishes. Scene3D writes a full set
 * of 3D parts, and Loaded3D loads one and waits; Loaded2D does the same for a 2D map. RunUntil is
 * the shared wait and fails the test after a frame limit. Dispose puts back the static state the
 * tests change before the base teardown runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameEngine.CharaNS;
using GameEngine.LoadSys;
using GameEngine.SceneNS;
using GameEngine.Utils;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 3D and 2D scenes as the game loads them (from Lua: here from C#) on scene bundles the tests write under
    /// scene/scene3d/&lt;id&gt;/ and scene/scene2d/&lt;id&gt;/, with GameMain running the load system.
    /// </summary>
    public class SceneTests : TestHost
    {
        /// <summary>
        /// Default map text for Scene3D; the first test expects a map built from it to hold a
        /// scene/static child.
        /// </summary>
        const string Map3D = "prefab\n.\nscene/static/tx\n";

        public SceneTests()
        {
            // Written before StartGame so the manifest is already in the data folder when GameMain
            // runs its first frame.
            DataFile("manifest.assetbundle", "manifest\n");
            StartGame();
        }

        /// <summary>
        /// Trigger zones, the A* flag, the current camera type and fog all outlive a test, so they
        /// are put back to cleared, off, 3D and off.
        /// </summary>
        public override void Dispose()
        {
            SceneCameraBound.ClearAllGO();
            PathFindingUtils.ActiveAstar(false);
            CameraUtils.curCameraType = GameCameraType.Camera_3D;
            RenderSettings.fog = false;
            base.Dispose();
        }

        /// <summary>
        /// Tests done before each frame and stops at the first frame after which it holds; done is
        /// tested again after the loop, so a condition met on the last allowed frame still passes.
        /// Example: if done turns true after the third frame, three frames run and the assert
        /// passes.
        /// </summary>
        internal static void RunUntil(Func<bool> done, int max = 60)
        {
            for (int i = 0; i < max && !done(); i++) Frames(1);
            Assert.True(done(), "not done after " + max + " frames");
        }

        /// <summary>A 3D scene's bundles: map, A* grid, lightmap, fog (enable 1, linear, 10..50, density 0.05), skybox.</summary>
        internal static void Scene3D(int id, string map = Map3D)
        {
            // Every part of scene id goes under scene/scene3d/<id>/, with the id also in each file
            // name.
            string d = "scene/scene3d/" + id + "/";
            DataFile(d + "map_" + id + ".assetbundle", map);
            // The first test expects (1.5, 0, 1.5) to be blocked and (0.5, 0, 1.5) to be walkable
            // on this grid.
            DataFile(d + "astar/astar_" + id + ".assetbundle", "grid 4 3 1 0 0\n....\n.##.\n....\n");
            DataFile(d + "lightmap/lt_" + id + "_1.assetbundle", "texture 8 8");
            DataFile(d + "skybox/skybox_" + id + ".assetbundle", "material Skybox/Cubemap");
            // DataFile makes the folder and returns the path; File.Create then truncates that
            // empty file and the writer fills it with binary fog data.
            using (var w = new BinaryWriter(File.Create(DataFile(d + "lightmap/fog_" + id + ".assetbundle", ""))))
            {
                // Two Int32 values, the enable flag and the fog mode, are followed by seven
                // floats: colour r, g, b and a, then start distance, end distance and density,
                // which the first test reads back from RenderSettings.
                w.Write(1); w.Write(1);
                foreach (float f in new[] { 0.5f, 0.6f, 0.7f, 1f, 10f, 50f, 0.05f }) w.Write(f);
            }
        }

        /// <summary>
        /// The callback is set before LoadScene so the first load's id is recorded; one more frame
        /// runs after isSceneInited turns true, as the fog test also does before it reads
        /// RenderSettings.
        /// </summary>
        static BaseScene3D Loaded3D(int id, List<int> fired = null)
        {
            var scene = new BaseScene3D();
            scene.onSceneLoaded = i => fired?.Add(i);
            scene.LoadScene(id);
            RunUntil(() => scene.isSceneInited);
            Frames(1);
            return scene;
        }

        static Camera Camera3D { get { return CameraUtils.GetCameraObj(GameCameraType.Camera_3D).GetComponent<Camera>(); } }

        [Fact]
        public void LoadScene3D_LoadsItsParts_FiresOnce_SkyboxOnRequest_ReplacesAndUnloads()
        {
            Scene3D(7);
            Scene3D(8);
            var fired = new List<int>();
            BaseScene3D scene = Loaded3D(7, fired);

            GameObject map7 = scene.GetSceneGameObject();
            Assert.Equal(new[] { 7 }, fired);
            Assert.NotNull(map7.transform.Find("scene/static"));
            Assert.True(PathFindingUtils.astarReady);
            Assert.False(PathFindingUtils.isWalkable(new Vector3(1.5f, 0, 1.5f)));
            Assert.True(PathFindingUtils.isWalkable(new Vector3(0.5f, 0, 1.5f)));
            Assert.Equal(8, LightmapSettings.lightmaps.Single().lightmapFar.width);
            Assert.True(RenderSettings.fog);
            Assert.Equal(FogMode.Linear, RenderSettings.fogMode);
            Assert.Equal(new Color(0.5f, 0.6f, 0.7f, 1f), RenderSettings.fogColor);
            Assert.Equal(new[] { 10f, 50f, 0.05f }, new[] { RenderSettings.fogStartDistance, RenderSettings.fogEndDistance, RenderSettings.fogDensity });
            Assert.Null(Camera3D.GetComponent<Skybox>());
            // The skybox bundle reads -1 here, while released bundles read 0 later: with the
            // skybox off it is expected not to be loaded at all.
            Assert.Equal(-1, ResMgr.instance.GetCacheRefNum("scene/scene3d/7/skybox/skybox_7.assetbundle"));

            // Turning the skybox on before the switch makes scene 8 load its skybox and attach a
            // Skybox to the 3D camera, and the wait below includes that.
            scene.SetSkyboxState(true);
            scene.LoadScene(8);
            RunUntil(() => scene.isSceneInited && Camera3D.GetComponent<Skybox>() != null);
            // Unity's overloaded == reports a destroyed object as null, which Assert.Null would
            // not see, so the old map's destruction is checked this way.
            Assert.True(map7 == null);
            Assert.NotNull(scene.GetSceneGameObject());
            // Still only 7: onSceneLoaded is expected not to fire again for the second load on the
            // same scene object.
            Assert.Equal(new[] { 7 }, fired);
            Assert.Equal("Skybox/Cubemap", Camera3D.GetComponent<Skybox>().material.shader.name);
            Assert.Equal(CameraClearFlags.Skybox, Camera3D.clearFlags);
            Assert.Equal(0, ResMgr.instance.GetCacheRefNum("scene/scene3d/7/map_7.assetbundle"));

            GameObject map8 = scene.GetSceneGameObject();
            // Unloading is expected to take effect with no frame: the map is destroyed, fog is
            // off, the Skybox is removed and all four loaded parts drop to zero references.
            scene.UnloadScene();
            Assert.True(map8 == null);
            Assert.False(RenderSettings.fog);
            Assert.Null(Camera3D.GetComponent<Skybox>());
            foreach (string part in new[] { "map_8", "astar/astar_8", "lightmap/lt_8_1", "skybox/skybox_8" })
                Assert.Equal(0, ResMgr.instance.GetCacheRefNum("scene/scene3d/8/" + part + ".assetbundle"));
        }

        [Fact]
        public void LoadScene3D_MissingMapOrAstarNeverFires_MissingLightmapStillDoes()
        {
            foreach (int id in new[] { 1, 2, 3 }) Scene3D(id);
            // Each scene lacks one part: scene 1 its map, scene 2 its A* grid and scene 3 its
            // lightmap.
            File.Delete(Path.Combine(Application.dataPath, "scene/scene3d/1/map_1.assetbundle"));
            File.Delete(Path.Combine(Application.dataPath, "scene/scene3d/2/astar/astar_2.assetbundle"));
            File.Delete(Path.Combine(Application.dataPath, "scene/scene3d/3/lightmap/lt_3_1.assetbundle"));
            var fired = new List<int>();
            foreach (int id in new[] { 1, 2 })
            {
                var scene = new BaseScene3D();
                scene.onSceneLoaded = fired.Add;
                scene.LoadScene(id);
                // Thirty frames with no init and no callback is how this test measures never
                // finishing.
                Frames(30);
                Assert.False(scene.isSceneInited);
            }
            Assert.Empty(fired);

            // A missing lightmap does not block the load: the scene inits, fires and leaves the
            // lightmap list empty.
            BaseScene3D noLightmap = Loaded3D(3, fired);
            Assert.Equal(new[] { 3 }, fired);
            Assert.Empty(LightmapSettings.lightmaps);
        }

        [Fact]
        public void Fog_ValuesSetBeforeTheFileWin_AfterItApplyAtOnce_ResetGoesBackToTheFile()
        {
            Scene3D(4);
            var scene = new BaseScene3D();
            // Set before the load, this density outlasts the file's 0.05, while the start distance
            // still comes from the file (10).
            scene.SetFogDensity(0.2f);
            scene.LoadScene(4);
            RunUntil(() => scene.isSceneInited);
            Frames(1);
            Assert.Equal(0.2f, RenderSettings.fogDensity);
            Assert.Equal(10f, RenderSettings.fogStartDistance);

            // After the load, a setter changes RenderSettings at once, without a frame;
            // ResetFogData then restores the file's 10, 50 and 0.05.
            scene.SetFogDistance(3f, 30f);
            Assert.Equal(new[] { 3f, 30f }, new[] { RenderSettings.fogStartDistance, RenderSettings.fogEndDistance });
            scene.ResetFogData();
            Assert.Equal(new[] { 10f, 50f, 0.05f }, new[] { RenderSettings.fogStartDistance, RenderSettings.fogEndDistance, RenderSettings.fogDensity });
        }

        [Fact]
        public void SceneSwitches_Visible_Renderable_Animators_Fx()
        {
            // fx carries SceneObjDistHide and plain does not, while mill carries an Animator, so
            // each switch below has one child to act on.
            Scene3D(5, "prefab\n.\nscene/static/tx/fx : SceneObjDistHide(hide_dist=0)\nscene/static/tx/plain\nscene/static/mill : Animator\n");
            BaseScene3D scene = Loaded3D(5);
            GameObject map = scene.GetSceneGameObject();
            Transform tx = map.transform.Find("scene/static/tx");

            // Hiding the scene deactivates the whole map and also turns fog off; showing it brings
            // both back.
            scene.SetSceneVisible(false);
            Assert.False(map.activeSelf);
            Assert.False(RenderSettings.fog);
            scene.SetSceneVisible(true);
            Assert.True(map.activeSelf && RenderSettings.fog);

            // Not renderable is expected to deactivate scene/static.
            scene.SetSceneRenderable(false);
            Assert.False(map.transform.Find("scene/static").gameObject.activeSelf);
            scene.SetSceneRenderable(true);

            scene.EnableSceneAnimator(false);
            Assert.False(map.transform.Find("scene/static/mill").GetComponent<Animator>().enabled);

            // Only the child with SceneObjDistHide goes inactive; its plain sibling stays active.
            scene.EnableSceneFx(false);
            Assert.False(tx.Find("fx").gameObject.activeSelf);
            Assert.True(tx.Find("plain").gameObject.activeSelf);
            scene.EnableSceneFx(true);
            Assert.True(tx.Find("fx").gameObject.activeSelf);
        }

        [Fact]
        public void SceneElements_LoadInOrder_CachedByPath_UnderTheStaticRoot_FailedGivesNull_RemoveAndClear()
        {
            Scene3D(6);
            DataFile("elem/tree.assetbundle", "prefab\n.\n");
            DataFile("elem/rock.assetbundle", "prefab\n.\n");
            BaseScene3D scene = Loaded3D(6);
            var got = new List<string>();
            LoadElementCB cb = go => got.Add(go == null ? "null" : go.name);
            scene.LoadSceneElement("elem/tree.assetbundle", cb);
            // The missing file sits between two good ones, yet the results still come back in
            // request order, with null in its place.
            scene.LoadSceneElement("elem/none.assetbundle", cb);
            scene.LoadSceneElement("elem/rock.assetbundle", cb);
            RunUntil(() => got.Count == 3);
            Assert.Equal(new[] { "tree(Clone)", "null", "rock(Clone)" }, got);

            GameObject tree = scene.GetSceneElement("elem/tree.assetbundle");
            Assert.Same(scene.GetSceneGameObject().transform.Find("scene/static"), tree.transform.parent);
            GameObject again = null;
            // Because the element is already cached by path, the same object comes back at once,
            // before any frame runs.
            scene.LoadSceneElement("elem/tree.assetbundle", go => again = go);
            Assert.Same(tree, again);

            // Removing drops the path from the cache, so GetSceneElement then returns null.
            scene.RemoveSceneElement("elem/tree.assetbundle");
            Assert.Null(scene.GetSceneElement("elem/tree.assetbundle"));
            GameObject rock = scene.GetSceneElement("elem/rock.assetbundle");
            // After one frame, both earlier elements read as destroyed and the cache no longer
            // holds rock.
            scene.ClearSceneElements(true);
            Frames(1);
            Assert.True(tree == null && rock == null);
            Assert.Null(scene.GetSceneElement("elem/rock.assetbundle"));
        }

        [Fact]
        public void SceneElements_AfterTheSceneIsReplaced_GoUnderTheNewMap()
        {
            Scene3D(6);
            Scene3D(16);
            DataFile("elem/tree.assetbundle", "prefab\n.\n");
            BaseScene3D scene = Loaded3D(6);
            GameObject first = null;
            scene.LoadSceneElement("elem/tree.assetbundle", go => first = go);
            RunUntil(() => first != null);

            // The new map replaces the old one, and a later element load is expected to land under
            // the new map's scene/static.
            scene.LoadScene(16);
            RunUntil(() => scene.isSceneInited);
            GameObject second = null;
            scene.LoadSceneElement("elem/tree.assetbundle", go => second = go);
            RunUntil(() => second != null);
            Assert.Same(scene.GetSceneGameObject().transform.Find("scene/static"), second.transform.parent);
        }

        static GameObject Camera2D { get { return CameraUtils.GetCameraObj(GameCameraType.Camera_2D); } }

        /// <summary>
        /// Writes the map at the path GetGoPaths gives and then waits for init; unlike Loaded3D, it
        /// runs no extra frame.
        /// </summary>
        BaseScene2D Loaded2D(int id, string map)
        {
            DataFile(BaseScene2D.GetGoPaths(id), map);
            var scene = new BaseScene2D();
            scene.LoadScene(id);
            RunUntil(() => scene.isSceneInited);
            return scene;
        }

        [Fact]
        public void LoadScene2D_LoadsTheMap_TracksItsFx_SetsTheFixValues_Fires()
        {
            Assert.Equal("scene/scene2d/3/map2d_3.assetbundle", BaseScene2D.GetGoPaths(3));
            DataFile("scene/scene2d/3/map2d_3.assetbundle", "prefab\n.\nmap2d_3_tx\n");
            // Placed before the load to check that loading leaves the 2D camera where it was.
            Camera2D.transform.position = new Vector3(4, 2, -10);
            var scene = new BaseScene2D();
            var fired = new List<int>();
            scene.onSceneLoaded = fired.Add;
            scene.LoadScene(3);
            RunUntil(() => scene.isSceneInited);

            Assert.Equal(new[] { 3 }, fired);
            // fix_y is expected to be 5 and fix_x to be 5 times the screen aspect; on a 1920 by
            // 1080 screen that is 5 × 1920 / 1080 ≈ 8.889.
            Assert.Equal(5f * Screen.width / Screen.height, FakeCameraHelper.fix_x, 3);
            Assert.Equal(5f, FakeCameraHelper.fix_y, 3);
            Assert.Equal(new Vector3(4, 2, -10), Camera2D.transform.position);
            GameObject fx = scene.GetSceneGameObject().transform.Find("map2d_3_tx").gameObject;
            // map2d_3_tx is the child hidden with the fx switch, and unloading destroys it.
            scene.SetSceneFxVisible(false);
            Assert.False(fx.activeSelf);
            scene.UnloadScene();
            Assert.True(fx == null);
        }

        [Fact]
        public void FakeCameraHelper_MovesRotatesAndScrollsItsLayerWithThe2DCamera()
        {
            BaseScene2D scene = Loaded2D(2, "prefab\n.\nfar : FakeCameraHelper(attach_move=true; move_XChange=0.5; move_YChange=0.25)\n"
                + "tree : FakeCameraHelper(attach_rotation=true; rotation_XChange=3; spot_X=2)\n"
                + "sky : MeshRenderer(sharedMaterial=X1/Diffuse), FakeCameraHelper(uv_animation=true; m_fScrollSpeedX=1)\n");
            Transform map = scene.GetSceneGameObject().transform;
            map.Find("sky").GetComponent<Renderer>().sharedMaterial.mainTexture = new Texture2D(2, 2);
            // The camera sits 4 right of and 8 above the fix point, so far moves 4 × 0.5 = 2 and 8
            // × 0.25 = 2, giving the (2, 2, 0) expected below.
            Camera2D.transform.position = new Vector3(FakeCameraHelper.fix_x + 4, FakeCameraHelper.fix_y + 8, -10);
            Frames(3);

            Assert.Equal(new Vector3(2, 2, 0), map.Find("far").localPosition);
            float offsetX = Camera2D.transform.position.x;
            // Tree's expected yaw is (camera x − spot_X) × rotation_XChange, that is (fix_x + 4 −
            // 2) × 3 degrees; DeltaAngle folds the measured angle into −180..180 before the
            // compare.
            Assert.Equal((offsetX - 2) * 3, Mathf.DeltaAngle(0, map.Find("tree").rotation.eulerAngles.y), 2);
            // The expected 3 / 30 is three frames, each scrolling by speed 1 times one thirtieth.
            Assert.Equal(3f / 30f, map.Find("sky").GetComponent<Renderer>().material.mainTextureOffset.x, 4);
        }

        [Fact]
        public void SceneObjDistHide_ShowsChildrenNearThe3DCamera()
        {
            Scene3D(9, "prefab\n.\nscene/static/tx/grp : SceneObjDistHide(hide_dist=5; camera_len=18)\nscene/static/tx/grp/near\nscene/static/tx/grp/far\n");
            GameObject map = Loaded3D(9).GetSceneGameObject();
            Transform grp = map.transform.Find("scene/static/tx/grp");
            grp.Find("near").position = new Vector3(0, 0, 22);
            grp.Find("far").position = new Vector3(0, 0, 40);
            // With the camera at z 1, only near (z 22) is expected to be active; moving the camera
            // to z 18 brings far (z 40) in too.
            Camera3D.transform.position = new Vector3(0, 0, 1);
            Frames(1);
            Assert.True(grp.Find("near").gameObject.activeSelf);
            Assert.False(grp.Find("far").gameObject.activeSelf);

            Camera3D.transform.position = new Vector3(0, 0, 18);
            Frames(1);
            Assert.True(grp.Find("far").gameObject.activeSelf);
        }

        [Fact]
        public void SceneFxDistHide_ShowsChildrenInTheWidened2DViewport()
        {
            BaseScene2D scene = Loaded2D(4, "prefab\n.\nmap2d_4_tx : SceneFxDistHide\nmap2d_4_tx/a\nmap2d_4_tx/b\n");
            Transform tx = scene.GetSceneGameObject().transform.Find("map2d_4_tx");
            tx.Find("a").position = new Vector3(0, 0, 0);
            // a and b sit 60 apart on x: whichever one the 2D camera is over is active, and the
            // other is not.
            tx.Find("b").position = new Vector3(60, 0, 0);
            Camera2D.transform.position = new Vector3(0, 0, -10);
            Frames(1);
            Assert.True(tx.Find("a").gameObject.activeSelf);
            Assert.False(tx.Find("b").gameObject.activeSelf);

            Camera2D.transform.position = new Vector3(60, 0, -10);
            Frames(1);
            Assert.False(tx.Find("a").gameObject.activeSelf);
            Assert.True(tx.Find("b").gameObject.activeSelf);
        }

        [Fact]
        public void SkeletonAnimationDistHide_TurnsSpineOffOutsideTheViewport()
        {
            BaseScene2D scene = Loaded2D(6, "prefab\n.\nnpc : SkeletonAnimation, SkeletonAnimationDistHide\n");
            SkeletonAnimation sa = scene.GetSceneGameObject().GetComponentInChildren<SkeletonAnimation>();
            // x 40 lies outside the viewport and x 1 inside it; valid turns off and back on to
            // match.
            Camera2D.transform.position = new Vector3(40, 0, -10);
            Frames(1);
            Assert.False(sa.valid);
            Camera2D.transform.position = new Vector3(1, 0, -10);
            Frames(1);
            Assert.True(sa.valid);
        }

        [Fact]
        public void TriggerZone_CallsLuaWithSelfAndIndexWhenTheMainRoleWalksInAndOut()
        {
            // OnIn records the zone index and whether self is the Zone table passed below; OnOut
            // records only the index.
            Lua.DoString("Zone = {} calls = '' function OnIn(self, idx) calls = calls .. 'in' .. idx .. tostring(self == Zone) .. ';' end "
                + "function OnOut(self, idx) calls = calls .. 'out' .. idx .. ';' end");
            // Zone 3 is centred at x 10, and Zone is passed as self to both callbacks.
            SceneCameraBound.CreateGO(3, new Vector3(10, 0, 0), 2f, Lua.GetFunction("OnIn"), Lua.GetFunction("OnOut"), Lua.DoString("return Zone")[0]);
            Character other = CharaMgr.Instance.AddRole(CHARA_MGR_TYPE.HERO, 2);
            Character hero = CharaMgr.Instance.AddRole(CHARA_MGR_TYPE.HERO, 1);
            hero.isMainRole = true;
            foreach (Character c in new[] { hero, other }) c.setCtrlType(0);

            // other is not the main role, so walking it to the centre fires nothing.
            other.GetComponent<CharacterController>().Move(new Vector3(10, 0, 0));
            Frames(1);
            Assert.Equal("", Eval("calls"));
            CharacterController walker = hero.GetComponent<CharacterController>();
            // The hero moves 7, then 2 more, then 5 more along x; only the middle step fires OnIn,
            // and the last step fires OnOut.
            walker.Move(new Vector3(7, 0, 0));
            Frames(1);
            Assert.Equal("", Eval("calls"));
            walker.Move(new Vector3(2, 0, 0));
            Frames(2);
            Assert.Equal("in3true;", Eval("calls"));
            walker.Move(new Vector3(5, 0, 0));
            Frames(1);
            Assert.Equal("in3true;out3;", Eval("calls"));

            SceneCameraBound.ClearAllGO();
            Frames(1);
            // Cleared zones stop firing, so walking the hero back in records nothing new.
            walker.Move(new Vector3(-5, 0, 0));
            Frames(2);
            Assert.Equal("in3true;out3;", Eval("calls"));
        }

        [Fact]
        public void SceneSwitch_DestroysTheOldMapsShadowCameras_AndAMapLoadedBeforeTheSceneWasReady()
        {
            // Map 20 carries a ShadowManager, which is expected to create
            // Shadow/ShadowCamera_MainRole.
            Scene3D(20, Map3D + "scene/static/20/caster : Game.Manager.ShadowManager\n");
            Scene3D(21);
            Scene3D(22);
            // Scene 21 lacks its A* grid, so its map loads but the scene never inits.
            File.Delete(Path.Combine(Application.dataPath, "scene/scene3d/21/astar/astar_21.assetbundle"));
            BaseScene3D scene = Loaded3D(20);
            Assert.NotNull(GameObject.Find("Shadow/ShadowCamera_MainRole"));

            scene.LoadScene(21);
            RunUntil(() => scene.GetSceneGameObject() != null);
            Assert.Null(GameObject.Find("Shadow/ShadowCamera_MainRole"));
            GameObject map21 = scene.GetSceneGameObject();
            Assert.False(scene.isSceneInited);
            // Switching again destroys map 21 at once, even though scene 21 never finished.
            scene.LoadScene(22);
            Assert.True(map21 == null);
        }
    }
}
