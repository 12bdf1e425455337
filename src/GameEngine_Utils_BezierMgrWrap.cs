/*
 * Registers GameEngine.Utils.BezierMgr as a static Lua library named BezierMgr, with no
 * constructor or instances. StartBezierMove, RemoveAllBezier and Update each check their argument
 * count, convert the Lua values, and forward to the static method of the same name. The wrapper
 * itself keeps no state, so all movement state lives in BezierMgr.
 */
using System;
using LuaInterface;

public class GameEngine_Utils_BezierMgrWrap
{
	public GameEngine_Utils_BezierMgrWrap()
	{
	}

	public static void Register(LuaState L)
	{
		// BeginStaticLibs and EndStaticLibs put these functions in a plain table, so Lua calls
		// them as BezierMgr.Update(x), not with a colon.
		L.BeginStaticLibs("BezierMgr");
		L.RegFunction("StartBezierMove", new LuaCSFunction(StartBezierMove));
		L.RegFunction("RemoveAllBezier", new LuaCSFunction(RemoveAllBezier));
		L.RegFunction("Update", new LuaCSFunction(Update));
		L.EndStaticLibs();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StartBezierMove(IntPtr L)
	{
		try
		{
			// Exactly twelve arguments are required, in this order: a Transform, two Vector3
			// values, a number, a Lua function, a second Transform, two numbers and four integers.
			// The last four are truncated toward zero.
			ToLua.CheckArgsCount(L, 12);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			UnityEngine.Vector3 arg1 = ToLua.ToVector3(L, 2);
			UnityEngine.Vector3 arg2 = ToLua.ToVector3(L, 3);
			float arg3 = (float)LuaDLL.luaL_checknumber(L, 4);
			LuaFunction arg4 = ToLua.CheckLuaFunction(L, 5);
			UnityEngine.Transform arg5 = (UnityEngine.Transform)ToLua.CheckUnityObject(L, 6, typeof(UnityEngine.Transform));
			float arg6 = (float)LuaDLL.luaL_checknumber(L, 7);
			float arg7 = (float)LuaDLL.luaL_checknumber(L, 8);
			int arg8 = (int)LuaDLL.luaL_checknumber(L, 9);
			int arg9 = (int)LuaDLL.luaL_checknumber(L, 10);
			int arg10 = (int)LuaDLL.luaL_checknumber(L, 11);
			int arg11 = (int)LuaDLL.luaL_checknumber(L, 12);
			GameEngine.Utils.BezierMgr.StartBezierMove(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveAllBezier(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			GameEngine.Utils.BezierMgr.RemoveAllBezier();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		try
		{
			// Takes one number, converts it to float, and passes it to BezierMgr.Update unchanged.
			ToLua.CheckArgsCount(L, 1);
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 1);
			GameEngine.Utils.BezierMgr.Update(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
