/*
 * Drives engine utility classes and platform bridges through a test host and checks their visible
 * results. Ground and grid queries run against a box collider and a small deserialized A* grid,
 * which PathFindingUtils.ActiveAstar switches on and off. The tween test counts calls of a Lua end
 * function made through a delegate wrapper. The QR test decodes the built texture back to its
 * text. Unzip and drawPic run as coroutines on a host object and advance with Frames, so each
 * assertion depends on how many frames have passed.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using GameEngine;
using GameEngine.MyDownloader;
using GameEngine.Utils;
using LuaInterface;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The utilities and platform bridges: ground and grid queries, tweens with a Lua end function, QR
    /// codes, pack unzip, the iOS bridge.
    /// </summary>
    public partial class UtilsBridgeTests : TestHost
    {
        /// <summary>
        /// Empty component that serves as the GameObject host for the unzip coroutines.
        /// </summary>
        class Runner : MonoBehaviour { }

        [Fact]
        public void PathFindingUtils_GroundAndGridQueries()
        {
            var ground = new GameObject("ground") { layer = LayerMask.NameToLayer("Ground") };
            ground.transform.position = new Vector3(5, 0.5f, 5);
            // The collider spans x and z from 0 to 10 and y from 0 to 1, so its top face is at y =
            // 1.
            ground.AddComponent<BoxCollider>().size = new Vector3(10, 1, 10);
            // A point inside the footprint snaps to the top face, so (3, -7, 4) becomes (3, 1, 4),
            // while a point outside the box gets y = 0.
            Assert.Equal(new Vector3(3, 1, 4), PathFindingUtils.getOnGroundPos(new Vector3(3, -7, 4)));
            Assert.Equal(new Vector3(20, 0, 20), PathFindingUtils.getOnGroundPos(new Vector3(20, 5, 20)));

            // Column x = 5 is a wall.
            var astar = new GameObject("A*").AddComponent<AstarPath>();
            // Ten identical rows, each with '#' at index 5, give the wall column that the later
            // walkability checks refer to.
            astar.astarData.DeserializeGraphs(Encoding.UTF8.GetBytes("grid 10 10 1 0 0 1\n" + string.Concat(Enumerable.Repeat(".....#....\n", 10))));
            // With A* switched off the answers ignore the grid: the wall cell reads as walkable,
            // and even a clear one-unit segment reports a block.
            PathFindingUtils.ActiveAstar(false);
            Assert.True(PathFindingUtils.isWalkable(new Vector3(5.5f, 1, 2.5f)));
            Assert.True(PathFindingUtils.hasLineBlock(new Vector3(1, 1, 1), new Vector3(2, 1, 1)));

            PathFindingUtils.ActiveAstar(true);
            Assert.True(PathFindingUtils.isWalkable(new Vector3(2.5f, 1, 2.5f)));
            Assert.False(PathFindingUtils.isWalkable(new Vector3(5.5f, 1, 2.5f)));
            // A point left of the grid comes back at x = 0 with its z kept and y set to 1.
            Assert.Equal(new Vector3(0, 1, 2.2f), PathFindingUtils.getWalkablePos(new Vector3(-3, 0, 2.2f)));
            // From x = 1 to x = 8 along z = 1 the line crosses the wall column, while the next
            // line keeps x below 5 the whole way and is clear.
            Assert.True(PathFindingUtils.hasLineBlock(new Vector3(1, 1, 1), new Vector3(8, 1, 1)));
            Assert.False(PathFindingUtils.hasLineBlock(new Vector3(1, 1, 1), new Vector3(4, 1, 8)));
            // Steps of 1 from x = 0.75, the first two skipped, stop at the last one before the wall; the
            // result is the last walkable step, not the end point.
            Assert.Equal(new Vector3(4.75f, 1, 1.5f), PathFindingUtils.getLineWalkPos(new Vector3(0.75f, 0, 1.5f), new Vector3(9, 0, 1.5f)));
            // With the end at x = 3 the walk stops at 2.75, the last step of 1 from 0.75 that does
            // not pass the end, even though no wall lies in the way.
            Assert.Equal(new Vector3(2.75f, 1, 1.5f), PathFindingUtils.getLineWalkPos(new Vector3(0.75f, 0, 1.5f), new Vector3(3, 0, 1.5f)));
            PathFindingUtils.ActiveAstar(false);
        }

        [Fact]
        public void TransformUtils_TweensCallTheLuaEndFunctionOnce_EvenWhenTheObjectIsDestroyed()
        {
            // The Lua counter ended records every call of OnEnd, and each tween below receives the
            // same wrapper delegate.
            StartGame("ended = 0\nfunction OnEnd() ended = ended + 1 end");
            LuaFunction onEnd = LuaScriptMgr.Instance.GetFunction("OnEnd");
            TransformUtils.EndLuaFunction end = args => onEnd.Call(args);
            Transform a = new GameObject("a").transform, b = new GameObject("b").transform, c = new GameObject("c").transform, d = new GameObject("d").transform;
            // a is a child of b, so a's tween is checked in local space while b moves.
            a.parent = b;
            b.position = new Vector3(10, 0, 0);

            TransformUtils.TransformTweenLocalMove(a, 1f, new Vector3(1, 2, 3), 1, 2, end);
            TransformUtils.TransformTweenMove(b, 1f, new Vector3(4, 5, 6), 1, 1, end);
            TransformUtils.TransformTweenMove3D(c, 0.5f, 7, 8, 9, 1, 1, 1, end);
            TransformUtils.TransformTweenRotate3D(d, 0.5f, 0, 90, 0, 1, end);
            // After ten frames no tween has finished, and c is still only part way to x = 7.
            Frames(10);
            Assert.Equal(0.0, Eval("ended"));
            Assert.True(c.position.x > 0 && c.position.x < 7);
            // After 35 frames in all, every tween has reached its target and OnEnd has run exactly
            // four times, once per tween.
            Frames(25);
            Assert.Equal(4.0, Eval("ended"));
            // a's local position is what is checked, because its parent b has meanwhile moved to
            // (4, 5, 6).
            Assert.Equal(new Vector3(1, 2, 3), a.localPosition);
            Assert.Equal(new Vector3(4, 5, 6), b.position);
            Assert.Equal(new Vector3(7, 8, 9), c.position);
            Assert.True(Quaternion.Angle(Quaternion.Euler(0, 90, 0), d.rotation) < 0.01f);

            // Destroyed mid-move: the kill of the move reports the end once.
            TransformUtils.TransformTweenMove(c, 1f, Vector3.zero, 1, 1, end);
            Frames(5);
            // Destroying c mid-tween still yields one OnEnd call, and the following 40 frames
            // confirm that no second call arrives, so the count goes from 4 to 5.
            UnityEngine.Object.Destroy(c.gameObject);
            Frames(40);
            Assert.Equal(5.0, Eval("ended"));
        }

        [Fact]
        public void TransformUtils_RotatesVectors_AddsLibComponentsByName()
        {
            // The destination lies along -z, half a turn from forward about y, so the x and z of
            // (1, 2, 3) change sign.
            Assert.Equal(new Vector3(-1, 2, -3), TransformUtils.rotateByDest(Vector3.zero, new Vector3(1, 2, 3), new Vector3(0, 0, -5)));
            Assert.True((TransformUtils.rotateByDir(Vector3.forward, Vector3.right) - Vector3.right).magnitude < 1e-5f);
            // A forward direction acts as the identity rotation and returns the vector unchanged.
            Assert.Equal(new Vector3(1, 2, 3), TransformUtils.rotateByDir(new Vector3(1, 2, 3), Vector3.forward));
            // Both expected values match a turn about the y axis: 90° takes forward to right, and
            // 180° negates x and z while y stays.
            Assert.True((TransformUtils.rotateByAngle(90, Vector3.forward, Vector3.up) - Vector3.right).magnitude < 1e-5f);
            Assert.Equal(new Vector3(-1, 2, -3), TransformUtils.rotateByAngle(180, new Vector3(1, 2, 3), Vector3.right));

            var go = new GameObject("lib");
            // Without a loaded library assembly, adding the component by type name fails and
            // returns false.
            Assert.False(TransformUtils.AddLibComponent(go, "DriverLoadingBG"));
            // Global is static, so the flag and the assembly are reset in finally to keep other
            // tests from seeing them.
            Global.isLoadDll = true;
            Global.assembly = typeof(GameMain).Assembly;
            try
            {
                Assert.True(TransformUtils.isLoadDll());
                Assert.True(TransformUtils.AddLibComponent(go, "DriverLoadingBG"));
                Assert.NotNull(go.GetComponent<DriverLoadingBG>());
            }
            finally
            {
                Global.isLoadDll = false;
                Global.assembly = null;
            }
        }

        [Fact]
        public void ZXingUtils_QrTextureDecodesToTheText_SameTextIsCached()
        {
            // The texture is 196 pixels square and decodes back to the same text, and asking again
            // for that text returns the same object.
            Texture2D tex = ZXingUtils.GetLastBuildTextureByText("https://example.com/qr?id=42");
            Assert.Equal(196, tex.width);
            Assert.Equal(196, tex.height);
            Assert.Equal("https://example.com/qr?id=42", Decode(tex));
            Assert.Same(tex, ZXingUtils.GetLastBuildTextureByText("https://example.com/qr?id=42"));

            // This pixel snapshot shows that the next call overwrites this same texture instead of
            // returning another one.
            Color32[] before = tex.GetPixels32();
            Assert.Same(tex, ZXingUtils.GetLastBuildTextureByText("other text"));
            Assert.Equal("other text", Decode(tex));
            Assert.NotEqual(before, tex.GetPixels32());
        }

        /// <summary>
        /// Converts the texture into a Gray8 luminance buffer and runs the ZXing QR reader on it to
        /// get the decoded text.
        /// </summary>
        static string Decode(Texture2D tex)
        {
            // Texture rows run bottom-up; the reader wants the top row first.
            Color32[] px = tex.GetPixels32();
            var gray = new byte[px.Length];
            for (int y = 0; y < tex.height; y++)
                for (int x = 0; x < tex.width; x++)
                    gray[y * tex.width + x] = px[(tex.height - 1 - y) * tex.width + x].r;
            var source = new ZXing.RGBLuminanceSource(gray, tex.width, tex.height, ZXing.RGBLuminanceSource.BitmapFormat.Gray8);
            return new ZXing.QrCode.QRCodeReader().decode(new ZXing.BinaryBitmap(new ZXing.Common.HybridBinarizer(source))).Text;
        }

        /// <summary>
        /// Writes a new zip at path with one entry per name, whose text is "content of " plus the
        /// name, and returns the path so calls can be nested.
        /// </summary>
        static string Zip(string path, params string[] names)
        {
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
                foreach (string name in names)
                    using (var w = new StreamWriter(zip.CreateEntry(name).Open())) w.Write("content of " + name);
            return path;
        }

        [Fact]
        public void ZipUtils_UnzipsAFewFilesAFrame_SkipsExisting_StopsOnEscapingEntry_MarksThePackLoaded()
        {
            string root = FileUtils.packResRoot;
            // f1 exists before the unzip with other content, to show that an existing file is not
            // overwritten.
            FileUtils.CreateOrWriteTxtFile(root + "/ui/f1.txt", "kept");
            string[] names = Enumerable.Range(0, 9).Select(i => "ui/f" + i + ".txt").ToArray();
            // Nine entries, ui/f0.txt to ui/f8.txt, are registered as pack 7.
            ZipUtils.SetZipFilePath(7, Zip(Path.Combine(dir, "pack7.zip"), names));
            DriverInfo.Load();
            Runner host = new GameObject("host").AddComponent<Runner>();

            // StartCoroutine runs the coroutine synchronously up to its first yield, so state 1
            // and six files in ui (the kept f1 among them) mark a partial first batch.
            host.StartCoroutine(ZipUtils.UnzipFile(7));
            Assert.Equal(1, ZipUtils.unzip_state);
            Assert.Equal(6, Directory.GetFiles(root + "/ui").Length);
            // One more frame finishes the rest: state is 2, all nine files are present, and f1
            // still holds its earlier text.
            Frames(1);
            Assert.Equal(2, ZipUtils.unzip_state);
            Assert.Equal(9, Directory.GetFiles(root + "/ui").Length);
            Assert.Equal("content of ui/f8.txt", File.ReadAllText(root + "/ui/f8.txt"));
            Assert.Equal("kept", File.ReadAllText(root + "/ui/f1.txt"));
            // Reloading DriverInfo shows pack 7 recorded as loaded.
            DriverInfo.Load();
            Assert.Equal(new[] { 7 }, DriverInfo.instance.localPackInfo.loadedPacks);

            // The middle entry climbs out of the pack root: the entry before it is written, the
            // unzip stops there with state -1, and b.txt is never written.
            ZipUtils.SetZipFilePath(8, Zip(Path.Combine(dir, "pack8.zip"), "a.txt", "../escaped.txt", "b.txt"));
            host.StartCoroutine(ZipUtils.UnzipFile(8));
            Frames(2);
            Assert.Equal(-1, ZipUtils.unzip_state);
            Assert.True(File.Exists(root + "/a.txt"));
            Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "escaped.txt")));
            Assert.False(File.Exists(root + "/b.txt"));
            DriverInfo.Load();
            // A failed unzip leaves the loaded list at pack 7 alone.
            Assert.Equal(new[] { 7 }, DriverInfo.instance.localPackInfo.loadedPacks);

            // An entry whose data is damaged: the unzip fails and leaves no half-written file.
            string bad = Zip(Path.Combine(dir, "pack9.zip"), "c.txt");
            byte[] zip = File.ReadAllBytes(bad);
            // A zip local file header is 30 fixed bytes followed by the entry name, so 30 + 5 + 2
            // = 37 points just past them, into the entry's data when no extra field follows, and
            // XOR with 0xFF damages that byte.
            zip[30 + "c.txt".Length + 2] ^= 0xFF;
            File.WriteAllBytes(bad, zip);
            ZipUtils.SetZipFilePath(9, bad);
            host.StartCoroutine(ZipUtils.UnzipFile(9));
            Frames(1);
            // The damaged entry fails the unzip with state -1, and c.txt is absent rather than
            // partly written.
            Assert.Equal(-1, ZipUtils.unzip_state);
            Assert.False(File.Exists(root + "/c.txt"));
        }

        [Fact]
        public void IOSMrg_OnMonoObject_SdkCallbackReachesLua_TempPath_DrawPicWritesPng()
        {
            // A stale recording file is placed before startup, and it is gone by the time the
            // bridge instance is fetched.
            FileUtils.CreateOrWriteTxtFile(Application.temporaryCachePath + "/amr/old.amr", "voice");
            StartGame("function OnSdk(msg) sdkMsg = msg end");
            var cam = new GameObject("cam", typeof(Camera)) { tag = "MainCamera" };
            cam.GetComponent<Camera>().backgroundColor = new Color32(10, 20, 30, 255);

            // getInstance returns the IOSMrg component on the MonoObject GameObject, which is the
            // object the SendMessage calls below target.
            IOSMrg ios = IOSMrg.getInstance();
            GameObject mono = GameObject.Find("MonoObject");
            Assert.Same(mono.GetComponent<IOSMrg>(), ios);
            Assert.Empty(Directory.GetFiles(Application.temporaryCachePath + "/amr"));
            LuaFunction onSdk = LuaScriptMgr.Instance.GetFunction("OnSdk");
            ios.setSdkLuaListener(msg => onSdk.Call(msg));
            // SetSDKCallback hands its string to the registered listener, which passes it on to
            // Lua's OnSdk.
            mono.SendMessage("SetSDKCallback", "login_ok");
            Assert.Equal("login_ok", Eval("sdkMsg"));
            mono.SendMessage("setTempPath", "/tmp/rec");
            Assert.Equal("/tmp/rec", ios.getTempPath());

            string png = Path.Combine(dir, "shot.png");
            // drawPic captures a 30 by 40 region at (10, 20) and writes a PNG, and nothing is
            // written until a frame has passed.
            ios.StartCoroutine(ios.drawPic(10, 20, 30, 40, png));
            Assert.False(File.Exists(png));
            Frames(1);
            byte[] bytes = File.ReadAllBytes(png);
            // The eight-byte PNG signature comes first, then the IHDR chunk holds the width at
            // bytes 16-19 and the height at 20-23, both big-endian.
            Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, bytes.Take(8).ToArray());
            Assert.Equal(30, (bytes[16] << 24) | (bytes[17] << 16) | (bytes[18] << 8) | bytes[19]);
            Assert.Equal(40, (bytes[20] << 24) | (bytes[21] << 16) | (bytes[22] << 8) | bytes[23]);
            // IHDR ends at byte 33 (8 signature + 4 length + 4 type + 13 data + 4 CRC), so the
            // next chunk, IDAT here, has its length at 33-36 and its data from byte 41.
            int idatLength = (bytes[33] << 24) | (bytes[34] << 16) | (bytes[35] << 8) | bytes[36];
            var raw = new MemoryStream();
            using (var z = new ZLibStream(new MemoryStream(bytes, 41, idatLength), CompressionMode.Decompress)) z.CopyTo(raw);
            // Each of the 40 rows holds one filter byte and 30 RGB pixels, so the total is 40 × 91
            // = 3640 bytes.
            Assert.Equal(40 * (1 + 30 * 3), raw.Length);
            // The first row starts with filter 0 and a pixel in the camera's background colour
            // (10, 20, 30).
            Assert.Equal(new byte[] { 0, 10, 20, 30 }, raw.ToArray().Take(4).ToArray());
        }
    }
}
