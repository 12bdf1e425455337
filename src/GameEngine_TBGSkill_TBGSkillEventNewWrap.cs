/*
 * Exposes GameEngine.TBGSkill.TBGSkillEventNew to Lua through ToLua, using the same registration
 * and callback pattern as the TBGSkillDataNew wrapper above. Register adds a zero-argument
 * constructor, GetChildrenEvents, string conversion, and four read-write fields. childrenEvents
 * holds further TBGSkillEventNew objects, so events can be nested and walked from Lua. Each
 * callback reads the receiver from slot 1 and, in setters, the value from slot 2. Exceptions are
 * converted into Lua errors, with a nil-receiver message when the receiver could not be read.
 */
using System;
using LuaInterface;

public class GameEngine_TBGSkill_TBGSkillEventNewWrap
{
	public GameEngine_TBGSkill_TBGSkillEventNewWrap()
	{
	}

	public static void Register(LuaState L)
	{
		// Registrations must stay between BeginClass and EndClass to attach to this class;
		// System.Object is given as the base type.
		L.BeginClass(typeof(GameEngine.TBGSkill.TBGSkillEventNew), typeof(System.Object), null);
		L.RegFunction("GetChildrenEvents", new LuaCSFunction(GetChildrenEvents));
		L.RegFunction("New", _CreateGameEngine_TBGSkill_TBGSkillEventNew);
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("attach_end", new LuaCSFunction(get_attach_end), new LuaCSFunction(set_attach_end));
		L.RegVar("start_time", new LuaCSFunction(get_start_time), new LuaCSFunction(set_start_time));
		L.RegVar("event_data", new LuaCSFunction(get_event_data), new LuaCSFunction(set_event_data));
		L.RegVar("childrenEvents", new LuaCSFunction(get_childrenEvents), new LuaCSFunction(set_childrenEvents));
		L.EndClass();
	}

	/// <summary>
	/// Only the no-argument constructor is exposed. Passing any argument to New raises the
	/// invalid-arguments error.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateGameEngine_TBGSkill_TBGSkillEventNew(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				GameEngine.TBGSkill.TBGSkillEventNew obj = new GameEngine.TBGSkill.TBGSkillEventNew();
				ToLua.PushObject(L, obj);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: GameEngine.TBGSkill.TBGSkillEventNew.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Called as ev:GetChildrenEvents(), so the single required argument is the event itself,
	/// type-checked by CheckObject. The resulting array is pushed with Push, whereas the
	/// childrenEvents getter passes the List itself to PushObject.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetChildrenEvents(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			GameEngine.TBGSkill.TBGSkillEventNew obj = (GameEngine.TBGSkill.TBGSkillEventNew)ToLua.CheckObject(L, 1, typeof(GameEngine.TBGSkill.TBGSkillEventNew));
			GameEngine.TBGSkill.TBGSkillEventNew[] o = obj.GetChildrenEvents();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// As in the other getters, a null receiver makes the field read throw, and the catch replaces
	/// the message with "attempt to index attach_end on a nil value".
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_attach_end(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			GameEngine.TBGSkill.TBGSkillEventNew obj = (GameEngine.TBGSkill.TBGSkillEventNew)o;
			bool ret = obj.attach_end;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index attach_end on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_start_time(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			GameEngine.TBGSkill.TBGSkillEventNew obj = (GameEngine.TBGSkill.TBGSkillEventNew)o;
			int ret = obj.start_time;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index start_time on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_event_data(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			GameEngine.TBGSkill.TBGSkillEventNew obj = (GameEngine.TBGSkill.TBGSkillEventNew)o;
			GameEngine.Utils.ParamDataBase ret = obj.event_data;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index event_data on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns the child list, whose elements are of this same class, allowing Lua to descend one
	/// level per call.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_childrenEvents(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			GameEngine.TBGSkill.TBGSkillEventNew obj = (GameEngine.TBGSkill.TBGSkillEventNew)o;
			System.Collections.Generic.List<GameEngine.TBGSkill.TBGSkillEventNew> ret = obj.childrenEvents;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index childrenEvents on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_attach_end(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			GameEngine.TBGSkill.TBGSkillEventNew obj = (GameEngine.TBGSkill.TBGSkillEventNew)o;
			// luaL_checkboolean takes the value in slot 2 and raises a Lua error when it is not
			// usable as a boolean.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.attach_end = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index attach_end on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_start_time(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			GameEngine.TBGSkill.TBGSkillEventNew obj = (GameEngine.TBGSkill.TBGSkillEventNew)o;
			// Non-numbers raise an error; fractions are truncated toward zero, so 120.6 stores
			// 120.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.start_time = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index start_time on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_event_data(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			GameEngine.TBGSkill.TBGSkillEventNew obj = (GameEngine.TBGSkill.TBGSkillEventNew)o;
			GameEngine.Utils.ParamDataBase arg0 = (GameEngine.Utils.ParamDataBase)ToLua.CheckObject(L, 2, typeof(GameEngine.Utils.ParamDataBase));
			obj.event_data = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index event_data on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_childrenEvents(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			GameEngine.TBGSkill.TBGSkillEventNew obj = (GameEngine.TBGSkill.TBGSkillEventNew)o;
			System.Collections.Generic.List<GameEngine.TBGSkill.TBGSkillEventNew> arg0 = (System.Collections.Generic.List<GameEngine.TBGSkill.TBGSkillEventNew>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<GameEngine.TBGSkill.TBGSkillEventNew>));
			obj.childrenEvents = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index childrenEvents on a nil value" : e.Message);
		}
	}
}
