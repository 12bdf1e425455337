/// <summary>
/// Exposes the Gesture type to Lua scripts through the tolua# LuaInterface binding layer. Register
/// must run on a LuaState to build the Lua class table: it names each callable function and pairs
/// every registered field with a getter and a setter callback. Each callback gets the raw Lua state
/// pointer and reads its arguments from the Lua stack, with the target Gesture at slot 1. It then
/// calls or accesses the matching Gesture member, pushes any result, and returns how many values it
/// pushed. Any .NET exception thrown on the way is caught and turned into a Lua error by
/// toluaL_exception, so it never propagates out of the callback.
/// </summary>
public class GestureWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass and EndClass bracket all registrations, and every RegFunction and RegVar call
		// between them attaches to the Gesture class table, so new entries must stay inside this
		// pair.
		L.BeginClass(typeof(Gesture), typeof(System.Object), null);
		L.RegFunction("GetTouchToWordlPoint", new LuaInterface.LuaCSFunction(GetTouchToWordlPoint));
		L.RegFunction("GetSwipeOrDragAngle", new LuaInterface.LuaCSFunction(GetSwipeOrDragAngle));
		L.RegFunction("IsInRect", new LuaInterface.LuaCSFunction(IsInRect));
		L.RegFunction("NormalizedPosition", new LuaInterface.LuaCSFunction(NormalizedPosition));
		// New is registered as a plain function, so Lua calls it as Gesture.New() with a dot; see
		// _CreateGesture for the argument count rule.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateGesture));
		// Maps Lua's tostring(gesture) onto the library's shared op_ToString helper rather than a
		// Gesture-specific callback.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Each RegVar here supplies both a getter and a setter, so every field registered below is
		// readable and assignable from Lua, as in g.fingerIndex = 2.
		L.RegVar("fingerIndex", new LuaInterface.LuaCSFunction(get_fingerIndex), new LuaInterface.LuaCSFunction(set_fingerIndex));
		L.RegVar("touchCount", new LuaInterface.LuaCSFunction(get_touchCount), new LuaInterface.LuaCSFunction(set_touchCount));
		L.RegVar("startPosition", new LuaInterface.LuaCSFunction(get_startPosition), new LuaInterface.LuaCSFunction(set_startPosition));
		L.RegVar("position", new LuaInterface.LuaCSFunction(get_position), new LuaInterface.LuaCSFunction(set_position));
		L.RegVar("deltaPosition", new LuaInterface.LuaCSFunction(get_deltaPosition), new LuaInterface.LuaCSFunction(set_deltaPosition));
		L.RegVar("actionTime", new LuaInterface.LuaCSFunction(get_actionTime), new LuaInterface.LuaCSFunction(set_actionTime));
		L.RegVar("deltaTime", new LuaInterface.LuaCSFunction(get_deltaTime), new LuaInterface.LuaCSFunction(set_deltaTime));
		L.RegVar("swipe", new LuaInterface.LuaCSFunction(get_swipe), new LuaInterface.LuaCSFunction(set_swipe));
		L.RegVar("swipeLength", new LuaInterface.LuaCSFunction(get_swipeLength), new LuaInterface.LuaCSFunction(set_swipeLength));
		L.RegVar("swipeVector", new LuaInterface.LuaCSFunction(get_swipeVector), new LuaInterface.LuaCSFunction(set_swipeVector));
		L.RegVar("deltaPinch", new LuaInterface.LuaCSFunction(get_deltaPinch), new LuaInterface.LuaCSFunction(set_deltaPinch));
		L.RegVar("twistAngle", new LuaInterface.LuaCSFunction(get_twistAngle), new LuaInterface.LuaCSFunction(set_twistAngle));
		L.RegVar("twoFingerDistance", new LuaInterface.LuaCSFunction(get_twoFingerDistance), new LuaInterface.LuaCSFunction(set_twoFingerDistance));
		// pickObject and otherReceiver carry UnityEngine.GameObject values, and their setters use
		// CheckUnityObject rather than CheckObject.
		L.RegVar("pickObject", new LuaInterface.LuaCSFunction(get_pickObject), new LuaInterface.LuaCSFunction(set_pickObject));
		L.RegVar("otherReceiver", new LuaInterface.LuaCSFunction(get_otherReceiver), new LuaInterface.LuaCSFunction(set_otherReceiver));
		L.RegVar("isHoverReservedArea", new LuaInterface.LuaCSFunction(get_isHoverReservedArea), new LuaInterface.LuaCSFunction(set_isHoverReservedArea));
		L.EndClass();
	}

    /// <summary>
    /// The MonoPInvokeCallback attribute marks this static method as a native-callable
    /// LuaCSFunction, which ahead-of-time compiled platforms need before native Lua code can call
    /// back into it.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateGesture(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of values on the stack, which here equals the number of
			// arguments passed to New.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only an empty argument list is accepted: Gesture.New() yields one Gesture.
			// Gesture.New(1), or Gesture:New(), which passes the class table as a hidden first
			// argument, gives a count of 1 and raises a Lua error instead.
			if (count == 0)
			{
				Gesture obj = new Gesture();
				LuaInterface.ToLua.PushObject(L, obj);
				// Returning 1 tells Lua that one value, the new Gesture, is the call's result.
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Gesture.New");
			}
		}
		catch (System.Exception e)
		{
			// toluaL_exception converts the caught .NET exception into a Lua error, so a failure
			// inside the constructor surfaces as a script error.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetTouchToWordlPoint(System.IntPtr L)
	{
		try
		{
			// CheckArgsCount demands exactly three stack values: the Gesture itself plus two
			// arguments. Lua must therefore use colon syntax, as in g:GetTouchToWordlPoint(10,
			// true); a dot call without self leaves two values and fails the check.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			Gesture obj = (Gesture)LuaInterface.ToLua.CheckObject(L, 1, typeof(Gesture));
			// luaL_checknumber yields a double, which is narrowed here to float; a value Lua
			// cannot read as a number raises an error before the Gesture method runs.
			System.Single arg0 = (System.Single)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Boolean arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			UnityEngine.Vector3 o = obj.GetTouchToWordlPoint(arg0, arg1);
			// The Vector3 struct is handed to ToLua.Push for conversion, and the return of 1
			// reports that single pushed value.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetSwipeOrDragAngle(System.IntPtr L)
	{
		try
		{
			// Only self is expected, so g:GetSwipeOrDragAngle() passes the count check and any
			// extra argument fails it.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Gesture obj = (Gesture)LuaInterface.ToLua.CheckObject(L, 1, typeof(Gesture));
			System.Single o = obj.GetSwipeOrDragAngle();
			// The float angle reaches Lua as a plain number.
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsInRect(System.IntPtr L)
	{
		try
		{
			// Three values are required: self, a Rect and a boolean, as in g:IsInRect(r, false).
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			Gesture obj = (Gesture)LuaInterface.ToLua.CheckObject(L, 1, typeof(Gesture));
			// The Rect is fetched through CheckObject with its type and then unboxed, so slot 2
			// must hold a value the library recognises as UnityEngine.Rect; otherwise IsInRect is
			// never reached.
			UnityEngine.Rect arg0 = (UnityEngine.Rect)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.Rect));
			System.Boolean arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			System.Boolean o = obj.IsInRect(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int NormalizedPosition(System.IntPtr L)
	{
		try
		{
			// Like GetSwipeOrDragAngle, this takes only self, and the Vector2 result goes through
			// ToLua.Push.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Gesture obj = (Gesture)LuaInterface.ToLua.CheckObject(L, 1, typeof(Gesture));
			UnityEngine.Vector2 o = obj.NormalizedPosition();
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_fingerIndex(System.IntPtr L)
	{
		// o is declared before the try so the catch block can tell whether slot 1 yielded an
		// object at all.
		object o = null;

		try
		{
			// ToObject reads slot 1 without a type check, and the cast below supplies one. Trace:
			// if Lua indexes a nil gesture, o stays null, the cast or the field read throws, and
			// the catch reports "attempt to index fingerIndex on a nil value".
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			System.Int32 ret = obj.fingerIndex;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			// Getters push exactly one value and return 1, while the setters further down push
			// nothing and return 0.
			return 1;
		}
		catch (System.Exception e)
		{
			// A non-null o of the wrong type makes the cast throw InvalidCastException; the
			// exception's own message is then reported instead of the nil message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index fingerIndex on a nil value" : e.Message);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_touchCount(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			// Same pattern as get_fingerIndex: one integer is pushed and the return count is 1.
			System.Int32 ret = obj.touchCount;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index touchCount on a nil value" : e.Message);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_startPosition(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			UnityEngine.Vector2 ret = obj.startPosition;
			// Vector2 fields go through ToLua.Push here, the conversion that set_startPosition
			// reverses with ToVector2.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index startPosition on a nil value" : e.Message);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_position(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			UnityEngine.Vector2 ret = obj.position;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index position on a nil value" : e.Message);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_deltaPosition(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			UnityEngine.Vector2 ret = obj.deltaPosition;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index deltaPosition on a nil value" : e.Message);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_actionTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			System.Single ret = obj.actionTime;
			// lua_pushnumber widens the float to a double. After set_actionTime narrows a Lua
			// value of 0.1 to float, this getter returns about 0.100000001, the nearest float, not
			// 0.1.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index actionTime on a nil value" : e.Message);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_deltaTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			System.Single ret = obj.deltaTime;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index deltaTime on a nil value" : e.Message);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_swipe(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			// The SwipeType enum is pushed through the general ToLua.Push overload; set_swipe
			// expects the same kind of value back at slot 2.
			EasyTouch.SwipeType ret = obj.swipe;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index swipe on a nil value" : e.Message);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_swipeLength(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			System.Single ret = obj.swipeLength;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index swipeLength on a nil value" : e.Message);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_swipeVector(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			UnityEngine.Vector2 ret = obj.swipeVector;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index swipeVector on a nil value" : e.Message);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_deltaPinch(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			// Like the other float getters, deltaPinch comes back as a widened double of the
			// stored float.
			System.Single ret = obj.deltaPinch;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index deltaPinch on a nil value" : e.Message);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_twistAngle(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			System.Single ret = obj.twistAngle;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index twistAngle on a nil value" : e.Message);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_twoFingerDistance(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			System.Single ret = obj.twoFingerDistance;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index twoFingerDistance on a nil value" : e.Message);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_pickObject(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			UnityEngine.GameObject ret = obj.pickObject;
			// GameObject fields are pushed with ToLua.Push, the same route the getters use for
			// other object types.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index pickObject on a nil value" : e.Message);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_otherReceiver(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			UnityEngine.GameObject ret = obj.otherReceiver;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index otherReceiver on a nil value" : e.Message);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_isHoverReservedArea(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			// The bool maps onto a Lua boolean via lua_pushboolean.
			System.Boolean ret = obj.isHoverReservedArea;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isHoverReservedArea on a nil value" : e.Message);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_fingerIndex(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			// Slot 2 holds the assigned value. luaL_checknumber returns a double and the (int)
			// cast truncates toward zero: 2.9 becomes 2 and -1.5 becomes -1, so a fractional index
			// set from Lua is cut without any error.
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.fingerIndex = arg0;
			// Setters return 0 because an assignment leaves no result on the Lua stack.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index fingerIndex on a nil value" : e.Message);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_touchCount(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			// Same truncation as set_fingerIndex: touchCount = 3.7 stores 3.
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.touchCount = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index touchCount on a nil value" : e.Message);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_startPosition(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			// ToVector2 converts the Lua value in slot 2 into a UnityEngine.Vector2 struct before
			// it is assigned.
			UnityEngine.Vector2 arg0 = LuaInterface.ToLua.ToVector2(L, 2);
			obj.startPosition = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index startPosition on a nil value" : e.Message);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_position(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			UnityEngine.Vector2 arg0 = LuaInterface.ToLua.ToVector2(L, 2);
			obj.position = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index position on a nil value" : e.Message);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_deltaPosition(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			UnityEngine.Vector2 arg0 = LuaInterface.ToLua.ToVector2(L, 2);
			obj.deltaPosition = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index deltaPosition on a nil value" : e.Message);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_actionTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			// The double from Lua is narrowed to float, so any precision beyond single precision
			// is dropped before the field is set.
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.actionTime = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index actionTime on a nil value" : e.Message);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_deltaTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			// Same double-to-float narrowing as set_actionTime.
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.deltaTime = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index deltaTime on a nil value" : e.Message);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_swipe(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			// Unlike the numeric setters, the enum is fetched with CheckObject against
			// EasyTouch.SwipeType and unboxed by the cast, so slot 2 must hold a SwipeType value
			// rather than a bare number.
			EasyTouch.SwipeType arg0 = (EasyTouch.SwipeType)LuaInterface.ToLua.CheckObject(L, 2, typeof(EasyTouch.SwipeType));
			obj.swipe = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index swipe on a nil value" : e.Message);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_swipeLength(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.swipeLength = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index swipeLength on a nil value" : e.Message);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_swipeVector(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			// Same ToVector2 conversion as set_startPosition.
			UnityEngine.Vector2 arg0 = LuaInterface.ToLua.ToVector2(L, 2);
			obj.swipeVector = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index swipeVector on a nil value" : e.Message);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_deltaPinch(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			// deltaPinch, twistAngle and twoFingerDistance all take a Lua number narrowed to
			// float.
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.deltaPinch = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index deltaPinch on a nil value" : e.Message);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_twistAngle(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.twistAngle = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index twistAngle on a nil value" : e.Message);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_twoFingerDistance(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.twoFingerDistance = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index twoFingerDistance on a nil value" : e.Message);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_pickObject(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			// CheckUnityObject checks slot 2 against UnityEngine.GameObject, so assigning a value
			// of another Unity type from Lua fails instead of being stored.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.pickObject = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index pickObject on a nil value" : e.Message);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_otherReceiver(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			// Same GameObject check as set_pickObject.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.otherReceiver = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index otherReceiver on a nil value" : e.Message);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_isHoverReservedArea(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Gesture obj = (Gesture)o;
			// The assigned value is read with the checked boolean accessor at slot 2, matching the
			// argument style of IsInRect.
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.isHoverReservedArea = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			// As in every accessor here, a nil target yields the "on a nil value" message, while
			// other failures keep the exception's own text.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isHoverReservedArea on a nil value" : e.Message);
		}
	}
}
