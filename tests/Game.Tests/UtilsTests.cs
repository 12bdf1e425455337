/*
 * Checks the engine's general helpers against fixed inputs: Logger levels, listeners, file output
 * and console capture, layer masks, geometry and id helpers, XML attribute reads, the file stamp,
 * the Follow component and MonoSingleton creation. Downloader formatting helpers and ObjectLocker
 * are checked as well. ParamDataBase trees are compared after cloning and after binary and XML
 * round trips. Tests that change Logger listeners or the debug filter undo this in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using GameEngine.MyDownloader;
using GameEngine.MyDownloader.Concurrency;
using GameEngine.Utils;
using UnityEngine;
using Xunit;
using Logger = GameEngine.Utils.Logger;

namespace Game.Tests
{
    public class UtilsTests : TestHost
    {
        [Fact]
        public void Logger_WritesLevelsToFileAndListener_CapturesConsole_FiltersLevels()
        {
            var heard = new List<KeyValuePair<string, LogLevel>>();
            Logger.LogMsgCallBack cb = (msg, level) => heard.Add(new KeyValuePair<string, LogLevel>(msg, level));
            // Registering the same callback twice still delivers each message once, as the four
            // entries in heard show.
            Logger.RegisterLogMsgCallBack(cb);
            Logger.RegisterLogMsgCallBack(cb);
            try
            {
                string id = Guid.NewGuid().ToString("N");
                Logger.Info("info {0}", id);
                Logger.Warning("warn " + id);
                Logger.Error("error " + id);
                // Engine console output is captured and reported at DEBUG with a [SYS_DEBUG] tag.
                Debug.Log("engine " + id);
                // With the level mask reduced to ERROR, the Info call reaches neither the listener
                // nor the file.
                Logger.CurrentLogLevels = LogLevel.ERROR;
                Logger.Info("dropped " + id);
                Logger.CurrentLogLevels = LogLevel.DEBUG | LogLevel.INFO | LogLevel.WARNING | LogLevel.ERROR | LogLevel.EXCEPT | LogLevel.CRITICAL;
                Logger.Info("info {0}", id);

                Assert.Equal(new[] { LogLevel.INFO, LogLevel.WARNING, LogLevel.ERROR, LogLevel.DEBUG }, heard.ConvertAll(p => p.Value));
                // Listener messages start with a space, followed by the level tag and the
                // formatted text.
                Assert.Equal(" [INFO]: info " + id, heard[0].Key);
                Assert.StartsWith(" [SYS_DEBUG]: engine " + id, heard[3].Key);
                // The log file holds the same lines, tags included.
                string log = File.ReadAllText(Logger.LogWriter.LogFilePath);
                Assert.Contains("[WARNING]: warn " + id, log);
                Assert.Contains("[SYS_DEBUG]: engine " + id, log);
                Assert.DoesNotContain("dropped " + id, log);

                // After unregistering, further messages no longer reach heard.
                Logger.UnRegisterLogMsgCallBack(cb);
                Logger.Info("after " + id);
                Assert.Equal(4, heard.Count);
            }
            finally
            {
                // finally repeats the unregister and calls Release, so a failed assertion still
                // leaves no listener registered.
                Logger.UnRegisterLogMsgCallBack(cb);
                Logger.Release();
            }
        }

        [Fact]
        public void Logger_DebugFormatsItsArguments_LoadSysDebugLinesKeepTheirSourceFilter()
        {
            var heard = new List<string>();
            Logger.LogMsgCallBack cb = (msg, level) => heard.Add(msg);
            Logger.RegisterLogMsgCallBack(cb);
            try
            {
                string id = Guid.NewGuid().ToString("N");
                // Debug substitutes its arguments and appends an " Index = " suffix, so only the
                // start of that message is compared.
                Logger.Debug("debug {0} of {1}", id, 2);
                // With the filter set to ResMgr, only the DebugLog line from that source gets
                // through; the Loader line is dropped, which leaves two messages.
                Logger.DebugFilterStr = "ResMgr";
                GameEngine.LoadSys.LoadSysUtils.DebugLog("res {0}", GameEngine.LoadSys.LoadSysUtils.LoadSysSrc.ResMgr, id);
                GameEngine.LoadSys.LoadSysUtils.DebugLog("loader {0}", GameEngine.LoadSys.LoadSysUtils.LoadSysSrc.Loader, id);
                Assert.Equal(2, heard.Count);
                Assert.StartsWith(" [DEBUG]: debug " + id + " of 2 Index = ", heard[0]);
                Assert.Equal(" [DEBUG]: res " + id, heard[1]);
            }
            finally
            {
                // The filter is cleared so that other tests see every debug line.
                Logger.DebugFilterStr = string.Empty;
                Logger.UnRegisterLogMsgCallBack(cb);
            }
        }

        [Fact]
        public void LayerType_MasksComeFromTheLayerSettings()
        {
            // Masks are 1 shifted by the layer index, so the default layer 0 gives 1.
            Assert.Equal(1 << LayerMask.NameToLayer("hero"), LayerType.GetLayerMask(LayerType.LAYER_HERO));
            Assert.Equal(1, LayerType.GetLayerMask(LayerType.LAYER_DEFAULT));
            // Every public field of LayerType must name a layer that exists in the project
            // settings, and the field name labels any failure.
            foreach (var f in typeof(LayerType).GetFields())
                Assert.True(LayerMask.NameToLayer((string)f.GetValue(null)) >= 0, f.Name);
            Assert.Equal(-1, LayerMask.NameToLayer("nope"));
            // An unknown name gives layer -1. The expected mask int.MinValue equals 1 << -1, since
            // C# uses only the low five bits of a shift count.
            Assert.Equal(int.MinValue, LayerType.GetLayerMask("nope"));
        }

        [Fact]
        public void MathUtils_BoxCheckIdsAndColors()
        {
            // A box of width 2 and length 5 facing forward holds (0, 0, 4) but not (2, 0, 4).
            // Turned by 90° it reaches (4, 0, 0), and a point behind the facing direction is
            // outside.
            Assert.True(MathUtils.isInBoxCheck(new Vector3(0, 0, 4), Vector3.zero, 0f, 2f, 5f, 0f));
            Assert.False(MathUtils.isInBoxCheck(new Vector3(2, 0, 4), Vector3.zero, 0f, 2f, 5f, 0f));
            Assert.True(MathUtils.isInBoxCheck(new Vector3(4, 0, 0), Vector3.zero, 90f, 2f, 5f, 0f));
            Assert.False(MathUtils.isInBoxCheck(new Vector3(0, 0, -4), Vector3.zero, Vector3.forward, 2f, 5f, 1f, true));

            // The first value forms the high 32 bits and the second the low ones, and SplitULONG
            // returns them in the same order.
            ulong id = MathUtils.ConvertToULONG(0x12345678u, 0x9abcdef0u);
            Assert.Equal(0x123456789abcdef0ul, id);
            Assert.Equal(new uint[] { 0x12345678u, 0x9abcdef0u }, MathUtils.SplitULONG(id));

            // A six-digit hex colour round-trips through parseToColor and toHexEncoding.
            Color c = MathUtils.parseToColor("FF8000");
            Assert.Equal("FF8000", MathUtils.toHexEncoding(c));
            Assert.Equal(new Color(0, 0, 0, 0), MathUtils.parseToColor(""));
            // A chance of 1 always succeeds, and random positions lie in a square of half-size 2
            // on the y = 0 plane.
            Assert.True(MathUtils.getChance(1f));
            Vector3 p = MathUtils.getRandomPos(2f);
            Assert.True(Mathf.Abs(p.x) <= 2f && p.y == 0 && Mathf.Abs(p.z) <= 2f);
        }

        [Fact]
        public void XMLUtils_ReadsAttributesWithDefaults()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<a n='5' s='x' b='1' bad=''><c v='y'/></a>");
            var node = doc.DocumentElement;
            // A missing attribute returns the given default, but an empty value is still parsed
            // and throws FormatException.
            Assert.Equal(5, XMLUtils.getNodeAttributeInt(node, "n"));
            Assert.Equal(7, XMLUtils.getNodeAttributeInt(node, "missing", 7));
            Assert.Throws<FormatException>(() => XMLUtils.getNodeAttributeInt(node, "bad"));
            Assert.Equal("x", XMLUtils.getNodeAttributeStr(node, "s"));
            // The attribute value "1" reads as true.
            Assert.True(XMLUtils.getNodeAttributeBool(node, "b"));
            Assert.True(XMLUtils.getNodeAttributeBool(node, "missing", true));
            // The child's attribute is read when the child exists, and a missing child element
            // yields the default "d".
            Assert.Equal("y", XMLUtils.getChildAttributeStr(node, "c", "v", "d"));
            Assert.Equal("d", XMLUtils.getChildAttributeStr(node, "none", "v", "d"));
        }

        [Fact]
        public void MD5Utils_StampChangesWithTheFile()
        {
            // GetMD5HashFromFile returns the last write time as text, so it matches
            // DateTime.ToString of the time that was set and differs once that time changes.
            string file = DataFile("f.txt", "a");
            File.SetLastWriteTime(file, new DateTime(2020, 1, 2, 3, 4, 5));
            string first = MD5Utils.GetMD5HashFromFile(file);
            Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5).ToString(), first);
            File.SetLastWriteTime(file, new DateTime(2021, 1, 2, 3, 4, 5));
            Assert.NotEqual(first, MD5Utils.GetMD5HashFromFile(file));
        }

        [Fact]
        public void Follow_TracksItsTargetEachFrame()
        {
            var target = new GameObject("target");
            var follower = new GameObject("shadow").AddComponent<Follow>();
            // followy is added to the target's y each frame.
            follower.followy = 1f;
            // Without a target, the follower stays where it is.
            Frames(1);
            Assert.Equal(Vector3.zero, follower.transform.position);
            follower.follows = target.transform;
            target.transform.position = new Vector3(3, 0, 4);
            Frames(1);
            // The target at (3, 0, 4) plus the y offset of 1 gives (3, 1, 4), and each later frame
            // follows the target's new position.
            Assert.Equal(new Vector3(3, 1, 4), follower.transform.position);
            target.transform.position = new Vector3(-1, 2, 0);
            Frames(1);
            Assert.Equal(new Vector3(-1, 3, 0), follower.transform.position);
        }

        /// <summary>
        /// Counts Init calls to show when MonoSingleton initializes an instance.
        /// </summary>
        class Probe : MonoSingleton<Probe>
        {
            public int inits;
            public override void Init() { inits++; }
        }

        [Fact]
        public void MonoSingleton_CreatedOnceOrReused()
        {
            // The first access creates a GameObject named "Singleton of " plus the type and runs
            // Init once, and later accesses return the same object.
            Probe created = Probe.instance;
            Assert.Same(created, Probe.instance);
            Assert.Equal(1, created.inits);
            Assert.Equal("Singleton of " + typeof(Probe), created.gameObject.name);

            // After the engine quits and resets, a Probe added by hand becomes the instance, and
            // Init is not run for it.
            Engine.Quit();
            Engine.Reset();
            var placed = new GameObject("placed").AddComponent<Probe>();
            Assert.Same(placed, Probe.instance);
            Assert.Equal(0, placed.inits);
        }

        [Fact]
        public void DownloaderHelpers_FormatAndLock()
        {
            // FromString matches "Yes" case-sensitively.
            Assert.True(BoolFormatter.FromString("Yes"));
            Assert.False(BoolFormatter.FromString("yes"));
            Assert.Equal("No", BoolFormatter.ToString(false));
            // TimeSpan.MaxValue formats as "?", while other spans show hours, minutes and whole
            // seconds, dropping the 0.25.
            Assert.Equal("?", TimeSpanFormatter.ToString(TimeSpan.MaxValue));
            Assert.Equal("00:01:05", TimeSpanFormatter.ToString(TimeSpan.FromSeconds(65.25)));
            // A missing trailing separator is added using the platform's character, and an
            // existing '/' is kept.
            Assert.EndsWith(Path.DirectorySeparatorChar.ToString(), PathHelper.GetWithBackslash("a"));
            Assert.Equal("a/", PathHelper.GetWithBackslash("a/"));
            var seg = new CalculatedSegment(10, 20);
            Assert.Equal(10, seg.StartPosition);
            Assert.Equal(20, seg.EndPosition);

            object gate = new object();
            // The monitor on gate is held inside the using block and released when the locker is
            // disposed.
            using (new ObjectLocker(gate))
            {
                Assert.True(System.Threading.Monitor.IsEntered(gate));
            }
            Assert.False(System.Threading.Monitor.IsEntered(gate));
        }

        /// <summary>
        /// Builds a two-level tree: a root with two ints, one string and one child that holds only
        /// a non-ASCII string.
        /// </summary>
        static ParamDataBase Tree()
        {
            var child = new ParamDataBase { param_type = 2, param_string_num = 1, param_string_array = new[] { "子" } };
            return new ParamDataBase
            {
                param_type = 1,
                param_int_num = 2, param_int_array = new[] { 3, -4 },
                param_string_num = 1, param_string_array = new[] { "s" },
                param_data_num = 1, param_data_array = new[] { child },
            };
        }

        /// <summary>
        /// Compares the type, the int and string arrays and the child count, then recurses into
        /// each child.
        /// </summary>
        static void AssertSameTree(ParamDataBase a, ParamDataBase b)
        {
            Assert.Equal(a.param_type, b.param_type);
            Assert.Equal(a.param_int_array, b.param_int_array);
            Assert.Equal(a.param_string_array, b.param_string_array);
            Assert.Equal(a.param_data_num, b.param_data_num);
            for (int i = 0; i < a.param_data_num; i++) AssertSameTree(a.param_data_array[i], b.param_data_array[i]);
        }

        [Fact]
        public void ParamDataBase_CloneBinaryAndXmlRoundTrips()
        {
            ParamDataBase tree = Tree();
            // Clone copies deeply, so edits to the clone's arrays and to its child leave the
            // original unchanged.
            ParamDataBase clone = tree.Clone();
            AssertSameTree(tree, clone);
            clone.param_int_array[0] = 9;
            clone.param_data_array[0].param_string_array[0] = "x";
            Assert.Equal(3, tree.param_int_array[0]);
            Assert.Equal("子", tree.param_data_array[0].param_string_array[0]);

            var ms = new MemoryStream();
            // The binary round trip goes through one stream, and the child, which had no ints,
            // reads back with a null int array.
            tree.writeFile(new BinaryWriter(ms));
            ms.Position = 0;
            var read = new ParamDataBase();
            read.readFile(new BinaryReader(ms));
            AssertSameTree(tree, read);
            Assert.Null(read.param_data_array[0].param_int_array);

            var doc = new XmlDocument();
            // The XML root uses a non-ASCII element name, and the SKILL config type is used for
            // both writing and reading.
            XmlElement node = doc.CreateElement("数据");
            doc.AppendChild(node);
            tree.writeToXML(doc, node, ConfigType.SKILL);
            var fromXml = new ParamDataBase();
            fromXml.readFromXML((XmlElement)doc.DocumentElement, ConfigType.SKILL);
            AssertSameTree(tree, fromXml);

            var bind = new GameObject("skill").AddComponent<BindParamData>();
            bind.param_data_list.Add(new ParamDataSimple { param_type = 4 });
            // Resizing the returned array replaces only the local reference, and the component's
            // list keeps its single entry.
            ParamDataSimple[] list = bind.GetParamList();
            Array.Resize(ref list, 0);
            Assert.Single(bind.param_data_list);
        }
    }
}
