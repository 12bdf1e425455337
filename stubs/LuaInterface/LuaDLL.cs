// Part of the ToLua runtime stand-in (stubs/LuaInterface): P/Invoke over Debian's liblua5.1.so.0 and the Lua C modules.
// luaopen_pb, luaopen_sproto_core and luaopen_protobuf_c have no served package: each opens an EMPTY module table
// (also stored in package.loaded) so that scripts requiring them load, but they provide no functions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace LuaInterface
{
    public static class LuaDLL
    {
        /// <summary>
        /// ToLua's LuaDLL binds to its own tolua native library, while this stub binds to the
        /// system Lua 5.1 library, so tolua's own native entries cannot be reached through it.
        /// </summary>
        const string LUADLL = "liblua5.1.so.0";
        const int RTLD_NOW = 2, RTLD_GLOBAL = 0x100;

        [DllImport("libc.so.6", EntryPoint = "dlopen")]
        static extern IntPtr dlopen(string file, int mode);

        static LuaDLL()
        {
            // The Lua C modules resolve lua_* from the global namespace: load liblua globally before any of them.
            if (dlopen(LUADLL, RTLD_NOW | RTLD_GLOBAL) == IntPtr.Zero)
                throw new DllNotFoundException(LUADLL + " could not be loaded (install liblua5.1-0)");
        }

        // ---- raw API (only what the stand-in uses) ----
        [DllImport(LUADLL)] internal static extern IntPtr luaL_newstate();
        [DllImport(LUADLL)] internal static extern void luaL_openlibs(IntPtr L);
        [DllImport(LUADLL)] internal static extern void lua_close(IntPtr L);
        [DllImport(LUADLL)] public static extern int lua_gettop(IntPtr L);
        [DllImport(LUADLL)] internal static extern void lua_settop(IntPtr L, int idx);
        [DllImport(LUADLL)] internal static extern void lua_pushvalue(IntPtr L, int idx);
        [DllImport(LUADLL)] internal static extern void lua_insert(IntPtr L, int idx);
        [DllImport(LUADLL)] internal static extern void lua_remove(IntPtr L, int idx);
        [DllImport(LUADLL)] public static extern LuaTypes lua_type(IntPtr L, int idx);
        [DllImport(LUADLL)] internal static extern int lua_isnumber(IntPtr L, int idx);
        [DllImport(LUADLL)] public static extern double lua_tonumber(IntPtr L, int idx);
        [DllImport(LUADLL)] [return: MarshalAs(UnmanagedType.Bool)] public static extern bool lua_toboolean(IntPtr L, int idx);
        [DllImport(LUADLL)] internal static extern IntPtr lua_tolstring(IntPtr L, int idx, out UIntPtr len);
        [DllImport(LUADLL)] internal static extern IntPtr lua_touserdata(IntPtr L, int idx);
        [DllImport(LUADLL)] internal static extern UIntPtr lua_objlen(IntPtr L, int idx);
        [DllImport(LUADLL)] internal static extern int lua_rawequal(IntPtr L, int idx1, int idx2);
        [DllImport(LUADLL)] internal static extern void lua_pushnil(IntPtr L);
        [DllImport(LUADLL)] public static extern void lua_pushnumber(IntPtr L, double n);
        [DllImport(LUADLL, EntryPoint = "lua_pushinteger")] static extern void lua_pushinteger_native(IntPtr L, IntPtr n);
        [DllImport(LUADLL)] internal static extern void lua_pushlstring(IntPtr L, byte[] s, UIntPtr len);
        [DllImport(LUADLL)] public static extern void lua_pushboolean(IntPtr L, [MarshalAs(UnmanagedType.Bool)] bool b);
        [DllImport(LUADLL)] internal static extern void lua_pushcclosure(IntPtr L, IntPtr fn, int n);
        [DllImport(LUADLL)] internal static extern void lua_pushlightuserdata(IntPtr L, IntPtr p);
        [DllImport(LUADLL)] internal static extern IntPtr lua_newuserdata(IntPtr L, UIntPtr size);
        [DllImport(LUADLL)] internal static extern void lua_createtable(IntPtr L, int narr, int nrec);
        [DllImport(LUADLL)] internal static extern void lua_rawget(IntPtr L, int idx);
        [DllImport(LUADLL)] internal static extern void lua_rawset(IntPtr L, int idx);
        [DllImport(LUADLL)] internal static extern void lua_rawgeti(IntPtr L, int idx, int n);
        [DllImport(LUADLL)] internal static extern void lua_rawseti(IntPtr L, int idx, int n);
        [DllImport(LUADLL)] internal static extern int lua_getmetatable(IntPtr L, int idx);
        [DllImport(LUADLL)] internal static extern int lua_setmetatable(IntPtr L, int idx);
        [DllImport(LUADLL)] internal static extern int lua_next(IntPtr L, int idx);
        [DllImport(LUADLL)] internal static extern int lua_pcall(IntPtr L, int nargs, int nresults, int errfunc);
        [DllImport(LUADLL)] internal static extern int luaL_loadbuffer(IntPtr L, byte[] buff, UIntPtr size, string name);
        [DllImport(LUADLL)] internal static extern int lua_gc(IntPtr L, int what, int data);
        [DllImport(LUADLL)] internal static extern int luaL_ref(IntPtr L, int t);
        [DllImport(LUADLL)] internal static extern void luaL_unref(IntPtr L, int t, int r);

        internal const int LUA_MULTRET = -1;

        // ---- helpers the wraps call (none of them raises a Lua error natively) ----
        public static void lua_pushinteger(IntPtr L, int n)
        {
            lua_pushinteger_native(L, (IntPtr)n);
        }

        public static void lua_pushstring(IntPtr L, string s)
        {
            if (s == null) { lua_pushnil(L); return; }
            byte[] b = Encoding.UTF8.GetBytes(s);
            lua_pushlstring(L, b, (UIntPtr)b.Length);
        }

        internal static void lua_pushbytes(IntPtr L, byte[] b)
        {
            lua_pushlstring(L, b, (UIntPtr)b.Length);
        }

        internal static byte[] lua_tobytes(IntPtr L, int idx)
        {
            IntPtr p = lua_tolstring(L, idx, out UIntPtr len);
            if (p == IntPtr.Zero) return null;
            byte[] b = new byte[(int)len];
            Marshal.Copy(p, b, 0, b.Length);
            return b;
        }

        internal static string lua_tostring(IntPtr L, int idx)
        {
            byte[] b = lua_tobytes(L, idx);
            return b == null ? null : Encoding.UTF8.GetString(b);
        }

        internal static void lua_pop(IntPtr L, int n)
        {
            lua_settop(L, -n - 1);
        }

        internal static string luaL_typename(IntPtr L, int idx)
        {
            LuaTypes t = lua_type(L, idx);
            return t == LuaTypes.LUA_TNONE ? "no value" : t.ToString().Substring(5).ToLowerInvariant();
        }

        /// <summary>
        /// Lua's own luaL_argerror also names the function ("bad argument #1 to 'f' ...") and
        /// lowers the index by one for a method call; the message built here does neither.
        /// </summary>
        internal static LuaException ArgError(IntPtr L, int idx, string expected)
        {
            return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", idx, expected, luaL_typename(L, idx)));
        }

        /// <summary>
        /// ToLua's luaL_checknumber is Lua's native one, which raises a Lua error at once; this one
        /// throws a C# LuaException, which Dispatch catches and hands back to Lua as the error
        /// results.
        /// </summary>
        public static double luaL_checknumber(IntPtr L, int idx)
        {
            if (lua_isnumber(L, idx) == 0) throw ArgError(L, idx, "number");
            return lua_tonumber(L, idx);
        }

        /// <summary>
        /// As with luaL_checknumber here, a wrong type throws a C# LuaException instead of raising
        /// a Lua error at once.
        /// </summary>
        public static bool luaL_checkboolean(IntPtr L, int idx)
        {
            if (lua_type(L, idx) != LuaTypes.LUA_TBOOLEAN) throw ArgError(L, idx, "boolean");
            return lua_toboolean(L, idx);
        }

        // The error is not raised here (that would longjmp across .NET frames): the message is kept and the
        // dispatcher raises it in Lua after the C# function has returned (see LuaState.Dispatch).
        public static int toluaL_exception(IntPtr L, Exception e, string msg = null)
        {
            LuaState.pendingError = msg ?? e.Message;
            return 0;
        }

        public static int luaL_throw(IntPtr L, string message)
        {
            LuaState.pendingError = message;
            return 0;
        }

        // ---- library openers: each leaves the module table on the stack ----
        public static int luaopen_pb(IntPtr L) { return OpenEmpty(L, "pb"); }
        public static int luaopen_sproto_core(IntPtr L) { return OpenEmpty(L, "sproto.core"); }
        public static int luaopen_protobuf_c(IntPtr L) { return OpenEmpty(L, "protobuf.c"); }
        public static int luaopen_lpeg(IntPtr L) { return OpenNative(L, "lpeg", "luaopen_lpeg"); }
        public static int luaopen_bit(IntPtr L) { return OpenNative(L, "bit", "luaopen_bit"); }
        public static int luaopen_socket_core(IntPtr L) { return OpenNative(L, "socket.core", "luaopen_socket_core"); }
        public static int luaopen_cjson(IntPtr L) { return OpenNative(L, "cjson", "luaopen_cjson"); }
        public static int luaopen_cjson_safe(IntPtr L) { return OpenNative(L, "cjson", "luaopen_cjson_safe"); }

        static int OpenEmpty(IntPtr L, string name)
        {
            lua_createtable(L, 0, 0);
            SetLoaded(L, name);
            return 1;
        }

        static readonly Dictionary<string, IntPtr> modules = new Dictionary<string, IntPtr>();

        // Finds the module's .so through package.cpath (Debian's default lists /usr/lib/<arch>/lua/5.1/?.so), loads it,
        // and calls its luaopen_* entry under lua_pcall, so that a Lua error in it stays native. The module is also
        // stored in package.loaded under its require name (lpeg, bit, socket.core, cjson, cjson.safe).
        static int OpenNative(IntPtr L, string module, string entry)
        {
            string loadedName = entry.Substring(8).Replace('_', '.');
            if (!modules.TryGetValue(module, out IntPtr lib))
            {
                lib = NativeLibrary.Load(FindModule(L, module));
                modules[module] = lib;
            }
            lua_pushcclosure(L, NativeLibrary.GetExport(lib, entry), 0);
            if (lua_pcall(L, 0, 1, 0) != 0)
            {
                string msg = lua_tostring(L, -1);
                lua_pop(L, 1);
                throw new LuaException(entry + ": " + msg);
            }
            SetLoaded(L, loadedName);
            return 1;
        }

        static string FindModule(IntPtr L, string module)
        {
            lua_pushstring(L, "package");
            lua_rawget(L, LuaIndexes.LUA_GLOBALSINDEX);
            string cpath = null;
            if (lua_type(L, -1) == LuaTypes.LUA_TTABLE)
            {
                lua_pushstring(L, "cpath");
                lua_rawget(L, -2);
                cpath = lua_tostring(L, -1);
                lua_pop(L, 1);
            }
            lua_pop(L, 1);
            string name = module.Replace('.', '/');
            foreach (string pattern in (cpath ?? "").Split(';'))
            {
                string file = pattern.Replace("?", name);
                if (pattern.Length > 0 && File.Exists(file)) return file;
            }
            throw new DllNotFoundException("Lua module " + module + " not found in package.cpath " + cpath);
        }

        // package.loaded[name] = value on top (left on the stack).
        static void SetLoaded(IntPtr L, string name)
        {
            lua_pushstring(L, "_LOADED");
            lua_rawget(L, LuaIndexes.LUA_REGISTRYINDEX);
            if (lua_type(L, -1) == LuaTypes.LUA_TTABLE)
            {
                lua_pushstring(L, name);
                lua_pushvalue(L, -3);
                lua_rawset(L, -3);
            }
            lua_pop(L, 1);
        }
    }
}
