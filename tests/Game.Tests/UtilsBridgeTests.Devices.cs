/*
 * Drives fly text drawing, PhoneUtil's device and network fields, the JavaMrg Android bridge, the
 * blur post effect and the editor dev keys. Each test starts the game with its own Main.lua
 * script. Effects on the Lua side are read back by evaluating the globals that the script's
 * EventDispatcher table or callbacks set.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using GameEngine;
using GameEngine.CharaNS;
using GameEngine.Utils;
using LuaInterface;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Fly text, the phone info, the Android bridge and the post effect.
    /// </summary>
    public partial class UtilsBridgeTests
    {
        [Fact]
        public void FlyText_BuildsTextAndIconQuads_MovesFades_ReprintsAfterRebuild_DisposeFreesIt()
        {
            StartGame("");
            var atlas = new GameObject("atlas").AddComponent<UIAtlas>();
            atlas.texture = new Texture2D(256, 128);
            atlas.spriteList.Add(new UISpriteData { name = "gold", x = 64, y = 32, width = 32, height = 16 });
            var font = new Font("Arial");
            // FlyTextProcess draws with this font and takes icons from the atlas, whose only
            // sprite, gold, sits at (64, 32) and is 32 by 16 on a 256 by 128 texture.
            FlyTextProcess.Init(font, atlas);

            FlyText ft = FlyTextProcess.displayText("ab", 0.1f, Color.red, Vector2.one, "gold", 1f);
            ft.pos = new Vector3(1, 2, 0);
            Frames(1);
            Mesh text = GameObject.Find("FlyText").GetComponentInChildren<MeshFilter>().mesh;
            Mesh icon = GameObject.Find("FlyIcon").GetComponent<MeshFilter>().mesh;
            // Two characters are expected to take 40 vertices, and the colour red is expected to
            // reach vertex 16.
            Assert.Equal(2 * 5 * 4, text.vertices.Length);
            Assert.Equal(Color.red, text.colors[4 * 4]);
            Assert.Equal(4, icon.vertices.Length);
            // The icon is 1 high and 2 wide (the sprite's 32 x 16), left of the centred text.
            Assert.Equal(new Vector2(0.25f, 0.75f), icon.uv[0]);
            // The uv corners follow from the sprite rect: u runs from 64 / 256 = 0.25 to 96 / 256
            // = 0.375, and v runs from 1 − 32 / 128 = 0.75 down to 1 − 48 / 128 = 0.625.
            Assert.Equal(new Vector2(0.375f, 0.625f), icon.uv[3]);
            Assert.Equal(2f, icon.vertices[1].x - icon.vertices[0].x, 4);
            Assert.True(icon.vertices[1].x < 1);

            // A new alpha reaches every text vertex and the icon on the next frame.
            ft.color = new Color(1, 0, 0, 0.5f);
            Frames(1);
            Assert.All(text.colors, c => Assert.Equal(0.5f, c.a));
            Assert.Equal(0.5f, icon.colors[0].a);

            // A second icon shown for a frame, then hidden: its quad is no longer drawn.
            FlyIconSprite extra = FlyTextProcess.addIcon("gold", Vector2.one, 1f);
            Frames(1);
            // The second icon fills vertices 4 onward; once it is hidden, every vertex from 4 on
            // reads as zero.
            Assert.NotEqual(Vector3.zero, icon.vertices[4]);
            extra.visible = false;
            Frames(1);
            Assert.All(icon.vertices.Skip(4), v => Assert.Equal(Vector3.zero, v));
            FlyTextProcess.removeIcon(extra);

            // Many other glyphs fill the font texture: it is rebuilt, and the text reprints at update.
            Vector2 uvBefore = text.uv[4 * 4];
            // Six hundred CJK ideographs from U+4E00 crowd the font texture; ft.update() is called
            // directly, without a frame, to pick up the rebuilt glyph uvs.
            font.RequestCharactersInTexture(new string(Enumerable.Range(0x4e00, 600).Select(i => (char)i).ToArray()));
            ft.update();
            CharacterInfo a;
            font.GetCharacterInfo('a', out a);
            Assert.NotEqual(uvBefore, text.uv[4 * 4]);
            Assert.Equal(new Vector2(a.uv.xMin, a.uv.yMin), text.uv[4 * 4 + 1]);

            // After a frame, the FlyText object and its text mesh are gone, and the icon mesh is
            // left empty.
            ft.dispose();
            Frames(1);
            Assert.Null(GameObject.Find("FlyText"));
            Assert.True(text == null);
            Assert.Equal(0, icon.vertexCount);
        }

        [Fact]
        public void PhoneUtil_DeviceFields_NetworkType_Addresses_WifiValueAsWritten()
        {
            StartGame("");
            Assert.Equal(SystemInfo.deviceModel, PhoneUtil.device);
            Assert.Equal(SystemInfo.processorCount, PhoneUtil.processorCount);
            Assert.Equal("#" + SystemInfo.processorType + "#" + SystemInfo.graphicsDeviceName + "#" + SystemInfo.systemMemorySize + "MB", PhoneUtil.getDeviceModel());

            // Carrier data reads as 3G and no reachability as NONE; reachability is then set to
            // local network for the rest of the test.
            Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
            PhoneUtil.GetNetWorkType();
            Assert.Equal("3G", PhoneUtil.nm);
            Application.internetReachability = NetworkReachability.NotReachable;
            PhoneUtil.GetNetWorkType();
            Assert.Equal("NONE", PhoneUtil.nm);
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

            // No address from Unity's network layer: the host name's first address.
            PhoneUtil.GetIPAddress();
            IPAddress[] ips = Dns.GetHostAddresses(Dns.GetHostName());
            Assert.Equal(ips.Length > 0 ? ips[0].ToString() : "", PhoneUtil.ip);

            Assert.Equal("none", PhoneUtil.GetMacAddressByNetworkInformation());
            Assert.Equal(string.Empty, PhoneUtil.mac_address);
            Assert.Equal("none", PhoneUtil.getNetworkState());

            // setWifiInfo drops what Java sends, so the strength stays as set here.
            JavaMrg.getInstance().setWifiInfo("home:-90:54");
            // Pairs of set strength and expected value: 0 to −50 give 5, −60 gives 4, −75 gives 3,
            // −90 and −100 give 2, and −101, −200 and the positive 10 give 0.
            foreach (var p in new[] { (0, 5), (-45, 5), (-50, 5), (-60, 4), (-75, 3), (-90, 2), (-100, 2), (-101, 0), (-200, 0), (10, 0) })
            {
                PhoneUtil.WifiStrength = p.Item1;
                Assert.Equal(p.Item2, PhoneUtil.GetPhoneWifiValue());
            }
            // WifiStrength is static, so it is put back to 0 for later tests.
            PhoneUtil.WifiStrength = 0;
        }
        [Fact]
        public void JavaMrg_OnAndroid_CallsTheActivity_RelaysMessages_FilesAndScreenshots()
        {
            // Android is set before StartGame so JavaMrg takes its Android path; the final block
            // switches back to LinuxPlayer, and then no call is logged.
            Application.platform = RuntimePlatform.Android;
            StartGame("EventDispatcher = { TriggerLuaEvent = function(name) lastEvent = name end }");
            var console = new List<string>();
            Application.LogCallback listen = (msg, stack, type) => console.Add(msg);
            Application.logMessageReceived += listen;
            try
            {
                JavaMrg java = JavaMrg.getInstance();
                Assert.Same(java, GameObject.Find("MonoObject").GetComponent<JavaMrg>());
                Frames(1);
                // Each argument is converted by the type at its place in the list ("3" as int, 4
                // as string, 1 as bool), and the test reads the call back from the console log.
                Assert.Equal("", java.callJavaFunction("login", "int,string,bool", "3", 4, 1));
                Assert.Contains("AndroidJavaObject(currentActivity).Call<String> login(3:Int32, 4:String, True:Boolean)", console);
                // One type for two arguments, so no call is logged.
                Assert.Equal("", java.callJavaFunction("login", "int", 1, 2));
                Assert.DoesNotContain(console, l => l.Contains("login(1"));

                GameObject mono = GameObject.Find("MonoObject");
                string sdk = null;
                java.setSdkLuaListener(msg => sdk = msg);
                mono.SendMessage("onSdkCallback", "paid");
                Assert.Equal("paid", sdk);
                string heard = null;
                java.setEndTalkFun(() => heard = java.getCurRecordMsg());
                // ShowMessage pieces build up the record until endTalk runs the end-talk function,
                // after which the record is empty.
                mono.SendMessage("ShowMessage", "he");
                mono.SendMessage("ShowMessage", "llo");
                mono.SendMessage("endTalk", "");
                Assert.Equal("hello", heard);
                Assert.Equal("", java.getCurRecordMsg());

                var input = new GameObject("input").AddComponent<UIInput>();
                UIInput.curIMEInput = input;
                UIInput.isIuputing = true;
                mono.SendMessage("UpdateHalfKB", "typed");
                mono.SendMessage("OnInputClick", "120_340");
                Assert.Equal("typed", input.value);
                Assert.False(UIInput.isIuputing);
                // Typed past the limit before the input took the text: the value is the typed text, cut.
                java.checkCharInput = input;
                java.curMaxCharInput = 8;
                // curMaxCharInput 8 cuts "typed further" to its first 8 characters, "typed fu",
                // when the keyboard closes, and isSend is raised.
                mono.SendMessage("UpdateHalfKB", "typed further");
                mono.SendMessage("CloseHalfKB", "");
                Assert.Equal("typed fu", input.value);
                Assert.True(UIInput.isSend);

                string voice = Path.Combine(Application.temporaryCachePath, "v.amr");
                java.writeByteToFile(new LuaStringBuffer(new byte[] { 1, 2, 3 }), voice);
                // The second write leaves the first bytes in place, and reading a missing file
                // gives a single zero byte.
                java.writeByteToFile(new LuaStringBuffer(new byte[] { 9 }), voice);
                Assert.Equal(new byte[] { 1, 2, 3 }, java.readFileToeString(voice).buffer);
                Assert.Equal(new byte[] { 0 }, java.readFileToeString(voice + ".none").buffer);

                var shot = new Texture2D(8, 8);
                java.CaptureScreenshot(shot, 0, 0, 8, 8);
                // Capture reports back through the Lua event SCREENSHOT_FINISH after a few frames;
                // the saved file must start with the PNG signature.
                Frames(3);
                Assert.Equal("SCREENSHOT_FINISH", Eval("lastEvent"));
                string png = Path.Combine(dir, "shot.png");
                java.CaptureScreenshotSave(png);
                Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, File.ReadAllBytes(png).Take(4).ToArray());

                DataFile(Plugins.DriverCommPaths.UrlListFilePath, "{\"gameUpdateVersion\":\"1\",\"sdkMode\":\"0\"}");
                DriverInfo.Load();
                java.saveUrlList("sdkMode", "1", true);
                Assert.Contains("\"sdkMode\":\"1\"", File.ReadAllText(Path.Combine(FileUtils.resRoot, Plugins.DriverCommPaths.UrlListFilePath)));

                Application.platform = RuntimePlatform.LinuxPlayer;
                console.Clear();
                Assert.Equal("", java.callJavaFunction("login", "int", 3));
                Assert.Empty(console);
            }
            finally
            {
                // Removed in finally so that a failed assert leaves no listener on the static log
                // event.
                Application.logMessageReceived -= listen;
            }
        }

        [Fact]
        public void PostFx_BlurOnTheCurrentCamera_FadesThenStops()
        {
            StartGame();
            CameraUtils.curCameraType = GameCameraType.Camera_3D;
            // Stopping first leaves no blur from an earlier run on the camera.
            PostFxUtils.StopPostFx();
            PostFxUtils.PostBlur(2f, 0.3f, 4f);
            Frames(1);
            PostFxUtils blur = CameraUtils.GetCurCamera().GetComponent<PostFxUtils>();
            Assert.True(blur.enabled);
            // The blur material is held in a private static field and read by reflection to check
            // its shader and values.
            Material mat = (Material)typeof(PostFxUtils).GetField("m_Material", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
            Assert.Equal("Custom/Post/Blur", mat.shader.name);
            float first = mat.GetFloat("_fSampleStrength");
            Frames(30);
            Assert.Equal(0.3f, mat.GetFloat("_fSampleDist"));
            Assert.InRange(mat.GetFloat("_fSampleStrength"), 2.9f, 3.1f);
            // Sample strength is above 3.9 after the first frame and near 3 after thirty more
            // frames, so it falls over time while sample distance stays at 0.3.
            Assert.True(first > 3.9f);
            PostFxUtils.StopPostFx();
            Assert.False(blur.enabled);
        }
        [Fact]
        public void DevKeys_InTheEditor_SendLuaEvents_AddAndRemoveTestRoles_SweepTheCache()
        {
            StartGame("keys = {} EventDispatcher = { TriggerLuaEvent = function(name, arg) keys[#keys + 1] = name .. ':' .. tostring(arg) end }");
            // Model 40001's bundle and animator controller are written for the test roles that F9
            // is expected to add.
            DataFile("model/normal/40001/mo40001.assetbundle", "prefab\n. : Animator\n");
            DataFile("model/normal/40001/controller/mc40001_01.assetbundle", "controller\nstate stand 1 1.0 loop\n");
            Assert.NotNull(GameObject.Find("GameMain").GetComponent<DevShortcutKeyHelper>());
            foreach (KeyCode key in new[] { KeyCode.F1, KeyCode.F7, KeyCode.Escape })
            {
                Input.PressKey(key);
                Frames(1);
            }
            // Ctrl held with Return is expected to send the gm event.
            Input.PressKey(KeyCode.LeftControl);
            Input.PressKey(KeyCode.Return);
            Frames(1);
            Assert.Equal(new object[] { "DevKeyDown:f1", "DevKeyDown:f7", "DevKeyDown:Escape", "DevKeyDown:gm" },
                Lua.DoString("return keys[1], keys[2], keys[3], keys[4]"));

            Input.PressKey(KeyCode.F9);
            // F9 adds nine CUSTOM roles over sixty frames, and F10 clears them.
            Frames(60);
            Assert.Equal(9, CharaMgr.Instance.GetRoleDic(CHARA_MGR_TYPE.CUSTOM).Count);
            Input.PressKey(KeyCode.F10);
            Frames(5);
            Assert.Empty(CharaMgr.Instance.GetRoleDic(CHARA_MGR_TYPE.CUSTOM));

            Input.PressKey(KeyCode.F8);
            Frames(5);
            Assert.Equal("UNLOAD_RES:false", Eval("keys[5]"));
            // F8 sends UNLOAD_RES with false and sweeps the cache, after which the model bundle
            // reads -1.
            Assert.Equal(-1, GameEngine.LoadSys.ResMgr.instance.GetCacheRefNum("model/normal/40001/mo40001.assetbundle"));
        }
    }
}
