/*
 * Exposes UIInput.SoftKBType to Lua: Register builds a read-only enum table whose getters each
 * push one member, plus IntToEnum for numeric conversion.
 */
using System;
using LuaInterface;

public class UIInput_SoftKBTypeWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(UIInput.SoftKBType));
		L.RegVar("HalfType", get_HalfType, null);
		L.RegVar("SystemType", get_SystemType, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HalfType(IntPtr L)
	{
		ToLua.Push(L, UIInput.SoftKBType.HalfType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SystemType(IntPtr L)
	{
		ToLua.Push(L, UIInput.SoftKBType.SystemType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{

		// Truncates the Lua number toward zero; any integer is cast, even one naming no member.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		UIInput.SoftKBType o = (UIInput.SoftKBType)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
