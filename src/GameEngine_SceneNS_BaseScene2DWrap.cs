/*
 * Exposes BaseScene2D to Lua through tolua. Register builds the Lua class table and binds each
 * Lua-visible name to one of the static callbacks below. Each callback reads its arguments from
 * the Lua stack L, calls the matching C# member, pushes any result and returns how many values it
 * pushed. Every callback catches exceptions and turns them into Lua errors through
 * toluaL_exception. Instance methods find the scene at stack index 1 and their arguments from
 * index 2, while the static GetGoPaths starts at index 1.
 */
using System;
using LuaInterface;

public class GameEngine_SceneNS_BaseScene2DWrap
{
	/// <summary>
	/// Each RegVar pairs a getter with a setter. Passing null as the setter registers no setter, so
	/// isSceneInited and sceneID can be read from Lua but not assigned.
	/// </summary>
	public static void Register(LuaState L)
	{
		// BeginClass opens the class and EndClass closes it, so every RegFunction and RegVar must
		// sit between the two calls.
		L.BeginClass(typeof(GameEngine.SceneNS.BaseScene2D), typeof(System.Object));
		L.RegFunction("LoadScene", LoadScene);
		L.RegFunction("UnloadScene", UnloadScene);
		L.RegFunction("GetSceneGameObject", GetSceneGameObject);
		L.RegFunction("SetSceneVisible", SetSceneVisible);
		L.RegFunction("SetSceneFxVisible", SetSceneFxVisible);
		L.RegFunction("GetGoPaths", GetGoPaths);
		// New maps to the constructor callback, which accepts only a call with no arguments.
		L.RegFunction("New", _CreateGameEngine_SceneNS_BaseScene2D);
		// __tostring uses the shared ToLua.op_ToString, so tostring(scene) in Lua returns the C#
		// object's string form.
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("_sceneGOPath", get__sceneGOPath, set__sceneGOPath);
		L.RegVar("_sceneGO", get__sceneGO, set__sceneGO);
		L.RegVar("onSceneLoaded", get_onSceneLoaded, set_onSceneLoaded);
		L.RegVar("isSceneInited", get_isSceneInited, null);
		L.RegVar("sceneID", get_sceneID, null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateGameEngine_SceneNS_BaseScene2D(IntPtr L)
	{
		try
		{
			// lua_gettop counts the values on the stack, which here are the call's arguments.
			// BaseScene2D.New() gives 0 and builds a scene, while BaseScene2D.New(1) gives 1 and
			// reaches luaL_throw.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				GameEngine.SceneNS.BaseScene2D obj = new GameEngine.SceneNS.BaseScene2D();
				ToLua.PushObject(L, obj);
				// Returning 1 tells Lua that one result, the wrapped new object, is on the stack.
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: GameEngine.SceneNS.BaseScene2D.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadScene(IntPtr L)
	{
		try
		{
			// The count includes the instance itself. scene:LoadScene(5) passes two values and
			// succeeds, but scene.LoadScene(5) with a dot passes one and fails here.
			ToLua.CheckArgsCount(L, 2);
			GameEngine.SceneNS.BaseScene2D obj = (GameEngine.SceneNS.BaseScene2D)ToLua.CheckObject(L, 1, typeof(GameEngine.SceneNS.BaseScene2D));
			// luaL_checknumber yields a double and the cast truncates toward zero, so 3.9 is
			// passed as 3 and -1.5 as -1.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.LoadScene(arg0);
			// Returning 0 means the Lua call yields no values.
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UnloadScene(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			GameEngine.SceneNS.BaseScene2D obj = (GameEngine.SceneNS.BaseScene2D)ToLua.CheckObject(L, 1, typeof(GameEngine.SceneNS.BaseScene2D));
			obj.UnloadScene();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetSceneGameObject(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			GameEngine.SceneNS.BaseScene2D obj = (GameEngine.SceneNS.BaseScene2D)ToLua.CheckObject(L, 1, typeof(GameEngine.SceneNS.BaseScene2D));
			UnityEngine.GameObject o = obj.GetSceneGameObject();
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetSceneVisible(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			GameEngine.SceneNS.BaseScene2D obj = (GameEngine.SceneNS.BaseScene2D)ToLua.CheckObject(L, 1, typeof(GameEngine.SceneNS.BaseScene2D));
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.SetSceneVisible(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetSceneFxVisible(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			GameEngine.SceneNS.BaseScene2D obj = (GameEngine.SceneNS.BaseScene2D)ToLua.CheckObject(L, 1, typeof(GameEngine.SceneNS.BaseScene2D));
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.SetSceneFxVisible(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGoPaths(IntPtr L)
	{
		try
		{
			// No instance is on the stack here, so the single numeric argument sits at index 1 and
			// Lua calls this with a dot, as in BaseScene2D.GetGoPaths(id).
			ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
			string o = GameEngine.SceneNS.BaseScene2D.GetGoPaths(arg0);
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get__sceneGOPath(IntPtr L)
	{
		object o = null;
		try
		{
			// ToObject does not check the type, unlike CheckObject. A nil receiver leaves o null,
			// so the field access below throws and the catch reports an index-on-nil error. A
			// value of another type fails at the cast with o set, so the exception's own message
			// is kept.
			o = ToLua.ToObject(L, 1);
			GameEngine.SceneNS.BaseScene2D obj = (GameEngine.SceneNS.BaseScene2D)o;
			string ret = obj._sceneGOPath;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index _sceneGOPath on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get__sceneGO(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GameEngine.SceneNS.BaseScene2D obj = (GameEngine.SceneNS.BaseScene2D)o;
			UnityEngine.GameObject ret = obj._sceneGO;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index _sceneGO on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_onSceneLoaded(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GameEngine.SceneNS.BaseScene2D obj = (GameEngine.SceneNS.BaseScene2D)o;
			GameEngine.SceneNS.LoadScene2DCB ret = obj.onSceneLoaded;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onSceneLoaded on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_isSceneInited(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GameEngine.SceneNS.BaseScene2D obj = (GameEngine.SceneNS.BaseScene2D)o;
			bool ret = obj.isSceneInited;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isSceneInited on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_sceneID(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GameEngine.SceneNS.BaseScene2D obj = (GameEngine.SceneNS.BaseScene2D)o;
			int ret = obj.sceneID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index sceneID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set__sceneGOPath(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GameEngine.SceneNS.BaseScene2D obj = (GameEngine.SceneNS.BaseScene2D)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj._sceneGOPath = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index _sceneGOPath on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set__sceneGO(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GameEngine.SceneNS.BaseScene2D obj = (GameEngine.SceneNS.BaseScene2D)o;
			// CheckUnityObject checks the value against GameObject before it is stored in the
			// field.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj._sceneGO = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index _sceneGO on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_onSceneLoaded(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GameEngine.SceneNS.BaseScene2D obj = (GameEngine.SceneNS.BaseScene2D)o;
			GameEngine.SceneNS.LoadScene2DCB arg0 = null;
			// The handler can arrive either as a plain Lua function or as an already wrapped
			// LoadScene2DCB object. lua_type at index 2 decides which conversion runs.
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (GameEngine.SceneNS.LoadScene2DCB)ToLua.CheckObject(L, 2, typeof(GameEngine.SceneNS.LoadScene2DCB));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				// DelegateFactory builds a LoadScene2DCB that forwards each invocation to the Lua
				// function.
				arg0 = DelegateFactory.CreateDelegate(typeof(GameEngine.SceneNS.LoadScene2DCB), func) as GameEngine.SceneNS.LoadScene2DCB;
			}

			// Plain assignment replaces any earlier handler instead of adding to it.
			obj.onSceneLoaded = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onSceneLoaded on a nil value" : e.Message);
		}
	}
}
