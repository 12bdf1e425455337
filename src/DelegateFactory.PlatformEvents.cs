/*
 * Wraps Lua functions so platform callbacks that carry one string, or no value, can run Lua code.
 * Each nested class holds a Lua function and, when built with a table, that table as self. Call
 * passes the callback's arguments to the function, while CallWithSelf pushes the table first so
 * the function receives it as its first parameter. Each call first checks LuaScriptMgr.IsValue()
 * and does nothing when it returns false.
 */
using System;
using LuaInterface;

public static partial class DelegateFactory {
	partial class GameEngine_Utils_JavaMrg_EndPlayMusicCallFunc_Event : LuaDelegate {
		/// <summary>
		/// The string is pushed after BeginPCall and before PCall, so PCall runs the function with
		/// it as the only argument; EndPCall then closes the call.
		/// </summary>
		public void Call(System.String param0) {
			if (LuaScriptMgr.IsValue())
			{
				func.BeginPCall();
				func.Push(param0);
				func.PCall();
				func.EndPCall();
			}
			else
			{
			}
		}
	
		/// <summary>
		/// Self goes onto the stack before param0, so the Lua function receives (self, param0), as
		/// in a colon-style method call.
		/// </summary>
		public void CallWithSelf(System.String param0) {
			if (LuaScriptMgr.IsValue())
			{
				func.BeginPCall();
				func.Push(self);
				func.Push(param0);
				func.PCall();
				func.EndPCall();
			}
			else
			{
			}
		}
	
	}
	
	class GameEngine_Utils_JavaMrg_JavaCallback_Event : LuaDelegate {
		public GameEngine_Utils_JavaMrg_JavaCallback_Event(LuaFunction func) : base(func) {
		}
		
		/// <summary>
		/// The table given here is the self that CallWithSelf pushes.
		/// </summary>
		public GameEngine_Utils_JavaMrg_JavaCallback_Event(LuaFunction func, LuaTable self) : base(func, self) {
		}
		
		public void Call(System.String param0) {
			if (LuaScriptMgr.IsValue())
			{
				func.BeginPCall();
				func.Push(param0);
				func.PCall();
				func.EndPCall();
			}
			else
			{
			}
		}
	
		public void CallWithSelf(System.String param0) {
			if (LuaScriptMgr.IsValue())
			{
				func.BeginPCall();
				func.Push(self);
				func.Push(param0);
				func.PCall();
				func.EndPCall();
			}
			else
			{
			}
		}
	
	}
	
	class GameEngine_Utils_IOSMrg_EndTalkCallFunc_Event : LuaDelegate {
		public GameEngine_Utils_IOSMrg_EndTalkCallFunc_Event(LuaFunction func) : base(func) {
		}
		
		public GameEngine_Utils_IOSMrg_EndTalkCallFunc_Event(LuaFunction func, LuaTable self) : base(func, self) {
		}
		
		/// <summary>
		/// Unlike the other Call methods, this one calls func.Call() directly instead of the
		/// BeginPCall, PCall, EndPCall sequence.
		/// </summary>
		public void Call() {
			if (LuaScriptMgr.IsValue())
			{
				func.Call();
			}
			else
			{
			}
		}
	
		/// <summary>
		/// Only self is pushed, so the Lua function gets the table as its single argument.
		/// </summary>
		public void CallWithSelf() {
			if (LuaScriptMgr.IsValue())
			{
				func.BeginPCall();
				func.Push(self);
				func.PCall();
				func.EndPCall();
			}
			else
			{
			}
		}
	
	}
	
	class GameEngine_Utils_IOSMrg_EndPlayMusicCallFunc_Event : LuaDelegate {
		public GameEngine_Utils_IOSMrg_EndPlayMusicCallFunc_Event(LuaFunction func) : base(func) {
		}
		
		public GameEngine_Utils_IOSMrg_EndPlayMusicCallFunc_Event(LuaFunction func, LuaTable self) : base(func, self) {
		}
		
		public void Call(System.String param0) {
			if (LuaScriptMgr.IsValue())
			{
				func.BeginPCall();
				func.Push(param0);
				func.PCall();
				func.EndPCall();
			}
			else
			{
			}
		}
	
		public void CallWithSelf(System.String param0) {
			if (LuaScriptMgr.IsValue())
			{
				func.BeginPCall();
				func.Push(self);
				func.Push(param0);
				func.PCall();
				func.EndPCall();
			}
			else
			{
			}
		}
	
	}
	
	class GameEngine_Utils_IOSMrg_ReplayCallBack_Event : LuaDelegate {
		public GameEngine_Utils_IOSMrg_ReplayCallBack_Event(LuaFunction func) : base(func) {
		}
		
		public GameEngine_Utils_IOSMrg_ReplayCallBack_Event(LuaFunction func, LuaTable self) : base(func, self) {
		}
		
		/// <summary>
		/// If IsValue() is false, the string is dropped and the caller gets no signal that Lua was
		/// not run.
		/// </summary>
		public void Call(System.String param0) {
			if (LuaScriptMgr.IsValue())
			{
				func.BeginPCall();
				func.Push(param0);
				func.PCall();
				func.EndPCall();
			}
			else
			{
			}
		}
	
		public void CallWithSelf(System.String param0) {
			if (LuaScriptMgr.IsValue())
			{
				func.BeginPCall();
				func.Push(self);
				func.Push(param0);
				func.PCall();
				func.EndPCall();
			}
			else
			{
			}
		}
	
	}
	
	class GameEngine_Utils_IOSMrg_SDKCallback_Event : LuaDelegate {
		public GameEngine_Utils_IOSMrg_SDKCallback_Event(LuaFunction func) : base(func) {
		}
		
		public GameEngine_Utils_IOSMrg_SDKCallback_Event(LuaFunction func, LuaTable self) : base(func, self) {
		}
		
		public void Call(System.String param0) {
			if (LuaScriptMgr.IsValue())
			{
				func.BeginPCall();
				func.Push(param0);
				func.PCall();
				func.EndPCall();
			}
			else
			{
			}
		}
	
		public void CallWithSelf(System.String param0) {
			if (LuaScriptMgr.IsValue())
			{
				func.BeginPCall();
				func.Push(self);
				func.Push(param0);
				func.PCall();
				func.EndPCall();
			}
			else
			{
			}
		}
	
	}
	
	/// <summary>
	/// Delegate type that takes a Lua function, a self table and a flag, and returns a Delegate.
	/// </summary>
	public delegate Delegate DelegateValue(LuaFunction func, LuaTable self, bool flag);
}
