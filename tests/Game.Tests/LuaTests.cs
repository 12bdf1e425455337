/*
 * Checks the Lua runtime that GameMain starts: StartGame takes the body of the Main script, and
 * tests then run code through Lua and read values back with Eval. Most tests check a binding:
 * libraries, script loading and calls, the timed and forced GC, server config, the packed script
 * bundle against loose files, events raised from ResMgr, and C# types used from Lua. Lua numbers
 * come back as doubles, and C# enums and objects come back as themselves.
 */
using System;
using System.IO;
using GameEngine.TBGSkill;
using LuaInterface;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Lua as GameMain starts it: LuaScriptMgr with the bound classes and Main.lua from the data folder.
    /// </summary>
    public class LuaTests : TestHost
    {
        [Fact]
        public void Lua_StartsWithItsLibraries()
        {
            StartGame("started = true");
            Assert.Equal(true, Eval("started"));
            // Each require shows that a native library is registered at start-up; lpeg's match
            // returns 3, the position after matching "ab".
            Assert.Equal("[1,2]", Eval("require('cjson').encode({1,2})"));
            Assert.Equal(5.0, Eval("require('cjson').decode('{\"a\":5}').a"));
            Assert.Equal(3.0, Eval("require('lpeg').match(require('lpeg').P('ab'), 'abc')"));
            Assert.Equal(6.0, Eval("require('bit').bor(2, 4)"));
            Assert.Equal("table", Eval("type(require('socket.core'))"));
            Assert.Equal("table", Eval("type(require('cjson.safe'))"));
        }

        [Fact]
        public void LuaScriptMgr_RunsScriptsAndCallsFunctions()
        {
            DataFile("Lua/GameScript/Mod.lua", "return 7, 'x'");
            StartGame("function Add(a, b) return a + b, a * b end\nConf = { v = 1 }");
            Assert.Equal(new object[] { 1.0, 2.0 }, Lua.DoString("return 1, 2"));
            // DoFile("Mod.lua") finds the file under Lua/GameScript, and every return value comes
            // back as an array entry.
            Assert.Equal(new object[] { 7.0, "x" }, Lua.DoFile("Mod.lua"));
            Assert.Equal(new object[] { 5.0, 6.0 }, Lua.CallFunction("Add", 2, 3));
            // Calling a function that does not exist gives null instead of throwing, while a Lua
            // error() does throw LuaException.
            Assert.Null(Lua.CallFunction("Missing"));
            Assert.NotNull(Lua.GetLuaTable("Conf"));
            Assert.Equal(new object[] { 3.0, 2.0 }, Lua.GetFunction("Add").Call(1, 2));
            Assert.Throws<LuaException>(() => Lua.DoString("error('boom')"));

            LuaScriptMgr.SafeDestroy();
            Assert.False(LuaScriptMgr.IsValue());
            // After SafeDestroy and Start, Add is missing, so the new state does not keep the old
            // globals or rerun the Main script.
            Lua.Start();
            Assert.Null(Lua.CallFunction("Add", 1, 1));
        }

        [Fact]
        public void LuaScriptMgr_GcRunsEveryFiveUnscaledSecondsOrWhenForced()
        {
            StartGame();
            string garbage = "local t = {} for i = 1, 20000 do t[i] = { i } end t = nil";
            Lua.DoString(garbage);
            // Garbage left by the script is not collected for 100 frames and is more than halved
            // after 60 more. LuaGC(false) leaves the count unchanged, while LuaGC(true) collects
            // at once.
            int full = Lua.LuaGCCount();
            Frames(100);
            Assert.Equal(full, Lua.LuaGCCount());
            Frames(60);
            Assert.True(Lua.LuaGCCount() < full / 2);

            Lua.DoString(garbage);
            full = Lua.LuaGCCount();
            Lua.LuaGC(false);
            Assert.Equal(full, Lua.LuaGCCount());
            Lua.LuaGC(true);
            Assert.True(Lua.LuaGCCount() < full / 2);
        }

        [Fact]
        public void LuaScriptMgr_StartServerUsesTheServerConfig()
        {
            DataFile("Lua/Config/ChnConfig/Setting.lua", "return 'client'");
            DataFile("Lua/Config/SvrConfig/Setting.lua", "return 'server'");
            StartGame();
            // Setting resolves from ChnConfig normally and from SvrConfig once the state is
            // restarted with StartServer.
            Assert.Equal("client", Eval("require 'Setting'"));
            LuaScriptMgr.SafeDestroy();
            Lua.StartServer();
            Assert.Equal("server", Eval("require 'Setting'"));
        }

        [Fact]
        public void LuaResMgr_ServesScriptsAndProtosFromThePackedBundle()
        {
            var ms = new MemoryStream();
            var bw = new BinaryWriter(ms);
            var files = new[] {
                new[] { "main.lua", "fromPack = true" },
                new[] { "gamescript/datahelper/helper.lua", "return 'helper'" },
                new[] { "mod/sub.lua", "return 'sub'" },
                new[] { "proto/login.proto", "message Login {}" } };
            // Pack format: an int file count, then for each file a length-prefixed name, an int
            // byte length and the bytes.
            bw.Write(files.Length);
            foreach (string[] f in files)
            {
                byte[] data = System.Text.Encoding.UTF8.GetBytes(f[1]);
                bw.Write(f[0]);
                bw.Write(data.Length);
                bw.Write(data);
            }
            Directory.CreateDirectory(Path.Combine(Application.dataPath, "data/lua"));
            File.WriteAllBytes(Path.Combine(Application.dataPath, "data/lua/luadata.assetbundle"), ms.ToArray());
            // Loose copies are written next to the pack, and the pack wins: fromPack is true and
            // mod.sub returns 'sub'.
            DataFile("Lua/Main.lua", "fromPack = false");
            DataFile("Lua/mod/sub.lua", "return 'loose'");

            new GameObject("GameMain", typeof(GameMain));
            Frames(10);
            Assert.True(LuaScriptMgr.IsValue());
            Assert.Equal(true, Eval("fromPack"));
            // require 'helper' finds gamescript/datahelper/helper.lua, so that folder is on the
            // search path inside the pack.
            Assert.Equal("helper", Eval("require 'helper'"));
            Assert.Equal("sub", Eval("require 'mod.sub'"));
            Assert.Equal("message Login {}", GameEngine.LoadSys.LuaResMgr.instance.getProtoDataByName("login.proto"));
            // The pack stays cached with a count of 0 once its files are served.
            Assert.Equal(0, GameEngine.LoadSys.ResMgr.instance.GetCacheRefNum("data/lua/luadata.assetbundle"));
        }

        [Fact]
        public void LuaResMgr_ReadsLooseFilesWithoutABundle_AndEventsReachLua()
        {
            DataFile("Lua/mod/sub.lua", "return 'loose'");
            // The Main script defines EventDispatcher.TriggerLuaEvent, which is the function the
            // sweep's UNLOAD_RES reaches.
            StartGame("got = {} EventDispatcher = { TriggerLuaEvent = function(name, arg) got[#got + 1] = name end }");
            Assert.Equal("loose", Eval("require 'mod.sub'"));
            GameEngine.LoadSys.ResMgr.instance.UnloadUnusedReses();
            Frames(5);
            Assert.Equal("UNLOAD_RES", Eval("got[1]"));
        }

        [Fact]
        public void LuaResMgr_AnAbsentProtoGivesNull()
        {
            StartGame();
            Assert.Null(GameEngine.LoadSys.LuaResMgr.instance.getProtoDataByName("none.proto"));
        }

        [Fact]
        public void LayerType_BoundToLua_WithItsErrors()
        {
            StartGame();
            Assert.Equal("hero", Eval("GameEngine.Utils.LayerType.LAYER_HERO"));
            // GetLayerMask returns 1 shifted by the layer's index, so Default gives 1. A table
            // argument fails, and a ctor with an argument raises the shown message.
            Assert.Equal((double)(1 << LayerMask.NameToLayer("hero")), Eval("GameEngine.Utils.LayerType.GetLayerMask('hero')"));
            // Bound constants are read-only: assigning one fails under pcall and the value stays
            // the same.
            Assert.Equal(false, Eval("pcall(function() GameEngine.Utils.LayerType.LAYER_HERO = 'x' end)"));
            Assert.Equal("hero", Eval("GameEngine.Utils.LayerType.LAYER_HERO"));
            Assert.Contains("invalid arguments to ctor method: GameEngine.Utils.LayerType.New",
                (string)Eval("select(2, pcall(GameEngine.Utils.LayerType.New, 1))"));
            Assert.Equal(false, Eval("pcall(GameEngine.Utils.LayerType.GetLayerMask, {})"));
            Assert.Equal(1.0, Eval("GameEngine.Utils.LayerType.GetLayerMask('Default')"));
        }

        [Fact]
        public void MathUtils_CalledFromLua()
        {
            StartGame();
            // The two numbers pass through ConvertToULONG and SplitULONG unchanged, including a
            // low half above the signed 32-bit range.
            Assert.Equal(new object[] { 4660.0, 2596069104.0 },
                Lua.DoString("local t = GameEngine.Utils.MathUtils.SplitULONG(GameEngine.Utils.MathUtils.ConvertToULONG(4660, 2596069104)) return t[1], t[2]"));
            Assert.Equal("FF8000", Eval("GameEngine.Utils.MathUtils.toHexEncoding(GameEngine.Utils.MathUtils.parseToColor('FF8000'))"));
            // parseToColor turns each hex pair into a 0–1 channel, so FF gives r = 1, and
            // toHexEncoding turns the colour back into the same string.
            Assert.Equal(1.0, Eval("GameEngine.Utils.MathUtils.parseToColor('FF8000').r"));
        }

        [Fact]
        public void TBGSkill_BuiltAndReadFromLua()
        {
            StartGame(@"
function MakeSkill()
    local skill = GameEngine.TBGSkill.TBGSkillDataNew.New()
    skill.skill_id = 101
    skill.name = 'slash'
    local ev = GameEngine.TBGSkill.TBGSkillEventNew.New()
    ev.start_time = 30
    ev.attach_end = true
    ev.childrenEvents:Add(GameEngine.TBGSkill.TBGSkillEventNew.New())
    skill.eventList:Add(ev)
    local list = skill:GetEventList()
    return skill, #list, list[1].start_time, #list[1]:GetChildrenEvents()
end");
            // The skill built in Lua comes back as the C# object. From Lua, its lists take # and
            // 1-based indexing, so list[1] is the single event added.
            object[] r = Lua.CallFunction("MakeSkill");
            var skill = (TBGSkillDataNew)r[0];
            Assert.Equal(101, skill.skill_id);
            Assert.Equal("slash", skill.name);
            Assert.True(skill.GetEventList()[0].attach_end);
            Assert.Equal(new object[] { 1.0, 30.0, 1.0 }, new[] { r[1], r[2], r[3] });
        }

        [Fact]
        public void EasyTouchAndSoftKBEnums_ReadFromLua()
        {
            StartGame();
            Assert.Equal(EasyTouch.SwipeType.Left, Eval("EasyTouch.SwipeType.Left"));
            // IntToEnum(2) gives Right and IntToEnum(1) equals Left, and enum members cannot be
            // assigned from Lua.
            Assert.Equal("Right", Eval("tostring(EasyTouch.SwipeType.IntToEnum(2))"));
            Assert.Equal(true, Eval("EasyTouch.SwipeType.IntToEnum(1) == EasyTouch.SwipeType.Left"));
            Assert.Equal("Swipe", Eval("tostring(EasyTouch.GestureType.Swipe)"));
            Assert.Equal(EasyTouch.EventName.On_Swipe, Eval("EasyTouch.EventName.On_Swipe"));
            Assert.Equal(UIInput.SoftKBType.SystemType, Eval("UIInput.SoftKBType.SystemType"));
            Assert.Equal(false, Eval("pcall(function() EasyTouch.SwipeType.Left = 3 end)"));
        }

        [Fact]
        public void Gesture_CreatedFilledAndAskedFromLua()
        {
            // A camera tagged MainCamera is created before start-up for the world-point
            // conversion.
            var cam = new GameObject("cam", typeof(Camera)) { tag = "MainCamera" };
            cam.transform.position = new Vector3(0, 0, -10);
            StartGame();
            // Lua tables with x and y fill Vector2 fields. A swipe vector of (0,5) gives a
            // 90-degree angle, and the rect from 600 to 700 by 300 to 400 contains (640,360). With
            // this camera the point comes out at x 0 and z 0.
            object[] r = Lua.DoString(@"
local g = Gesture.New()
g.position = {x = 640, y = 360}
g.swipeVector = {x = 0, y = 5}
g.swipe = EasyTouch.SwipeType.Up
g.fingerIndex = 2
local p = g:GetTouchToWordlPoint(0, true)
return g, g:GetSwipeOrDragAngle(), g:IsInRect({x = 600, y = 300, width = 100, height = 100}, false), p.x, p.z, g.fingerIndex, tostring(g.swipe)");
            var g = (Gesture)r[0];
            Assert.Equal(new Vector2(640, 360), g.position);
            Assert.Equal(90.0, (double)r[1], 3);
            Assert.Equal(true, r[2]);
            Assert.Equal(0.0, (double)r[3], 3);
            Assert.Equal(0.0, (double)r[4], 3);
            Assert.Equal(new object[] { 2.0, "Up" }, new[] { r[5], r[6] });
        }

        [Fact]
        public void MovingJoystick_AngleInDegreesOrRadians()
        {
            var move = new MovingJoystick { joystickAxis = new Vector2(1, 0) };
            // The angle is measured so that axis (1,0) gives 90 degrees. With false the result is
            // in radians, so (0,-1) gives PI.
            Assert.Equal(90f, move.Axis2Angle(), 3);
            move.joystickAxis = new Vector2(0, -1);
            Assert.Equal(Mathf.PI, move.Axis2Angle(false), 3);
        }

        [Fact]
        public void BezierMgr_MovesAGivenTransformAndCallsBackOnce()
        {
            StartGame(@"
ends = 0
function Fly(tr, t)
    BezierMgr.StartBezierMove(tr, {x=0,y=0,z=0}, {x=3,y=0,z=0}, t, function() ends = ends + 1 end, nil, 1, 1, 0, 0, 0, 0)
end");
            var go = new GameObject("arrow");
            Lua.CallFunction("Fly", go.transform, 1.0);
            Frames(15);
            Vector3 mid = go.transform.position;
            // Halfway through, the transform is between x 1 and 2 and lifted above y 0.5, so the
            // path arcs up before it ends exactly at (3,0,0), with the callback run once.
            Assert.True(mid.x > 1f && mid.x < 2f && mid.y > 0.5f, mid.ToString());
            Frames(20);
            Assert.Equal(new Vector3(3, 0, 0), go.transform.position);
            Assert.Equal(1.0, Eval("ends"));

            Lua.CallFunction("Fly", go.transform, 1.0);
            Frames(5);
            // RemoveAllBezier freezes the transform where it was and stops the end callback from
            // ever running.
            Lua.DoString("BezierMgr.RemoveAllBezier()");
            Vector3 stopped = go.transform.position;
            Frames(40);
            Assert.Equal(stopped, go.transform.position);
            Assert.Equal(1.0, Eval("ends"));
        }
    }
}
