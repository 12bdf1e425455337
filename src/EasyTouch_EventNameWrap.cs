/*
 * Exposes the EasyTouch.EventName enum to Lua through the tolua LuaState API. Register opens an
 * enum table, binds each named member to a static getter callback, adds an IntToEnum converter and
 * closes the table. Each getter is a Lua C function: when Lua reads the matching field, it pushes
 * that one enum value onto the Lua stack and returns 1, the count of results Lua should take.
 * IntToEnum goes the other way, turning a plain Lua number into an EventName value.
 */
using System;
using LuaInterface;


public class EasyTouch_EventNameWrap
{
	/// <summary>
	/// Must run against a LuaState before any Lua code refers to these members. Every call inside
	/// has to stay between BeginEnum and EndEnum so that it lands in the EventName table.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Opens the table for EventName; each RegVar and RegFunction below attaches to it until
		// EndEnum.
		L.BeginEnum(typeof(EasyTouch.EventName));
		// The first argument is the name Lua sees and the second is the getter run when that name
		// is read; passing null as the third supplies no setter. The Lua name must pair with the
		// getter that pushes the same member, or Lua would read a mismatched value under that
		// name.
		L.RegVar("None", get_None, null);
		L.RegVar("On_Cancel", get_On_Cancel, null);
		L.RegVar("On_Cancel2Fingers", get_On_Cancel2Fingers, null);
		L.RegVar("On_TouchStart", get_On_TouchStart, null);
		L.RegVar("On_TouchDown", get_On_TouchDown, null);
		L.RegVar("On_TouchUp", get_On_TouchUp, null);
		L.RegVar("On_SimpleTap", get_On_SimpleTap, null);
		L.RegVar("On_DoubleTap", get_On_DoubleTap, null);
		L.RegVar("On_LongTapStart", get_On_LongTapStart, null);
		L.RegVar("On_LongTap", get_On_LongTap, null);
		L.RegVar("On_LongTapEnd", get_On_LongTapEnd, null);
		L.RegVar("On_DragStart", get_On_DragStart, null);
		L.RegVar("On_Drag", get_On_Drag, null);
		L.RegVar("On_DragEnd", get_On_DragEnd, null);
		L.RegVar("On_SwipeStart", get_On_SwipeStart, null);
		L.RegVar("On_Swipe", get_On_Swipe, null);
		L.RegVar("On_SwipeEnd", get_On_SwipeEnd, null);
		L.RegVar("On_TouchStart2Fingers", get_On_TouchStart2Fingers, null);
		L.RegVar("On_TouchDown2Fingers", get_On_TouchDown2Fingers, null);
		L.RegVar("On_TouchUp2Fingers", get_On_TouchUp2Fingers, null);
		L.RegVar("On_SimpleTap2Fingers", get_On_SimpleTap2Fingers, null);
		L.RegVar("On_DoubleTap2Fingers", get_On_DoubleTap2Fingers, null);
		L.RegVar("On_LongTapStart2Fingers", get_On_LongTapStart2Fingers, null);
		L.RegVar("On_LongTap2Fingers", get_On_LongTap2Fingers, null);
		L.RegVar("On_LongTapEnd2Fingers", get_On_LongTapEnd2Fingers, null);
		L.RegVar("On_Twist", get_On_Twist, null);
		L.RegVar("On_TwistEnd", get_On_TwistEnd, null);
		L.RegVar("On_PinchIn", get_On_PinchIn, null);
		L.RegVar("On_PinchOut", get_On_PinchOut, null);
		L.RegVar("On_PinchEnd", get_On_PinchEnd, null);
		L.RegVar("On_DragStart2Fingers", get_On_DragStart2Fingers, null);
		L.RegVar("On_Drag2Fingers", get_On_Drag2Fingers, null);
		L.RegVar("On_DragEnd2Fingers", get_On_DragEnd2Fingers, null);
		L.RegVar("On_SwipeStart2Fingers", get_On_SwipeStart2Fingers, null);
		L.RegVar("On_Swipe2Fingers", get_On_Swipe2Fingers, null);
		L.RegVar("On_SwipeEnd2Fingers", get_On_SwipeEnd2Fingers, null);
		// Registered as a function rather than a variable, so Lua calls it with an argument, for
		// example IntToEnum(3), instead of reading it as a field.
		L.RegFunction("IntToEnum", IntToEnum);
		// Ends the block started by BeginEnum, so it must come after the last member and IntToEnum
		// have been registered.
		L.EndEnum();
   }

	/// <summary>
	/// Marks the method as a native callback of delegate type LuaCSFunction, because Lua calls it
	/// from native code with a raw IntPtr state. Ahead-of-time compiled Mono builds need this
	/// attribute for native-to-managed calls.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_None(IntPtr L)
	{
		// Passes the typed enum member to ToLua.Push rather than an int, so the overload for
		// EventName decides how the value is represented in Lua.
		ToLua.Push(L, EasyTouch.EventName.None);
		// Returns 1 because exactly one value was pushed; Lua takes this number as the count of
		// results.
		return 1;
	}

	/// <summary>
	/// Follows the same pattern as get_None: each getter below pushes only the member its name
	/// repeats and returns 1. A new enum member therefore needs both a getter here and a matching
	/// RegVar in Register.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_Cancel(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_Cancel);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_Cancel2Fingers(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_Cancel2Fingers);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_TouchStart(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_TouchStart);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_TouchDown(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_TouchDown);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_TouchUp(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_TouchUp);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_SimpleTap(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_SimpleTap);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_DoubleTap(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_DoubleTap);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_LongTapStart(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_LongTapStart);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_LongTap(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_LongTap);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_LongTapEnd(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_LongTapEnd);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_DragStart(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_DragStart);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_Drag(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_Drag);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_DragEnd(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_DragEnd);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_SwipeStart(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_SwipeStart);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_Swipe(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_Swipe);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_SwipeEnd(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_SwipeEnd);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_TouchStart2Fingers(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_TouchStart2Fingers);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_TouchDown2Fingers(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_TouchDown2Fingers);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_TouchUp2Fingers(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_TouchUp2Fingers);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_SimpleTap2Fingers(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_SimpleTap2Fingers);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_DoubleTap2Fingers(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_DoubleTap2Fingers);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_LongTapStart2Fingers(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_LongTapStart2Fingers);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_LongTap2Fingers(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_LongTap2Fingers);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_LongTapEnd2Fingers(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_LongTapEnd2Fingers);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_Twist(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_Twist);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_TwistEnd(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_TwistEnd);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_PinchIn(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_PinchIn);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_PinchOut(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_PinchOut);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_PinchEnd(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_PinchEnd);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_DragStart2Fingers(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_DragStart2Fingers);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_Drag2Fingers(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_Drag2Fingers);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_DragEnd2Fingers(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_DragEnd2Fingers);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_SwipeStart2Fingers(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_SwipeStart2Fingers);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_Swipe2Fingers(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_Swipe2Fingers);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_On_SwipeEnd2Fingers(IntPtr L)
	{
		ToLua.Push(L, EasyTouch.EventName.On_SwipeEnd2Fingers);
		return 1;
	}

	/// <summary>
	/// Converts a Lua number into an EventName and pushes the result back as its single return
	/// value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// Reads stack slot 1, which is the first argument. The cast truncates the double toward
		// zero, so 2.9 becomes 2 and -1.5 becomes -1. Under the standard Lua C API, a non-numeric
		// argument reads as 0.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// A C# enum cast accepts any int, so a number that matches no named member still yields an
		// EventName holding that raw value.
		EasyTouch.EventName o = (EasyTouch.EventName)arg0;

		ToLua.Push(L, o);
		// One value, the converted enum, is on the stack, so the result count is 1.
		return 1;
	}
}
