/*
 * Exposes GameEngine.TBGSkill.TBGSkillDataNew to Lua scripts through ToLua. Register declares the
 * class, a zero-argument constructor, GetEventList, a string conversion and five read-write
 * fields. Each registered entry is a static callback that reads its arguments from the Lua stack,
 * forwards them to the C# object and pushes any result back. Field accessors take the object in
 * stack slot 1, and setters take the new value in slot 2. Every callback catches C# exceptions and
 * turns them into Lua errors, so none escapes into the native Lua caller.
 */
using System;
using LuaInterface;

public class GameEngine_TBGSkill_TBGSkillDataNewWrap
{
	public GameEngine_TBGSkill_TBGSkillDataNewWrap()
	{
	}

	/// <summary>
	/// Uses System.Object as the base type. The registrations between BeginClass and EndClass
	/// attach to this class, so new members must be added inside that pair.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(GameEngine.TBGSkill.TBGSkillDataNew), typeof(System.Object), null);
		L.RegFunction("GetEventList", new LuaCSFunction(GetEventList));
		// Unlike the other entries, New is passed as a bare method group; it converts implicitly
		// to the same LuaCSFunction delegate type.
		L.RegFunction("New", _CreateGameEngine_TBGSkill_TBGSkillDataNew);
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter with a setter. Reading obj.skill_id in Lua calls
		// get_skill_id, and assigning to it calls set_skill_id; the other fields follow the same
		// pattern.
		L.RegVar("skill_id", new LuaCSFunction(get_skill_id), new LuaCSFunction(set_skill_id));
		L.RegVar("name", new LuaCSFunction(get_name), new LuaCSFunction(set_name));
		L.RegVar("bind_model", new LuaCSFunction(get_bind_model), new LuaCSFunction(set_bind_model));
		L.RegVar("base_data", new LuaCSFunction(get_base_data), new LuaCSFunction(set_base_data));
		L.RegVar("eventList", new LuaCSFunction(get_eventList), new LuaCSFunction(set_eventList));
		L.EndClass();
	}

	/// <summary>
	/// Handles Lua's New call. Only the no-argument form exists, so a call such as New(5), or any
	/// call with something on the stack, raises the invalid-arguments error rather than ignoring
	/// the extra value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateGameEngine_TBGSkill_TBGSkillDataNew(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				GameEngine.TBGSkill.TBGSkillDataNew obj = new GameEngine.TBGSkill.TBGSkillDataNew();
				ToLua.PushObject(L, obj);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: GameEngine.TBGSkill.TBGSkillDataNew.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Backs obj:GetEventList(). The colon call passes obj itself, which is why exactly one
	/// argument is required. CheckObject rejects a slot-1 value that is not a TBGSkillDataNew,
	/// whereas the field accessors cast whatever ToObject returns.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetEventList(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			GameEngine.TBGSkill.TBGSkillDataNew obj = (GameEngine.TBGSkill.TBGSkillDataNew)ToLua.CheckObject(L, 1, typeof(GameEngine.TBGSkill.TBGSkillDataNew));
			GameEngine.TBGSkill.TBGSkillEventNew[] o = obj.GetEventList();
			// Pushes the returned array with Push. The eventList getter instead hands the List
			// field to PushObject, so the two expose different C# types to Lua.
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Field getters share one shape. o is declared before the try block so the catch can tell a
	/// nil receiver apart from other failures. When ToObject yields null, the cast still succeeds,
	/// reading skill_id throws, and the catch reports "attempt to index skill_id on a nil value"
	/// instead of the exception text.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_skill_id(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			GameEngine.TBGSkill.TBGSkillDataNew obj = (GameEngine.TBGSkill.TBGSkillDataNew)o;
			int ret = obj.skill_id;
			LuaDLL.lua_pushinteger(L, ret);
			// Returning 1 tells Lua that exactly one value, the pushed integer, is the result.
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index skill_id on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_name(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			GameEngine.TBGSkill.TBGSkillDataNew obj = (GameEngine.TBGSkill.TBGSkillDataNew)o;
			string ret = obj.name;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index name on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_bind_model(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			GameEngine.TBGSkill.TBGSkillDataNew obj = (GameEngine.TBGSkill.TBGSkillDataNew)o;
			int ret = obj.bind_model;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bind_model on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_base_data(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			GameEngine.TBGSkill.TBGSkillDataNew obj = (GameEngine.TBGSkill.TBGSkillDataNew)o;
			GameEngine.Utils.ParamDataBase ret = obj.base_data;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index base_data on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_eventList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			GameEngine.TBGSkill.TBGSkillDataNew obj = (GameEngine.TBGSkill.TBGSkillDataNew)o;
			System.Collections.Generic.List<GameEngine.TBGSkill.TBGSkillEventNew> ret = obj.eventList;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index eventList on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setters read the receiver from slot 1 and the value from slot 2, then return 0 because they
	/// push nothing. luaL_checknumber raises an error for a non-number, and the int cast truncates
	/// toward zero, so 7.9 stores 7 and -2.5 stores -2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_skill_id(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			GameEngine.TBGSkill.TBGSkillDataNew obj = (GameEngine.TBGSkill.TBGSkillDataNew)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.skill_id = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index skill_id on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_name(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			GameEngine.TBGSkill.TBGSkillDataNew obj = (GameEngine.TBGSkill.TBGSkillDataNew)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.name = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index name on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_bind_model(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			GameEngine.TBGSkill.TBGSkillDataNew obj = (GameEngine.TBGSkill.TBGSkillDataNew)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.bind_model = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bind_model on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_base_data(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			GameEngine.TBGSkill.TBGSkillDataNew obj = (GameEngine.TBGSkill.TBGSkillDataNew)o;
			// The value must pass CheckObject's ParamDataBase type test, otherwise an error is
			// raised before the field is touched.
			GameEngine.Utils.ParamDataBase arg0 = (GameEngine.Utils.ParamDataBase)ToLua.CheckObject(L, 2, typeof(GameEngine.Utils.ParamDataBase));
			obj.base_data = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index base_data on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_eventList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			GameEngine.TBGSkill.TBGSkillDataNew obj = (GameEngine.TBGSkill.TBGSkillDataNew)o;
			// The list given from Lua replaces the whole field; it must pass the type test for
			// List of TBGSkillEventNew.
			System.Collections.Generic.List<GameEngine.TBGSkill.TBGSkillEventNew> arg0 = (System.Collections.Generic.List<GameEngine.TBGSkill.TBGSkillEventNew>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<GameEngine.TBGSkill.TBGSkillEventNew>));
			obj.eventList = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index eventList on a nil value" : e.Message);
		}
	}
}
