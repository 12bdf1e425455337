/// <summary>
/// Exposes the static logging API of GameEngine.Utils.Logger to Lua through tolua. Register opens a
/// class table, binds each Lua-visible name to one of the static callbacks below, and closes the
/// table. Most callbacks read their arguments off the Lua stack, call the matching Logger member
/// and return the number of values they pushed back. Any C# exception raised during a call is
/// caught and turned into a Lua error by toluaL_exception, so it never unwinds into the native Lua
/// caller. Prefix, level, filter and stack flag are shared static Logger state that the property
/// accessors read and write directly.
/// </summary>
public class GameEngine_Utils_LoggerWrap
{
	/// <summary>
	/// Every RegFunction and RegVar must sit between BeginClass and EndClass, because they add
	/// entries to the class table that BeginClass opened. The string names are what Lua code calls,
	/// so renaming one changes the Lua API.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(GameEngine.Utils.Logger), typeof(object), null);
		L.RegFunction("RegisterLogMsgCallBack", new LuaInterface.LuaCSFunction(RegisterLogMsgCallBack));
		L.RegFunction("UnRegisterLogMsgCallBack", new LuaInterface.LuaCSFunction(UnRegisterLogMsgCallBack));
		L.RegFunction("Release", new LuaInterface.LuaCSFunction(Release));
		L.RegFunction("UploadLogFile", new LuaInterface.LuaCSFunction(UploadLogFile));
		L.RegFunction("Test", new LuaInterface.LuaCSFunction(Test));
		L.RegFunction("Debug", new LuaInterface.LuaCSFunction(Debug));
		L.RegFunction("ArrayDebug", new LuaInterface.LuaCSFunction(ArrayDebug));
		L.RegFunction("Info", new LuaInterface.LuaCSFunction(Info));
		L.RegFunction("Warning", new LuaInterface.LuaCSFunction(Warning));
		L.RegFunction("Error", new LuaInterface.LuaCSFunction(Error));
		L.RegFunction("Critical", new LuaInterface.LuaCSFunction(Critical));
		L.RegFunction("Except", new LuaInterface.LuaCSFunction(Except));
		L.RegFunction("ProcessExceptionReport", new LuaInterface.LuaCSFunction(ProcessExceptionReport));
		// Lua cannot invoke a C# constructor directly, so New is bound to a callback that builds
		// the object.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateGameEngine_Utils_Logger));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Each RegVar pairs a getter and a setter callback that run when Lua reads or assigns that
		// name on the class table.
		L.RegVar("LOGGER_PREFIX", new LuaInterface.LuaCSFunction(get_LOGGER_PREFIX), new LuaInterface.LuaCSFunction(set_LOGGER_PREFIX));
		L.RegVar("CurrentLogLevels", new LuaInterface.LuaCSFunction(get_CurrentLogLevels), new LuaInterface.LuaCSFunction(set_CurrentLogLevels));
		L.RegVar("DebugFilterStr", new LuaInterface.LuaCSFunction(get_DebugFilterStr), new LuaInterface.LuaCSFunction(set_DebugFilterStr));
		L.RegVar("isShowStack", new LuaInterface.LuaCSFunction(get_isShowStack), new LuaInterface.LuaCSFunction(set_isShowStack));
		// LogWriter is registered with no setter, so Lua can read it but this table offers no way
		// to assign it.
		L.RegVar("LogWriter", new LuaInterface.LuaCSFunction(get_LogWriter), null);
		// Calling LogMsgCallBack from Lua builds a delegate of that type from a Lua function,
		// which can then be handed to RegisterLogMsgCallBack or UnRegisterLogMsgCallBack.
		L.RegFunction("LogMsgCallBack", new LuaInterface.LuaCSFunction(GameEngine_Utils_Logger_LogMsgCallBack));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateGameEngine_Utils_Logger(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives how many arguments Lua passed; only a call with zero arguments
			// builds the object, and any other count raises a Lua error.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				GameEngine.Utils.Logger obj = new GameEngine.Utils.Logger();
				LuaInterface.ToLua.PushObject(L, obj);
				// The return value tells Lua how many results were pushed, here the one new
				// object.
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: GameEngine.Utils.Logger.New");
			}
		}
		catch (System.Exception e)
		{
			// The exception becomes a Lua error instead of crossing the native boundary, where it
			// could not be caught.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RegisterLogMsgCallBack(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameEngine.Utils.Logger.LogMsgCallBack arg0 = null;
			// A Lua function is wrapped in a new delegate by DelegateFactory; any other value must
			// already be a LogMsgCallBack object, or CheckObject raises a Lua error.
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 1);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (GameEngine.Utils.Logger.LogMsgCallBack)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.Utils.Logger.LogMsgCallBack));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 1);
				arg0 = DelegateFactory.CreateDelegate(typeof(GameEngine.Utils.Logger.LogMsgCallBack), func) as GameEngine.Utils.Logger.LogMsgCallBack;
			}

			GameEngine.Utils.Logger.RegisterLogMsgCallBack(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int UnRegisterLogMsgCallBack(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Same conversion as RegisterLogMsgCallBack, so this accepts either a raw Lua function
			// or a delegate built by LogMsgCallBack.
			GameEngine.Utils.Logger.LogMsgCallBack arg0 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 1);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (GameEngine.Utils.Logger.LogMsgCallBack)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.Utils.Logger.LogMsgCallBack));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 1);
				arg0 = DelegateFactory.CreateDelegate(typeof(GameEngine.Utils.Logger.LogMsgCallBack), func) as GameEngine.Utils.Logger.LogMsgCallBack;
			}

			GameEngine.Utils.Logger.UnRegisterLogMsgCallBack(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Release(System.IntPtr L)
	{
		try
		{
			// CheckArgsCount raises a Lua error unless exactly zero arguments were passed.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			GameEngine.Utils.Logger.Release();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int UploadLogFile(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			GameEngine.Utils.Logger.UploadLogFile();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Test(System.IntPtr L)
	{
		try
		{
			// Slots 1 and 2 are fixed arguments and everything from slot 3 on becomes the params
			// array; for Test(true, "a", 1, 2) count is 4 and args2 holds two items.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			object arg1 = LuaInterface.ToLua.ToVarObject(L, 2);
			object[] args2 = LuaInterface.ToLua.ToParamsObject(L, 3, count - 2);

			GameEngine.Utils.Logger.Test(arg0, arg1, args2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Debug(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Overloads are tried in order: the string-first signature is checked first, so a
			// string in slot 1 with a matching tail goes to Debug(string, object, object[]). Only
			// if that check fails does the call fall to Debug(object, object[]), and if neither
			// matches a Lua error is raised.
			if (LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(string), typeof(object)) && LuaInterface.TypeChecker.CheckParamsType(L, typeof(object), 3, count - 2))
			{
				string arg0 = LuaInterface.ToLua.ToString(L, 1);
				object arg1 = LuaInterface.ToLua.ToVarObject(L, 2);
				object[] args2 = LuaInterface.ToLua.ToParamsObject(L, 3, count - 2);

				GameEngine.Utils.Logger.Debug(arg0, arg1, args2);
				return 0;
			}
			else if (LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(object)) && LuaInterface.TypeChecker.CheckParamsType(L, typeof(object), 2, count - 1))
			{
				object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
				object[] args1 = LuaInterface.ToLua.ToParamsObject(L, 2, count - 1);

				GameEngine.Utils.Logger.Debug(arg0, args1);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: GameEngine.Utils.Logger.Debug");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ArrayDebug(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			// All arguments from slot 1 on are packed into one array, so a call with no arguments
			// passes count 0.
			object[] arg0 = LuaInterface.ToLua.ToParamsObject(L, 1, count);
			GameEngine.Utils.Logger.ArrayDebug(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Info(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			// Info, Warning, Error and Critical share this shape: slot 1 is the message object and
			// slots 2 to count become the params array, so a call with three arguments yields a
			// two-element array.
			object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
			object[] args1 = LuaInterface.ToLua.ToParamsObject(L, 2, count - 1);

			GameEngine.Utils.Logger.Info(arg0, args1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Warning(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
			object[] args1 = LuaInterface.ToLua.ToParamsObject(L, 2, count - 1);

			GameEngine.Utils.Logger.Warning(arg0, args1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Error(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
			object[] args1 = LuaInterface.ToLua.ToParamsObject(L, 2, count - 1);

			GameEngine.Utils.Logger.Error(arg0, args1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Critical(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
			object[] args1 = LuaInterface.ToLua.ToParamsObject(L, 2, count - 1);

			GameEngine.Utils.Logger.Critical(arg0, args1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Except(System.IntPtr L)
	{
		try
		{
			// Exactly two arguments are required, and slot 1 must hold a C# Exception object for
			// CheckObject to accept it.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Exception arg0 = (System.Exception)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Exception));
			object arg1 = LuaInterface.ToLua.ToVarObject(L, 2);
			GameEngine.Utils.Logger.Except(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ProcessExceptionReport(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			// The log type must arrive as a UnityEngine.LogType object that CheckObject accepts.
			UnityEngine.LogType arg2 = (UnityEngine.LogType)LuaInterface.ToLua.CheckObject(L, 3, typeof(UnityEngine.LogType));
			GameEngine.Utils.Logger.ProcessExceptionReport(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_LOGGER_PREFIX(System.IntPtr L)
	{
		try
		{
			// Getters read no arguments; they push the current static value and return 1.
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.Logger.LOGGER_PREFIX);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_CurrentLogLevels(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.Push(L, GameEngine.Utils.Logger.CurrentLogLevels);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_DebugFilterStr(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, GameEngine.Utils.Logger.DebugFilterStr);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_isShowStack(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushboolean(L, GameEngine.Utils.Logger.isShowStack);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_LogWriter(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.PushObject(L, GameEngine.Utils.Logger.LogWriter);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_LOGGER_PREFIX(System.IntPtr L)
	{
		try
		{
			// Setters read the new value from slot 2; slot 1 is not read here.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			GameEngine.Utils.Logger.LOGGER_PREFIX = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_CurrentLogLevels(System.IntPtr L)
	{
		try
		{
			// The new level must be a LogLevel object that CheckObject accepts.
			GameEngine.Utils.LogLevel arg0 = (GameEngine.Utils.LogLevel)LuaInterface.ToLua.CheckObject(L, 2, typeof(GameEngine.Utils.LogLevel));
			GameEngine.Utils.Logger.CurrentLogLevels = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_DebugFilterStr(System.IntPtr L)
	{
		try
		{
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			GameEngine.Utils.Logger.DebugFilterStr = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_isShowStack(System.IntPtr L)
	{
		try
		{
			// luaL_checkboolean requires a boolean in slot 2.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			GameEngine.Utils.Logger.isShowStack = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GameEngine_Utils_Logger_LogMsgCallBack(System.IntPtr L)
	{
		try
		{
			// Slot 1 must be a Lua function. With exactly one argument the delegate wraps it
			// alone; with any other count, slot 2 must be a table that DelegateFactory binds as
			// self.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(GameEngine.Utils.Logger.LogMsgCallBack), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(GameEngine.Utils.Logger.LogMsgCallBack), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}

			// Either branch leaves exactly one delegate on the stack, hence the single result.
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
