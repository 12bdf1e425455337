/*
 * Exposes GameEngine.Utils.LayerType to Lua scripts through the ToLua binding layer. Register
 * builds a Lua class table for the type, and attaches a constructor, a static GetLayerMask
 * function, a tostring hook and a set of read-only string fields. Each binding is a static
 * callback that reads its arguments from the Lua stack, calls into LayerType, pushes one result
 * and returns the count of results. Any C# exception is turned into a Lua error instead of
 * escaping the callback. The callbacks share no state apart from the Lua stack they are given.
 */
using System;
using LuaInterface;

public class GameEngine_Utils_LayerTypeWrap
{
	/// <summary>
	/// Must run on the LuaState before any Lua script uses LayerType. BeginClass opens the class
	/// table, every RegFunction and RegVar call attaches to it, and EndClass closes it, so new
	/// entries must go between those two calls.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Giving System.Object as the base links this class table to the base type's table for
		// members not registered here.
		L.BeginClass(typeof(GameEngine.Utils.LayerType), typeof(System.Object), null);
		L.RegFunction("GetLayerMask", GetLayerMask);
		// Lua code creates instances with LayerType.New(); see the constructor callback for the
		// argument rule.
		L.RegFunction("New", _CreateGameEngine_Utils_LayerType);
		// Routes Lua's tostring on a LayerType instance to ToLua's shared handler for converting
		// objects to strings.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Each field gets a getter and a null setter, so Lua can read these names but has no way
		// to assign them. The getter runs on every read.
		L.RegVar("LAYER_DEFAULT", get_LAYER_DEFAULT, null);
		L.RegVar("LAYER_HERO", get_LAYER_HERO, null);
		L.RegVar("LAYER_MAIN_ROLE", get_LAYER_MAIN_ROLE, null);
		L.RegVar("LAYER_MONSTER", get_LAYER_MONSTER, null);
		L.RegVar("LAYER_SCENE", get_LAYER_SCENE, null);
		L.RegVar("LAYER_GROUND", get_LAYER_GROUND, null);
		L.RegVar("LAYER_BLOCKWALL", get_LAYER_BLOCKWALL, null);
		L.RegVar("LAYER_DROPITEM", get_LAYER_DROPITEM, null);
		L.RegVar("LAYER_IGNOREMON", get_LAYER_IGNOREMON, null);
		L.RegVar("LAYER_T4M", get_LAYER_T4M, null);
		L.RegVar("LAYER_MAP_SHADOW", get_LAYER_MAP_SHADOW, null);
		L.RegVar("LAYER_UI", get_LAYER_UI, null);
		L.RegVar("LAYER_UI_LOW", get_LAYER_UI_LOW, null);
		L.RegVar("LAYER_UI_MIDDLE", get_LAYER_UI_MIDDLE, null);
		L.RegVar("LAYER_UI_TOP", get_LAYER_UI_TOP, null);
		L.RegVar("LAYER_UI_MIDDLEP", get_LAYER_UI_MIDDLEP, null);
		L.RegVar("LAYER_UI_0", get_LAYER_UI_0, null);
		L.RegVar("LAYER_TIPLAYER", get_LAYER_TIPLAYER, null);
		L.RegVar("LAYER_NOVICE_GUIDER", get_LAYER_NOVICE_GUIDER, null);
		L.RegVar("LAYER_UIEFFECT", get_LAYER_UIEFFECT, null);
		L.RegVar("LAYER_STARSOULSCENE", get_LAYER_STARSOULSCENE, null);
		L.RegVar("LAYER_STARSOULUI", get_LAYER_STARSOULUI, null);
		L.RegVar("LAYER_AROBJECT", get_LAYER_AROBJECT, null);
		L.RegVar("LAYER_ARGROUND", get_LAYER_ARGROUND, null);
		L.RegVar("LAYER_HOLIDOM", get_LAYER_HOLIDOM, null);
		L.RegVar("LAYER_REMOTE", get_LAYER_REMOTE, null);
		L.RegVar("LAYER_UI_2", get_LAYER_UI_2, null);
		// The Lua key names match the C# field names exactly, including MODEL_LAYER, which breaks
		// the LAYER_ prefix pattern, so Lua code must use that spelling.
		L.RegVar("MODEL_LAYER", get_MODEL_LAYER, null);
		L.RegVar("LAYER_STORYMODEL", get_LAYER_STORYMODEL, null);
		L.RegVar("LAYER_SLICE_SCENE", get_LAYER_SLICE_SCENE, null);
		L.EndClass();
	}

	/// <summary>
	/// The attribute and the static signature let native Lua call this method under AOT
	/// compilation. LuaCSFunction fixes the shape: take the state pointer, return the number of
	/// values pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateGameEngine_Utils_LayerType(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of values on the stack, which is the argument count of
			// this call: LayerType.New() gives 0, LayerType.New(5) gives 1.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				// Only the call with no arguments creates an object, so LayerType must keep a
				// public parameterless constructor for this binding to compile.
				GameEngine.Utils.LayerType obj = new GameEngine.Utils.LayerType();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_throw raises a Lua error for any nonzero argument count. The return
				// statement only satisfies the method's signature.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: GameEngine.Utils.LayerType.New");
			}
		}
		catch (Exception e)
		{
			// Turns an exception thrown by the constructor or by pushing the object into a Lua
			// error, so no C# exception crosses into native code.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetLayerMask(IntPtr L)
	{
		try
		{
			// Requires exactly one argument. GetLayerMask() or GetLayerMask("a", "b") raise a Lua
			// error before the C# method runs.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Reads argument 1 as a string, raising a Lua error when the value cannot be read as
			// one.
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			int o = GameEngine.Utils.LayerType.GetLayerMask(arg0);
			// The C# int result goes back to Lua as an integer. The return value 1 tells Lua that
			// one result sits on the stack.
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LAYER_DEFAULT(IntPtr L)
	{
		try
		{
			// Every field getter follows this pattern. It pushes the field's value as a Lua
			// string, ignores any arguments, and returns 1. A Lua read such as
			// LayerType.LAYER_DEFAULT runs this callback.
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.LayerType.LAYER_DEFAULT);
			return 1;
		}
		catch (Exception e)
		{
			// Reading a static field rarely throws, but the handler keeps every callback in the
			// same error contract.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LAYER_HERO(IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.LayerType.LAYER_HERO);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LAYER_MAIN_ROLE(IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.LayerType.LAYER_MAIN_ROLE);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LAYER_MONSTER(IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.LayerType.LAYER_MONSTER);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LAYER_SCENE(IntPtr L)
	{
		try
		{
			// Lua receives a string here, while GetLayerMask hands back an integer. The two are
			// distinct Lua types and do not compare equal.
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.LayerType.LAYER_SCENE);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LAYER_GROUND(IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.LayerType.LAYER_GROUND);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LAYER_BLOCKWALL(IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.LayerType.LAYER_BLOCKWALL);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LAYER_DROPITEM(IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.LayerType.LAYER_DROPITEM);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LAYER_IGNOREMON(IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.LayerType.LAYER_IGNOREMON);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LAYER_T4M(IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.LayerType.LAYER_T4M);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LAYER_MAP_SHADOW(IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.LayerType.LAYER_MAP_SHADOW);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LAYER_UI(IntPtr L)
	{
		try
		{
			// The count returned must match the values pushed. Returning more or fewer than the
			// one string would leave Lua reading the wrong stack slots.
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.LayerType.LAYER_UI);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LAYER_UI_LOW(IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.LayerType.LAYER_UI_LOW);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LAYER_UI_MIDDLE(IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.LayerType.LAYER_UI_MIDDLE);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LAYER_UI_TOP(IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.LayerType.LAYER_UI_TOP);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LAYER_UI_MIDDLEP(IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.LayerType.LAYER_UI_MIDDLEP);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LAYER_UI_0(IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.LayerType.LAYER_UI_0);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LAYER_TIPLAYER(IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.LayerType.LAYER_TIPLAYER);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LAYER_NOVICE_GUIDER(IntPtr L)
	{
		try
		{
			// The getter pushes the string itself, not a reference to the field. Lua code that
			// keeps the value holds its own copy of the string.
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.LayerType.LAYER_NOVICE_GUIDER);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LAYER_UIEFFECT(IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.LayerType.LAYER_UIEFFECT);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LAYER_STARSOULSCENE(IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.LayerType.LAYER_STARSOULSCENE);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LAYER_STARSOULUI(IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.LayerType.LAYER_STARSOULUI);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LAYER_AROBJECT(IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.LayerType.LAYER_AROBJECT);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LAYER_ARGROUND(IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.LayerType.LAYER_ARGROUND);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LAYER_HOLIDOM(IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.LayerType.LAYER_HOLIDOM);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LAYER_REMOTE(IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.LayerType.LAYER_REMOTE);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LAYER_UI_2(IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.LayerType.LAYER_UI_2);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MODEL_LAYER(IntPtr L)
	{
		try
		{
			// Bound under the same name as the C# field, so renaming the field also requires
			// changing this line and the RegVar key in Register.
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.LayerType.MODEL_LAYER);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LAYER_STORYMODEL(IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.LayerType.LAYER_STORYMODEL);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LAYER_SLICE_SCENE(IntPtr L)
	{
		try
		{
			// This is the last getter registered. A new LayerType field reaches Lua only once it
			// has a getter like this one and a matching RegVar line between BeginClass and
			// EndClass.
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.LayerType.LAYER_SLICE_SCENE);
			return 1;
		}
		catch (Exception e)
		{
			// Same conversion as above, so a failure in any getter shows up in Lua as an ordinary
			// error.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
