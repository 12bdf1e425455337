/// <summary>
/// Exposes GameEngine.CharaNS.AnimationCtrl to Lua through the LuaInterface binding layer. Register
/// declares the class on a LuaState, along with its methods, its fields and an EndActCallBack
/// delegate builder, and each static method below is the native callback Lua runs for one of those
/// names. Every callback reads its arguments from the Lua stack, checks their count and types,
/// forwards them to AnimationCtrl and pushes back any result. For instance members the controller
/// is at index 1; for static members the first real argument is at index 1. Any C# exception is
/// turned into a Lua error, and Register must run on a state before scripts can reach any of these
/// names.
/// </summary>
public class GameEngine_CharaNS_AnimationCtrlWrap
{
	/// <summary>
	/// Every name passed to RegFunction or RegVar becomes a key on the Lua-side class table, so
	/// editing one of these strings changes the script API even though the C# method it points to
	/// stays the same.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(GameEngine.CharaNS.AnimationCtrl), typeof(System.Object));
		L.RegFunction("SetAnimationState", new LuaInterface.LuaCSFunction(SetAnimationState));
		L.RegFunction("GetAnimationStateIdx", new LuaInterface.LuaCSFunction(GetAnimationStateIdx));
		L.RegFunction("GetAnimationState", new LuaInterface.LuaCSFunction(GetAnimationState));
		L.RegFunction("lookUpAnimName", new LuaInterface.LuaCSFunction(lookUpAnimName));
		L.RegFunction("InitAnimationState", new LuaInterface.LuaCSFunction(InitAnimationState));
		L.RegFunction("AddACTypeAnimation", new LuaInterface.LuaCSFunction(AddACTypeAnimation));
		L.RegFunction("IsACTypeContain", new LuaInterface.LuaCSFunction(IsACTypeContain));
		L.RegFunction("setAnimation", new LuaInterface.LuaCSFunction(setAnimation));
		L.RegFunction("InitRoleActionDict", new LuaInterface.LuaCSFunction(InitRoleActionDict));
		L.RegFunction("AddRoleAction", new LuaInterface.LuaCSFunction(AddRoleAction));
		L.RegFunction("GetAnimDict", new LuaInterface.LuaCSFunction(GetAnimDict));
		L.RegFunction("IsAnimatorReady", new LuaInterface.LuaCSFunction(IsAnimatorReady));
		L.RegFunction("update", new LuaInterface.LuaCSFunction(update));
		L.RegFunction("setAnimator", new LuaInterface.LuaCSFunction(setAnimator));
		L.RegFunction("isStand", new LuaInterface.LuaCSFunction(isStand));
		L.RegFunction("resetDefaultAnim", new LuaInterface.LuaCSFunction(resetDefaultAnim));
		L.RegFunction("setDefaultAnimByName", new LuaInterface.LuaCSFunction(setDefaultAnimByName));
		L.RegFunction("playAnimation", new LuaInterface.LuaCSFunction(playAnimation));
		L.RegFunction("setMixValue", new LuaInterface.LuaCSFunction(setMixValue));
		L.RegFunction("ResetAnim", new LuaInterface.LuaCSFunction(ResetAnim));
		L.RegFunction("GetAnimNormalizedTime", new LuaInterface.LuaCSFunction(GetAnimNormalizedTime));
		L.RegFunction("setAnimSpeed", new LuaInterface.LuaCSFunction(setAnimSpeed));
		L.RegFunction("clearCtrl", new LuaInterface.LuaCSFunction(clearCtrl));
		L.RegFunction("HasCtrl", new LuaInterface.LuaCSFunction(HasCtrl));
		L.RegFunction("applyRootMotion", new LuaInterface.LuaCSFunction(applyRootMotion));
		// New is bound to the constructor callback below, so scripts create controllers with
		// AnimationCtrl.New() and there is no overload taking arguments.
		L.RegFunction("New", _CreateGameEngine_CharaNS_AnimationCtrl);
		// Lua's tostring on a controller goes through the library's shared op_ToString handler
		// rather than a member of this class.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// animationStateDict and acAnimNameDict are static fields on AnimationCtrl, so reading or
		// assigning them from Lua touches the one value shared by every controller.
		L.RegVar("animationStateDict", get_animationStateDict, set_animationStateDict);
		L.RegVar("acAnimNameDict", get_acAnimNameDict, set_acAnimNameDict);
		L.RegVar("state", get_state, set_state);
		L.RegVar("acType", get_acType, set_acType);
		// mixValue is registered with a null setter, so Lua can read it but has no assignment path
		// through this class.
		L.RegVar("mixValue", get_mixValue, null);
		// EndActCallBack is registered as a callable function, not as a type, so calling it from
		// Lua runs the delegate builder at the end of this class.
		L.RegFunction("EndActCallBack", GameEngine_CharaNS_AnimationCtrl_EndActCallBack);
		L.EndClass();
	}

	/// <summary>
	/// lua_gettop gives the number of values on the stack, and only zero is accepted.
	/// AnimationCtrl.New() succeeds and pushes the new controller. AnimationCtrl:New() fails with
	/// the ctor error, because the colon call adds the class table and makes the count 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateGameEngine_CharaNS_AnimationCtrl(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				GameEngine.CharaNS.AnimationCtrl obj = new GameEngine.CharaNS.AnimationCtrl();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: GameEngine.CharaNS.AnimationCtrl.New");
			}
		}
		catch (System.Exception e)
		{
			// Converting the exception into a Lua error here keeps it from unwinding through the
			// native Lua call. Every callback below closes with the same catch.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// This is a static call, so no controller is on the stack: index 1 is the name and index 2 the
	/// number. CheckArgsCount demands exactly two values, so a colon call, which adds the receiver,
	/// fails the count.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetAnimationState(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// luaL_checknumber yields a double and the cast truncates toward zero, so 3.9 passes 3
			// and -3.9 passes -3. Every int argument and int field setter in this class uses the
			// same cast.
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			GameEngine.CharaNS.AnimationCtrl.SetAnimationState(arg0, arg1);
			// The return value is the number of results pushed for Lua, so 0 means nothing comes
			// back. Methods that produce a value push it first and return 1.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes one string and pushes the int that GetAnimationStateIdx returns as a Lua integer.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetAnimationStateIdx(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			int o = GameEngine.CharaNS.AnimationCtrl.GetAnimationStateIdx(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes an int and an ACType, both static-call arguments starting at index 1, and pushes the
	/// string from GetAnimationState.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetAnimationState(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			// CheckObject validates the stack value against typeof(ACType) before the cast. The
			// value must therefore be an ACType object of the kind the binding pushes, as
			// get_acType does, and not a bare Lua number.
			GameEngine.CharaNS.ACType arg1 = (GameEngine.CharaNS.ACType)LuaInterface.ToLua.CheckObject(L, 2, typeof(GameEngine.CharaNS.ACType));
			string o = GameEngine.CharaNS.AnimationCtrl.GetAnimationState(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes the same int and ACType pair as GetAnimationState plus a string at index 3, so exactly
	/// three values are required; the looked-up string is pushed back.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int lookUpAnimName(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			GameEngine.CharaNS.ACType arg1 = (GameEngine.CharaNS.ACType)LuaInterface.ToLua.CheckObject(L, 2, typeof(GameEngine.CharaNS.ACType));
			string arg2 = LuaInterface.ToLua.CheckString(L, 3);
			string o = GameEngine.CharaNS.AnimationCtrl.lookUpAnimName(arg0, arg1, arg2);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int InitAnimationState(System.IntPtr L)
	{
		try
		{
			// Requires an empty stack, so any extra value, including the class table from a colon
			// call, makes the call fail.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			GameEngine.CharaNS.AnimationCtrl.InitAnimationState();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pairs with IsACTypeContain below. Both take an ACType at index 1 and a name at index 2; this
	/// one passes them to AddACTypeAnimation, and the other pushes the bool from IsACTypeContain.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AddACTypeAnimation(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GameEngine.CharaNS.ACType arg0 = (GameEngine.CharaNS.ACType)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.ACType));
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			GameEngine.CharaNS.AnimationCtrl.AddACTypeAnimation(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IsACTypeContain(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GameEngine.CharaNS.ACType arg0 = (GameEngine.CharaNS.ACType)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.ACType));
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			bool o = GameEngine.CharaNS.AnimationCtrl.IsACTypeContain(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// From here on the methods are instance members. Index 1 must hold an AnimationCtrl, so
	/// scripts call them with a colon, as ctrl:setAnimation(anim), and every argument count
	/// includes that receiver.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setAnimation(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GameEngine.CharaNS.AnimationCtrl obj = (GameEngine.CharaNS.AnimationCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.AnimationCtrl));
			// UnityEngine.Animation is read with CheckUnityObject, the Unity-object variant of the
			// check, and the bool from setAnimation is pushed back.
			UnityEngine.Animation arg0 = (UnityEngine.Animation)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Animation));
			bool o = obj.setAnimation(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Needs only the receiver, so the count is 1 and InitRoleActionDict gets no arguments.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int InitRoleActionDict(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameEngine.CharaNS.AnimationCtrl obj = (GameEngine.CharaNS.AnimationCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.AnimationCtrl));
			obj.InitRoleActionDict();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AddRoleAction(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			GameEngine.CharaNS.AnimationCtrl obj = (GameEngine.CharaNS.AnimationCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.AnimationCtrl));
			// The int at index 2 is truncated from the Lua number before AddRoleAction receives
			// it, together with the string at index 3.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			obj.AddRoleAction(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetAnimDict(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameEngine.CharaNS.AnimationCtrl obj = (GameEngine.CharaNS.AnimationCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.AnimationCtrl));
			System.Collections.Generic.Dictionary<int, string> o = obj.GetAnimDict();
			// The Dictionary<int, string> from GetAnimDict goes back through PushObject, the same
			// call the constructor uses to push a controller.
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushes the bool from IsAnimatorReady for the controller at index 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IsAnimatorReady(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameEngine.CharaNS.AnimationCtrl obj = (GameEngine.CharaNS.AnimationCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.AnimationCtrl));
			bool o = obj.IsAnimatorReady();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Makes exactly one call to obj.update and keeps no timing of its own, so the controller
	/// advances only when a script calls this.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int update(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameEngine.CharaNS.AnimationCtrl obj = (GameEngine.CharaNS.AnimationCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.AnimationCtrl));
			obj.update();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Has the same shape as setAnimation, but reads a UnityEngine.Animator at index 2 and returns
	/// the bool from setAnimator.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setAnimator(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GameEngine.CharaNS.AnimationCtrl obj = (GameEngine.CharaNS.AnimationCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.AnimationCtrl));
			UnityEngine.Animator arg0 = (UnityEngine.Animator)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Animator));
			bool o = obj.setAnimator(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushes the bool from isStand; the only argument is the receiver.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isStand(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameEngine.CharaNS.AnimationCtrl obj = (GameEngine.CharaNS.AnimationCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.AnimationCtrl));
			bool o = obj.isStand();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes the receiver only and returns nothing to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int resetDefaultAnim(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameEngine.CharaNS.AnimationCtrl obj = (GameEngine.CharaNS.AnimationCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.AnimationCtrl));
			obj.resetDefaultAnim();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Passes the string at index 2 to setDefaultAnimByName.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setDefaultAnimByName(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GameEngine.CharaNS.AnimationCtrl obj = (GameEngine.CharaNS.AnimationCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.AnimationCtrl));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.setDefaultAnimByName(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int playAnimation(System.IntPtr L)
	{
		try
		{
			// Needs exactly four stack values: the controller, a number truncated to int, a
			// boolean read with luaL_checkboolean, and an end callback at index 4.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			GameEngine.CharaNS.AnimationCtrl obj = (GameEngine.CharaNS.AnimationCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.AnimationCtrl));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			GameEngine.CharaNS.AnimationCtrl.EndActCallBack arg2 = null;
			// The callback slot takes one of two forms, chosen by the Lua type found at index 4.
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 4);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				// A value that is not a Lua function must already be an EndActCallBack object,
				// such as one built by the EndActCallBack factory; CheckObject validates it
				// against that delegate type.
				arg2 = (GameEngine.CharaNS.AnimationCtrl.EndActCallBack)LuaInterface.ToLua.CheckObject(L, 4, typeof(GameEngine.CharaNS.AnimationCtrl.EndActCallBack));
			}
			else
			{
				// A plain Lua function is wrapped by DelegateFactory into an EndActCallBack, so a
				// script can pass function() ... end directly as the fourth argument.
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 4);
				arg2 = DelegateFactory.CreateDelegate(typeof(GameEngine.CharaNS.AnimationCtrl.EndActCallBack), func) as GameEngine.CharaNS.AnimationCtrl.EndActCallBack;
			}

			obj.playAnimation(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setMixValue(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			GameEngine.CharaNS.AnimationCtrl obj = (GameEngine.CharaNS.AnimationCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.AnimationCtrl));
			// Both numbers are narrowed from double to float, which can drop precision: 0.1
			// becomes the nearest float value.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			obj.setMixValue(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ResetAnim(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GameEngine.CharaNS.AnimationCtrl obj = (GameEngine.CharaNS.AnimationCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.AnimationCtrl));
			// The single number after the receiver is narrowed to float before ResetAnim receives
			// it.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.ResetAnim(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetAnimNormalizedTime(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameEngine.CharaNS.AnimationCtrl obj = (GameEngine.CharaNS.AnimationCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.AnimationCtrl));
			float o = obj.GetAnimNormalizedTime();
			// The float from GetAnimNormalizedTime is widened to a Lua number, so it arrives with
			// only float precision.
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setAnimSpeed(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GameEngine.CharaNS.AnimationCtrl obj = (GameEngine.CharaNS.AnimationCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.AnimationCtrl));
			// The speed is narrowed from the Lua double to float before setAnimSpeed receives it.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.setAnimSpeed(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int clearCtrl(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameEngine.CharaNS.AnimationCtrl obj = (GameEngine.CharaNS.AnimationCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.AnimationCtrl));
			// Takes the receiver only; HasCtrl below is the matching query, and it pushes a bool.
			obj.clearCtrl();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int HasCtrl(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameEngine.CharaNS.AnimationCtrl obj = (GameEngine.CharaNS.AnimationCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.AnimationCtrl));
			bool o = obj.HasCtrl();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int applyRootMotion(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GameEngine.CharaNS.AnimationCtrl obj = (GameEngine.CharaNS.AnimationCtrl)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameEngine.CharaNS.AnimationCtrl));
			// luaL_checkboolean requires a Lua boolean at index 2, and that value is forwarded to
			// applyRootMotion.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.applyRootMotion(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Static field getter: it reads nothing from the stack and pushes
	/// AnimationCtrl.animationStateDict, so the same dictionary comes back whether the read is made
	/// on the class or on an instance.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_animationStateDict(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.PushObject(L, GameEngine.CharaNS.AnimationCtrl.animationStateDict);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_acAnimNameDict(System.IntPtr L)
	{
		try
		{
			// Pushes the static ACType-to-name-set dictionary in the same way as the getter above.
			LuaInterface.ToLua.PushObject(L, GameEngine.CharaNS.AnimationCtrl.acAnimNameDict);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_state(System.IntPtr L)
	{
		// Instance getters keep the receiver in o outside the try, so the catch can tell a nil
		// receiver apart from other failures.
		object o = null;

		try
		{
			// ToObject is used here in place of CheckObject, so the cast on the next line is what
			// rejects a value that is not a controller.
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameEngine.CharaNS.AnimationCtrl obj = (GameEngine.CharaNS.AnimationCtrl)o;
			int ret = obj.state;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// When o is null, the error reads as a Lua nil-index message; otherwise the
			// exception's own message, such as one from a failed cast, is passed through.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index state on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_acType(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameEngine.CharaNS.AnimationCtrl obj = (GameEngine.CharaNS.AnimationCtrl)o;
			GameEngine.CharaNS.ACType ret = obj.acType;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index acType on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_mixValue(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameEngine.CharaNS.AnimationCtrl obj = (GameEngine.CharaNS.AnimationCtrl)o;
			// The float field is pushed as a Lua number; there is no matching setter.
			float ret = obj.mixValue;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mixValue on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Static field setter: the new value is taken from index 2, while index 1 holds the table or
	/// object the assignment was made on. The shared dictionary reference on AnimationCtrl is
	/// replaced for every controller.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_animationStateDict(System.IntPtr L)
	{
		try
		{
			System.Collections.Generic.Dictionary<int, string> arg0 = (System.Collections.Generic.Dictionary<int, string>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, string>));
			GameEngine.CharaNS.AnimationCtrl.animationStateDict = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_acAnimNameDict(System.IntPtr L)
	{
		try
		{
			// CheckObject requires this exact generic type, Dictionary<ACType, Dictionary<string,
			// bool>>, before the shared static field is replaced.
			System.Collections.Generic.Dictionary<GameEngine.CharaNS.ACType, System.Collections.Generic.Dictionary<string, bool>> arg0 = (System.Collections.Generic.Dictionary<GameEngine.CharaNS.ACType, System.Collections.Generic.Dictionary<string, bool>>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<GameEngine.CharaNS.ACType, System.Collections.Generic.Dictionary<string, bool>>));
			GameEngine.CharaNS.AnimationCtrl.acAnimNameDict = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_state(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameEngine.CharaNS.AnimationCtrl obj = (GameEngine.CharaNS.AnimationCtrl)o;
			// The receiver is at index 1 and the new value at index 2. The number is truncated, so
			// ctrl.state = 2.5 stores 2.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.state = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index state on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_acType(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameEngine.CharaNS.AnimationCtrl obj = (GameEngine.CharaNS.AnimationCtrl)o;
			// Like the ACType arguments elsewhere in this class, the new value must be an ACType
			// object, checked before the assignment.
			GameEngine.CharaNS.ACType arg0 = (GameEngine.CharaNS.ACType)LuaInterface.ToLua.CheckObject(L, 2, typeof(GameEngine.CharaNS.ACType));
			obj.acType = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index acType on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Backs the EndActCallBack name registered above: index 1 must be a Lua function, and the
	/// result is an EndActCallBack delegate pushed to Lua, the object form that playAnimation also
	/// accepts.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GameEngine_CharaNS_AnimationCtrl_EndActCallBack(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			// With exactly one argument the delegate wraps the function on its own.
			if (count == 1)
			{
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(GameEngine.CharaNS.AnimationCtrl.EndActCallBack), func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				// With any larger count, index 2 must be a Lua table, which DelegateFactory binds
				// as self alongside the function. For example, EndActCallBack(obj.onEnd, obj) ties
				// the callback to obj.
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = DelegateFactory.CreateDelegate(typeof(GameEngine.CharaNS.AnimationCtrl.EndActCallBack), func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
