/*
 * Turns Lua functions into typed .NET delegates, so Lua code can be attached to C# events and
 * callbacks. CreateDelegate asks GetDelegateValue for the factory stored in dict under the
 * requested delegate type and calls it at once. If the Lua function is null, the factory returns a
 * do-nothing stub. Otherwise it wraps the function in the matching nested LuaDelegate subclass and
 * binds that object's Call or CallWithSelf method as the delegate. Each wrapper method first
 * checks LuaScriptMgr.IsValue(); if that returns false, Lua is skipped and the type's default
 * value is returned.
 */
using System;
using LuaInterface;

public static partial class DelegateFactory
{
	/// <summary>
	/// Turns a Lua function into a delegate of type t through the factory registered for t in dict.
	/// The delegate calls the function directly; a type with no entry in dict is refused.
	/// </summary>
	public static Delegate CreateDelegate(Type t, LuaFunction func)
	{
		// Passing a null self and flag false makes every factory bind the wrapper's Call method,
		// so the Lua function receives only the delegate's own arguments. A null func still
		// succeeds here and yields the stub. Only a type with no entry in dict throws, and it
		// throws from GetDelegateValue before any factory runs.
		return GetDelegateValue(t)(func, null, false);
	}

	/// <summary>
	/// As above, for a Lua method: the delegate passes self as the first argument (CallWithSelf).
	/// </summary>
	public static Delegate CreateDelegate(Type t, LuaFunction func, LuaTable self)
	{
		// Passing flag true makes the factory bind CallWithSelf, which pushes self ahead of the
		// delegate's arguments. Take a Lua function written as function Panel:OnClick(go), made
		// into a UIEventListener.VoidDelegate here. When the delegate is invoked with a
		// GameObject, Lua receives Panel's table as self and that GameObject as go. A null func
		// still returns the stub, and self is then unused.
		return GetDelegateValue(t)(func, self, true);
	}

	/// <summary>
	/// Looks up the factory for exactly t. Type keys compare by identity, so Action&lt;int&gt; and
	/// Action&lt;object&gt; are separate entries, and a delegate type never falls back to some
	/// other entry with a matching signature.
	/// </summary>
	static DelegateValue GetDelegateValue(Type t)
	{
		// TryGetValue assigns this out variable on a hit and on a miss, so the null it starts with
		// is never read by itself.
		DelegateValue create = null;

		// A miss is the only failure this lookup can produce, and this method has no fallback path
		// that builds a delegate in any other way.
		if (!dict.TryGetValue(t, out create))
		{
			// The message names the type through Type.ToString. A miss for Action<string>, which
			// has no factory in this file, would read "Delegate System.Action`1[System.String] is
			// not registered in DelegateFactory". Throwing here means CreateDelegate never invokes
			// a null DelegateValue.
			throw new LuaException(string.Format("Delegate {0} is not registered in DelegateFactory", t));
		}

		// The factory is returned, not called, and both CreateDelegate overloads invoke it
		// immediately with their own self and flag values.
		return create;
	}

	// One factory per registered type. A null func gives a delegate that does nothing (and returns
	// the default value); flag chooses CallWithSelf, which passes self first, over Call.

