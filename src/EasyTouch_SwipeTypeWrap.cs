/*
 * Exposes EasyTouch.SwipeType (None, Left, Right, Up, Down and Other) to Lua. Register binds each
 * member to a getter that pushes it and returns 1, and IntToEnum casts a Lua number back to a
 * SwipeType.
 */
using System;
using LuaInterface;


public class EasyTouch_SwipeTypeWrap
{
	public static void Register(LuaState L)
	{
		// As in the other enum tables, every registration must sit between BeginEnum and EndEnum
		// to be attached to the SwipeType table.
		L.BeginEnum(typeof(EasyTouch.SwipeType));
		L.RegVar("None", get_None, null);
		L.RegVar("Left", get_Left, null);
		L.RegVar("Right", get_Right, null);
		L.RegVar("Up", get_Up, null);
		L.RegVar("Down", get_Down, null);
		L.RegVar("Other", get_Other, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
   }

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_None(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.SwipeType.None);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Left(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.SwipeType.Left);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Right(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.SwipeType.Right);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Up(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.SwipeType.Up);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Down(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.SwipeType.Down);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Other(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.SwipeType.Other);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// Reads the first argument as a double and truncates it, so 1.0 and 1.7 both give 1. The
		// cast that follows accepts even values outside the named members.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		EasyTouch.SwipeType o = (EasyTouch.SwipeType)arg0;

		ToLua.Push(L, o);
		return 1;
	}
}
