/*
 * Exposes BaseScene3D to Lua through tolua, using the same stack protocol as the 2D wrapper.
 * Instance methods take the scene at index 1 and their arguments after it, push at most one result
 * and turn exceptions into Lua errors. Beyond loading and unloading, the bound methods toggle
 * skybox, rendering, visibility, animators and effects, and set or reset fog. They also manage
 * named scene elements: LoadSceneElement starts one with a LoadElementCB, and the same name string
 * later fetches or removes it. Of the three properties, only onSceneLoaded can be written from
 * Lua.
 */
using System;
using LuaInterface;

public class GameEngine_SceneNS_BaseScene3DWrap
{
	public static void Register(LuaState L)
	{
		// The Lua base is System.Object, so members registered for BaseScene2D, such as GetGoPaths
		// or _sceneGO, are not reachable through this class.
		L.BeginClass(typeof(GameEngine.SceneNS.BaseScene3D), typeof(System.Object));
		L.RegFunction("SetSkyboxState", SetSkyboxState);
		L.RegFunction("LoadScene", LoadScene);
		L.RegFunction("UnloadScene", UnloadScene);
		L.RegFunction("SetSceneRenderable", SetSceneRenderable);
		L.RegFunction("SetSceneVisible", SetSceneVisible);
		L.RegFunction("EnableSceneAnimator", EnableSceneAnimator);
		L.RegFunction("EnableSceneFx", EnableSceneFx);
		L.RegFunction("GetSceneGameObject", GetSceneGameObject);
		L.RegFunction("SetFogDensity", SetFogDensity);
		L.RegFunction("SetFogDistance", SetFogDistance);
		L.RegFunction("ResetFogData", ResetFogData);
		L.RegFunction("LoadSceneElement", LoadSceneElement);
		L.RegFunction("GetSceneElement", GetSceneElement);
		L.RegFunction("RemoveSceneElement", RemoveSceneElement);
		L.RegFunction("ClearSceneElements", ClearSceneElements);
		L.RegFunction("New", _CreateGameEngine_SceneNS_BaseScene3D);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("onSceneLoaded", get_onSceneLoaded, set_onSceneLoaded);
		// Because the setter is null, isSceneInited and sceneID are read-only from Lua.
		L.RegVar("isSceneInited", get_isSceneInited, null);
		L.RegVar("sceneID", get_sceneID, null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateGameEngine_SceneNS_BaseScene3D(IntPtr L)
	{
		try
		{
			// Only a call with no arguments creates a scene. Any argument count above 0 raises the
			// invalid-arguments error instead.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				GameEngine.SceneNS.BaseScene3D obj = new GameEngine.SceneNS.BaseScene3D();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: GameEngine.SceneNS.BaseScene3D.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetSkyboxState(IntPtr L)
	{
		try
		{
			// Two values are expected: the scene itself and the boolean flag, so it must be called
			// with colon syntax.
			ToLua.CheckArgsCount(L, 2);
			GameEngine.SceneNS.BaseScene3D obj = (GameEngine.SceneNS.BaseScene3D)ToLua.CheckObject(L, 1, typeof(GameEngine.SceneNS.BaseScene3D));
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.SetSkyboxState(arg0);
			return 0;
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
			ToLua.CheckArgsCount(L, 2);
			GameEngine.SceneNS.BaseScene3D obj = (GameEngine.SceneNS.BaseScene3D)ToLua.CheckObject(L, 1, typeof(GameEngine.SceneNS.BaseScene3D));
			// The double from luaL_checknumber is truncated toward zero, so an id of 2.7 becomes
			// 2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.LoadScene(arg0);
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
			GameEngine.SceneNS.BaseScene3D obj = (GameEngine.SceneNS.BaseScene3D)ToLua.CheckObject(L, 1, typeof(GameEngine.SceneNS.BaseScene3D));
			obj.UnloadScene();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetSceneRenderable(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			GameEngine.SceneNS.BaseScene3D obj = (GameEngine.SceneNS.BaseScene3D)ToLua.CheckObject(L, 1, typeof(GameEngine.SceneNS.BaseScene3D));
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.SetSceneRenderable(arg0);
			return 0;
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
			GameEngine.SceneNS.BaseScene3D obj = (GameEngine.SceneNS.BaseScene3D)ToLua.CheckObject(L, 1, typeof(GameEngine.SceneNS.BaseScene3D));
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
	static int EnableSceneAnimator(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			GameEngine.SceneNS.BaseScene3D obj = (GameEngine.SceneNS.BaseScene3D)ToLua.CheckObject(L, 1, typeof(GameEngine.SceneNS.BaseScene3D));
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.EnableSceneAnimator(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EnableSceneFx(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			GameEngine.SceneNS.BaseScene3D obj = (GameEngine.SceneNS.BaseScene3D)ToLua.CheckObject(L, 1, typeof(GameEngine.SceneNS.BaseScene3D));
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.EnableSceneFx(arg0);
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
			GameEngine.SceneNS.BaseScene3D obj = (GameEngine.SceneNS.BaseScene3D)ToLua.CheckObject(L, 1, typeof(GameEngine.SceneNS.BaseScene3D));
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
	static int SetFogDensity(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			GameEngine.SceneNS.BaseScene3D obj = (GameEngine.SceneNS.BaseScene3D)ToLua.CheckObject(L, 1, typeof(GameEngine.SceneNS.BaseScene3D));
			// The double from luaL_checknumber is narrowed to float, so a value such as 0.1
			// arrives as the nearest float.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.SetFogDensity(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetFogDistance(IntPtr L)
	{
		try
		{
			// Three values are expected: the scene, then the two distances at indices 2 and 3,
			// which are passed in that order as arg0 and arg1.
			ToLua.CheckArgsCount(L, 3);
			GameEngine.SceneNS.BaseScene3D obj = (GameEngine.SceneNS.BaseScene3D)ToLua.CheckObject(L, 1, typeof(GameEngine.SceneNS.BaseScene3D));
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			obj.SetFogDistance(arg0,arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ResetFogData(IntPtr L)
	{
		try
		{
			// Only the instance is expected, so scene:ResetFogData() takes no further arguments.
			ToLua.CheckArgsCount(L, 1);
			GameEngine.SceneNS.BaseScene3D obj = (GameEngine.SceneNS.BaseScene3D)ToLua.CheckObject(L, 1, typeof(GameEngine.SceneNS.BaseScene3D));
			obj.ResetFogData();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadSceneElement(IntPtr L)
	{
		try
		{
			// Three values are expected: the scene, the element name string and the completion
			// callback.
			ToLua.CheckArgsCount(L, 3);
			GameEngine.SceneNS.BaseScene3D obj = (GameEngine.SceneNS.BaseScene3D)ToLua.CheckObject(L, 1, typeof(GameEngine.SceneNS.BaseScene3D));
			string arg0 = ToLua.CheckString(L, 2);
			GameEngine.SceneNS.LoadElementCB arg1 = null;
			// The callback may be a plain Lua function or a wrapped LoadElementCB. The type of the
			// value at index 3 picks the conversion path.
			LuaTypes funcType4 = LuaDLL.lua_type(L, 3);

			if (funcType4 != LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (GameEngine.SceneNS.LoadElementCB)ToLua.CheckObject(L, 3, typeof(GameEngine.SceneNS.LoadElementCB));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 3);
				// DelegateFactory wraps the Lua function so LoadSceneElement can invoke it as an
				// ordinary LoadElementCB.
				arg1 = DelegateFactory.CreateDelegate(typeof(GameEngine.SceneNS.LoadElementCB), func) as GameEngine.SceneNS.LoadElementCB;
			}

			// The name and callback are handed over together, and LoadSceneElement alone decides
			// whether and when the callback fires.
			obj.LoadSceneElement(arg0,arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetSceneElement(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			GameEngine.SceneNS.BaseScene3D obj = (GameEngine.SceneNS.BaseScene3D)ToLua.CheckObject(L, 1, typeof(GameEngine.SceneNS.BaseScene3D));
			string arg0 = ToLua.CheckString(L, 2);
			// The name string is the lookup key. The returned GameObject is wrapped and pushed as
			// the single result.
			UnityEngine.GameObject o = obj.GetSceneElement(arg0);
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveSceneElement(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			GameEngine.SceneNS.BaseScene3D obj = (GameEngine.SceneNS.BaseScene3D)ToLua.CheckObject(L, 1, typeof(GameEngine.SceneNS.BaseScene3D));
			string arg0 = ToLua.CheckString(L, 2);
			// The element is identified by the same name string used when it was loaded.
			obj.RemoveSceneElement(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ClearSceneElements(IntPtr L)
	{
		try
		{
			// Unlike UnloadScene or ResetFogData, this call needs a boolean as well, so
			// scene:ClearSceneElements() with no flag fails the count check.
			ToLua.CheckArgsCount(L, 2);
			GameEngine.SceneNS.BaseScene3D obj = (GameEngine.SceneNS.BaseScene3D)ToLua.CheckObject(L, 1, typeof(GameEngine.SceneNS.BaseScene3D));
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.ClearSceneElements(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_onSceneLoaded(IntPtr L)
	{
		object o = null;
		try
		{
			// ToObject skips type checking, so a nil receiver leaves o null and makes the field
			// read throw. The catch then reports that case as an index-on-nil error.
			o = ToLua.ToObject(L, 1);
			GameEngine.SceneNS.BaseScene3D obj = (GameEngine.SceneNS.BaseScene3D)o;
			GameEngine.SceneNS.LoadScene3DCB ret = obj.onSceneLoaded;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			// A null o means the receiver was nil. Any other failure, such as a wrong-type
			// receiver failing the cast, keeps the exception's own message.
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
			GameEngine.SceneNS.BaseScene3D obj = (GameEngine.SceneNS.BaseScene3D)o;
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
			GameEngine.SceneNS.BaseScene3D obj = (GameEngine.SceneNS.BaseScene3D)o;
			int ret = obj.sceneID;
			// sceneID is pushed as a Lua integer, so Lua sees it without a fractional part.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index sceneID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_onSceneLoaded(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GameEngine.SceneNS.BaseScene3D obj = (GameEngine.SceneNS.BaseScene3D)o;
			GameEngine.SceneNS.LoadScene3DCB arg0 = null;
			// lua_type at index 2 decides whether the new handler is wrapped from a Lua function
			// or taken as an existing LoadScene3DCB object.
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (GameEngine.SceneNS.LoadScene3DCB)ToLua.CheckObject(L, 2, typeof(GameEngine.SceneNS.LoadScene3DCB));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(GameEngine.SceneNS.LoadScene3DCB), func) as GameEngine.SceneNS.LoadScene3DCB;
			}

			// Assigning replaces any handler stored earlier rather than combining with it.
			obj.onSceneLoaded = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onSceneLoaded on a nil value" : e.Message);
		}
	}
}
