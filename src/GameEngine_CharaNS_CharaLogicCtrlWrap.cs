/// <summary>
/// Exposes the engine's character movement controller, CharaLogicCtrl, to Lua scripts, along with
/// its nested EndWayCallBack delegate type. Register binds each Lua-visible name to a static bridge
/// function. Each bridge follows the same path: check the exact number of stack arguments, read the
/// controller from slot 1, convert the remaining slots to C# values, call the matching controller
/// method, push any result and return how many values were pushed. The movement bridges accept a
/// completion callback either as a plain Lua function, which is wrapped into an EndWayCallBack, or
/// as a delegate object already built through the EndWayCallBack constructor. Any exception becomes
/// a Lua error through toluaL_exception instead of crossing back into native Lua code.
/// </summary>
public class GameEngine_CharaNS_CharaLogicCtrlWrap
{
    /// <summary>
    /// Must run while the Lua state is being set up, before any script touches the class, because
    /// the names below only exist in Lua after registration.
    /// </summary>
    public static void Register(LuaInterface.LuaState L)
    {
        // Registers the controller type with object as its base, so Lua sees no engine base class
        // members, only the functions registered up to EndClass.
        L.BeginClass(typeof(GameEngine.CharaNS.CharaLogicCtrl), typeof(object));
        // The quoted string is the name scripts call, and it must match exactly, including the
        // spelling of isMoveing on the next line.
        L.RegFunction("initCtrl", new LuaInterface.LuaCSFunction(initCtrl));
        L.RegFunction("isMoveing", new LuaInterface.LuaCSFunction(isMoveing));
        L.RegFunction("changeCharCtrlSize", new LuaInterface.LuaCSFunction(changeCharCtrlSize));
        L.RegFunction("updateMoveSpeed", new LuaInterface.LuaCSFunction(updateMoveSpeed));
        L.RegFunction("setMoveBack", new LuaInterface.LuaCSFunction(setMoveBack));
        // The goToPosition and battleMove families all share one argument pattern: a target
        // Vector3, an optional number, a completion callback and a final value of any Lua type.
        L.RegFunction("goToPosition", new LuaInterface.LuaCSFunction(goToPosition));
        L.RegFunction("goToPositionRange", new LuaInterface.LuaCSFunction(goToPositionRange));
        L.RegFunction("goToPositionByTime", new LuaInterface.LuaCSFunction(goToPositionByTime));
        L.RegFunction("goToPositionStraightByTime", new LuaInterface.LuaCSFunction(goToPositionStraightByTime));
        L.RegFunction("goToPositionStraight", new LuaInterface.LuaCSFunction(goToPositionStraight));
        // Unlike the entries around it, getPosByRange and updateSeekRequest call static members,
        // so Lua calls them without a controller in the first slot.
        L.RegFunction("getPosByRange", new LuaInterface.LuaCSFunction(getPosByRange));
        L.RegFunction("battleMove", new LuaInterface.LuaCSFunction(battleMove));
        L.RegFunction("battleMoveByTime", new LuaInterface.LuaCSFunction(battleMoveByTime));
        L.RegFunction("noAnimationMove", new LuaInterface.LuaCSFunction(noAnimationMove));
        L.RegFunction("stopMove", new LuaInterface.LuaCSFunction(stopMove));
        L.RegFunction("updateSeekRequest", new LuaInterface.LuaCSFunction(updateSeekRequest));
        L.RegFunction("battleSpecialMove", new LuaInterface.LuaCSFunction(battleSpecialMove));
        L.RegFunction("setHitFly", new LuaInterface.LuaCSFunction(setHitFly));
        L.RegFunction("update", new LuaInterface.LuaCSFunction(update));
        // Lua calls New, which is routed to the bridge that runs the parameterless constructor.
        L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateGameEngine_CharaNS_CharaLogicCtrl));
        // Uses the library's generic string conversion when a controller is printed or
        // concatenated in Lua.
        L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
        // Makes the delegate type constructible from Lua, so a script can build a callback once,
        // optionally bound to a table, and pass it to several movement calls.
        L.RegFunction("EndWayCallBack", new LuaInterface.LuaCSFunction(GameEngine_CharaNS_CharaLogicCtrl_EndWayCallBack));
        // Closes the class table opened by BeginClass, and all registrations must come before this
        // call.
        L.EndClass();
    }

    /// <summary>
    /// The attribute lets ahead-of-time compiled builds hand this static method to native Lua as a
    /// C function pointer, and every bridge below carries it for the same reason.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int _CreateGameEngine_CharaNS_CharaLogicCtrl(System.IntPtr L)
    {
        try
        {
            // Counts every value on the Lua stack, including explicit nils, and the constructor
            // accepts only a count of zero.
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            // Calling CharaLogicCtrl.New() with a dot passes nothing, whereas CharaLogicCtrl:New()
            // passes the class table, gives a count of 1 and ends in the error below.
            if (count == 0)
            {
                GameEngine.CharaNS.CharaLogicCtrl obj = new GameEngine.CharaNS.CharaLogicCtrl();
                // Pushes the new controller as userdata so later calls receive it back in slot 1,
                // and returning 1 tells Lua that one result was pushed.
                LuaInterface.ToLua.PushObject(L, obj);
                return 1;
            }
            else
            {
                return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: GameEngine.CharaNS.CharaLogicCtrl.New");
            }
        }
        catch (System.Exception e)
        {
            // Converts any C# exception into a Lua error raised in the calling script, so no
            // managed exception escapes into native code.
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int initCtrl(System.IntPtr L)
    {
        try
        {
            // The count includes the controller itself, so Lua passes one real argument here:
            // ctrl:initCtrl(character).
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            GameEngine.CharaNS.CharaLogicCtrl obj = (GameEngine.CharaNS.CharaLogicCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.CharaLogicCtrl));
            // The character is read as a Unity object, unlike the controller, which CheckObject
            // reads as a plain C# object.
            GameEngine.CharaNS.Character arg0 = (GameEngine.CharaNS.Character)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(GameEngine.CharaNS.Character));
            obj.initCtrl(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int isMoveing(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            GameEngine.CharaNS.CharaLogicCtrl obj = (GameEngine.CharaNS.CharaLogicCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.CharaLogicCtrl));
            // Returns the controller's moving state to Lua as a single boolean.
            bool o = obj.isMoveing();
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int changeCharCtrlSize(System.IntPtr L)
    {
        try
        {
            // Four slots are expected, the controller followed by three numbers.
            LuaInterface.ToLua.CheckArgsCount(L, 4);
            GameEngine.CharaNS.CharaLogicCtrl obj = (GameEngine.CharaNS.CharaLogicCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.CharaLogicCtrl));
            // Lua numbers arrive as doubles and are narrowed to float here and in the next two
            // reads, so very precise values lose digits.
            float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
            float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
            obj.changeCharCtrlSize(arg0, arg1, arg2);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int updateMoveSpeed(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 3);
            GameEngine.CharaNS.CharaLogicCtrl obj = (GameEngine.CharaNS.CharaLogicCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.CharaLogicCtrl));
            float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            // The second argument must be a Lua boolean, since it goes through luaL_checkboolean
            // rather than a truthiness test.
            bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
            obj.updateMoveSpeed(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int setMoveBack(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            GameEngine.CharaNS.CharaLogicCtrl obj = (GameEngine.CharaNS.CharaLogicCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.CharaLogicCtrl));
            // setMoveBack takes a single boolean after the controller.
            bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
            obj.setMoveBack(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int goToPosition(System.IntPtr L)
    {
        try
        {
            // All four slots must be on the stack, so a script has to supply the last value
            // explicitly rather than leave it off.
            LuaInterface.ToLua.CheckArgsCount(L, 4);
            GameEngine.CharaNS.CharaLogicCtrl obj = (GameEngine.CharaNS.CharaLogicCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.CharaLogicCtrl));
            // Slot 2 is read as a Vector3 target position.
            UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 2);
            GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack arg1 = null;
            // The callback slot is inspected first because it can hold two different kinds of
            // value.
            LuaInterface.LuaTypes funcType3 = LuaInterface.LuaDLL.lua_type(L, 3);

            if (funcType3 != LuaInterface.LuaTypes.LUA_TFUNCTION)
            {
                // When slot 3 is not a Lua function, it is expected to be an EndWayCallBack
                // delegate object, for example one made with the registered EndWayCallBack
                // constructor.
                arg1 = (GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack)LuaInterface.ToLua.CheckObject(L, 3, typeof(GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack));
            }
            else
            {
                LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 3);
                // When slot 3 is a Lua function, it is wrapped in a new EndWayCallBack delegate
                // through DelegateFactory so the controller can invoke it from C#.
                arg1 = DelegateFactory.CreateDelegate(typeof(GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack), func) as GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack;
            }

            // The last slot may hold a Lua value of any type, which is converted to an object and
            // handed to the controller unchanged.
            object arg2 = LuaInterface.ToLua.ToVarObject(L, 4);
            obj.goToPosition(arg0, arg1, arg2);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int goToPositionRange(System.IntPtr L)
    {
        try
        {
            // This takes five slots: controller, target, a number, callback and the final value of
            // any type.
            LuaInterface.ToLua.CheckArgsCount(L, 5);
            GameEngine.CharaNS.CharaLogicCtrl obj = (GameEngine.CharaNS.CharaLogicCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.CharaLogicCtrl));
            UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 2);
            // The number in slot 3 sits before the callback, which therefore moves to slot 4.
            float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
            GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack arg2 = null;
            LuaInterface.LuaTypes funcType4 = LuaInterface.LuaDLL.lua_type(L, 4);

            if (funcType4 != LuaInterface.LuaTypes.LUA_TFUNCTION)
            {
                arg2 = (GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack)LuaInterface.ToLua.CheckObject(L, 4, typeof(GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack));
            }
            else
            {
                LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 4);
                arg2 = DelegateFactory.CreateDelegate(typeof(GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack), func) as GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack;
            }

            object arg3 = LuaInterface.ToLua.ToVarObject(L, 5);
            obj.goToPositionRange(arg0, arg1, arg2, arg3);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int goToPositionByTime(System.IntPtr L)
    {
        try
        {
            // Follows the same five-slot layout as goToPositionRange, with the number in slot 3
            // handed to goToPositionByTime.
            LuaInterface.ToLua.CheckArgsCount(L, 5);
            GameEngine.CharaNS.CharaLogicCtrl obj = (GameEngine.CharaNS.CharaLogicCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.CharaLogicCtrl));
            UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 2);
            float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
            GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack arg2 = null;
            LuaInterface.LuaTypes funcType4 = LuaInterface.LuaDLL.lua_type(L, 4);

            if (funcType4 != LuaInterface.LuaTypes.LUA_TFUNCTION)
            {
                arg2 = (GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack)LuaInterface.ToLua.CheckObject(L, 4, typeof(GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack));
            }
            else
            {
                LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 4);
                arg2 = DelegateFactory.CreateDelegate(typeof(GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack), func) as GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack;
            }

            object arg3 = LuaInterface.ToLua.ToVarObject(L, 5);
            obj.goToPositionByTime(arg0, arg1, arg2, arg3);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int goToPositionStraightByTime(System.IntPtr L)
    {
        try
        {
            // Uses the same five-slot layout again, this time calling goToPositionStraightByTime.
            LuaInterface.ToLua.CheckArgsCount(L, 5);
            GameEngine.CharaNS.CharaLogicCtrl obj = (GameEngine.CharaNS.CharaLogicCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.CharaLogicCtrl));
            UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 2);
            float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
            GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack arg2 = null;
            LuaInterface.LuaTypes funcType4 = LuaInterface.LuaDLL.lua_type(L, 4);

            if (funcType4 != LuaInterface.LuaTypes.LUA_TFUNCTION)
            {
                arg2 = (GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack)LuaInterface.ToLua.CheckObject(L, 4, typeof(GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack));
            }
            else
            {
                LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 4);
                arg2 = DelegateFactory.CreateDelegate(typeof(GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack), func) as GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack;
            }

            object arg3 = LuaInterface.ToLua.ToVarObject(L, 5);
            obj.goToPositionStraightByTime(arg0, arg1, arg2, arg3);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int goToPositionStraight(System.IntPtr L)
    {
        try
        {
            // Follows the four-slot layout of goToPosition, with no number before the callback.
            LuaInterface.ToLua.CheckArgsCount(L, 4);
            GameEngine.CharaNS.CharaLogicCtrl obj = (GameEngine.CharaNS.CharaLogicCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.CharaLogicCtrl));
            UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 2);
            GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack arg1 = null;
            LuaInterface.LuaTypes funcType3 = LuaInterface.LuaDLL.lua_type(L, 3);

            if (funcType3 != LuaInterface.LuaTypes.LUA_TFUNCTION)
            {
                arg1 = (GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack)LuaInterface.ToLua.CheckObject(L, 3, typeof(GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack));
            }
            else
            {
                LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 3);
                arg1 = DelegateFactory.CreateDelegate(typeof(GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack), func) as GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack;
            }

            object arg2 = LuaInterface.ToLua.ToVarObject(L, 4);
            obj.goToPositionStraight(arg0, arg1, arg2);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int getPosByRange(System.IntPtr L)
    {
        try
        {
            // Four slots are expected, but slot 1 is a Character rather than a controller because
            // the target method is static.
            LuaInterface.ToLua.CheckArgsCount(L, 4);
            GameEngine.CharaNS.Character arg0 = (GameEngine.CharaNS.Character)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(GameEngine.CharaNS.Character));
            float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
            // The Vector3 read from slot 4 is passed by ref, so the method can overwrite it.
            UnityEngine.Vector3 arg3 = LuaInterface.ToLua.ToVector3(L, 4);
            // The call returns a boolean and may also write a position into arg3.
            bool o = GameEngine.CharaNS.CharaLogicCtrl.getPosByRange(arg0, arg1, arg2, ref arg3);
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            // Pushes the possibly updated vector after the boolean, so Lua receives two results,
            // as in local ok, pos = CharaLogicCtrl.getPosByRange(chara, a, b, pos).
            LuaInterface.ToLua.Push(L, arg3);
            return 2;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int battleMove(System.IntPtr L)
    {
        try
        {
            // Uses the same five-slot layout as goToPositionRange and calls battleMove.
            LuaInterface.ToLua.CheckArgsCount(L, 5);
            GameEngine.CharaNS.CharaLogicCtrl obj = (GameEngine.CharaNS.CharaLogicCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.CharaLogicCtrl));
            UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 2);
            float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
            GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack arg2 = null;
            LuaInterface.LuaTypes funcType4 = LuaInterface.LuaDLL.lua_type(L, 4);

            if (funcType4 != LuaInterface.LuaTypes.LUA_TFUNCTION)
            {
                arg2 = (GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack)LuaInterface.ToLua.CheckObject(L, 4, typeof(GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack));
            }
            else
            {
                LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 4);
                arg2 = DelegateFactory.CreateDelegate(typeof(GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack), func) as GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack;
            }

            object arg3 = LuaInterface.ToLua.ToVarObject(L, 5);
            obj.battleMove(arg0, arg1, arg2, arg3);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int battleMoveByTime(System.IntPtr L)
    {
        try
        {
            // Uses the same five-slot layout again and calls battleMoveByTime.
            LuaInterface.ToLua.CheckArgsCount(L, 5);
            GameEngine.CharaNS.CharaLogicCtrl obj = (GameEngine.CharaNS.CharaLogicCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.CharaLogicCtrl));
            UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 2);
            float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
            GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack arg2 = null;
            LuaInterface.LuaTypes funcType4 = LuaInterface.LuaDLL.lua_type(L, 4);

            if (funcType4 != LuaInterface.LuaTypes.LUA_TFUNCTION)
            {
                arg2 = (GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack)LuaInterface.ToLua.CheckObject(L, 4, typeof(GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack));
            }
            else
            {
                LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 4);
                arg2 = DelegateFactory.CreateDelegate(typeof(GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack), func) as GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack;
            }

            object arg3 = LuaInterface.ToLua.ToVarObject(L, 5);
            obj.battleMoveByTime(arg0, arg1, arg2, arg3);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int noAnimationMove(System.IntPtr L)
    {
        try
        {
            // Uses the same five-slot layout again and calls noAnimationMove.
            LuaInterface.ToLua.CheckArgsCount(L, 5);
            GameEngine.CharaNS.CharaLogicCtrl obj = (GameEngine.CharaNS.CharaLogicCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.CharaLogicCtrl));
            UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 2);
            float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
            GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack arg2 = null;
            LuaInterface.LuaTypes funcType4 = LuaInterface.LuaDLL.lua_type(L, 4);

            if (funcType4 != LuaInterface.LuaTypes.LUA_TFUNCTION)
            {
                arg2 = (GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack)LuaInterface.ToLua.CheckObject(L, 4, typeof(GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack));
            }
            else
            {
                LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 4);
                arg2 = DelegateFactory.CreateDelegate(typeof(GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack), func) as GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack;
            }

            object arg3 = LuaInterface.ToLua.ToVarObject(L, 5);
            obj.noAnimationMove(arg0, arg1, arg2, arg3);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int stopMove(System.IntPtr L)
    {
        try
        {
            // stopMove takes one boolean after the controller.
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            GameEngine.CharaNS.CharaLogicCtrl obj = (GameEngine.CharaNS.CharaLogicCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.CharaLogicCtrl));
            bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
            obj.stopMove(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int updateSeekRequest(System.IntPtr L)
    {
        try
        {
            // No arguments are allowed, so calling it with a colon on any object fails the count
            // check.
            LuaInterface.ToLua.CheckArgsCount(L, 0);
            // Runs a static method, so no controller instance is involved.
            GameEngine.CharaNS.CharaLogicCtrl.updateSeekRequest();
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int battleSpecialMove(System.IntPtr L)
    {
        try
        {
            // Ten slots are needed: the controller plus nine arguments mixing floats, integers and
            // one boolean.
            LuaInterface.ToLua.CheckArgsCount(L, 10);
            GameEngine.CharaNS.CharaLogicCtrl obj = (GameEngine.CharaNS.CharaLogicCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.CharaLogicCtrl));
            float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
            // The integer arguments here and in slots 8 to 10 are cast from double, which
            // truncates toward zero, so 2.9 becomes 2 and -1.5 becomes -1.
            int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
            // Slot 5 must be a real boolean.
            bool arg3 = LuaInterface.LuaDLL.luaL_checkboolean(L, 5);
            float arg4 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 6);
            float arg5 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 7);
            int arg6 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 8);
            int arg7 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 9);
            int arg8 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 10);
            obj.battleSpecialMove(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int setHitFly(System.IntPtr L)
    {
        try
        {
            // setHitFly takes four numbers after the controller, each narrowed to float.
            LuaInterface.ToLua.CheckArgsCount(L, 5);
            GameEngine.CharaNS.CharaLogicCtrl obj = (GameEngine.CharaNS.CharaLogicCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.CharaLogicCtrl));
            float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
            float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
            float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
            obj.setHitFly(arg0, arg1, arg2, arg3);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int update(System.IntPtr L)
    {
        try
        {
            // update takes one number after the controller, so a script must drive it with
            // ctrl:update(n).
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            GameEngine.CharaNS.CharaLogicCtrl obj = (GameEngine.CharaNS.CharaLogicCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.CharaLogicCtrl));
            float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.update(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int GameEngine_CharaNS_CharaLogicCtrl_EndWayCallBack(System.IntPtr L)
    {
        try
        {
            // The count decides whether the callback is bound to a table as well as a function.
            int count = LuaInterface.LuaDLL.lua_gettop(L);
            // Slot 1 must always be a Lua function, so calling the constructor with no arguments
            // raises an error here.
            LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

            if (count == 1)
            {
                // With one argument, the delegate calls the function on its own.
                System.Delegate ev = DelegateFactory.CreateDelegate(typeof(GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack), func);
                LuaInterface.ToLua.Push(L, ev);
            }
            else
            {
                // With two or more arguments, slot 2 must be a table, and any slots after it are
                // ignored.
                LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
                // Binds the table as self, so the Lua function is invoked in method style on that
                // table when the delegate fires.
                System.Delegate ev = DelegateFactory.CreateDelegate(typeof(GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack), func, self);
                LuaInterface.ToLua.Push(L, ev);
            }

            // Either branch pushes exactly one delegate, which a script can pass into the callback
            // slot of the movement functions.
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
}
