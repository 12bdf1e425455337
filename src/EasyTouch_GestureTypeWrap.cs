/*
 * Exposes EasyTouch.GestureType to Lua in the same way. Register fills an enum table with one
 * getter per member plus IntToEnum. Each getter pushes its member and returns 1 as the result
 * count, and IntToEnum casts a Lua number back to GestureType.
 */
using System;
using LuaInterface;


public class EasyTouch_GestureTypeWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(EasyTouch.GestureType));
		L.RegVar("Tap", get_Tap, null);
		L.RegVar("Drag", get_Drag, null);
		L.RegVar("Swipe", get_Swipe, null);
		// None is registered fourth rather than first. Lua reads each member by name and its
		// getter pushes that exact member, so the order of these RegVar calls does not change the
		// values Lua receives.
		L.RegVar("None", get_None, null);
		L.RegVar("LongTap", get_LongTap, null);
		L.RegVar("Pinch", get_Pinch, null);
		L.RegVar("Twist", get_Twist, null);
		L.RegVar("Cancel", get_Cancel, null);
		L.RegVar("Acquisition", get_Acquisition, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
   }

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Tap(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.GestureType.Tap);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Drag(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.GestureType.Drag);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Swipe(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.GestureType.Swipe);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_None(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.GestureType.None);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LongTap(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.GestureType.LongTap);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Pinch(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.GestureType.Pinch);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Twist(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.GestureType.Twist);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Cancel(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.GestureType.Cancel);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Acquisition(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.GestureType.Acquisition);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// Truncates the number in slot 1 to an int, so 4.8 gives 4. The cast on the next line
		// keeps any int, including one that matches no GestureType member.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		EasyTouch.GestureType o = (EasyTouch.GestureType)arg0;

		ToLua.Push(L, o);
		return 1;
	}
}
