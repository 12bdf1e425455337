public static partial class DelegateFactory 
{		
	/// <summary>
	/// Adapts a Lua function to a callback taking one float. The two constructors choose between a
	/// plain function and a function bound to a Lua table. That table is passed to the function as
	/// its first argument by CallWithSelf.
	/// </summary>
	class GameEngine_Utils_Downloader_OnDownloadProgress_Event : LuaInterface.LuaDelegate
	{
		/// <summary>
		/// Plain-function form. Call is the matching method, because it pushes only the callback's
		/// own arguments and no table.
		/// </summary>
		public GameEngine_Utils_Downloader_OnDownloadProgress_Event(LuaInterface.LuaFunction func) : base(func) {}
		/// <summary>
		/// Method form. The table is handed to the base constructor and read back as self, and
		/// CallWithSelf pushes it ahead of the arguments. A Lua handler declared with colon syntax
		/// therefore receives it as its own self.
		/// </summary>
		public GameEngine_Utils_Downloader_OnDownloadProgress_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(System.Single param0)
		{
			// When IsValue returns false, the empty else drops the event. The Lua function is not
			// invoked and nothing is pushed, so the caller gets no sign that the callback was
			// skipped.
			if (LuaScriptMgr.IsValue()) 
			{
				// The steps must stay in this order. BeginPCall opens the call, each Push adds an
				// argument in parameter order, PCall runs the function and EndPCall closes the
				// call.
				func.BeginPCall();
				// The float is widened to double so the double overload of Push is picked.
				// Widening is exact: 0.5f arrives as 0.5, while 0.1f arrives as 0.100000001490116…
				// rather than 0.1.
				func.Push((double)param0);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(System.Single param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				// self is pushed before the value, so a progress of 0.25f reaches the Lua function
				// as (self, 0.25).
				func.Push(self);
				func.Push((double)param0);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Adapts a Lua function to a callback taking a GameObject and a Boolean, pushed in that order.
	/// </summary>
	class UIFollowTarget_ActiveChange_Event : LuaInterface.LuaDelegate
	{
		public UIFollowTarget_ActiveChange_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIFollowTarget_ActiveChange_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(UnityEngine.GameObject param0, System.Boolean param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				// Declaration order is push order, so Call(go, true) reaches Lua as (go, true).
				// Swapping the two pushes would swap the parameters the Lua side sees.
				func.Push(param0);
				func.Push(param1);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(UnityEngine.GameObject param0, System.Boolean param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				// With self first, the Lua method sees (self, go, flag). The table shifts the
				// other arguments one place to the right.
				func.Push(self);
				func.Push(param0);
				func.Push(param1);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Adapts a Lua function to a callback taking a single GameObject.
	/// </summary>
	class UIMonoEventListener_MonoEvent_Event : LuaInterface.LuaDelegate
	{
		public UIMonoEventListener_MonoEvent_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIMonoEventListener_MonoEvent_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(UnityEngine.GameObject param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				// The GameObject goes through the Push overload for its type, and then the call
				// runs with one argument.
				func.Push(param0);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(UnityEngine.GameObject param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				// The bound table precedes the GameObject, giving the Lua side (self, go).
				func.Push(self);
				func.Push(param0);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Adapts a Lua function to a callback taking one SkeletonAnimation, using the same guarded
	/// push-and-call sequence as the other adapters.
	/// </summary>
	class SkeletonAnimation_UpdateBonesDelegate_Event : LuaInterface.LuaDelegate
	{
		public SkeletonAnimation_UpdateBonesDelegate_Event(LuaInterface.LuaFunction func) : base(func) {}
		public SkeletonAnimation_UpdateBonesDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(SkeletonAnimation param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				// The SkeletonAnimation is passed with Push. The adapters that follow switch to
				// PushObject for the Spine runtime types.
				func.Push(param0);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(SkeletonAnimation param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.Push(param0);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Adapts a Lua function to a callback taking a SpineObj and a Boolean.
	/// </summary>
	class SpineObj_LoadSpineCall_Event : LuaInterface.LuaDelegate
	{
		public SpineObj_LoadSpineCall_Event(LuaInterface.LuaFunction func) : base(func) {}
		public SpineObj_LoadSpineCall_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(SpineObj param0, System.Boolean param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				// The SpineObj argument is sent through PushObject, named explicitly rather than
				// left to Push overload resolution. The Boolean that follows uses Push.
				func.PushObject(param0);
				func.Push(param1);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(SpineObj param0, System.Boolean param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				// The order here is self, then the SpineObj through PushObject, then the Boolean.
				// The Lua handler receives (self, obj, flag).
				func.PushObject(param0);
				func.Push(param1);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Adapts a Lua function to a callback taking one Int32. Its shape matches the 3D variant
	/// below.
	/// </summary>
	class GameEngine_SceneNS_LoadScene2DCB_Event : LuaInterface.LuaDelegate
	{
		public GameEngine_SceneNS_LoadScene2DCB_Event(LuaInterface.LuaFunction func) : base(func) {}
		public GameEngine_SceneNS_LoadScene2DCB_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(System.Int32 param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				// The integer uses the Int32 overload of Push, so Call(2) reaches Lua as the
				// number 2.
				func.Push(param0);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(System.Int32 param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.Push(param0);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Adapts a Lua function to a callback taking one Int32. Apart from the names, its code is the
	/// same as the 2D variant above.
	/// </summary>
	class GameEngine_SceneNS_LoadScene3DCB_Event : LuaInterface.LuaDelegate
	{
		public GameEngine_SceneNS_LoadScene3DCB_Event(LuaInterface.LuaFunction func) : base(func) {}
		public GameEngine_SceneNS_LoadScene3DCB_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(System.Int32 param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(System.Int32 param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				// After self, the integer is the second Lua parameter: (self, n).
				func.Push(param0);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Adapts a Lua function to a callback taking one GameObject.
	/// </summary>
	class GameEngine_SceneNS_LoadElementCB_Event : LuaInterface.LuaDelegate
	{
		public GameEngine_SceneNS_LoadElementCB_Event(LuaInterface.LuaFunction func) : base(func) {}
		public GameEngine_SceneNS_LoadElementCB_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(UnityEngine.GameObject param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(UnityEngine.GameObject param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.Push(param0);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Adapts a Lua function to a callback taking an AnimationState and an Int32.
	/// </summary>
	class Spine_AnimationState_StartEndDelegate_Event : LuaInterface.LuaDelegate
	{
		public Spine_AnimationState_StartEndDelegate_Event(LuaInterface.LuaFunction func) : base(func) {}
		public Spine_AnimationState_StartEndDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(Spine.AnimationState param0, System.Int32 param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				// The AnimationState goes through PushObject and the Int32 through Push.
				// Call(state, 0) reaches Lua as (state, 0).
				func.PushObject(param0);
				func.Push(param1);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(Spine.AnimationState param0, System.Int32 param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.PushObject(param0);
				func.Push(param1);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Adapts a Lua function to a callback taking an AnimationState, an Int32 and an Event. That is
	/// three arguments, or four once the bound table is counted.
	/// </summary>
	class Spine_AnimationState_EventDelegate_Event : LuaInterface.LuaDelegate
	{
		public Spine_AnimationState_EventDelegate_Event(LuaInterface.LuaFunction func) : base(func) {}
		public Spine_AnimationState_EventDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(Spine.AnimationState param0, System.Int32 param1, Spine.Event param2)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.PushObject(param0);
				func.Push(param1);
				// The Event object is pushed last, also through PushObject. The Lua handler's
				// parameter list must therefore read (state, index, event).
				func.PushObject(param2);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(Spine.AnimationState param0, System.Int32 param1, Spine.Event param2)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.PushObject(param0);
				func.Push(param1);
				// With self the Lua side gets four values: (self, state, index, event).
				func.PushObject(param2);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Adapts a Lua function to a callback taking an AnimationState and two Int32 values.
	/// </summary>
	class Spine_AnimationState_CompleteDelegate_Event : LuaInterface.LuaDelegate
	{
		public Spine_AnimationState_CompleteDelegate_Event(LuaInterface.LuaFunction func) : base(func) {}
		public Spine_AnimationState_CompleteDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(Spine.AnimationState param0, System.Int32 param1, System.Int32 param2)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.PushObject(param0);
				func.Push(param1);
				// The two integers keep their order. Call(state, 1, 3) reaches Lua as (state, 1,
				// 3).
				func.Push(param2);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(Spine.AnimationState param0, System.Int32 param1, System.Int32 param2)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.PushObject(param0);
				func.Push(param1);
				func.Push(param2);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Adapts a Lua function to a callback with no arguments.
	/// </summary>
	class GameEngine_CharaNS_CharaRenderObj_LoadResCompCallFunc_Event : LuaInterface.LuaDelegate
	{
		public GameEngine_CharaNS_CharaRenderObj_LoadResCompCallFunc_Event(LuaInterface.LuaFunction func) : base(func) {}
		public GameEngine_CharaNS_CharaRenderObj_LoadResCompCallFunc_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call()
		{
			if (LuaScriptMgr.IsValue()) 
			{
				// With nothing to push, the one-step func.Call replaces the Begin/Push/PCall/End
				// sequence. It is still guarded by the same IsValue check.
				func.Call();
			} else {}
		}

		public void CallWithSelf()
		{
			if (LuaScriptMgr.IsValue()) 
			{
				// CallWithSelf cannot use the one-step call, because it has the table to push. It
				// keeps the full sequence with self as the only argument.
				func.BeginPCall();
				func.Push(self);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Adapts a Lua function to a callback taking a LoadResult and an Object, pushed in that order.
	/// </summary>
	class GameEngine_LoadSys_ResLoaded_Event : LuaInterface.LuaDelegate
	{
		public GameEngine_LoadSys_ResLoaded_Event(LuaInterface.LuaFunction func) : base(func) {}
		public GameEngine_LoadSys_ResLoaded_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(GameEngine.LoadSys.LoadResult param0, System.Object param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				// The LoadResult goes through PushObject, while the Object that follows uses Push
				// and is left to that overload to convert.
				func.PushObject(param0);
				func.Push(param1);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(GameEngine.LoadSys.LoadResult param0, System.Object param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.PushObject(param0);
				func.Push(param1);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Adapts a Lua function to a failure callback. Its parameters are the same as the loaded
	/// callback above, a LoadResult and an Object.
	/// </summary>
	class GameEngine_LoadSys_ResLoadFailed_Event : LuaInterface.LuaDelegate
	{
		public GameEngine_LoadSys_ResLoadFailed_Event(LuaInterface.LuaFunction func) : base(func) {}
		public GameEngine_LoadSys_ResLoadFailed_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(GameEngine.LoadSys.LoadResult param0, System.Object param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				// The arguments are pushed the same way as in the success adapter, so one Lua
				// function with the signature (result, obj) can serve both.
				func.PushObject(param0);
				func.Push(param1);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(GameEngine.LoadSys.LoadResult param0, System.Object param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.PushObject(param0);
				func.Push(param1);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Adapts a Lua function to a callback taking one Int32.
	/// </summary>
	class GameEngine_CharaNS_AnimationCtrl_EndActCallBack_Event : LuaInterface.LuaDelegate
	{
		public GameEngine_CharaNS_AnimationCtrl_EndActCallBack_Event(LuaInterface.LuaFunction func) : base(func) {}
		public GameEngine_CharaNS_AnimationCtrl_EndActCallBack_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(System.Int32 param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(System.Int32 param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.Push(param0);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Adapts a Lua function to a callback with no arguments. It uses the same one-step call as the
	/// other parameterless adapters.
	/// </summary>
	class GameEngine_CharaNS_AnimationPosCtrl_EndActCallBack_Event : LuaInterface.LuaDelegate
	{
		public GameEngine_CharaNS_AnimationPosCtrl_EndActCallBack_Event(LuaInterface.LuaFunction func) : base(func) {}
		public GameEngine_CharaNS_AnimationPosCtrl_EndActCallBack_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call()
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.Call();
			} else {}
		}

		public void CallWithSelf()
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Adapts a Lua function to a callback taking one Object.
	/// </summary>
	class GameEngine_CharaNS_CharaLogicCtrl_EndWayCallBack_Event : LuaInterface.LuaDelegate
	{
		public GameEngine_CharaNS_CharaLogicCtrl_EndWayCallBack_Event(LuaInterface.LuaFunction func) : base(func) {}
		public GameEngine_CharaNS_CharaLogicCtrl_EndWayCallBack_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(System.Object param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				// The Object goes to the Push overload for object, which settles how the value is
				// represented in Lua.
				func.Push(param0);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(System.Object param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.Push(param0);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Adapts a Lua function to a factory callback with no arguments. It is the only adapter here
	/// that returns a value to its C# caller.
	/// </summary>
	class LitJson_WrapperFactory_Event : LuaInterface.LuaDelegate
	{
		public LitJson_WrapperFactory_Event(LuaInterface.LuaFunction func) : base(func) {}
		public LitJson_WrapperFactory_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public LitJson.IJsonWrapper Call()
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.PCall();
				// The result is read after PCall and before EndPCall, while the call is still
				// open. An object that is not an IJsonWrapper makes the cast throw
				// InvalidCastException.
				LitJson.IJsonWrapper ret = (LitJson.IJsonWrapper)func.CheckObject(typeof(LitJson.IJsonWrapper));
				func.EndPCall();
				return ret;
			}
			// If IsValue is false, no Lua code runs and the caller gets null. Code using this
			// factory has to handle a null wrapper.
			return null;
		}

		public LitJson.IJsonWrapper CallWithSelf()
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.PCall();
				// Same read-then-close order as Call. The table pushed as self is the Lua
				// function's only argument.
				LitJson.IJsonWrapper ret = (LitJson.IJsonWrapper)func.CheckObject(typeof(LitJson.IJsonWrapper));
				func.EndPCall();
				return ret;
			}
			return null;
		}
	}

	/// <summary>
	/// Adapts a Lua function to a callback taking a String and an AudioSource.
	/// </summary>
	class GameEngine_SoundNS_SoundManager_SoundLoaded_Event : LuaInterface.LuaDelegate
	{
		public GameEngine_SoundNS_SoundManager_SoundLoaded_Event(LuaInterface.LuaFunction func) : base(func) {}
		public GameEngine_SoundNS_SoundManager_SoundLoaded_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(System.String param0, UnityEngine.AudioSource param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				// The string goes first and the AudioSource second. Call("bgm", src) reaches Lua
				// as ("bgm", src).
				func.Push(param0);
				func.Push(param1);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(System.String param0, UnityEngine.AudioSource param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.Push(param0);
				func.Push(param1);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Adapts a Lua function to a callback with no arguments.
	/// </summary>
	class GameEngine_SoundNS_SoundManager_FadeoutCallback_Event : LuaInterface.LuaDelegate
	{
		public GameEngine_SoundNS_SoundManager_FadeoutCallback_Event(LuaInterface.LuaFunction func) : base(func) {}
		public GameEngine_SoundNS_SoundManager_FadeoutCallback_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call()
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.Call();
			} else {}
		}

		public void CallWithSelf()
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Adapts a Lua function to a callback taking one Effect.
	/// </summary>
	class GameEngine_EffectNS_Effect_LoadEffectCallFunc_Event : LuaInterface.LuaDelegate
	{
		public GameEngine_EffectNS_Effect_LoadEffectCallFunc_Event(LuaInterface.LuaFunction func) : base(func) {}
		public GameEngine_EffectNS_Effect_LoadEffectCallFunc_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(GameEngine.EffectNS.Effect param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(GameEngine.EffectNS.Effect param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.Push(param0);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Adapts a Lua function to a callback taking a float and an Object.
	/// </summary>
	class GameEngine_LoadSys_ResLoadProgress_Event : LuaInterface.LuaDelegate
	{
		public GameEngine_LoadSys_ResLoadProgress_Event(LuaInterface.LuaFunction func) : base(func) {}
		public GameEngine_LoadSys_ResLoadProgress_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(System.Single param0, System.Object param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				// As in the download progress adapter, the float is widened to double first.
				// Call(0.75f, tag) reaches Lua as (0.75, tag).
				func.Push((double)param0);
				func.Push(param1);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(System.Single param0, System.Object param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				// The table comes first, then the widened progress value, then the Object: (self,
				// 0.75, tag).
				func.Push((double)param0);
				func.Push(param1);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Adapts a Lua function to an event handler taking a sender Object and an ICacheableEventArgs.
	/// </summary>
	class System_EventHandler_GameEngine_LoadSys_ICacheableEventArgs_Event : LuaInterface.LuaDelegate
	{
		public System_EventHandler_GameEngine_LoadSys_ICacheableEventArgs_Event(LuaInterface.LuaFunction func) : base(func) {}
		public System_EventHandler_GameEngine_LoadSys_ICacheableEventArgs_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(System.Object param0, GameEngine.LoadSys.ICacheableEventArgs param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				// The sender uses Push and the event arguments use PushObject. This keeps the
				// two-argument (sender, args) shape on the Lua side.
				func.PushObject(param1);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(System.Object param0, GameEngine.LoadSys.ICacheableEventArgs param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.Push(param0);
				func.PushObject(param1);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Adapts a Lua function to a callback taking a UInt16, a LuaStringBuffer and an Int32.
	/// </summary>
	class GameEngine_Net_NetMsgCallFunc_Event : LuaInterface.LuaDelegate
	{
		public GameEngine_Net_NetMsgCallFunc_Event(LuaInterface.LuaFunction func) : base(func) {}
		public GameEngine_Net_NetMsgCallFunc_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(System.UInt16 param0, LuaInterface.LuaStringBuffer param1, System.Int32 param2)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				// The UInt16 goes first, the buffer second and the Int32 third. Call(7, buf, 12)
				// reaches Lua as (7, buf, 12).
				func.Push(param0);
				func.Push(param1);
				func.Push(param2);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(System.UInt16 param0, LuaInterface.LuaStringBuffer param1, System.Int32 param2)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.Push(param0);
				func.Push(param1);
				func.Push(param2);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Adapts a Lua function to a callback taking one NetStatus value.
	/// </summary>
	class GameEngine_Net_NetStatusCallFunc_Event : LuaInterface.LuaDelegate
	{
		public GameEngine_Net_NetStatusCallFunc_Event(LuaInterface.LuaFunction func) : base(func) {}
		public GameEngine_Net_NetStatusCallFunc_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(GameEngine.Net.NetStatus param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				// The NetStatus argument uses the Push overload that matches its type. The Lua
				// side receives whatever representation that overload produces.
				func.Push(param0);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(GameEngine.Net.NetStatus param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.Push(param0);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Adapts a Lua function to a handler taking a sender Object and an EventArgs.
	/// </summary>
	class System_EventHandler_Event : LuaInterface.LuaDelegate
	{
		public System_EventHandler_Event(LuaInterface.LuaFunction func) : base(func) {}
		public System_EventHandler_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(System.Object param0, System.EventArgs param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				// The EventArgs goes through PushObject while the sender uses Push. The download
				// handler below does the same.
				func.PushObject(param1);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(System.Object param0, System.EventArgs param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.Push(param0);
				func.PushObject(param1);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Adapts a Lua function to a handler taking a sender Object and an EventArgs. Its code is the
	/// same as the adapter above.
	/// </summary>
	class GameEngine_MyDownloader_MyDownloadApp_LoadEventHandler_Event : LuaInterface.LuaDelegate
	{
		public GameEngine_MyDownloader_MyDownloadApp_LoadEventHandler_Event(LuaInterface.LuaFunction func) : base(func) {}
		public GameEngine_MyDownloader_MyDownloadApp_LoadEventHandler_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(System.Object param0, System.EventArgs param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				func.PushObject(param1);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(System.Object param0, System.EventArgs param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.Push(param0);
				func.PushObject(param1);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Adapts a Lua function to a callback taking a String and a LogLevel.
	/// </summary>
	class GameEngine_Utils_Logger_LogMsgCallBack_Event : LuaInterface.LuaDelegate
	{
		public GameEngine_Utils_Logger_LogMsgCallBack_Event(LuaInterface.LuaFunction func) : base(func) {}
		public GameEngine_Utils_Logger_LogMsgCallBack_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(System.String param0, GameEngine.Utils.LogLevel param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				// The message text is pushed before the level, so the Lua handler reads (text,
				// level).
				func.Push(param0);
				func.Push(param1);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(System.String param0, GameEngine.Utils.LogLevel param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.Push(param0);
				func.Push(param1);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Adapts a Lua function to a callback taking an Object array, which is spread into separate
	/// Lua arguments.
	/// </summary>
	class GameEngine_Utils_TransformUtils_EndLuaFunction_Event : LuaInterface.LuaDelegate
	{
		public GameEngine_Utils_TransformUtils_EndLuaFunction_Event(LuaInterface.LuaFunction func) : base(func) {}
		public GameEngine_Utils_TransformUtils_EndLuaFunction_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(System.Object[] param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				// Each element is pushed on its own, so the Lua function sees separate parameters:
				// {a, 3} arrives as (a, 3). An empty array calls it with no arguments, and a null
				// array throws NullReferenceException at Length.
				for (int i = 0; i < param0.Length; i++)
				{
					func.Push(param0[i]);
				}
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(System.Object[] param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				// self is pushed before the loop, so {a, 3} reaches Lua as (self, a, 3). The Lua
				// side gets one more parameter than the array has elements.
				for (int i = 0; i < param0.Length; i++)
				{
					func.Push(param0[i]);
				}
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Adapts a Lua function to a callback taking one Object.
	/// </summary>
	class System_Action_object_Event : LuaInterface.LuaDelegate
	{
		public System_Action_object_Event(LuaInterface.LuaFunction func) : base(func) {}
		public System_Action_object_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(System.Object param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(System.Object param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.Push(param0);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Adapts a Lua function to a callback taking two Objects.
	/// </summary>
	class System_Action_object_object_Event : LuaInterface.LuaDelegate
	{
		public System_Action_object_object_Event(LuaInterface.LuaFunction func) : base(func) {}
		public System_Action_object_object_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(System.Object param0, System.Object param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				// The two Objects are pushed in order, so Call(x, y) reaches Lua as (x, y).
				func.Push(param1);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(System.Object param0, System.Object param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.Push(param0);
				func.Push(param1);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Adapts a Lua function to a completion callback with no arguments.
	/// </summary>
	class GameEngine_Utils_Scene2DFxUtils_OnFinished_Event : LuaInterface.LuaDelegate
	{
		public GameEngine_Utils_Scene2DFxUtils_OnFinished_Event(LuaInterface.LuaFunction func) : base(func) {}
		public GameEngine_Utils_Scene2DFxUtils_OnFinished_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call()
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.Call();
			} else {}
		}

		public void CallWithSelf()
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Adapts a Lua function to a callback with no arguments, using the same one-step call and
	/// table-first CallWithSelf as the other parameterless adapters.
	/// </summary>
	class GameEngine_Utils_JavaMrg_EndTalkCallFunc_Event : LuaInterface.LuaDelegate
	{
		public GameEngine_Utils_JavaMrg_EndTalkCallFunc_Event(LuaInterface.LuaFunction func) : base(func) {}
		public GameEngine_Utils_JavaMrg_EndTalkCallFunc_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call()
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.Call();
			} else {}
		}

		public void CallWithSelf()
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	partial class GameEngine_Utils_JavaMrg_EndPlayMusicCallFunc_Event : LuaInterface.LuaDelegate
	{
		/// <summary>
		/// Only the constructors are declared here. The class is partial, so its Call and
		/// CallWithSelf methods come from DelegateFactory.PlatformEvents.cs.
		/// </summary>
		public GameEngine_Utils_JavaMrg_EndPlayMusicCallFunc_Event(LuaInterface.LuaFunction func) : base(func) {}
		/// <summary>
		/// Table-bound form, built the same way as every other adapter here. The table is passed to
		/// the base constructor and becomes the self used by CallWithSelf.
		/// </summary>
		public GameEngine_Utils_JavaMrg_EndPlayMusicCallFunc_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }
	}
}