	static Delegate System_Action(LuaFunction func, LuaTable self, bool flag)
	{
		// A null func is accepted, not refused. The stub returned here ignores self and never
		// consults LuaScriptMgr, so invoking it does nothing even when IsValue() would be true.
		if (func == null)
		{
			Action fn = delegate() { };
			return fn;
		}

		// flag is false when the call comes from the two-argument CreateDelegate. This branch does
		// not hand self to the wrapper, so the Call method it binds never pushes a self argument.
		if (!flag)
		{
			System_Action_Event target = new System_Action_Event(func);
			// Converting the method group target.Call to Action produces a delegate bound to this
			// target instance. target and its func therefore stay reachable for as long as
			// anything holds the delegate, for example an event it was added to.
			Action d = target.Call;
			return d;
		}
		else
		{
			// Only this branch passes self to the wrapper's constructor, and only the CallWithSelf
			// method bound on the next line pushes it to Lua.
			System_Action_Event target = new System_Action_Event(func, self);
			Action d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// UnityAction has the same empty signature as Action, but the two delegate types do not
	/// convert to each other. An Action from the factory above cannot be stored where a UnityAction
	/// is expected, so this type needs its own factory and wrapper.
	/// </summary>
	static Delegate UnityEngine_Events_UnityAction(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UnityEngine.Events.UnityAction fn = delegate() { };
			return fn;
		}

		if (!flag)
		{
			UnityEngine_Events_UnityAction_Event target = new UnityEngine_Events_UnityAction_Event(func);
			UnityEngine.Events.UnityAction d = target.Call;
			return d;
		}
		else
		{
			UnityEngine_Events_UnityAction_Event target = new UnityEngine_Events_UnityAction_Event(func, self);
			UnityEngine.Events.UnityAction d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds a Predicate&lt;int&gt;, the first factory here whose delegate returns a value. Both
	/// the stub and the wrapper must therefore produce a bool rather than just return.
	/// </summary>
	static Delegate System_Predicate_int(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The stub answers false for every int. Passed to List<int>.FindAll it yields an empty
			// list, and passed to Exists it yields false.
			Predicate<int> fn = delegate(System.Int32 param0) { return default(System.Boolean); };
			return fn;
		}

		if (!flag)
		{
			System_Predicate_int_Event target = new System_Predicate_int_Event(func);
			// Binds a bool-returning Call, which reads the Lua function's result back as a Boolean
			// before returning it to the .NET caller.
			Predicate<int> d = target.Call;
			return d;
		}
		else
		{
			System_Predicate_int_Event target = new System_Predicate_int_Event(func, self);
			Predicate<int> d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds an Action&lt;int&gt;. The int reaches Lua as the first argument, or as the second one
	/// after self.
	/// </summary>
	static Delegate System_Action_int(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			Action<int> fn = delegate(System.Int32 param0) { };
			return fn;
		}

		if (!flag)
		{
			System_Action_int_Event target = new System_Action_int_Event(func);
			Action<int> d = target.Call;
			return d;
		}
		else
		{
			System_Action_int_Event target = new System_Action_int_Event(func, self);
			Action<int> d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds a Comparison&lt;int&gt;, which must return a negative, zero or positive int to order
	/// two values.
	/// </summary>
	static Delegate System_Comparison_int(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The stub returns 0 for every pair, which a sort reads as "all equal". List<int>.Sort
			// is not stable, so even then the input order is not guaranteed to survive.
			Comparison<int> fn = delegate(System.Int32 param0, System.Int32 param1) { return default(System.Int32); };
			return fn;
		}

		if (!flag)
		{
			System_Comparison_int_Event target = new System_Comparison_int_Event(func);
			Comparison<int> d = target.Call;
			return d;
		}
		else
		{
			System_Comparison_int_Event target = new System_Comparison_int_Event(func, self);
			Comparison<int> d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds a Camera.CameraCallback. The Camera argument is passed through to Lua as received.
	/// </summary>
	static Delegate UnityEngine_Camera_CameraCallback(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UnityEngine.Camera.CameraCallback fn = delegate(UnityEngine.Camera param0) { };
			return fn;
		}

		if (!flag)
		{
			UnityEngine_Camera_CameraCallback_Event target = new UnityEngine_Camera_CameraCallback_Event(func);
			UnityEngine.Camera.CameraCallback d = target.Call;
			return d;
		}
		else
		{
			UnityEngine_Camera_CameraCallback_Event target = new UnityEngine_Camera_CameraCallback_Event(func, self);
			UnityEngine.Camera.CameraCallback d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds an Application.LogCallback with three parameters, two strings followed by a LogType.
	/// The wrapper pushes them to Lua in that same order.
	/// </summary>
	static Delegate UnityEngine_Application_LogCallback(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The stub discards all three arguments.
			UnityEngine.Application.LogCallback fn = delegate(System.String param0, System.String param1, UnityEngine.LogType param2) { };
			return fn;
		}

		if (!flag)
		{
			UnityEngine_Application_LogCallback_Event target = new UnityEngine_Application_LogCallback_Event(func);
			UnityEngine.Application.LogCallback d = target.Call;
			return d;
		}
		else
		{
			UnityEngine_Application_LogCallback_Event target = new UnityEngine_Application_LogCallback_Event(func, self);
			UnityEngine.Application.LogCallback d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds an Application.AdvertisingIdentifierCallback, whose parameters mix types: string,
	/// bool, string. The Lua function receives them in that order.
	/// </summary>
	static Delegate UnityEngine_Application_AdvertisingIdentifierCallback(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UnityEngine.Application.AdvertisingIdentifierCallback fn = delegate(System.String param0, System.Boolean param1, System.String param2) { };
			return fn;
		}

		if (!flag)
		{
			UnityEngine_Application_AdvertisingIdentifierCallback_Event target = new UnityEngine_Application_AdvertisingIdentifierCallback_Event(func);
			UnityEngine.Application.AdvertisingIdentifierCallback d = target.Call;
			return d;
		}
		else
		{
			UnityEngine_Application_AdvertisingIdentifierCallback_Event target = new UnityEngine_Application_AdvertisingIdentifierCallback_Event(func, self);
			UnityEngine.Application.AdvertisingIdentifierCallback d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds an AudioClip.PCMReaderCallback. The wrapper pushes its float array once, so Lua gets
	/// the array as a single argument rather than as separate numbers.
	/// </summary>
	static Delegate UnityEngine_AudioClip_PCMReaderCallback(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The stub leaves the array untouched, so whatever values the caller placed in it
			// remain.
			UnityEngine.AudioClip.PCMReaderCallback fn = delegate(System.Single[] param0) { };
			return fn;
		}

		if (!flag)
		{
			UnityEngine_AudioClip_PCMReaderCallback_Event target = new UnityEngine_AudioClip_PCMReaderCallback_Event(func);
			UnityEngine.AudioClip.PCMReaderCallback d = target.Call;
			return d;
		}
		else
		{
			UnityEngine_AudioClip_PCMReaderCallback_Event target = new UnityEngine_AudioClip_PCMReaderCallback_Event(func, self);
			UnityEngine.AudioClip.PCMReaderCallback d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds an AudioClip.PCMSetPositionCallback, which takes a single int.
	/// </summary>
	static Delegate UnityEngine_AudioClip_PCMSetPositionCallback(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UnityEngine.AudioClip.PCMSetPositionCallback fn = delegate(System.Int32 param0) { };
			return fn;
		}

		if (!flag)
		{
			UnityEngine_AudioClip_PCMSetPositionCallback_Event target = new UnityEngine_AudioClip_PCMSetPositionCallback_Event(func);
			UnityEngine.AudioClip.PCMSetPositionCallback d = target.Call;
			return d;
		}
		else
		{
			UnityEngine_AudioClip_PCMSetPositionCallback_Event target = new UnityEngine_AudioClip_PCMSetPositionCallback_Event(func, self);
			UnityEngine.AudioClip.PCMSetPositionCallback d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds a Font.FontTextureRebuildCallback, another parameterless type. Its wrapper's Call
	/// therefore takes the one-step func.Call() path.
	/// </summary>
	static Delegate UnityEngine_Font_FontTextureRebuildCallback(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UnityEngine.Font.FontTextureRebuildCallback fn = delegate() { };
			return fn;
		}

		if (!flag)
		{
			UnityEngine_Font_FontTextureRebuildCallback_Event target = new UnityEngine_Font_FontTextureRebuildCallback_Event(func);
			UnityEngine.Font.FontTextureRebuildCallback d = target.Call;
			return d;
		}
		else
		{
			UnityEngine_Font_FontTextureRebuildCallback_Event target = new UnityEngine_Font_FontTextureRebuildCallback_Event(func, self);
			UnityEngine.Font.FontTextureRebuildCallback d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds an Action&lt;Font&gt;. The Font is pushed to Lua as its only argument (or as the
	/// second, after self).
	/// </summary>
	static Delegate System_Action_UnityEngine_Font(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			Action<UnityEngine.Font> fn = delegate(UnityEngine.Font param0) { };
			return fn;
		}

		if (!flag)
		{
			System_Action_UnityEngine_Font_Event target = new System_Action_UnityEngine_Font_Event(func);
			Action<UnityEngine.Font> d = target.Call;
			return d;
		}
		else
		{
			System_Action_UnityEngine_Font_Event target = new System_Action_UnityEngine_Font_Event(func, self);
			Action<UnityEngine.Font> d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIEventListener.VoidDelegate, taking a GameObject. UIWidgetContainer.VoidDelegate and
	/// UICamera.VoidDelegate have the same parameter list, but they are distinct delegate types, so
	/// each one has its own factory here.
	/// </summary>
	static Delegate UIEventListener_VoidDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIEventListener.VoidDelegate fn = delegate(UnityEngine.GameObject param0) { };
			return fn;
		}

		if (!flag)
		{
			UIEventListener_VoidDelegate_Event target = new UIEventListener_VoidDelegate_Event(func);
			UIEventListener.VoidDelegate d = target.Call;
			return d;
		}
		else
		{
			UIEventListener_VoidDelegate_Event target = new UIEventListener_VoidDelegate_Event(func, self);
			UIEventListener.VoidDelegate d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIEventListener.BoolDelegate, whose parameters are a GameObject and then a bool.
	/// </summary>
	static Delegate UIEventListener_BoolDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIEventListener.BoolDelegate fn = delegate(UnityEngine.GameObject param0, System.Boolean param1) { };
			return fn;
		}

		if (!flag)
		{
			UIEventListener_BoolDelegate_Event target = new UIEventListener_BoolDelegate_Event(func);
			UIEventListener.BoolDelegate d = target.Call;
			return d;
		}
		else
		{
			UIEventListener_BoolDelegate_Event target = new UIEventListener_BoolDelegate_Event(func, self);
			UIEventListener.BoolDelegate d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIEventListener.FloatDelegate: a GameObject and then a float, which the wrapper
	/// widens to double before pushing.
	/// </summary>
	static Delegate UIEventListener_FloatDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIEventListener.FloatDelegate fn = delegate(UnityEngine.GameObject param0, System.Single param1) { };
			return fn;
		}

		if (!flag)
		{
			UIEventListener_FloatDelegate_Event target = new UIEventListener_FloatDelegate_Event(func);
			UIEventListener.FloatDelegate d = target.Call;
			return d;
		}
		else
		{
			UIEventListener_FloatDelegate_Event target = new UIEventListener_FloatDelegate_Event(func, self);
			UIEventListener.FloatDelegate d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIEventListener.VectorDelegate: a GameObject and then a Vector2.
	/// </summary>
	static Delegate UIEventListener_VectorDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIEventListener.VectorDelegate fn = delegate(UnityEngine.GameObject param0, UnityEngine.Vector2 param1) { };
			return fn;
		}

		if (!flag)
		{
			UIEventListener_VectorDelegate_Event target = new UIEventListener_VectorDelegate_Event(func);
			UIEventListener.VectorDelegate d = target.Call;
			return d;
		}
		else
		{
			UIEventListener_VectorDelegate_Event target = new UIEventListener_VectorDelegate_Event(func, self);
			UIEventListener.VectorDelegate d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIEventListener.ObjectDelegate, with two GameObject parameters that are pushed in
	/// declaration order, so Lua must not swap them.
	/// </summary>
	static Delegate UIEventListener_ObjectDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIEventListener.ObjectDelegate fn = delegate(UnityEngine.GameObject param0, UnityEngine.GameObject param1) { };
			return fn;
		}

		if (!flag)
		{
			UIEventListener_ObjectDelegate_Event target = new UIEventListener_ObjectDelegate_Event(func);
			UIEventListener.ObjectDelegate d = target.Call;
			return d;
		}
		else
		{
			UIEventListener_ObjectDelegate_Event target = new UIEventListener_ObjectDelegate_Event(func, self);
			UIEventListener.ObjectDelegate d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIEventListener.KeyCodeDelegate: a GameObject and then a KeyCode enum value.
	/// </summary>
	static Delegate UIEventListener_KeyCodeDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIEventListener.KeyCodeDelegate fn = delegate(UnityEngine.GameObject param0, UnityEngine.KeyCode param1) { };
			return fn;
		}

		if (!flag)
		{
			UIEventListener_KeyCodeDelegate_Event target = new UIEventListener_KeyCodeDelegate_Event(func);
			UIEventListener.KeyCodeDelegate d = target.Call;
			return d;
		}
		else
		{
			UIEventListener_KeyCodeDelegate_Event target = new UIEventListener_KeyCodeDelegate_Event(func, self);
			UIEventListener.KeyCodeDelegate d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIPanel.OnGeometryUpdated, a parameterless type. With flag true, the Lua function
	/// receives only self.
	/// </summary>
	static Delegate UIPanel_OnGeometryUpdated(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIPanel.OnGeometryUpdated fn = delegate() { };
			return fn;
		}

		if (!flag)
		{
			UIPanel_OnGeometryUpdated_Event target = new UIPanel_OnGeometryUpdated_Event(func);
			UIPanel.OnGeometryUpdated d = target.Call;
			return d;
		}
		else
		{
			UIPanel_OnGeometryUpdated_Event target = new UIPanel_OnGeometryUpdated_Event(func, self);
			UIPanel.OnGeometryUpdated d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIPanel.OnClippingMoved. The UIPanel it is given reaches Lua as the first argument,
	/// or as the second after self.
	/// </summary>
	static Delegate UIPanel_OnClippingMoved(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIPanel.OnClippingMoved fn = delegate(UIPanel param0) { };
			return fn;
		}

		if (!flag)
		{
			UIPanel_OnClippingMoved_Event target = new UIPanel_OnClippingMoved_Event(func);
			UIPanel.OnClippingMoved d = target.Call;
			return d;
		}
		else
		{
			UIPanel_OnClippingMoved_Event target = new UIPanel_OnClippingMoved_Event(func, self);
			UIPanel.OnClippingMoved d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UILabel.LegacyEvent, which takes no parameters.
	/// </summary>
	static Delegate UILabel_LegacyEvent(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UILabel.LegacyEvent fn = delegate() { };
			return fn;
		}

		if (!flag)
		{
			UILabel_LegacyEvent_Event target = new UILabel_LegacyEvent_Event(func);
			UILabel.LegacyEvent d = target.Call;
			return d;
		}
		else
		{
			UILabel_LegacyEvent_Event target = new UILabel_LegacyEvent_Event(func, self);
			UILabel.LegacyEvent d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIWidget.OnDimensionsChanged, which takes no parameters.
	/// </summary>
	static Delegate UIWidget_OnDimensionsChanged(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIWidget.OnDimensionsChanged fn = delegate() { };
			return fn;
		}

		if (!flag)
		{
			UIWidget_OnDimensionsChanged_Event target = new UIWidget_OnDimensionsChanged_Event(func);
			UIWidget.OnDimensionsChanged d = target.Call;
			return d;
		}
		else
		{
			UIWidget_OnDimensionsChanged_Event target = new UIWidget_OnDimensionsChanged_Event(func, self);
			UIWidget.OnDimensionsChanged d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIWidget.OnPostFillCallback, taking the UIWidget as its single argument.
	/// </summary>
	static Delegate UIWidget_OnPostFillCallback(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIWidget.OnPostFillCallback fn = delegate(UIWidget param0) { };
			return fn;
		}

		if (!flag)
		{
			UIWidget_OnPostFillCallback_Event target = new UIWidget_OnPostFillCallback_Event(func);
			UIWidget.OnPostFillCallback d = target.Call;
			return d;
		}
		else
		{
			UIWidget_OnPostFillCallback_Event target = new UIWidget_OnPostFillCallback_Event(func, self);
			UIWidget.OnPostFillCallback d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIDrawCall.OnRenderCallback, taking a Material.
	/// </summary>
	static Delegate UIDrawCall_OnRenderCallback(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIDrawCall.OnRenderCallback fn = delegate(UnityEngine.Material param0) { };
			return fn;
		}

		if (!flag)
		{
			UIDrawCall_OnRenderCallback_Event target = new UIDrawCall_OnRenderCallback_Event(func);
			UIDrawCall.OnRenderCallback d = target.Call;
			return d;
		}
		else
		{
			UIDrawCall_OnRenderCallback_Event target = new UIDrawCall_OnRenderCallback_Event(func, self);
			UIDrawCall.OnRenderCallback d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIWidget.HitCheck, which maps a Vector3 to a bool.
	/// </summary>
	static Delegate UIWidget_HitCheck(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The stub reports false for every point. That is also what the wrapper returns when
			// IsValue() is false.
			UIWidget.HitCheck fn = delegate(UnityEngine.Vector3 param0) { return default(System.Boolean); };
			return fn;
		}

		if (!flag)
		{
			UIWidget_HitCheck_Event target = new UIWidget_HitCheck_Event(func);
			UIWidget.HitCheck d = target.Call;
			return d;
		}
		else
		{
			UIWidget_HitCheck_Event target = new UIWidget_HitCheck_Event(func, self);
			UIWidget.HitCheck d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIGrid.OnReposition, which takes no parameters.
	/// </summary>
	static Delegate UIGrid_OnReposition(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIGrid.OnReposition fn = delegate() { };
			return fn;
		}

		if (!flag)
		{
			UIGrid_OnReposition_Event target = new UIGrid_OnReposition_Event(func);
			UIGrid.OnReposition d = target.Call;
			return d;
		}
		else
		{
			UIGrid_OnReposition_Event target = new UIGrid_OnReposition_Event(func, self);
			UIGrid.OnReposition d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds a Comparison&lt;Transform&gt;, which returns an int ordering for two Transforms.
	/// </summary>
	static Delegate System_Comparison_UnityEngine_Transform(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The stub treats every pair as equal (0), so a sort using it gives the Transforms no
			// defined order.
			Comparison<UnityEngine.Transform> fn = delegate(UnityEngine.Transform param0, UnityEngine.Transform param1) { return default(System.Int32); };
			return fn;
		}

		if (!flag)
		{
			System_Comparison_UnityEngine_Transform_Event target = new System_Comparison_UnityEngine_Transform_Event(func);
			Comparison<UnityEngine.Transform> d = target.Call;
			return d;
		}
		else
		{
			System_Comparison_UnityEngine_Transform_Event target = new System_Comparison_UnityEngine_Transform_Event(func, self);
			Comparison<UnityEngine.Transform> d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIWidgetContainer.ClickDelegate. It, GuideDelegate and VoidDelegate below each take
	/// one GameObject and differ only in their type.
	/// </summary>
	static Delegate UIWidgetContainer_ClickDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIWidgetContainer.ClickDelegate fn = delegate(UnityEngine.GameObject param0) { };
			return fn;
		}

		if (!flag)
		{
			UIWidgetContainer_ClickDelegate_Event target = new UIWidgetContainer_ClickDelegate_Event(func);
			UIWidgetContainer.ClickDelegate d = target.Call;
			return d;
		}
		else
		{
			UIWidgetContainer_ClickDelegate_Event target = new UIWidgetContainer_ClickDelegate_Event(func, self);
			UIWidgetContainer.ClickDelegate d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIWidgetContainer.GuideDelegate, which takes one GameObject.
	/// </summary>
	static Delegate UIWidgetContainer_GuideDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIWidgetContainer.GuideDelegate fn = delegate(UnityEngine.GameObject param0) { };
			return fn;
		}

		if (!flag)
		{
			UIWidgetContainer_GuideDelegate_Event target = new UIWidgetContainer_GuideDelegate_Event(func);
			UIWidgetContainer.GuideDelegate d = target.Call;
			return d;
		}
		else
		{
			UIWidgetContainer_GuideDelegate_Event target = new UIWidgetContainer_GuideDelegate_Event(func, self);
			UIWidgetContainer.GuideDelegate d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIWidgetContainer.VoidDelegate, which takes one GameObject.
	/// </summary>
	static Delegate UIWidgetContainer_VoidDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIWidgetContainer.VoidDelegate fn = delegate(UnityEngine.GameObject param0) { };
			return fn;
		}

		if (!flag)
		{
			UIWidgetContainer_VoidDelegate_Event target = new UIWidgetContainer_VoidDelegate_Event(func);
			UIWidgetContainer.VoidDelegate d = target.Call;
			return d;
		}
		else
		{
			UIWidgetContainer_VoidDelegate_Event target = new UIWidgetContainer_VoidDelegate_Event(func, self);
			UIWidgetContainer.VoidDelegate d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIWidgetContainer.BoolDelegate: a GameObject and then a bool.
	/// </summary>
	static Delegate UIWidgetContainer_BoolDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIWidgetContainer.BoolDelegate fn = delegate(UnityEngine.GameObject param0, System.Boolean param1) { };
			return fn;
		}

		if (!flag)
		{
			UIWidgetContainer_BoolDelegate_Event target = new UIWidgetContainer_BoolDelegate_Event(func);
			UIWidgetContainer.BoolDelegate d = target.Call;
			return d;
		}
		else
		{
			UIWidgetContainer_BoolDelegate_Event target = new UIWidgetContainer_BoolDelegate_Event(func, self);
			UIWidgetContainer.BoolDelegate d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIWidgetContainer.FloatDelegate: a GameObject and then a float, which the wrapper
	/// widens to double before pushing.
	/// </summary>
	static Delegate UIWidgetContainer_FloatDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIWidgetContainer.FloatDelegate fn = delegate(UnityEngine.GameObject param0, System.Single param1) { };
			return fn;
		}

		if (!flag)
		{
			UIWidgetContainer_FloatDelegate_Event target = new UIWidgetContainer_FloatDelegate_Event(func);
			UIWidgetContainer.FloatDelegate d = target.Call;
			return d;
		}
		else
		{
			UIWidgetContainer_FloatDelegate_Event target = new UIWidgetContainer_FloatDelegate_Event(func, self);
			UIWidgetContainer.FloatDelegate d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIWidgetContainer.VectorDelegate: a GameObject and then a Vector2.
	/// </summary>
	static Delegate UIWidgetContainer_VectorDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIWidgetContainer.VectorDelegate fn = delegate(UnityEngine.GameObject param0, UnityEngine.Vector2 param1) { };
			return fn;
		}

		if (!flag)
		{
			UIWidgetContainer_VectorDelegate_Event target = new UIWidgetContainer_VectorDelegate_Event(func);
			UIWidgetContainer.VectorDelegate d = target.Call;
			return d;
		}
		else
		{
			UIWidgetContainer_VectorDelegate_Event target = new UIWidgetContainer_VectorDelegate_Event(func, self);
			UIWidgetContainer.VectorDelegate d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIWidgetContainer.ObjectDelegate, with two GameObjects in declaration order.
	/// </summary>
	static Delegate UIWidgetContainer_ObjectDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIWidgetContainer.ObjectDelegate fn = delegate(UnityEngine.GameObject param0, UnityEngine.GameObject param1) { };
			return fn;
		}

		if (!flag)
		{
			UIWidgetContainer_ObjectDelegate_Event target = new UIWidgetContainer_ObjectDelegate_Event(func);
			UIWidgetContainer.ObjectDelegate d = target.Call;
			return d;
		}
		else
		{
			UIWidgetContainer_ObjectDelegate_Event target = new UIWidgetContainer_ObjectDelegate_Event(func, self);
			UIWidgetContainer.ObjectDelegate d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIWidgetContainer.StringDelegate: a GameObject and then a string. It has no
	/// counterpart among the UIEventListener or UICamera types in this file.
	/// </summary>
	static Delegate UIWidgetContainer_StringDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIWidgetContainer.StringDelegate fn = delegate(UnityEngine.GameObject param0, System.String param1) { };
			return fn;
		}

		if (!flag)
		{
			UIWidgetContainer_StringDelegate_Event target = new UIWidgetContainer_StringDelegate_Event(func);
			UIWidgetContainer.StringDelegate d = target.Call;
			return d;
		}
		else
		{
			UIWidgetContainer_StringDelegate_Event target = new UIWidgetContainer_StringDelegate_Event(func, self);
			UIWidgetContainer.StringDelegate d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIWidgetContainer.KeyCodeDelegate: a GameObject and then a KeyCode.
	/// </summary>
	static Delegate UIWidgetContainer_KeyCodeDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIWidgetContainer.KeyCodeDelegate fn = delegate(UnityEngine.GameObject param0, UnityEngine.KeyCode param1) { };
			return fn;
		}

		if (!flag)
		{
			UIWidgetContainer_KeyCodeDelegate_Event target = new UIWidgetContainer_KeyCodeDelegate_Event(func);
			UIWidgetContainer.KeyCodeDelegate d = target.Call;
			return d;
		}
		else
		{
			UIWidgetContainer_KeyCodeDelegate_Event target = new UIWidgetContainer_KeyCodeDelegate_Event(func, self);
			UIWidgetContainer.KeyCodeDelegate d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIScrollView.OnDragNotification, which takes no parameters.
	/// </summary>
	static Delegate UIScrollView_OnDragNotification(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIScrollView.OnDragNotification fn = delegate() { };
			return fn;
		}

		if (!flag)
		{
			UIScrollView_OnDragNotification_Event target = new UIScrollView_OnDragNotification_Event(func);
			UIScrollView.OnDragNotification d = target.Call;
			return d;
		}
		else
		{
			UIScrollView_OnDragNotification_Event target = new UIScrollView_OnDragNotification_Event(func, self);
			UIScrollView.OnDragNotification d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIPopupList.LegacyEvent, which takes no parameters. It is a different type from
	/// UILabel.LegacyEvent despite the shared name.
	/// </summary>
	static Delegate UIPopupList_LegacyEvent(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIPopupList.LegacyEvent fn = delegate() { };
			return fn;
		}

		if (!flag)
		{
			UIPopupList_LegacyEvent_Event target = new UIPopupList_LegacyEvent_Event(func);
			UIPopupList.LegacyEvent d = target.Call;
			return d;
		}
		else
		{
			UIPopupList_LegacyEvent_Event target = new UIPopupList_LegacyEvent_Event(func, self);
			UIPopupList.LegacyEvent d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIScrollViewEx.DelegateHandler, which takes no parameters.
	/// </summary>
	static Delegate UIScrollViewEx_DelegateHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIScrollViewEx.DelegateHandler fn = delegate() { };
			return fn;
		}

		if (!flag)
		{
			UIScrollViewEx_DelegateHandler_Event target = new UIScrollViewEx_DelegateHandler_Event(func);
			UIScrollViewEx.DelegateHandler d = target.Call;
			return d;
		}
		else
		{
			UIScrollViewEx_DelegateHandler_Event target = new UIScrollViewEx_DelegateHandler_Event(func, self);
			UIScrollViewEx.DelegateHandler d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIScrollList.DelegateHandler, which takes no parameters.
	/// </summary>
	static Delegate UIScrollList_DelegateHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIScrollList.DelegateHandler fn = delegate() { };
			return fn;
		}

		if (!flag)
		{
			UIScrollList_DelegateHandler_Event target = new UIScrollList_DelegateHandler_Event(func);
			UIScrollList.DelegateHandler d = target.Call;
			return d;
		}
		else
		{
			UIScrollList_DelegateHandler_Event target = new UIScrollList_DelegateHandler_Event(func, self);
			UIScrollList.DelegateHandler d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds CircelScrollView.DelegateHandler, which CircelScrollView declares as a parameterless
	/// void delegate.
	/// </summary>
	static Delegate CircelScrollView_DelegateHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			CircelScrollView.DelegateHandler fn = delegate() { };
			return fn;
		}

		if (!flag)
		{
			CircelScrollView_DelegateHandler_Event target = new CircelScrollView_DelegateHandler_Event(func);
			CircelScrollView.DelegateHandler d = target.Call;
			return d;
		}
		else
		{
			CircelScrollView_DelegateHandler_Event target = new CircelScrollView_DelegateHandler_Event(func, self);
			CircelScrollView.DelegateHandler d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds SpringPanel.OnFinished, which takes no parameters.
	/// </summary>
	static Delegate SpringPanel_OnFinished(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			SpringPanel.OnFinished fn = delegate() { };
			return fn;
		}

		if (!flag)
		{
			SpringPanel_OnFinished_Event target = new SpringPanel_OnFinished_Event(func);
			SpringPanel.OnFinished d = target.Call;
			return d;
		}
		else
		{
			SpringPanel_OnFinished_Event target = new SpringPanel_OnFinished_Event(func, self);
			SpringPanel.OnFinished d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UICenterOnChild.OnCenterCallback, taking a GameObject.
	/// </summary>
	static Delegate UICenterOnChild_OnCenterCallback(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UICenterOnChild.OnCenterCallback fn = delegate(UnityEngine.GameObject param0) { };
			return fn;
		}

		if (!flag)
		{
			UICenterOnChild_OnCenterCallback_Event target = new UICenterOnChild_OnCenterCallback_Event(func);
			UICenterOnChild.OnCenterCallback d = target.Call;
			return d;
		}
		else
		{
			UICenterOnChild_OnCenterCallback_Event target = new UICenterOnChild_OnCenterCallback_Event(func, self);
			UICenterOnChild.OnCenterCallback d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIInput.OnValidate, which takes a string, an int and a char and returns a char.
	/// </summary>
	static Delegate UIInput_OnValidate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The stub returns '\0' (the default char), whatever text, index and character it
			// receives.
			UIInput.OnValidate fn = delegate(System.String param0, System.Int32 param1, System.Char param2) { return default(System.Char); };
			return fn;
		}

		if (!flag)
		{
			UIInput_OnValidate_Event target = new UIInput_OnValidate_Event(func);
			UIInput.OnValidate d = target.Call;
			return d;
		}
		else
		{
			UIInput_OnValidate_Event target = new UIInput_OnValidate_Event(func, self);
			UIInput.OnValidate d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds an Action&lt;string[]&gt;. The wrapper pushes the array once, as a single argument.
	/// </summary>
	static Delegate System_Action_strings(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			Action<string[]> fn = delegate(System.String[] param0) { };
			return fn;
		}

		if (!flag)
		{
			System_Action_strings_Event target = new System_Action_strings_Event(func);
			Action<string[]> d = target.Call;
			return d;
		}
		else
		{
			System_Action_strings_Event target = new System_Action_strings_Event(func, self);
			Action<string[]> d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIProgressBar.OnDragFinished, which takes no parameters.
	/// </summary>
	static Delegate UIProgressBar_OnDragFinished(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIProgressBar.OnDragFinished fn = delegate() { };
			return fn;
		}

		if (!flag)
		{
			UIProgressBar_OnDragFinished_Event target = new UIProgressBar_OnDragFinished_Event(func);
			UIProgressBar.OnDragFinished d = target.Call;
			return d;
		}
		else
		{
			UIProgressBar_OnDragFinished_Event target = new UIProgressBar_OnDragFinished_Event(func, self);
			UIProgressBar.OnDragFinished d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds EventDelegate.Callback, which takes no parameters.
	/// </summary>
	static Delegate EventDelegate_Callback(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EventDelegate.Callback fn = delegate() { };
			return fn;
		}

		if (!flag)
		{
			EventDelegate_Callback_Event target = new EventDelegate_Callback_Event(func);
			EventDelegate.Callback d = target.Call;
			return d;
		}
		else
		{
			EventDelegate_Callback_Event target = new EventDelegate_Callback_Event(func, self);
			EventDelegate.Callback d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIToggle.ClickEvent, which takes no parameters.
	/// </summary>
	static Delegate UIToggle_ClickEvent(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIToggle.ClickEvent fn = delegate() { };
			return fn;
		}

		if (!flag)
		{
			UIToggle_ClickEvent_Event target = new UIToggle_ClickEvent_Event(func);
			UIToggle.ClickEvent d = target.Call;
			return d;
		}
		else
		{
			UIToggle_ClickEvent_Event target = new UIToggle_ClickEvent_Event(func, self);
			UIToggle.ClickEvent d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UITable.OnReposition, which takes no parameters. It is separate from
	/// UIGrid.OnReposition because the full type name is the key.
	/// </summary>
	static Delegate UITable_OnReposition(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UITable.OnReposition fn = delegate() { };
			return fn;
		}

		if (!flag)
		{
			UITable_OnReposition_Event target = new UITable_OnReposition_Event(func);
			UITable.OnReposition d = target.Call;
			return d;
		}
		else
		{
			UITable_OnReposition_Event target = new UITable_OnReposition_Event(func, self);
			UITable.OnReposition d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UICamera.GetKeyStateFunc, which maps a KeyCode to a bool.
	/// </summary>
	static Delegate UICamera_GetKeyStateFunc(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The stub reports false for every key.
			UICamera.GetKeyStateFunc fn = delegate(UnityEngine.KeyCode param0) { return default(System.Boolean); };
			return fn;
		}

		if (!flag)
		{
			UICamera_GetKeyStateFunc_Event target = new UICamera_GetKeyStateFunc_Event(func);
			UICamera.GetKeyStateFunc d = target.Call;
			return d;
		}
		else
		{
			UICamera_GetKeyStateFunc_Event target = new UICamera_GetKeyStateFunc_Event(func, self);
			UICamera.GetKeyStateFunc d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UICamera.GetAxisFunc, which maps a string to a float.
	/// </summary>
	static Delegate UICamera_GetAxisFunc(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The stub returns 0f for every axis name it is given.
			UICamera.GetAxisFunc fn = delegate(System.String param0) { return default(System.Single); };
			return fn;
		}

		if (!flag)
		{
			UICamera_GetAxisFunc_Event target = new UICamera_GetAxisFunc_Event(func);
			UICamera.GetAxisFunc d = target.Call;
			return d;
		}
		else
		{
			UICamera_GetAxisFunc_Event target = new UICamera_GetAxisFunc_Event(func, self);
			UICamera.GetAxisFunc d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UICamera.OnScreenResize, which takes no parameters.
	/// </summary>
	static Delegate UICamera_OnScreenResize(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UICamera.OnScreenResize fn = delegate() { };
			return fn;
		}

		if (!flag)
		{
			UICamera_OnScreenResize_Event target = new UICamera_OnScreenResize_Event(func);
			UICamera.OnScreenResize d = target.Call;
			return d;
		}
		else
		{
			UICamera_OnScreenResize_Event target = new UICamera_OnScreenResize_Event(func, self);
			UICamera.OnScreenResize d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UICamera.OnCustomInput, which takes no parameters.
	/// </summary>
	static Delegate UICamera_OnCustomInput(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UICamera.OnCustomInput fn = delegate() { };
			return fn;
		}

		if (!flag)
		{
			UICamera_OnCustomInput_Event target = new UICamera_OnCustomInput_Event(func);
			UICamera.OnCustomInput d = target.Call;
			return d;
		}
		else
		{
			UICamera_OnCustomInput_Event target = new UICamera_OnCustomInput_Event(func, self);
			UICamera.OnCustomInput d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UICamera.VoidDelegate, which takes one GameObject.
	/// </summary>
	static Delegate UICamera_VoidDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UICamera.VoidDelegate fn = delegate(UnityEngine.GameObject param0) { };
			return fn;
		}

		if (!flag)
		{
			UICamera_VoidDelegate_Event target = new UICamera_VoidDelegate_Event(func);
			UICamera.VoidDelegate d = target.Call;
			return d;
		}
		else
		{
			UICamera_VoidDelegate_Event target = new UICamera_VoidDelegate_Event(func, self);
			UICamera.VoidDelegate d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UICamera.BoolDelegate: a GameObject and then a bool.
	/// </summary>
	static Delegate UICamera_BoolDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UICamera.BoolDelegate fn = delegate(UnityEngine.GameObject param0, System.Boolean param1) { };
			return fn;
		}

		if (!flag)
		{
			UICamera_BoolDelegate_Event target = new UICamera_BoolDelegate_Event(func);
			UICamera.BoolDelegate d = target.Call;
			return d;
		}
		else
		{
			UICamera_BoolDelegate_Event target = new UICamera_BoolDelegate_Event(func, self);
			UICamera.BoolDelegate d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UICamera.FloatDelegate: a GameObject and then a float, which the wrapper widens to
	/// double.
	/// </summary>
	static Delegate UICamera_FloatDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UICamera.FloatDelegate fn = delegate(UnityEngine.GameObject param0, System.Single param1) { };
			return fn;
		}

		if (!flag)
		{
			UICamera_FloatDelegate_Event target = new UICamera_FloatDelegate_Event(func);
			UICamera.FloatDelegate d = target.Call;
			return d;
		}
		else
		{
			UICamera_FloatDelegate_Event target = new UICamera_FloatDelegate_Event(func, self);
			UICamera.FloatDelegate d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UICamera.VectorDelegate: a GameObject and then a Vector2.
	/// </summary>
	static Delegate UICamera_VectorDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UICamera.VectorDelegate fn = delegate(UnityEngine.GameObject param0, UnityEngine.Vector2 param1) { };
			return fn;
		}

		if (!flag)
		{
			UICamera_VectorDelegate_Event target = new UICamera_VectorDelegate_Event(func);
			UICamera.VectorDelegate d = target.Call;
			return d;
		}
		else
		{
			UICamera_VectorDelegate_Event target = new UICamera_VectorDelegate_Event(func, self);
			UICamera.VectorDelegate d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UICamera.ObjectDelegate, with two GameObjects in declaration order.
	/// </summary>
	static Delegate UICamera_ObjectDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UICamera.ObjectDelegate fn = delegate(UnityEngine.GameObject param0, UnityEngine.GameObject param1) { };
			return fn;
		}

		if (!flag)
		{
			UICamera_ObjectDelegate_Event target = new UICamera_ObjectDelegate_Event(func);
			UICamera.ObjectDelegate d = target.Call;
			return d;
		}
		else
		{
			UICamera_ObjectDelegate_Event target = new UICamera_ObjectDelegate_Event(func, self);
			UICamera.ObjectDelegate d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UICamera.KeyCodeDelegate: a GameObject and then a KeyCode.
	/// </summary>
	static Delegate UICamera_KeyCodeDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UICamera.KeyCodeDelegate fn = delegate(UnityEngine.GameObject param0, UnityEngine.KeyCode param1) { };
			return fn;
		}

		if (!flag)
		{
			UICamera_KeyCodeDelegate_Event target = new UICamera_KeyCodeDelegate_Event(func);
			UICamera.KeyCodeDelegate d = target.Call;
			return d;
		}
		else
		{
			UICamera_KeyCodeDelegate_Event target = new UICamera_KeyCodeDelegate_Event(func, self);
			UICamera.KeyCodeDelegate d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UICamera.MoveDelegate. It takes a lone Vector2 with no GameObject, unlike the other
	/// UICamera delegates here that carry data.
	/// </summary>
	static Delegate UICamera_MoveDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UICamera.MoveDelegate fn = delegate(UnityEngine.Vector2 param0) { };
			return fn;
		}

		if (!flag)
		{
			UICamera_MoveDelegate_Event target = new UICamera_MoveDelegate_Event(func);
			UICamera.MoveDelegate d = target.Call;
			return d;
		}
		else
		{
			UICamera_MoveDelegate_Event target = new UICamera_MoveDelegate_Event(func, self);
			UICamera.MoveDelegate d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds Button.CallBack, which Button declares as a parameterless void delegate.
	/// </summary>
	static Delegate Button_CallBack(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			Button.CallBack fn = delegate() { };
			return fn;
		}

		if (!flag)
		{
			Button_CallBack_Event target = new Button_CallBack_Event(func);
			Button.CallBack d = target.Call;
			return d;
		}
		else
		{
			Button_CallBack_Event target = new Button_CallBack_Event(func, self);
			Button.CallBack d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds Button.SlideCallBack. It is parameterless like Button.CallBack but a separate type
	/// with its own factory.
	/// </summary>
	static Delegate Button_SlideCallBack(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			Button.SlideCallBack fn = delegate() { };
			return fn;
		}

		if (!flag)
		{
			Button_SlideCallBack_Event target = new Button_SlideCallBack_Event(func);
			Button.SlideCallBack d = target.Call;
			return d;
		}
		else
		{
			Button_SlideCallBack_Event target = new Button_SlideCallBack_Event(func, self);
			Button.SlideCallBack d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds SpringPosition.OnFinished, which takes no parameters. The owner type distinguishes it
	/// from SpringPanel.OnFinished.
	/// </summary>
	static Delegate SpringPosition_OnFinished(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			SpringPosition.OnFinished fn = delegate() { };
			return fn;
		}

		if (!flag)
		{
			SpringPosition_OnFinished_Event target = new SpringPosition_OnFinished_Event(func);
			SpringPosition.OnFinished d = target.Call;
			return d;
		}
		else
		{
			SpringPosition_OnFinished_Event target = new SpringPosition_OnFinished_Event(func, self);
			SpringPosition.OnFinished d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIWrapContent.OnInitializeItem, taking a GameObject and two ints that are pushed in
	/// declaration order.
	/// </summary>
	static Delegate UIWrapContent_OnInitializeItem(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIWrapContent.OnInitializeItem fn = delegate(UnityEngine.GameObject param0, System.Int32 param1, System.Int32 param2) { };
			return fn;
		}

		if (!flag)
		{
			UIWrapContent_OnInitializeItem_Event target = new UIWrapContent_OnInitializeItem_Event(func);
			UIWrapContent.OnInitializeItem d = target.Call;
			return d;
		}
		else
		{
			UIWrapContent_OnInitializeItem_Event target = new UIWrapContent_OnInitializeItem_Event(func, self);
			UIWrapContent.OnInitializeItem d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIWrapContent.OnDragNotification, which takes no parameters.
	/// </summary>
	static Delegate UIWrapContent_OnDragNotification(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIWrapContent.OnDragNotification fn = delegate() { };
			return fn;
		}

		if (!flag)
		{
			UIWrapContent_OnDragNotification_Event target = new UIWrapContent_OnDragNotification_Event(func);
			UIWrapContent.OnDragNotification d = target.Call;
			return d;
		}
		else
		{
			UIWrapContent_OnDragNotification_Event target = new UIWrapContent_OnDragNotification_Event(func, self);
			UIWrapContent.OnDragNotification d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds TypewriterEffect.TWEEventHandler, which takes no parameters.
	/// </summary>
	static Delegate TypewriterEffect_TWEEventHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			TypewriterEffect.TWEEventHandler fn = delegate() { };
			return fn;
		}

		if (!flag)
		{
			TypewriterEffect_TWEEventHandler_Event target = new TypewriterEffect_TWEEventHandler_Event(func);
			TypewriterEffect.TWEEventHandler d = target.Call;
			return d;
		}
		else
		{
			TypewriterEffect_TWEEventHandler_Event target = new TypewriterEffect_TWEEventHandler_Event(func, self);
			TypewriterEffect.TWEEventHandler d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds LanguageDefine.GetLanguageResPathFunc, which maps a string to a string.
	/// </summary>
	static Delegate LanguageDefine_GetLanguageResPathFunc(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The stub returns null, not an empty string, for every input. The wrapper also
			// returns null when IsValue() is false, so callers see the same value in both cases.
			LanguageDefine.GetLanguageResPathFunc fn = delegate(System.String param0) { return null; };
			return fn;
		}

		if (!flag)
		{
			LanguageDefine_GetLanguageResPathFunc_Event target = new LanguageDefine_GetLanguageResPathFunc_Event(func);
			LanguageDefine.GetLanguageResPathFunc d = target.Call;
			return d;
		}
		else
		{
			LanguageDefine_GetLanguageResPathFunc_Event target = new LanguageDefine_GetLanguageResPathFunc_Event(func, self);
			LanguageDefine.GetLanguageResPathFunc d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds EasyTouch.EasyTouchHandler, taking a Gesture. Its wrapper is the one class in this
	/// file that pushes its argument with PushObject.
	/// </summary>
	static Delegate EasyTouch_EasyTouchHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EasyTouch.EasyTouchHandler fn = delegate(Gesture param0) { };
			return fn;
		}

		if (!flag)
		{
			EasyTouch_EasyTouchHandler_Event target = new EasyTouch_EasyTouchHandler_Event(func);
			EasyTouch.EasyTouchHandler d = target.Call;
			return d;
		}
		else
		{
			EasyTouch_EasyTouchHandler_Event target = new EasyTouch_EasyTouchHandler_Event(func, self);
			EasyTouch.EasyTouchHandler d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds Downloader.OnDownloaded, which takes no parameters.
	/// </summary>
	static Delegate GameEngine_Utils_Downloader_OnDownloaded(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			GameEngine.Utils.Downloader.OnDownloaded fn = delegate() { };
			return fn;
		}

		if (!flag)
		{
			GameEngine_Utils_Downloader_OnDownloaded_Event target = new GameEngine_Utils_Downloader_OnDownloaded_Event(func);
			GameEngine.Utils.Downloader.OnDownloaded d = target.Call;
			return d;
		}
		else
		{
			GameEngine_Utils_Downloader_OnDownloaded_Event target = new GameEngine_Utils_Downloader_OnDownloaded_Event(func, self);
			GameEngine.Utils.Downloader.OnDownloaded d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds Downloader.OnDownloadFailed, which takes no parameters. The Lua function receives no
	/// arguments, or only self.
	/// </summary>
	static Delegate GameEngine_Utils_Downloader_OnDownloadFailed(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			GameEngine.Utils.Downloader.OnDownloadFailed fn = delegate() { };
			return fn;
		}

		if (!flag)
		{
			GameEngine_Utils_Downloader_OnDownloadFailed_Event target = new GameEngine_Utils_Downloader_OnDownloadFailed_Event(func);
			GameEngine.Utils.Downloader.OnDownloadFailed d = target.Call;
			return d;
		}
		else
		{
			GameEngine_Utils_Downloader_OnDownloadFailed_Event target = new GameEngine_Utils_Downloader_OnDownloadFailed_Event(func, self);
			GameEngine.Utils.Downloader.OnDownloadFailed d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds Downloader.OnDownloadProgress, taking a single float.
	/// </summary>
	static Delegate GameEngine_Utils_Downloader_OnDownloadProgress(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			GameEngine.Utils.Downloader.OnDownloadProgress fn = delegate(System.Single param0) { };
			return fn;
		}

		if (!flag)
		{
			GameEngine_Utils_Downloader_OnDownloadProgress_Event target = new GameEngine_Utils_Downloader_OnDownloadProgress_Event(func);
			GameEngine.Utils.Downloader.OnDownloadProgress d = target.Call;
			return d;
		}
		else
		{
			GameEngine_Utils_Downloader_OnDownloadProgress_Event target = new GameEngine_Utils_Downloader_OnDownloadProgress_Event(func, self);
			GameEngine.Utils.Downloader.OnDownloadProgress d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIFollowTarget.ActiveChange: a GameObject and then a bool.
	/// </summary>
	static Delegate UIFollowTarget_ActiveChange(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIFollowTarget.ActiveChange fn = delegate(UnityEngine.GameObject param0, System.Boolean param1) { };
			return fn;
		}

		if (!flag)
		{
			UIFollowTarget_ActiveChange_Event target = new UIFollowTarget_ActiveChange_Event(func);
			UIFollowTarget.ActiveChange d = target.Call;
			return d;
		}
		else
		{
			UIFollowTarget_ActiveChange_Event target = new UIFollowTarget_ActiveChange_Event(func, self);
			UIFollowTarget.ActiveChange d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds UIMonoEventListener.MonoEvent, taking a GameObject.
	/// </summary>
	static Delegate UIMonoEventListener_MonoEvent(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIMonoEventListener.MonoEvent fn = delegate(UnityEngine.GameObject param0) { };
			return fn;
		}

		if (!flag)
		{
			UIMonoEventListener_MonoEvent_Event target = new UIMonoEventListener_MonoEvent_Event(func);
			UIMonoEventListener.MonoEvent d = target.Call;
			return d;
		}
		else
		{
			UIMonoEventListener_MonoEvent_Event target = new UIMonoEventListener_MonoEvent_Event(func, self);
			UIMonoEventListener.MonoEvent d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds SkeletonAnimation.UpdateBonesDelegate, which receives the SkeletonAnimation itself.
	/// </summary>
	static Delegate SkeletonAnimation_UpdateBonesDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			SkeletonAnimation.UpdateBonesDelegate fn = delegate(SkeletonAnimation param0) { };
			return fn;
		}

		if (!flag)
		{
			SkeletonAnimation_UpdateBonesDelegate_Event target = new SkeletonAnimation_UpdateBonesDelegate_Event(func);
			SkeletonAnimation.UpdateBonesDelegate d = target.Call;
			return d;
		}
		else
		{
			SkeletonAnimation_UpdateBonesDelegate_Event target = new SkeletonAnimation_UpdateBonesDelegate_Event(func, self);
			SkeletonAnimation.UpdateBonesDelegate d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds SpineObj.LoadSpineCall: a SpineObj and then a bool.
	/// </summary>
	static Delegate SpineObj_LoadSpineCall(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			SpineObj.LoadSpineCall fn = delegate(SpineObj param0, System.Boolean param1) { };
			return fn;
		}

		if (!flag)
		{
			SpineObj_LoadSpineCall_Event target = new SpineObj_LoadSpineCall_Event(func);
			SpineObj.LoadSpineCall d = target.Call;
			return d;
		}
		else
		{
			SpineObj_LoadSpineCall_Event target = new SpineObj_LoadSpineCall_Event(func, self);
			SpineObj.LoadSpineCall d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds SceneNS.LoadScene2DCB, taking one int.
	/// </summary>
	static Delegate GameEngine_SceneNS_LoadScene2DCB(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			GameEngine.SceneNS.LoadScene2DCB fn = delegate(System.Int32 param0) { };
			return fn;
		}

		if (!flag)
		{
			GameEngine_SceneNS_LoadScene2DCB_Event target = new GameEngine_SceneNS_LoadScene2DCB_Event(func);
			GameEngine.SceneNS.LoadScene2DCB d = target.Call;
			return d;
		}
		else
		{
			GameEngine_SceneNS_LoadScene2DCB_Event target = new GameEngine_SceneNS_LoadScene2DCB_Event(func, self);
			GameEngine.SceneNS.LoadScene2DCB d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds SceneNS.LoadScene3DCB. It has the same int parameter as LoadScene2DCB but is a
	/// separate delegate type.
	/// </summary>
	static Delegate GameEngine_SceneNS_LoadScene3DCB(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			GameEngine.SceneNS.LoadScene3DCB fn = delegate(System.Int32 param0) { };
			return fn;
		}

		if (!flag)
		{
			GameEngine_SceneNS_LoadScene3DCB_Event target = new GameEngine_SceneNS_LoadScene3DCB_Event(func);
			GameEngine.SceneNS.LoadScene3DCB d = target.Call;
			return d;
		}
		else
		{
			GameEngine_SceneNS_LoadScene3DCB_Event target = new GameEngine_SceneNS_LoadScene3DCB_Event(func, self);
			GameEngine.SceneNS.LoadScene3DCB d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds SceneNS.LoadElementCB, taking a GameObject.
	/// </summary>
	static Delegate GameEngine_SceneNS_LoadElementCB(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			GameEngine.SceneNS.LoadElementCB fn = delegate(UnityEngine.GameObject param0) { };
			return fn;
		}

		if (!flag)
		{
			GameEngine_SceneNS_LoadElementCB_Event target = new GameEngine_SceneNS_LoadElementCB_Event(func);
			GameEngine.SceneNS.LoadElementCB d = target.Call;
			return d;
		}
		else
		{
			GameEngine_SceneNS_LoadElementCB_Event target = new GameEngine_SceneNS_LoadElementCB_Event(func, self);
			GameEngine.SceneNS.LoadElementCB d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds Spine.AnimationState.StartEndDelegate: the AnimationState and then an int.
	/// </summary>
	static Delegate Spine_AnimationState_StartEndDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			Spine.AnimationState.StartEndDelegate fn = delegate(Spine.AnimationState param0, System.Int32 param1) { };
			return fn;
		}

		if (!flag)
		{
			Spine_AnimationState_StartEndDelegate_Event target = new Spine_AnimationState_StartEndDelegate_Event(func);
			Spine.AnimationState.StartEndDelegate d = target.Call;
			return d;
		}
		else
		{
			Spine_AnimationState_StartEndDelegate_Event target = new Spine_AnimationState_StartEndDelegate_Event(func, self);
			Spine.AnimationState.StartEndDelegate d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds Spine.AnimationState.EventDelegate: an AnimationState, an int and a Spine.Event, in
	/// that order. Spine.Event is unrelated to the *_Event wrapper classes in this file.
	/// </summary>
	static Delegate Spine_AnimationState_EventDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			Spine.AnimationState.EventDelegate fn = delegate(Spine.AnimationState param0, System.Int32 param1, Spine.Event param2) { };
			return fn;
		}

		if (!flag)
		{
			Spine_AnimationState_EventDelegate_Event target = new Spine_AnimationState_EventDelegate_Event(func);
			Spine.AnimationState.EventDelegate d = target.Call;
			return d;
		}
		else
		{
			Spine_AnimationState_EventDelegate_Event target = new Spine_AnimationState_EventDelegate_Event(func, self);
			Spine.AnimationState.EventDelegate d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds Spine.AnimationState.CompleteDelegate: an AnimationState and then two ints.
	/// </summary>
	static Delegate Spine_AnimationState_CompleteDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			Spine.AnimationState.CompleteDelegate fn = delegate(Spine.AnimationState param0, System.Int32 param1, System.Int32 param2) { };
			return fn;
		}

		if (!flag)
		{
			Spine_AnimationState_CompleteDelegate_Event target = new Spine_AnimationState_CompleteDelegate_Event(func);
			Spine.AnimationState.CompleteDelegate d = target.Call;
			return d;
		}
		else
		{
			Spine_AnimationState_CompleteDelegate_Event target = new Spine_AnimationState_CompleteDelegate_Event(func, self);
			Spine.AnimationState.CompleteDelegate d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds CharaRenderObj.LoadResCompCallFunc, which takes no parameters.
	/// </summary>
	static Delegate GameEngine_CharaNS_CharaRenderObj_LoadResCompCallFunc(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			GameEngine.CharaNS.CharaRenderObj.LoadResCompCallFunc fn = delegate() { };
			return fn;
		}

		if (!flag)
		{
			GameEngine_CharaNS_CharaRenderObj_LoadResCompCallFunc_Event target = new GameEngine_CharaNS_CharaRenderObj_LoadResCompCallFunc_Event(func);
			GameEngine.CharaNS.CharaRenderObj.LoadResCompCallFunc d = target.Call;
			return d;
		}
		else
		{
			GameEngine_CharaNS_CharaRenderObj_LoadResCompCallFunc_Event target = new GameEngine_CharaNS_CharaRenderObj_LoadResCompCallFunc_Event(func, self);
			GameEngine.CharaNS.CharaRenderObj.LoadResCompCallFunc d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds LoadSys.ResLoaded: a LoadResult and then an object.
	/// </summary>
	static Delegate GameEngine_LoadSys_ResLoaded(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			GameEngine.LoadSys.ResLoaded fn = delegate(GameEngine.LoadSys.LoadResult param0, System.Object param1) { };
			return fn;
		}

		if (!flag)
		{
			GameEngine_LoadSys_ResLoaded_Event target = new GameEngine_LoadSys_ResLoaded_Event(func);
			GameEngine.LoadSys.ResLoaded d = target.Call;
			return d;
		}
		else
		{
			GameEngine_LoadSys_ResLoaded_Event target = new GameEngine_LoadSys_ResLoaded_Event(func, self);
			GameEngine.LoadSys.ResLoaded d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds LoadSys.ResLoadFailed. It has the same LoadResult and object parameters as ResLoaded
	/// but is a distinct type.
	/// </summary>
	static Delegate GameEngine_LoadSys_ResLoadFailed(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			GameEngine.LoadSys.ResLoadFailed fn = delegate(GameEngine.LoadSys.LoadResult param0, System.Object param1) { };
			return fn;
		}

		if (!flag)
		{
			GameEngine_LoadSys_ResLoadFailed_Event target = new GameEngine_LoadSys_ResLoadFailed_Event(func);
			GameEngine.LoadSys.ResLoadFailed d = target.Call;
			return d;
		}
		else
		{
			GameEngine_LoadSys_ResLoadFailed_Event target = new GameEngine_LoadSys_ResLoadFailed_Event(func, self);
			GameEngine.LoadSys.ResLoadFailed d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds AnimationCtrl.EndActCallBack, taking an int.
	/// </summary>
	static Delegate GameEngine_CharaNS_AnimationCtrl_EndActCallBack(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			GameEngine.CharaNS.AnimationCtrl.EndActCallBack fn = delegate(System.Int32 param0) { };
			return fn;
		}

		if (!flag)
		{
			GameEngine_CharaNS_AnimationCtrl_EndActCallBack_Event target = new GameEngine_CharaNS_AnimationCtrl_EndActCallBack_Event(func);
			GameEngine.CharaNS.AnimationCtrl.EndActCallBack d = target.Call;
			return d;
		}
		else
		{
			GameEngine_CharaNS_AnimationCtrl_EndActCallBack_Event target = new GameEngine_CharaNS_AnimationCtrl_EndActCallBack_Event(func, self);
			GameEngine.CharaNS.AnimationCtrl.EndActCallBack d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds AnimationPosCtrl.EndActCallBack. It shares its short name with
	/// AnimationCtrl.EndActCallBack but takes no parameters; only the full type name passed to
	/// CreateDelegate selects between the two.
	/// </summary>
	static Delegate GameEngine_CharaNS_AnimationPosCtrl_EndActCallBack(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			GameEngine.CharaNS.AnimationPosCtrl.EndActCallBack fn = delegate() { };
			return fn;
		}

		if (!flag)
		{
			GameEngine_CharaNS_AnimationPosCtrl_EndActCallBack_Event target = new GameEngine_CharaNS_AnimationPosCtrl_EndActCallBack_Event(func);
			GameEngine.CharaNS.AnimationPosCtrl.EndActCallBack d = target.Call;
			return d;
		}
		else
		{
			GameEngine_CharaNS_AnimationPosCtrl_EndActCallBack_Event target = new GameEngine_CharaNS_AnimationPosCtrl_EndActCallBack_Event(func, self);
			GameEngine.CharaNS.AnimationPosCtrl.EndActCallBack d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds CharaLogicCtrl.EndWayCallBack, taking a single object.
	/// </summary>
	static Delegate GameEngine_CharaNS_CharaLogicCtrl_EndWayCallBack(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack fn = delegate(System.Object param0) { };
			return fn;
		}

		if (!flag)
		{
			GameEngine_CharaNS_CharaLogicCtrl_EndWayCallBack_Event target = new GameEngine_CharaNS_CharaLogicCtrl_EndWayCallBack_Event(func);
			GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack d = target.Call;
			return d;
		}
		else
		{
			GameEngine_CharaNS_CharaLogicCtrl_EndWayCallBack_Event target = new GameEngine_CharaNS_CharaLogicCtrl_EndWayCallBack_Event(func, self);
			GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds LitJson.WrapperFactory, a parameterless delegate that returns a reference.
	/// </summary>
	static Delegate LitJson_WrapperFactory(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The stub returns null on every call.
			LitJson.WrapperFactory fn = delegate() { return null; };
			return fn;
		}

		if (!flag)
		{
			LitJson_WrapperFactory_Event target = new LitJson_WrapperFactory_Event(func);
			LitJson.WrapperFactory d = target.Call;
			return d;
		}
		else
		{
			LitJson_WrapperFactory_Event target = new LitJson_WrapperFactory_Event(func, self);
			LitJson.WrapperFactory d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds SoundManager.SoundLoaded: a string and then an AudioSource.
	/// </summary>
	static Delegate GameEngine_SoundNS_SoundManager_SoundLoaded(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			GameEngine.SoundNS.SoundManager.SoundLoaded fn = delegate(System.String param0, UnityEngine.AudioSource param1) { };
			return fn;
		}

		if (!flag)
		{
			GameEngine_SoundNS_SoundManager_SoundLoaded_Event target = new GameEngine_SoundNS_SoundManager_SoundLoaded_Event(func);
			GameEngine.SoundNS.SoundManager.SoundLoaded d = target.Call;
			return d;
		}
		else
		{
			GameEngine_SoundNS_SoundManager_SoundLoaded_Event target = new GameEngine_SoundNS_SoundManager_SoundLoaded_Event(func, self);
			GameEngine.SoundNS.SoundManager.SoundLoaded d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds SoundManager.FadeoutCallback, which takes no parameters.
	/// </summary>
	static Delegate GameEngine_SoundNS_SoundManager_FadeoutCallback(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			GameEngine.SoundNS.SoundManager.FadeoutCallback fn = delegate() { };
			return fn;
		}

		if (!flag)
		{
			GameEngine_SoundNS_SoundManager_FadeoutCallback_Event target = new GameEngine_SoundNS_SoundManager_FadeoutCallback_Event(func);
			GameEngine.SoundNS.SoundManager.FadeoutCallback d = target.Call;
			return d;
		}
		else
		{
			GameEngine_SoundNS_SoundManager_FadeoutCallback_Event target = new GameEngine_SoundNS_SoundManager_FadeoutCallback_Event(func, self);
			GameEngine.SoundNS.SoundManager.FadeoutCallback d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds Effect.LoadEffectCallFunc, which receives the Effect.
	/// </summary>
	static Delegate GameEngine_EffectNS_Effect_LoadEffectCallFunc(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			GameEngine.EffectNS.Effect.LoadEffectCallFunc fn = delegate(GameEngine.EffectNS.Effect param0) { };
			return fn;
		}

		if (!flag)
		{
			GameEngine_EffectNS_Effect_LoadEffectCallFunc_Event target = new GameEngine_EffectNS_Effect_LoadEffectCallFunc_Event(func);
			GameEngine.EffectNS.Effect.LoadEffectCallFunc d = target.Call;
			return d;
		}
		else
		{
			GameEngine_EffectNS_Effect_LoadEffectCallFunc_Event target = new GameEngine_EffectNS_Effect_LoadEffectCallFunc_Event(func, self);
			GameEngine.EffectNS.Effect.LoadEffectCallFunc d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds LoadSys.ResLoadProgress: a float and then an object.
	/// </summary>
	static Delegate GameEngine_LoadSys_ResLoadProgress(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			GameEngine.LoadSys.ResLoadProgress fn = delegate(System.Single param0, System.Object param1) { };
			return fn;
		}

		if (!flag)
		{
			GameEngine_LoadSys_ResLoadProgress_Event target = new GameEngine_LoadSys_ResLoadProgress_Event(func);
			GameEngine.LoadSys.ResLoadProgress d = target.Call;
			return d;
		}
		else
		{
			GameEngine_LoadSys_ResLoadProgress_Event target = new GameEngine_LoadSys_ResLoadProgress_Event(func, self);
			GameEngine.LoadSys.ResLoadProgress d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds EventHandler&lt;ICacheableEventArgs&gt;: a sender object and then the typed event
	/// arguments.
	/// </summary>
	static Delegate System_EventHandler_GameEngine_LoadSys_ICacheableEventArgs(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EventHandler<GameEngine.LoadSys.ICacheableEventArgs> fn = delegate(System.Object param0, GameEngine.LoadSys.ICacheableEventArgs param1) { };
			return fn;
		}

		if (!flag)
		{
			System_EventHandler_GameEngine_LoadSys_ICacheableEventArgs_Event target = new System_EventHandler_GameEngine_LoadSys_ICacheableEventArgs_Event(func);
			EventHandler<GameEngine.LoadSys.ICacheableEventArgs> d = target.Call;
			return d;
		}
		else
		{
			System_EventHandler_GameEngine_LoadSys_ICacheableEventArgs_Event target = new System_EventHandler_GameEngine_LoadSys_ICacheableEventArgs_Event(func, self);
			EventHandler<GameEngine.LoadSys.ICacheableEventArgs> d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds Net.NetMsgCallFunc, taking a ushort, a LuaStringBuffer and an int, in that order.
	/// </summary>
	static Delegate GameEngine_Net_NetMsgCallFunc(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			GameEngine.Net.NetMsgCallFunc fn = delegate(System.UInt16 param0, LuaInterface.LuaStringBuffer param1, System.Int32 param2) { };
			return fn;
		}

		if (!flag)
		{
			GameEngine_Net_NetMsgCallFunc_Event target = new GameEngine_Net_NetMsgCallFunc_Event(func);
			GameEngine.Net.NetMsgCallFunc d = target.Call;
			return d;
		}
		else
		{
			GameEngine_Net_NetMsgCallFunc_Event target = new GameEngine_Net_NetMsgCallFunc_Event(func, self);
			GameEngine.Net.NetMsgCallFunc d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds Net.NetStatusCallFunc, taking a NetStatus value.
	/// </summary>
	static Delegate GameEngine_Net_NetStatusCallFunc(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			GameEngine.Net.NetStatusCallFunc fn = delegate(GameEngine.Net.NetStatus param0) { };
			return fn;
		}

		if (!flag)
		{
			GameEngine_Net_NetStatusCallFunc_Event target = new GameEngine_Net_NetStatusCallFunc_Event(func);
			GameEngine.Net.NetStatusCallFunc d = target.Call;
			return d;
		}
		else
		{
			GameEngine_Net_NetStatusCallFunc_Event target = new GameEngine_Net_NetStatusCallFunc_Event(func, self);
			GameEngine.Net.NetStatusCallFunc d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds the non-generic EventHandler, a sender and an EventArgs. It is registered apart from
	/// EventHandler&lt;ICacheableEventArgs&gt; above, since the two types differ.
	/// </summary>
	static Delegate System_EventHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			EventHandler fn = delegate(System.Object param0, System.EventArgs param1) { };
			return fn;
		}

		if (!flag)
		{
			System_EventHandler_Event target = new System_EventHandler_Event(func);
			EventHandler d = target.Call;
			return d;
		}
		else
		{
			System_EventHandler_Event target = new System_EventHandler_Event(func, self);
			EventHandler d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds MyDownloadApp.LoadEventHandler. It has EventHandler's object and EventArgs parameters
	/// but is a distinct type, so an EventHandler from the factory above cannot take its place.
	/// </summary>
	static Delegate GameEngine_MyDownloader_MyDownloadApp_LoadEventHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			GameEngine.MyDownloader.MyDownloadApp.LoadEventHandler fn = delegate(System.Object param0, System.EventArgs param1) { };
			return fn;
		}

		if (!flag)
		{
			GameEngine_MyDownloader_MyDownloadApp_LoadEventHandler_Event target = new GameEngine_MyDownloader_MyDownloadApp_LoadEventHandler_Event(func);
			GameEngine.MyDownloader.MyDownloadApp.LoadEventHandler d = target.Call;
			return d;
		}
		else
		{
			GameEngine_MyDownloader_MyDownloadApp_LoadEventHandler_Event target = new GameEngine_MyDownloader_MyDownloadApp_LoadEventHandler_Event(func, self);
			GameEngine.MyDownloader.MyDownloadApp.LoadEventHandler d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds Logger.LogMsgCallBack: a string and then a LogLevel.
	/// </summary>
	static Delegate GameEngine_Utils_Logger_LogMsgCallBack(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			GameEngine.Utils.Logger.LogMsgCallBack fn = delegate(System.String param0, GameEngine.Utils.LogLevel param1) { };
			return fn;
		}

		if (!flag)
		{
			GameEngine_Utils_Logger_LogMsgCallBack_Event target = new GameEngine_Utils_Logger_LogMsgCallBack_Event(func);
			GameEngine.Utils.Logger.LogMsgCallBack d = target.Call;
			return d;
		}
		else
		{
			GameEngine_Utils_Logger_LogMsgCallBack_Event target = new GameEngine_Utils_Logger_LogMsgCallBack_Event(func, self);
			GameEngine.Utils.Logger.LogMsgCallBack d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds TransformUtils.EndLuaFunction, whose single parameter is an object array.
	/// </summary>
	static Delegate GameEngine_Utils_TransformUtils_EndLuaFunction(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			GameEngine.Utils.TransformUtils.EndLuaFunction fn = delegate(System.Object[] param0) { };
			return fn;
		}

		if (!flag)
		{
			GameEngine_Utils_TransformUtils_EndLuaFunction_Event target = new GameEngine_Utils_TransformUtils_EndLuaFunction_Event(func);
			GameEngine.Utils.TransformUtils.EndLuaFunction d = target.Call;
			return d;
		}
		else
		{
			GameEngine_Utils_TransformUtils_EndLuaFunction_Event target = new GameEngine_Utils_TransformUtils_EndLuaFunction_Event(func, self);
			GameEngine.Utils.TransformUtils.EndLuaFunction d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds an Action&lt;object&gt;.
	/// </summary>
	static Delegate System_Action_object(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			Action<object> fn = delegate(System.Object param0) { };
			return fn;
		}

		if (!flag)
		{
			System_Action_object_Event target = new System_Action_object_Event(func);
			Action<object> d = target.Call;
			return d;
		}
		else
		{
			System_Action_object_Event target = new System_Action_object_Event(func, self);
			Action<object> d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds an Action&lt;object, object&gt;. The two objects keep their declaration order.
	/// </summary>
	static Delegate System_Action_object_object(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			Action<object, object> fn = delegate(System.Object param0, System.Object param1) { };
			return fn;
		}

		if (!flag)
		{
			System_Action_object_object_Event target = new System_Action_object_object_Event(func);
			Action<object, object> d = target.Call;
			return d;
		}
		else
		{
			System_Action_object_object_Event target = new System_Action_object_object_Event(func, self);
			Action<object, object> d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds Scene2DFxUtils.OnFinished, which takes no parameters.
	/// </summary>
	static Delegate GameEngine_Utils_Scene2DFxUtils_OnFinished(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			GameEngine.Utils.Scene2DFxUtils.OnFinished fn = delegate() { };
			return fn;
		}

		if (!flag)
		{
			GameEngine_Utils_Scene2DFxUtils_OnFinished_Event target = new GameEngine_Utils_Scene2DFxUtils_OnFinished_Event(func);
			GameEngine.Utils.Scene2DFxUtils.OnFinished d = target.Call;
			return d;
		}
		else
		{
			GameEngine_Utils_Scene2DFxUtils_OnFinished_Event target = new GameEngine_Utils_Scene2DFxUtils_OnFinished_Event(func, self);
			GameEngine.Utils.Scene2DFxUtils.OnFinished d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds JavaMrg.EndTalkCallFunc, which takes no parameters.
	/// </summary>
	static Delegate GameEngine_Utils_JavaMrg_EndTalkCallFunc(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			GameEngine.Utils.JavaMrg.EndTalkCallFunc fn = delegate() { };
			return fn;
		}

		if (!flag)
		{
			GameEngine_Utils_JavaMrg_EndTalkCallFunc_Event target = new GameEngine_Utils_JavaMrg_EndTalkCallFunc_Event(func);
			GameEngine.Utils.JavaMrg.EndTalkCallFunc d = target.Call;
			return d;
		}
		else
		{
			GameEngine_Utils_JavaMrg_EndTalkCallFunc_Event target = new GameEngine_Utils_JavaMrg_EndTalkCallFunc_Event(func, self);
			GameEngine.Utils.JavaMrg.EndTalkCallFunc d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds JavaMrg.EndPlayMusicCallFunc, taking a string.
	/// </summary>
	static Delegate GameEngine_Utils_JavaMrg_EndPlayMusicCallFunc(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			GameEngine.Utils.JavaMrg.EndPlayMusicCallFunc fn = delegate(System.String param0) { };
			return fn;
		}

		if (!flag)
		{
			GameEngine_Utils_JavaMrg_EndPlayMusicCallFunc_Event target = new GameEngine_Utils_JavaMrg_EndPlayMusicCallFunc_Event(func);
			GameEngine.Utils.JavaMrg.EndPlayMusicCallFunc d = target.Call;
			return d;
		}
		else
		{
			GameEngine_Utils_JavaMrg_EndPlayMusicCallFunc_Event target = new GameEngine_Utils_JavaMrg_EndPlayMusicCallFunc_Event(func, self);
			GameEngine.Utils.JavaMrg.EndPlayMusicCallFunc d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds JavaMrg.JavaCallback, taking a string.
	/// </summary>
	static Delegate GameEngine_Utils_JavaMrg_JavaCallback(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			GameEngine.Utils.JavaMrg.JavaCallback fn = delegate(System.String param0) { };
			return fn;
		}

		if (!flag)
		{
			GameEngine_Utils_JavaMrg_JavaCallback_Event target = new GameEngine_Utils_JavaMrg_JavaCallback_Event(func);
			GameEngine.Utils.JavaMrg.JavaCallback d = target.Call;
			return d;
		}
		else
		{
			GameEngine_Utils_JavaMrg_JavaCallback_Event target = new GameEngine_Utils_JavaMrg_JavaCallback_Event(func, self);
			GameEngine.Utils.JavaMrg.JavaCallback d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds IOSMrg.EndTalkCallFunc. It is parameterless like JavaMrg's type of the same name, but
	/// keyed separately.
	/// </summary>
	static Delegate GameEngine_Utils_IOSMrg_EndTalkCallFunc(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			GameEngine.Utils.IOSMrg.EndTalkCallFunc fn = delegate() { };
			return fn;
		}

		if (!flag)
		{
			GameEngine_Utils_IOSMrg_EndTalkCallFunc_Event target = new GameEngine_Utils_IOSMrg_EndTalkCallFunc_Event(func);
			GameEngine.Utils.IOSMrg.EndTalkCallFunc d = target.Call;
			return d;
		}
		else
		{
			GameEngine_Utils_IOSMrg_EndTalkCallFunc_Event target = new GameEngine_Utils_IOSMrg_EndTalkCallFunc_Event(func, self);
			GameEngine.Utils.IOSMrg.EndTalkCallFunc d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds IOSMrg.EndPlayMusicCallFunc, taking a string.
	/// </summary>
	static Delegate GameEngine_Utils_IOSMrg_EndPlayMusicCallFunc(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			GameEngine.Utils.IOSMrg.EndPlayMusicCallFunc fn = delegate(System.String param0) { };
			return fn;
		}

		if (!flag)
		{
			GameEngine_Utils_IOSMrg_EndPlayMusicCallFunc_Event target = new GameEngine_Utils_IOSMrg_EndPlayMusicCallFunc_Event(func);
			GameEngine.Utils.IOSMrg.EndPlayMusicCallFunc d = target.Call;
			return d;
		}
		else
		{
			GameEngine_Utils_IOSMrg_EndPlayMusicCallFunc_Event target = new GameEngine_Utils_IOSMrg_EndPlayMusicCallFunc_Event(func, self);
			GameEngine.Utils.IOSMrg.EndPlayMusicCallFunc d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds IOSMrg.ReplayCallBack, taking a string.
	/// </summary>
	static Delegate GameEngine_Utils_IOSMrg_ReplayCallBack(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			GameEngine.Utils.IOSMrg.ReplayCallBack fn = delegate(System.String param0) { };
			return fn;
		}

		if (!flag)
		{
			GameEngine_Utils_IOSMrg_ReplayCallBack_Event target = new GameEngine_Utils_IOSMrg_ReplayCallBack_Event(func);
			GameEngine.Utils.IOSMrg.ReplayCallBack d = target.Call;
			return d;
		}
		else
		{
			GameEngine_Utils_IOSMrg_ReplayCallBack_Event target = new GameEngine_Utils_IOSMrg_ReplayCallBack_Event(func, self);
			GameEngine.Utils.IOSMrg.ReplayCallBack d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Builds IOSMrg.SDKCallback, taking a string.
	/// </summary>
	static Delegate GameEngine_Utils_IOSMrg_SDKCallback(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			GameEngine.Utils.IOSMrg.SDKCallback fn = delegate(System.String param0) { };
			return fn;
		}

		if (!flag)
		{
			GameEngine_Utils_IOSMrg_SDKCallback_Event target = new GameEngine_Utils_IOSMrg_SDKCallback_Event(func);
			GameEngine.Utils.IOSMrg.SDKCallback d = target.Call;
			return d;
		}
		else
		{
			GameEngine_Utils_IOSMrg_SDKCallback_Event target = new GameEngine_Utils_IOSMrg_SDKCallback_Event(func, self);
			GameEngine.Utils.IOSMrg.SDKCallback d = target.CallWithSelf;
			return d;
		}
	}

	/// <summary>
	/// Holds a Lua function (and, in the method form, a self table) behind two instance methods
	/// whose signatures match Action, so either method can be bound as the delegate. Every nested
	/// *_Event class below has this same layout.
	/// </summary>
	class System_Action_Event : LuaInterface.LuaDelegate
	{
		/// <summary>
		/// Both constructors forward to LuaDelegate. The func and self that the methods below read
		/// are inherited from it.
		/// </summary>
		public System_Action_Event(LuaInterface.LuaFunction func) : base(func) {}
		public System_Action_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		/// <summary>
		/// Having no arguments to pass, Call hands off to func.Call() in one step. The wrappers
		/// that take arguments build the call from BeginPCall, Push and PCall instead.
		/// </summary>
		public void Call()
		{
			// If IsValue() returns false, the Lua function is not run and this method returns
			// without effect. Every wrapper method in this file makes this check first.
			if (LuaScriptMgr.IsValue()) 
			{
				// func.Call() appears only in the parameterless Call methods. Every other path
				// goes through BeginPCall, PCall and EndPCall.
				func.Call();
			} else {}
		}

		/// <summary>
		/// Uses the step-by-step form even though the delegate has no arguments, because self still
		/// has to be pushed as the sole argument.
		/// </summary>
		public void CallWithSelf()
		{
			if (LuaScriptMgr.IsValue()) 
			{
				// Arguments are pushed between BeginPCall and PCall. A push moved after PCall
				// would no longer be an argument to this invocation.
				func.BeginPCall();
				// self goes first, so a Lua function written with colon syntax, function T:f(),
				// receives it as its implicit self parameter.
				func.Push(self);
				func.PCall();           
				// Closes the call that BeginPCall opened. Each wrapper pairs the two exactly once
				// per invocation.
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// The UnityAction counterpart of System_Action_Event, with the same bodies. Only the signature
	/// its methods are bound to differs.
	/// </summary>
	class UnityEngine_Events_UnityAction_Event : LuaInterface.LuaDelegate
	{
		public UnityEngine_Events_UnityAction_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UnityEngine_Events_UnityAction_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
	/// The first wrapper that returns a value. After PCall it reads the Lua result back as a bool.
	/// </summary>
	class System_Predicate_int_Event : LuaInterface.LuaDelegate
	{
		public System_Predicate_int_Event(LuaInterface.LuaFunction func) : base(func) {}
		public System_Predicate_int_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		/// <summary>
		/// Returns the bool that the Lua function produced for param0. If the Lua function returns
		/// n % 2 == 0, Call(4) gives true and Call(3) gives false.
		/// </summary>
		public System.Boolean Call(System.Int32 param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				// Call cannot use the one-step func.Call() here, because param0 has to be pushed
				// and the result read before the call is closed.
				func.BeginPCall();
				func.Push(param0);
				func.PCall();
				// CheckObject is asked for typeof(Boolean), and the cast unboxes what it returns,
				// so the object must be a boxed Boolean. The read sits after PCall and before
				// EndPCall, the only point where this code touches the result.
				System.Boolean ret = (System.Boolean)func.CheckObject(typeof(System.Boolean));
				// EndPCall runs after the result has been read and before the method returns, so
				// the call is always closed on the normal path.
				func.EndPCall();
				return ret;
			}
			// When IsValue() is false the answer is false, the same as the null-func stub gives. A
			// caller cannot tell a skipped call from a Lua false.
			return default(System.Boolean);
		}

		/// <summary>
		/// Pushes self before param0, so the Lua method sees (self, param0) and its declared first
		/// parameter receives the int.
		/// </summary>
		public System.Boolean CallWithSelf(System.Int32 param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				// If this push is missing, a colon-syntax Lua function would take param0 as self
				// and see its first declared parameter as nil.
				func.Push(self);
				func.Push(param0);
				func.PCall();
				System.Boolean ret = (System.Boolean)func.CheckObject(typeof(System.Boolean));
				func.EndPCall();
				return ret;
			}
			return default(System.Boolean);
		}
	}

	/// <summary>
	/// Wraps Action&lt;int&gt;. The int is pushed and no result is read.
	/// </summary>
	class System_Action_int_Event : LuaInterface.LuaDelegate
	{
		public System_Action_int_Event(LuaInterface.LuaFunction func) : base(func) {}
		public System_Action_int_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		/// <summary>
		/// Unlike a Predicate&lt;int&gt;, nothing is read after PCall, so EndPCall follows it
		/// directly.
		/// </summary>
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
	/// Wraps Comparison&lt;int&gt;. Both ints are pushed in declaration order and an Int32 is read
	/// back.
	/// </summary>
	class System_Comparison_int_Event : LuaInterface.LuaDelegate
	{
		public System_Comparison_int_Event(LuaInterface.LuaFunction func) : base(func) {}
		public System_Comparison_int_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		/// <summary>
		/// The Lua function must return a number that CheckObject converts to Int32. For ascending
		/// order it would return a - b, which gives -1 for (2, 3), 1 for (3, 2) and 0 for (5, 5).
		/// </summary>
		public System.Int32 Call(System.Int32 param0, System.Int32 param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				func.Push(param1);
				func.PCall();
				// The cast unboxes an Int32, so CheckObject's result must be a boxed Int32 for
				// this line to succeed.
				System.Int32 ret = (System.Int32)func.CheckObject(typeof(System.Int32));
				func.EndPCall();
				return ret;
			}
			// A skipped call reports 0, which marks the pair as equal. During a sort, every
			// comparison made while IsValue() is false ties.
			return default(System.Int32);
		}

		/// <summary>
		/// self comes first and the two ints follow in order, so in Lua the ints are the second and
		/// third arguments.
		/// </summary>
		public System.Int32 CallWithSelf(System.Int32 param0, System.Int32 param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.Push(param0);
				func.Push(param1);
				func.PCall();
				System.Int32 ret = (System.Int32)func.CheckObject(typeof(System.Int32));
				func.EndPCall();
				return ret;
			}
			return default(System.Int32);
		}
	}

	/// <summary>
	/// Wraps Camera.CameraCallback, pushing the Camera it is given and reading nothing back.
	/// </summary>
	class UnityEngine_Camera_CameraCallback_Event : LuaInterface.LuaDelegate
	{
		public UnityEngine_Camera_CameraCallback_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UnityEngine_Camera_CameraCallback_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(UnityEngine.Camera param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(UnityEngine.Camera param0)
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
	/// Wraps Application.LogCallback. Its three values are pushed in the delegate's parameter
	/// order.
	/// </summary>
	class UnityEngine_Application_LogCallback_Event : LuaInterface.LuaDelegate
	{
		public UnityEngine_Application_LogCallback_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UnityEngine_Application_LogCallback_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(System.String param0, System.String param1, UnityEngine.LogType param2)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				func.Push(param1);
				// The LogType enum value is pushed in third position, after the two strings.
				func.Push(param2);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(System.String param0, System.String param1, UnityEngine.LogType param2)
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
	/// Wraps AdvertisingIdentifierCallback and pushes string, bool, string in that order. With
	/// self, Lua sees four arguments.
	/// </summary>
	class UnityEngine_Application_AdvertisingIdentifierCallback_Event : LuaInterface.LuaDelegate
	{
		public UnityEngine_Application_AdvertisingIdentifierCallback_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UnityEngine_Application_AdvertisingIdentifierCallback_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(System.String param0, System.Boolean param1, System.String param2)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				func.Push(param1);
				func.Push(param2);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(System.String param0, System.Boolean param1, System.String param2)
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
	/// Wraps PCMReaderCallback. Its float array goes to Lua in one push.
	/// </summary>
	class UnityEngine_AudioClip_PCMReaderCallback_Event : LuaInterface.LuaDelegate
	{
		public UnityEngine_AudioClip_PCMReaderCallback_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UnityEngine_AudioClip_PCMReaderCallback_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(System.Single[] param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				// The whole array is a single argument, so Lua receives one value here, not the
				// array's elements as separate numbers.
				func.Push(param0);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(System.Single[] param0)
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
	/// Wraps PCMSetPositionCallback, pushing one int.
	/// </summary>
	class UnityEngine_AudioClip_PCMSetPositionCallback_Event : LuaInterface.LuaDelegate
	{
		public UnityEngine_AudioClip_PCMSetPositionCallback_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UnityEngine_AudioClip_PCMSetPositionCallback_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
	/// Wraps Font.FontTextureRebuildCallback. With no arguments, Call uses the one-step
	/// func.Call().
	/// </summary>
	class UnityEngine_Font_FontTextureRebuildCallback_Event : LuaInterface.LuaDelegate
	{
		public UnityEngine_Font_FontTextureRebuildCallback_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UnityEngine_Font_FontTextureRebuildCallback_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
	/// Wraps Action&lt;Font&gt;, pushing the Font.
	/// </summary>
	class System_Action_UnityEngine_Font_Event : LuaInterface.LuaDelegate
	{
		public System_Action_UnityEngine_Font_Event(LuaInterface.LuaFunction func) : base(func) {}
		public System_Action_UnityEngine_Font_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(UnityEngine.Font param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(UnityEngine.Font param0)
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
	/// Wraps UIEventListener.VoidDelegate, pushing the GameObject. The UIWidgetContainer and
	/// UICamera VoidDelegate wrappers below have the same bodies.
	/// </summary>
	class UIEventListener_VoidDelegate_Event : LuaInterface.LuaDelegate
	{
		public UIEventListener_VoidDelegate_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIEventListener_VoidDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
	/// Wraps UIEventListener.BoolDelegate, pushing the GameObject and then the bool.
	/// </summary>
	class UIEventListener_BoolDelegate_Event : LuaInterface.LuaDelegate
	{
		public UIEventListener_BoolDelegate_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIEventListener_BoolDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(UnityEngine.GameObject param0, System.Boolean param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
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
				func.Push(self);
				func.Push(param0);
				func.Push(param1);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Wraps UIEventListener.FloatDelegate. Here the float is widened before it is pushed.
	/// </summary>
	class UIEventListener_FloatDelegate_Event : LuaInterface.LuaDelegate
	{
		public UIEventListener_FloatDelegate_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIEventListener_FloatDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(UnityEngine.GameObject param0, System.Single param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				// The (double) cast widens the float before pushing. 0.1f therefore arrives in Lua
				// as 0.100000001490116..., not 0.1, and a Lua test for equality with 0.1 is false.
				func.Push((double)param1);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(UnityEngine.GameObject param0, System.Single param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.Push(param0);
				// Same widening as in Call, with the value sitting third behind self and the
				// GameObject.
				func.Push((double)param1);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Wraps UIEventListener.VectorDelegate, pushing the GameObject and the Vector2.
	/// </summary>
	class UIEventListener_VectorDelegate_Event : LuaInterface.LuaDelegate
	{
		public UIEventListener_VectorDelegate_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIEventListener_VectorDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(UnityEngine.GameObject param0, UnityEngine.Vector2 param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				func.Push(param1);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(UnityEngine.GameObject param0, UnityEngine.Vector2 param1)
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
	/// Wraps UIEventListener.ObjectDelegate. param0 is pushed before param1, so Lua receives the
	/// two GameObjects in the delegate's order.
	/// </summary>
	class UIEventListener_ObjectDelegate_Event : LuaInterface.LuaDelegate
	{
		public UIEventListener_ObjectDelegate_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIEventListener_ObjectDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(UnityEngine.GameObject param0, UnityEngine.GameObject param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				func.Push(param1);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(UnityEngine.GameObject param0, UnityEngine.GameObject param1)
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
	/// Wraps UIEventListener.KeyCodeDelegate, pushing the GameObject and then the KeyCode.
	/// </summary>
	class UIEventListener_KeyCodeDelegate_Event : LuaInterface.LuaDelegate
	{
		public UIEventListener_KeyCodeDelegate_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIEventListener_KeyCodeDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(UnityEngine.GameObject param0, UnityEngine.KeyCode param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				// The KeyCode goes through the same Push call as the other arguments. It is not
				// cast to a number first, as the floats are.
				func.Push(param1);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(UnityEngine.GameObject param0, UnityEngine.KeyCode param1)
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
	/// Wraps UIPanel.OnGeometryUpdated. Call is the one-step form.
	/// </summary>
	class UIPanel_OnGeometryUpdated_Event : LuaInterface.LuaDelegate
	{
		public UIPanel_OnGeometryUpdated_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIPanel_OnGeometryUpdated_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
	/// Wraps UIPanel.OnClippingMoved, pushing the UIPanel.
	/// </summary>
	class UIPanel_OnClippingMoved_Event : LuaInterface.LuaDelegate
	{
		public UIPanel_OnClippingMoved_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIPanel_OnClippingMoved_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(UIPanel param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(UIPanel param0)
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
	/// Wraps UILabel.LegacyEvent. It is parameterless, so Call is the one-step form.
	/// </summary>
	class UILabel_LegacyEvent_Event : LuaInterface.LuaDelegate
	{
		public UILabel_LegacyEvent_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UILabel_LegacyEvent_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
	/// Wraps UIWidget.OnDimensionsChanged. It is parameterless.
	/// </summary>
	class UIWidget_OnDimensionsChanged_Event : LuaInterface.LuaDelegate
	{
		public UIWidget_OnDimensionsChanged_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIWidget_OnDimensionsChanged_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
	/// Wraps UIWidget.OnPostFillCallback, pushing the UIWidget.
	/// </summary>
	class UIWidget_OnPostFillCallback_Event : LuaInterface.LuaDelegate
	{
		public UIWidget_OnPostFillCallback_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIWidget_OnPostFillCallback_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(UIWidget param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(UIWidget param0)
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
	/// Wraps UIDrawCall.OnRenderCallback, pushing the Material.
	/// </summary>
	class UIDrawCall_OnRenderCallback_Event : LuaInterface.LuaDelegate
	{
		public UIDrawCall_OnRenderCallback_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIDrawCall_OnRenderCallback_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(UnityEngine.Material param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(UnityEngine.Material param0)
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
	/// Wraps UIWidget.HitCheck. It pushes a Vector3 and reads a bool back.
	/// </summary>
	class UIWidget_HitCheck_Event : LuaInterface.LuaDelegate
	{
		public UIWidget_HitCheck_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIWidget_HitCheck_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		/// <summary>
		/// Returns whatever bool Lua produced for the point. A Lua function returning p.x &gt; 0
		/// gives true for (1, 0, 0) and false for (-1, 0, 0).
		/// </summary>
		public System.Boolean Call(UnityEngine.Vector3 param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				func.PCall();
				// The Lua result is read as a Boolean and unboxed before the call is closed.
				System.Boolean ret = (System.Boolean)func.CheckObject(typeof(System.Boolean));
				func.EndPCall();
				return ret;
			}
			// A skipped call reports false, which matches the null-func stub in UIWidget_HitCheck.
			return default(System.Boolean);
		}

		public System.Boolean CallWithSelf(UnityEngine.Vector3 param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.Push(param0);
				func.PCall();
				System.Boolean ret = (System.Boolean)func.CheckObject(typeof(System.Boolean));
				func.EndPCall();
				return ret;
			}
			return default(System.Boolean);
		}
	}

	/// <summary>
	/// Wraps UIGrid.OnReposition. It is parameterless.
	/// </summary>
	class UIGrid_OnReposition_Event : LuaInterface.LuaDelegate
	{
		public UIGrid_OnReposition_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIGrid_OnReposition_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
	/// Wraps Comparison&lt;Transform&gt;. It pushes two Transforms and reads an Int32 back.
	/// </summary>
	class System_Comparison_UnityEngine_Transform_Event : LuaInterface.LuaDelegate
	{
		public System_Comparison_UnityEngine_Transform_Event(LuaInterface.LuaFunction func) : base(func) {}
		public System_Comparison_UnityEngine_Transform_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		/// <summary>
		/// Lua decides the order. A negative result places param0 before param1, a positive one
		/// places it after, and 0 ties them.
		/// </summary>
		public System.Int32 Call(UnityEngine.Transform param0, UnityEngine.Transform param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				func.Push(param1);
				func.PCall();
				// Same read-then-unbox step as Comparison<int>: CheckObject must yield a boxed
				// Int32.
				System.Int32 ret = (System.Int32)func.CheckObject(typeof(System.Int32));
				func.EndPCall();
				return ret;
			}
			// A skipped comparison ties the pair (0).
			return default(System.Int32);
		}

		public System.Int32 CallWithSelf(UnityEngine.Transform param0, UnityEngine.Transform param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.Push(param0);
				func.Push(param1);
				func.PCall();
				System.Int32 ret = (System.Int32)func.CheckObject(typeof(System.Int32));
				func.EndPCall();
				return ret;
			}
			return default(System.Int32);
		}
	}

	/// <summary>
	/// Wraps UIWidgetContainer.ClickDelegate, pushing the GameObject.
	/// </summary>
	class UIWidgetContainer_ClickDelegate_Event : LuaInterface.LuaDelegate
	{
		public UIWidgetContainer_ClickDelegate_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIWidgetContainer_ClickDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
	/// Wraps UIWidgetContainer.GuideDelegate. Its bodies match ClickDelegate's exactly.
	/// </summary>
	class UIWidgetContainer_GuideDelegate_Event : LuaInterface.LuaDelegate
	{
		public UIWidgetContainer_GuideDelegate_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIWidgetContainer_GuideDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
	/// Wraps UIWidgetContainer.VoidDelegate, pushing the GameObject.
	/// </summary>
	class UIWidgetContainer_VoidDelegate_Event : LuaInterface.LuaDelegate
	{
		public UIWidgetContainer_VoidDelegate_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIWidgetContainer_VoidDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
	/// Wraps UIWidgetContainer.BoolDelegate: the GameObject and then the bool.
	/// </summary>
	class UIWidgetContainer_BoolDelegate_Event : LuaInterface.LuaDelegate
	{
		public UIWidgetContainer_BoolDelegate_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIWidgetContainer_BoolDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(UnityEngine.GameObject param0, System.Boolean param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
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
				func.Push(self);
				func.Push(param0);
				func.Push(param1);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Wraps UIWidgetContainer.FloatDelegate. The float is widened to double before it is pushed.
	/// </summary>
	class UIWidgetContainer_FloatDelegate_Event : LuaInterface.LuaDelegate
	{
		public UIWidgetContainer_FloatDelegate_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIWidgetContainer_FloatDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(UnityEngine.GameObject param0, System.Single param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				// Widening here means 0.5f stays exactly 0.5, but 0.1f arrives in Lua as
				// 0.100000001490116...
				func.Push((double)param1);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(UnityEngine.GameObject param0, System.Single param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.Push(param0);
				func.Push((double)param1);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Wraps UIWidgetContainer.VectorDelegate: the GameObject and then the Vector2.
	/// </summary>
	class UIWidgetContainer_VectorDelegate_Event : LuaInterface.LuaDelegate
	{
		public UIWidgetContainer_VectorDelegate_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIWidgetContainer_VectorDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(UnityEngine.GameObject param0, UnityEngine.Vector2 param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				func.Push(param1);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(UnityEngine.GameObject param0, UnityEngine.Vector2 param1)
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
	/// Wraps UIWidgetContainer.ObjectDelegate. Both GameObjects keep their order.
	/// </summary>
	class UIWidgetContainer_ObjectDelegate_Event : LuaInterface.LuaDelegate
	{
		public UIWidgetContainer_ObjectDelegate_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIWidgetContainer_ObjectDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(UnityEngine.GameObject param0, UnityEngine.GameObject param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				func.Push(param1);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(UnityEngine.GameObject param0, UnityEngine.GameObject param1)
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
	/// Wraps UIWidgetContainer.StringDelegate: the GameObject and then the string.
	/// </summary>
	class UIWidgetContainer_StringDelegate_Event : LuaInterface.LuaDelegate
	{
		public UIWidgetContainer_StringDelegate_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIWidgetContainer_StringDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(UnityEngine.GameObject param0, System.String param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				func.Push(param1);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(UnityEngine.GameObject param0, System.String param1)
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
	/// Wraps UIWidgetContainer.KeyCodeDelegate: the GameObject and then the KeyCode.
	/// </summary>
	class UIWidgetContainer_KeyCodeDelegate_Event : LuaInterface.LuaDelegate
	{
		public UIWidgetContainer_KeyCodeDelegate_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIWidgetContainer_KeyCodeDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(UnityEngine.GameObject param0, UnityEngine.KeyCode param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				func.Push(param1);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(UnityEngine.GameObject param0, UnityEngine.KeyCode param1)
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
	/// Wraps UIScrollView.OnDragNotification. It is parameterless.
	/// </summary>
	class UIScrollView_OnDragNotification_Event : LuaInterface.LuaDelegate
	{
		public UIScrollView_OnDragNotification_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIScrollView_OnDragNotification_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
	/// Wraps UIPopupList.LegacyEvent. It is parameterless.
	/// </summary>
	class UIPopupList_LegacyEvent_Event : LuaInterface.LuaDelegate
	{
		public UIPopupList_LegacyEvent_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIPopupList_LegacyEvent_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
	/// Wraps UIScrollViewEx.DelegateHandler. It is parameterless.
	/// </summary>
	class UIScrollViewEx_DelegateHandler_Event : LuaInterface.LuaDelegate
	{
		public UIScrollViewEx_DelegateHandler_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIScrollViewEx_DelegateHandler_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
	/// Wraps UIScrollList.DelegateHandler. It is parameterless.
	/// </summary>
	class UIScrollList_DelegateHandler_Event : LuaInterface.LuaDelegate
	{
		public UIScrollList_DelegateHandler_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIScrollList_DelegateHandler_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
	/// Wraps CircelScrollView.DelegateHandler. It is parameterless, so CallWithSelf pushes only
	/// self.
	/// </summary>
	class CircelScrollView_DelegateHandler_Event : LuaInterface.LuaDelegate
	{
		public CircelScrollView_DelegateHandler_Event(LuaInterface.LuaFunction func) : base(func) {}
		public CircelScrollView_DelegateHandler_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
	/// Wraps SpringPanel.OnFinished. It is parameterless.
	/// </summary>
	class SpringPanel_OnFinished_Event : LuaInterface.LuaDelegate
	{
		public SpringPanel_OnFinished_Event(LuaInterface.LuaFunction func) : base(func) {}
		public SpringPanel_OnFinished_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
	/// Wraps UICenterOnChild.OnCenterCallback, pushing the GameObject.
	/// </summary>
	class UICenterOnChild_OnCenterCallback_Event : LuaInterface.LuaDelegate
	{
		public UICenterOnChild_OnCenterCallback_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UICenterOnChild_OnCenterCallback_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
	/// Wraps UIInput.OnValidate. It pushes a string, an int and a char, and reads a char back.
	/// </summary>
	class UIInput_OnValidate_Event : LuaInterface.LuaDelegate
	{
		public UIInput_OnValidate_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIInput_OnValidate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		/// <summary>
		/// Returns the char that Lua produced after seeing the text, the int and the candidate
		/// char. A Lua function that returns its third argument unchanged makes Call('x') yield
		/// 'x'.
		/// </summary>
		public System.Char Call(System.String param0, System.Int32 param1, System.Char param2)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				func.Push(param1);
				func.Push(param2);
				func.PCall();
				// CheckObject is asked for a Char and the result is unboxed. The Lua return value
				// must be convertible to a single character for this read to give a Char.
				System.Char ret = (System.Char)func.CheckObject(typeof(System.Char));
				func.EndPCall();
				return ret;
			}
			// A skipped call returns '\0', the same value as the null-func stub.
			return default(System.Char);
		}

		/// <summary>
		/// self is pushed first, so the three delegate values become Lua's second to fourth
		/// arguments.
		/// </summary>
		public System.Char CallWithSelf(System.String param0, System.Int32 param1, System.Char param2)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.Push(param0);
				func.Push(param1);
				func.Push(param2);
				func.PCall();
				System.Char ret = (System.Char)func.CheckObject(typeof(System.Char));
				func.EndPCall();
				return ret;
			}
			return default(System.Char);
		}
	}

	/// <summary>
	/// Wraps Action&lt;string[]&gt;. The array is pushed once.
	/// </summary>
	class System_Action_strings_Event : LuaInterface.LuaDelegate
	{
		public System_Action_strings_Event(LuaInterface.LuaFunction func) : base(func) {}
		public System_Action_strings_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(System.String[] param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				// One push, so Lua receives the whole string array as a single argument.
				func.Push(param0);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(System.String[] param0)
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
	/// Wraps UIProgressBar.OnDragFinished. It is parameterless.
	/// </summary>
	class UIProgressBar_OnDragFinished_Event : LuaInterface.LuaDelegate
	{
		public UIProgressBar_OnDragFinished_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIProgressBar_OnDragFinished_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
	/// Wraps EventDelegate.Callback. It is parameterless.
	/// </summary>
	class EventDelegate_Callback_Event : LuaInterface.LuaDelegate
	{
		public EventDelegate_Callback_Event(LuaInterface.LuaFunction func) : base(func) {}
		public EventDelegate_Callback_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
	/// Wraps UIToggle.ClickEvent. It is parameterless.
	/// </summary>
	class UIToggle_ClickEvent_Event : LuaInterface.LuaDelegate
	{
		public UIToggle_ClickEvent_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIToggle_ClickEvent_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
	/// Wraps UITable.OnReposition. It is parameterless.
	/// </summary>
	class UITable_OnReposition_Event : LuaInterface.LuaDelegate
	{
		public UITable_OnReposition_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UITable_OnReposition_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
	/// Wraps UICamera.GetKeyStateFunc. It pushes a KeyCode and reads a bool back.
	/// </summary>
	class UICamera_GetKeyStateFunc_Event : LuaInterface.LuaDelegate
	{
		public UICamera_GetKeyStateFunc_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UICamera_GetKeyStateFunc_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		/// <summary>
		/// Lua decides the key state. For each KeyCode asked about, the bool it returns is passed
		/// straight back to the caller.
		/// </summary>
		public System.Boolean Call(UnityEngine.KeyCode param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				func.PCall();
				System.Boolean ret = (System.Boolean)func.CheckObject(typeof(System.Boolean));
				func.EndPCall();
				return ret;
			}
			// A skipped call reports false for the key, as the null-func stub does.
			return default(System.Boolean);
		}

		public System.Boolean CallWithSelf(UnityEngine.KeyCode param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.Push(param0);
				func.PCall();
				System.Boolean ret = (System.Boolean)func.CheckObject(typeof(System.Boolean));
				func.EndPCall();
				return ret;
			}
			return default(System.Boolean);
		}
	}

	/// <summary>
	/// Wraps UICamera.GetAxisFunc. It pushes a string and reads a Single back.
	/// </summary>
	class UICamera_GetAxisFunc_Event : LuaInterface.LuaDelegate
	{
		public UICamera_GetAxisFunc_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UICamera_GetAxisFunc_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		/// <summary>
		/// Returns the float that Lua produced for the axis name.
		/// </summary>
		public System.Single Call(System.String param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				func.PCall();
				// CheckObject is asked for typeof(Single) and the result is unboxed as Single, so
				// a Lua number must come back converted to float, not as a double.
				System.Single ret = (System.Single)func.CheckObject(typeof(System.Single));
				func.EndPCall();
				return ret;
			}
			// A skipped call reports 0f, so every axis reads as zero while IsValue() is false.
			return default(System.Single);
		}

		public System.Single CallWithSelf(System.String param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.Push(param0);
				func.PCall();
				System.Single ret = (System.Single)func.CheckObject(typeof(System.Single));
				func.EndPCall();
				return ret;
			}
			return default(System.Single);
		}
	}

	/// <summary>
	/// Wraps UICamera.OnScreenResize. It is parameterless.
	/// </summary>
	class UICamera_OnScreenResize_Event : LuaInterface.LuaDelegate
	{
		public UICamera_OnScreenResize_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UICamera_OnScreenResize_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
	/// Wraps UICamera.OnCustomInput. It is parameterless.
	/// </summary>
	class UICamera_OnCustomInput_Event : LuaInterface.LuaDelegate
	{
		public UICamera_OnCustomInput_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UICamera_OnCustomInput_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
	/// Wraps UICamera.VoidDelegate, pushing the GameObject.
	/// </summary>
	class UICamera_VoidDelegate_Event : LuaInterface.LuaDelegate
	{
		public UICamera_VoidDelegate_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UICamera_VoidDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
	/// Wraps UICamera.BoolDelegate: the GameObject and then the bool.
	/// </summary>
	class UICamera_BoolDelegate_Event : LuaInterface.LuaDelegate
	{
		public UICamera_BoolDelegate_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UICamera_BoolDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(UnityEngine.GameObject param0, System.Boolean param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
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
				func.Push(self);
				func.Push(param0);
				func.Push(param1);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Wraps UICamera.FloatDelegate. The float is widened to double before it is pushed.
	/// </summary>
	class UICamera_FloatDelegate_Event : LuaInterface.LuaDelegate
	{
		public UICamera_FloatDelegate_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UICamera_FloatDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(UnityEngine.GameObject param0, System.Single param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				// This is the same widening as in the other FloatDelegate wrappers, so Lua sees
				// the float's exact value as a double.
				func.Push((double)param1);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(UnityEngine.GameObject param0, System.Single param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.Push(param0);
				func.Push((double)param1);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Wraps UICamera.VectorDelegate: the GameObject and then the Vector2.
	/// </summary>
	class UICamera_VectorDelegate_Event : LuaInterface.LuaDelegate
	{
		public UICamera_VectorDelegate_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UICamera_VectorDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(UnityEngine.GameObject param0, UnityEngine.Vector2 param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				func.Push(param1);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(UnityEngine.GameObject param0, UnityEngine.Vector2 param1)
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
	/// Wraps UICamera.ObjectDelegate. Two GameObjects keep their order.
	/// </summary>
	class UICamera_ObjectDelegate_Event : LuaInterface.LuaDelegate
	{
		public UICamera_ObjectDelegate_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UICamera_ObjectDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(UnityEngine.GameObject param0, UnityEngine.GameObject param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				func.Push(param1);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(UnityEngine.GameObject param0, UnityEngine.GameObject param1)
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
	/// Wraps UICamera.KeyCodeDelegate: the GameObject and then the KeyCode.
	/// </summary>
	class UICamera_KeyCodeDelegate_Event : LuaInterface.LuaDelegate
	{
		public UICamera_KeyCodeDelegate_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UICamera_KeyCodeDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(UnityEngine.GameObject param0, UnityEngine.KeyCode param1)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				func.Push(param1);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(UnityEngine.GameObject param0, UnityEngine.KeyCode param1)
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
	/// Wraps UICamera.MoveDelegate. Its one Vector2 is the Lua function's first argument, or the
	/// second after self.
	/// </summary>
	class UICamera_MoveDelegate_Event : LuaInterface.LuaDelegate
	{
		public UICamera_MoveDelegate_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UICamera_MoveDelegate_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(UnityEngine.Vector2 param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(UnityEngine.Vector2 param0)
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
	/// Wraps Button.CallBack. It is parameterless.
	/// </summary>
	class Button_CallBack_Event : LuaInterface.LuaDelegate
	{
		public Button_CallBack_Event(LuaInterface.LuaFunction func) : base(func) {}
		public Button_CallBack_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
	/// Wraps Button.SlideCallBack. Its bodies are identical to those of Button_CallBack_Event.
	/// </summary>
	class Button_SlideCallBack_Event : LuaInterface.LuaDelegate
	{
		public Button_SlideCallBack_Event(LuaInterface.LuaFunction func) : base(func) {}
		public Button_SlideCallBack_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
	/// Wraps SpringPosition.OnFinished. It is parameterless.
	/// </summary>
	class SpringPosition_OnFinished_Event : LuaInterface.LuaDelegate
	{
		public SpringPosition_OnFinished_Event(LuaInterface.LuaFunction func) : base(func) {}
		public SpringPosition_OnFinished_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
	/// Wraps UIWrapContent.OnInitializeItem, pushing a GameObject followed by two ints.
	/// </summary>
	class UIWrapContent_OnInitializeItem_Event : LuaInterface.LuaDelegate
	{
		public UIWrapContent_OnInitializeItem_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIWrapContent_OnInitializeItem_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		/// <summary>
		/// Both ints are pushed in declaration order. A Lua function(go, a, b) gets param1 as a and
		/// param2 as b.
		/// </summary>
		public void Call(UnityEngine.GameObject param0, System.Int32 param1, System.Int32 param2)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				func.Push(param1);
				func.Push(param2);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(UnityEngine.GameObject param0, System.Int32 param1, System.Int32 param2)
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
	/// Wraps UIWrapContent.OnDragNotification. It is parameterless.
	/// </summary>
	class UIWrapContent_OnDragNotification_Event : LuaInterface.LuaDelegate
	{
		public UIWrapContent_OnDragNotification_Event(LuaInterface.LuaFunction func) : base(func) {}
		public UIWrapContent_OnDragNotification_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
	/// Wraps TypewriterEffect.TWEEventHandler. It is parameterless.
	/// </summary>
	class TypewriterEffect_TWEEventHandler_Event : LuaInterface.LuaDelegate
	{
		public TypewriterEffect_TWEEventHandler_Event(LuaInterface.LuaFunction func) : base(func) {}
		public TypewriterEffect_TWEEventHandler_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
	/// Wraps LanguageDefine.GetLanguageResPathFunc. It pushes a string and reads a string back.
	/// </summary>
	class LanguageDefine_GetLanguageResPathFunc_Event : LuaInterface.LuaDelegate
	{
		public LanguageDefine_GetLanguageResPathFunc_Event(LuaInterface.LuaFunction func) : base(func) {}
		public LanguageDefine_GetLanguageResPathFunc_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		/// <summary>
		/// Returns the string that Lua produced for param0.
		/// </summary>
		public System.String Call(System.String param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(param0);
				func.PCall();
				// The cast to String is a reference cast, not an unboxing. A null from CheckObject
				// passes through as a null string, where the bool, int, char and float wrappers
				// above must receive a boxed value.
				System.String ret = (System.String)func.CheckObject(typeof(System.String));
				func.EndPCall();
				return ret;
			}
			// A skipped call returns null, not an empty string.
			return null;
		}

		/// <summary>
		/// self first, then the string, so the Lua method's declared parameter receives param0.
		/// </summary>
		public System.String CallWithSelf(System.String param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				func.Push(param0);
				func.PCall();
				System.String ret = (System.String)func.CheckObject(typeof(System.String));
				func.EndPCall();
				return ret;
			}
			return null;
		}
	}

	/// <summary>
	/// Wraps EasyTouch.EasyTouchHandler. It is the only wrapper in this file whose argument goes
	/// through PushObject.
	/// </summary>
	class EasyTouch_EasyTouchHandler_Event : LuaInterface.LuaDelegate
	{
		public EasyTouch_EasyTouchHandler_Event(LuaInterface.LuaFunction func) : base(func) {}
		public EasyTouch_EasyTouchHandler_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

		public void Call(Gesture param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				// The Gesture is pushed with PushObject rather than Push, unlike every other
				// argument in this file.
				func.PushObject(param0);
				func.PCall();            
				func.EndPCall();
			} else {}
		}

		public void CallWithSelf(Gesture param0)
		{
			if (LuaScriptMgr.IsValue()) 
			{
				func.BeginPCall();
				func.Push(self);
				// This uses the same PushObject call as in Call. self still goes through Push
				// ahead of it.
				func.PushObject(param0);
				func.PCall();           
				func.EndPCall();
			} else {}
		}
	}

	/// <summary>
	/// Wraps Downloader.OnDownloaded. It is parameterless.
	/// </summary>
	class GameEngine_Utils_Downloader_OnDownloaded_Event : LuaInterface.LuaDelegate
	{
		public GameEngine_Utils_Downloader_OnDownloaded_Event(LuaInterface.LuaFunction func) : base(func) {}
		public GameEngine_Utils_Downloader_OnDownloaded_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
	/// Wraps Downloader.OnDownloadFailed. It is parameterless, so the Lua function receives no
	/// arguments, or only self.
	/// </summary>
	class GameEngine_Utils_Downloader_OnDownloadFailed_Event : LuaInterface.LuaDelegate
	{
		public GameEngine_Utils_Downloader_OnDownloadFailed_Event(LuaInterface.LuaFunction func) : base(func) {}
		public GameEngine_Utils_Downloader_OnDownloadFailed_Event(LuaInterface.LuaFunction func, LuaInterface.LuaTable self) : base(func, self) { }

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
}
