// Part of the ToLua runtime stand-in (stubs/LuaInterface): C# references to Lua functions and tables.
using System;
using System.Collections.Generic;

namespace LuaInterface
{
    /// <summary>A Lua value kept in the registry of its state; Dispose releases it.</summary>
    public abstract class LuaBaseRef : IDisposable
    {
        internal readonly LuaState state;
        internal int reference;

        internal LuaBaseRef(LuaState state, int reference)
        {
            this.state = state;
            this.reference = reference;
        }

        internal IntPtr L
        {
            get
            {
                if (state.L == IntPtr.Zero || reference <= 0) throw new LuaException("the Lua state or reference is closed");
                return state.L;
            }
        }

        public void Dispose()
        {
            if (state.L != IntPtr.Zero && reference > 0) LuaDLL.luaL_unref(state.L, LuaIndexes.LUA_REGISTRYINDEX, reference);
            reference = 0;
        }
    }

    public class LuaTable : LuaBaseRef
    {
        internal LuaTable(LuaState state, int reference) : base(state, reference)
        {
        }
    }

    /// <summary>
    /// A Lua function. Call(args) runs it and returns its results (null when there are none). The step-wise form
    /// is BeginPCall, Push..., PCall, reading results with CheckObject, EndPCall. A Lua error becomes a LuaException.
    /// </summary>
    public class LuaFunction : LuaBaseRef
    {
        readonly Stack<int> tops = new Stack<int>();
        int resultIndex;

        internal LuaFunction(LuaState state, int reference) : base(state, reference)
        {
        }

        public object[] Call(params object[] args)
        {
            BeginPCall();
            if (args != null) foreach (object arg in args) Push(arg);
            PCall();
            object[] results = LuaState.Results(L, tops.Peek());
            EndPCall();
            return results;
        }

        public void BeginPCall()
        {
            tops.Push(LuaDLL.lua_gettop(L));
            LuaDLL.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, reference);
        }

        /// <summary>Pushes an argument by its runtime type (see ToLua.Push).</summary>
        public void Push(object o)
        {
            ToLua.Push(L, o);
        }

        public void PushObject(object o)
        {
            ToLua.Push(L, o);
        }

        public void PCall()
        {
            int top = tops.Peek();
            if (LuaDLL.lua_pcall(L, LuaDLL.lua_gettop(L) - top - 1, LuaDLL.LUA_MULTRET, 0) != 0)
            {
                tops.Pop();
                throw LuaState.PopError(L, top);
            }
            resultIndex = top + 1;
        }

        /// <summary>The next result of the last PCall as type t.</summary>
        public object CheckObject(Type t)
        {
            return ToLua.CheckObject(L, resultIndex++, t);
        }

        public void EndPCall()
        {
            LuaDLL.lua_settop(L, tops.Pop());
        }
    }

    /// <summary>Base of the DelegateFactory adapters: the Lua function and, for a method, its self table.</summary>
    public class LuaDelegate
    {
        public LuaFunction func;
        public LuaTable self;

        public LuaDelegate(LuaFunction func)
        {
            this.func = func;
        }

        public LuaDelegate(LuaFunction func, LuaTable self)
        {
            this.func = func;
            this.self = self;
        }
    }

    /// <summary>Raw bytes that cross to Lua as a Lua string.</summary>
    public class LuaStringBuffer
    {
        public byte[] buffer;

        public LuaStringBuffer(byte[] buffer)
        {
            this.buffer = buffer;
        }
    }
}
