/*
 * Each test starts the game with a Lua script, calls its functions from C# through
 * Lua.CallFunction and Lua.DoString, and reads Lua globals back through Eval. The Lua functions
 * are handed to C# APIs that expect delegates, and the checks confirm that those delegates run
 * with the right arguments and results. Lua numbers come back as doubles, so counts and ids are
 * compared as 1.0, 401.0 and so on. The last test walks every delegate type registered in
 * DelegateFactory.dict by reflection, including the null-function and self-table cases.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameEngine.CharaNS;
using GameEngine.Utils;
using LuaInterface;
using UnityEngine;
using Xunit;
using Logger = GameEngine.Utils.Logger;

namespace Game.Tests
{
    /// <summary>
    /// Lua functions as C# callbacks: the wraps turn them into delegates through DelegateFactory, in scripts
    /// that GameMain runs; the C# that creates an animator, a character or a scene bundle hands it to Lua.
    /// </summary>
    public class DelegateFactoryTests : TestHost
    {
        public override void Dispose()
        {
            // A* and fog are reset here because the movement and scene tests may turn them on.
            PathFindingUtils.ActiveAstar(false);
            RenderSettings.fog = false;
            base.Dispose();
        }

        [Fact]
        public void Logger_LuaCallbackHearsEachLineAndLevelUntilUnregistered_LuaLinesReachTheLogFile()
        {
            StartGame(@"
local L = GameEngine.Utils.Logger
heard = {}
cb = L.LogMsgCallBack(function(msg, level) heard[#heard + 1] = tostring(level) .. msg end)
L.RegisterLogMsgCallBack(cb)
L.Info('lua says {0}', 'hello')
L.Error('lua failed {0}', 7)
L.Debug('core debug only')
L.Debug('net', 'x')
function Stop() L.UnRegisterLogMsgCallBack(cb) end");
            // Each line reaches the callback as the level name plus the formatted message. The
            // Error line keeps a trailing newline.
            Assert.Equal("INFO [INFO]: lua says hello", Eval("heard[1]"));
            Assert.Equal("ERROR [ERROR]: lua failed 7\n", Eval("heard[2]"));
            // A one-argument Debug is delivered with an " Index = " suffix, while the two-argument
            // Debug delivers only "x".
            Assert.StartsWith("DEBUG [DEBUG]: core debug only Index = ", (string)Eval("heard[3]"));
            Assert.Equal("DEBUG [DEBUG]: x", Eval("heard[4]"));
            // Lines logged from C# reach the Lua callback as well. The Guid makes each line
            // unique.
            Logger.Warning("from C# {0}", Guid.NewGuid());
            Assert.StartsWith("WARNING [WARNING]: from C#", (string)Eval("heard[#heard]"));

            Lua.CallFunction("Stop");
            object count = Eval("#heard");
            Lua.DoString("GameEngine.Utils.Logger.Info('unheard " + Guid.NewGuid() + "')");
            Logger.Error("unheard {0}", Guid.NewGuid());
            Frames(2);
            // After unregistering, the count stays the same even two frames on. The log file still
            // receives every line, including the unheard ones.
            Assert.Equal(count, Eval("#heard"));
            string log = File.ReadAllText(Logger.LogWriter.LogFilePath);
            Assert.Contains(" [INFO]: lua says hello", log);
            Assert.Contains(" [ERROR]: lua failed 7", log);
            Assert.Contains(" [INFO]: unheard", log);
        }

        [Fact]
        public void AnimationCtrl_LuaPlaysAnActionOnAGivenAnimator_EndFunctionRunsOnce_StaticTablesReadAndSet()
        {
            StartGame(@"
local A = GameEngine.CharaNS.AnimationCtrl
ends = {}
function Play(animator)
    A.animationStateDict = { [1] = 'stand', [401] = 'attack1' }
    ctrl = A.New()
    ctrl:setAnimator(animator)
    ctrl:playAnimation(401, false, function(endState) ends[#ends + 1] = endState end)
    return A.animationStateDict:get_Item(401), A.GetAnimationStateIdx('attack1'), A.acAnimNameDict.Count
end
function Tick() ctrl:update() end");
            var controller = new RuntimeAnimatorController();
            controller.states.Add(new RuntimeAnimatorController.State { name = "stand", trigger = 1, length = 1f, loop = true });
            controller.states.Add(new RuntimeAnimatorController.State { name = "attack1", trigger = 401, length = 0.5f, loop = false });
            Animator animator = new GameObject("model").AddComponent<Animator>();
            animator.runtimeAnimatorController = controller;
            // Clearing this C# dictionary first is what makes the Count returned from Lua 0.
            AnimationCtrl.acAnimNameDict.Clear();

            // Play has replaced animationStateDict from Lua, which makes 401 and 'attack1' resolve
            // against each other in both directions.
            Assert.Equal(new object[] { "attack1", 401.0, 0.0 }, Lua.CallFunction("Play", animator));
            Assert.Equal("stand", AnimationCtrl.animationStateDict[1]);
            Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("attack1"));
            // Tick drives ctrl:update by hand each frame, because this controller is created in
            // Lua and nothing else ticks it.
            for (int i = 0; i < 30 && (double)Eval("#ends") == 0; i++) { Frames(1); Lua.CallFunction("Tick"); }
            Assert.Equal(new object[] { 1.0, 401.0 }, Lua.DoString("return #ends, ends[1]"));
            for (int i = 0; i < 20; i++) { Frames(1); Lua.CallFunction("Tick"); }
            Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("stand"));
            // Twenty more ticks return the animator to stand without running the end function a
            // second time.
            Assert.Equal(1.0, Eval("#ends"));
        }

        [Fact]
        public void CharaLogicCtrl_LuaMovesAGivenCharacter_ArrivalFunctionGetsItsParam_GetPosByRangeGivesTwoResults()
        {
            StartGame(@"
local C = GameEngine.CharaNS.CharaLogicCtrl
arrived = {}
function Move(chara)
    local ok, pos = C.getPosByRange(chara, 5, 90, {x = 9, y = 9, z = 9})
    mover = C.New()
    mover:initCtrl(chara)
    param = {}
    mover:goToPosition({x = 0, y = 0, z = 3}, function(p) arrived[#arrived + 1] = p == param end, param)
    return ok, pos.x, pos.y, pos.z
end
function Tick(dt) mover:update(dt) end");
            Character c = CharaMgr.Instance.AddRole(CHARA_MGR_TYPE.WALKER, 1);
            object[] r = Lua.CallFunction("Move", c);
            Assert.Equal(true, r[0]);
            // The position is rounded to 4 places to absorb float error. The role was added at the
            // origin.
            Assert.Equal(new[] { 4.0, 0.0, 0.0 }, r.Skip(1).Select(v => Math.Round((double)v, 4)));
            for (int i = 0; i < 40 && (double)Eval("#arrived") == 0; i++) { Frames(1); Lua.CallFunction("Tick", Time.deltaTime); }
            // The arrival function receives the same Lua table passed as param, so p == param
            // holds.
            Assert.Equal(new object[] { 1.0, true }, Lua.DoString("return #arrived, arrived[1]"));
            Assert.True(Vector3.Distance(new Vector3(0, 0, 3), c.GetPos()) < 1e-3f, c.GetPos().ToString());
            Assert.Equal(false, Eval("mover:isMoveing()"));
        }

        [Fact]
        public void Scenes_LuaLoads3DAnd2D_LoadedAndElementFunctionsRunWithTheirValues()
        {
            DataFile("manifest.assetbundle", "manifest\n");
            // These calls write the bundles for 3D scene 7, a tree element and 2D map 3 before the
            // game starts.
            SceneTests.Scene3D(7);
            DataFile("elem/tree.assetbundle", "prefab\n.\n");
            DataFile("scene/scene2d/3/map2d_3.assetbundle", "prefab\n.\n");
            StartGame(@"
got = {}
scene3d = GameEngine.SceneNS.BaseScene3D.New()
scene3d.onSceneLoaded = function(id)
    got[#got + 1] = '3d:' .. id
    scene3d:LoadSceneElement('elem/tree.assetbundle', function(go) got[#got + 1] = go.name end)
end
scene3d:LoadScene(7)
scene2d = GameEngine.SceneNS.BaseScene2D.New()
scene2d.onSceneLoaded = function(id) got[#got + 1] = '2d:' .. id end
scene2d:LoadScene(3)");
            SceneTests.RunUntil(() => (double)Eval("#got") == 3);
            // The results are sorted because the two scenes can finish in either order. The
            // element's name has "(Clone)" appended by instantiation.
            Assert.Equal(new object[] { "2d:3", "3d:7", "tree(Clone)" }, Lua.DoString("table.sort(got) return unpack(got)"));
            Assert.Equal(true, Eval("scene3d.isSceneInited and scene2d.isSceneInited"));
        }

        [Fact]
        public void LuaMethod_BoundWithItsTable_ReceivesTheTableFirst()
        {
            StartGame(@"
Listener = { lines = 0 }
function Listener:OnLog(msg, level) if self == Listener and msg:find('to the method') then self.lines = self.lines + 1 end end
cb = GameEngine.Utils.Logger.LogMsgCallBack(Listener.OnLog, Listener)
GameEngine.Utils.Logger.RegisterLogMsgCallBack(cb)");
            // The finally block unregisters the callback so that it cannot fire on lines logged by
            // later tests.
            try
            {
                Logger.Info("to the method {0}", Guid.NewGuid());
                // With the table passed as the second argument, OnLog gets Listener as self.
                Assert.Equal(1.0, Eval("Listener.lines"));
            }
            finally
            {
                Lua.DoString("GameEngine.Utils.Logger.UnRegisterLogMsgCallBack(cb)");
            }
        }

        [Fact]
        public void CreateDelegate_EveryRegisteredTypeCallsItsFunctionAndSelf_NullGivesADoNothing_UnregisteredRefused()
        {
            // Counter(ret) returns a function that counts every call, also counts calls whose
            // first argument is Self, and returns ret.
            StartGame(@"
calls, selfCalls = 0, 0
Self = {}
function Counter(ret) return function(...) calls = calls + 1 if (...) == Self then selfCalls = selfCalls + 1 end return ret end end");
            // Each pair holds the value Lua returns and the C# value expected back: 1.5 comes back
            // as a float, and 65 as the char 'A'. Return types not listed use null for both.
            var returns = new Dictionary<Type, object[]> {
                { typeof(bool), new object[] { true, true } }, { typeof(int), new object[] { 7, 7 } },
                { typeof(float), new object[] { 1.5, 1.5f } }, { typeof(char), new object[] { 65, 'A' } },
                { typeof(string), new object[] { "v", "v" } } };
            LuaTable self = Lua.GetLuaTable("Self");
            // The exact count means that registering a delegate type must also update this number.
            Assert.Equal(109, DelegateFactory.dict.Count);
            foreach (Type t in DelegateFactory.dict.Keys)
            {
                Type ret = t.GetMethod("Invoke").ReturnType;
                object[] pair = returns.TryGetValue(ret, out pair) ? pair : new object[] { null, null };
                // Array parameters get empty arrays, value types get their default, and all other
                // parameters get null.
                object[] args = t.GetMethod("Invoke").GetParameters().Select(p => p.ParameterType.IsArray ? Array.CreateInstance(p.ParameterType.GetElementType(), 0)
                    : p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray();
                var func = (LuaFunction)Lua.CallFunction("Counter", pair[0])[0];

                object[] before = Lua.DoString("return calls, selfCalls");
                Delegate d = DelegateFactory.CreateDelegate(t, func);
                Assert.IsType(t, d);
                Assert.Equal(pair[1], d.DynamicInvoke(args));
                Delegate withSelf = DelegateFactory.CreateDelegate(t, func, self);
                Assert.IsType(t, withSelf);
                Assert.Equal(pair[1], withSelf.DynamicInvoke(args));
                // The two invocations add 2 to calls. Only the one bound with Self adds 1 to
                // selfCalls, because the self table is passed as the first argument.
                Assert.True(new object[] { (double)before[0] + 2, (double)before[1] + 1 }.SequenceEqual(Lua.DoString("return calls, selfCalls")), t.FullName);

                Delegate none = DelegateFactory.CreateDelegate(t, null);
                Assert.IsType(t, none);
                // A null function gives a delegate that returns the return type's default and
                // never calls Lua, so calls stays unchanged.
                Assert.Equal(ret == typeof(void) || !ret.IsValueType ? null : Activator.CreateInstance(ret), none.DynamicInvoke(args));
                Assert.Equal((double)before[0] + 2, Eval("calls"));
            }

            // A type missing from the registry is refused with a LuaException that names the type.
            var e = Assert.Throws<LuaException>(() => DelegateFactory.CreateDelegate(typeof(Action<float>), Lua.GetFunction("Counter")));
            Assert.Contains("System.Action`1[System.Single] is not registered", e.Message);
        }
    }
}
