/// <summary>
/// Exposes the static helpers of GameEngine.Utils.MathUtils to Lua through tolua, following the
/// same pattern as the logger wrapper. Register binds names on a class table, and each callback
/// checks its stack arguments, calls the MathUtils method, pushes one result and returns 1. Lua
/// numbers arrive as doubles and are narrowed by casts to int, uint, ulong or float before the
/// call, so integer targets drop any fraction toward zero. C# exceptions are caught and converted
/// to Lua errors rather than propagating.
/// </summary>
public class GameEngine_Utils_MathUtilsWrap
{
	/// <summary>
	/// Names registered here are the ones Lua code calls, and they must stay between BeginClass and
	/// EndClass.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(GameEngine.Utils.MathUtils), typeof(object), null);
		L.RegFunction("getChanceFix", new LuaInterface.LuaCSFunction(getChanceFix));
		L.RegFunction("getChance", new LuaInterface.LuaCSFunction(getChance));
		L.RegFunction("getChanceInt", new LuaInterface.LuaCSFunction(getChanceInt));
		L.RegFunction("getRandomPos", new LuaInterface.LuaCSFunction(getRandomPos));
		L.RegFunction("isInBoxCheck", new LuaInterface.LuaCSFunction(isInBoxCheck));
		L.RegFunction("ConvertToULONG", new LuaInterface.LuaCSFunction(ConvertToULONG));
		L.RegFunction("SplitULONG", new LuaInterface.LuaCSFunction(SplitULONG));
		L.RegFunction("toHexEncoding", new LuaInterface.LuaCSFunction(toHexEncoding));
		L.RegFunction("parseToColor", new LuaInterface.LuaCSFunction(parseToColor));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateGameEngine_Utils_MathUtils));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateGameEngine_Utils_MathUtils(System.IntPtr L)
	{
		try
		{
			// Only a call with no arguments constructs an instance; any other count raises a Lua
			// error.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				GameEngine.Utils.MathUtils obj = new GameEngine.Utils.MathUtils();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: GameEngine.Utils.MathUtils.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getChanceFix(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			// The (int) cast truncates toward zero, so 2.9 arrives as 2 and -1.5 as -1 before
			// getChanceFix sees them.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int o = GameEngine.Utils.MathUtils.getChanceFix(arg0, arg1, arg2);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getChance(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The Lua double is narrowed to float, which keeps only about seven significant
			// digits.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			bool o = GameEngine.Utils.MathUtils.getChance(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getChanceInt(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Same truncating cast as getChanceFix, so 49.99 arrives as 49.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			bool o = GameEngine.Utils.MathUtils.getChanceInt(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getRandomPos(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			UnityEngine.Vector3 o = GameEngine.Utils.MathUtils.getRandomPos(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isInBoxCheck(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Both overloads take seven arguments and differ only in slot 3: a float selects the
			// first and a Vector3 the second. The float form is checked first, and any other shape
			// or count raises a Lua error.
			if (count == 7 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(UnityEngine.Vector3), typeof(UnityEngine.Vector3), typeof(float), typeof(float), typeof(float), typeof(float), typeof(bool)))
			{
				UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 1);
				UnityEngine.Vector3 arg1 = LuaInterface.ToLua.ToVector3(L, 2);
				// These slots already passed CheckTypes, which is why the non-checking readers
				// lua_tonumber and lua_toboolean are used.
				float arg2 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				float arg3 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 4);
				float arg4 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 5);
				float arg5 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 6);
				bool arg6 = LuaInterface.LuaDLL.lua_toboolean(L, 7);
				bool o = GameEngine.Utils.MathUtils.isInBoxCheck(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
				LuaInterface.LuaDLL.lua_pushboolean(L, o);
				return 1;
			}
			else if (count == 7 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(UnityEngine.Vector3), typeof(UnityEngine.Vector3), typeof(UnityEngine.Vector3), typeof(float), typeof(float), typeof(float), typeof(bool)))
			{
				UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 1);
				UnityEngine.Vector3 arg1 = LuaInterface.ToLua.ToVector3(L, 2);
				UnityEngine.Vector3 arg2 = LuaInterface.ToLua.ToVector3(L, 3);
				float arg3 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 4);
				float arg4 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 5);
				float arg5 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 6);
				bool arg6 = LuaInterface.LuaDLL.lua_toboolean(L, 7);
				bool o = GameEngine.Utils.MathUtils.isInBoxCheck(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
				LuaInterface.LuaDLL.lua_pushboolean(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: GameEngine.Utils.MathUtils.isInBoxCheck");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ConvertToULONG(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// Each half is cast from a double to uint, dropping any fractional part.
			uint arg0 = (uint)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			uint arg1 = (uint)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			ulong o = GameEngine.Utils.MathUtils.ConvertToULONG(arg0, arg1);
			// lua_pushnumber takes a double, so a ulong above 2^53 reaches Lua rounded; for
			// example 2^53 + 1 arrives as 2^53.
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SplitULONG(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The input also travels as a double, so only values up to 2^53 arrive exact before
			// the cast to ulong.
			ulong arg0 = (ulong)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			uint[] o = GameEngine.Utils.MathUtils.SplitULONG(arg0);
			// The uint array is pushed as one value, matching the single result returned.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int toHexEncoding(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UnityEngine.Color arg0 = LuaInterface.ToLua.ToColor(L, 1);
			string o = GameEngine.Utils.MathUtils.toHexEncoding(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int parseToColor(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckString raises a Lua error unless slot 1 holds a string, and the parsed Color is
			// pushed back through ToLua.Push.
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			UnityEngine.Color o = GameEngine.Utils.MathUtils.parseToColor(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
