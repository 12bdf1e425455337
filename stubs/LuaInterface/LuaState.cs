// Part of the ToLua runtime stand-in (stubs/LuaInterface): a Lua 5.1 state, running chunks and registering C# classes.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace LuaInterface
{
    /// <summary>
    /// A Lua state. C# functions reach Lua through one native entry (Dispatch) that calls them by id and catches
    /// everything: an error (toluaL_exception, luaL_throw, an escaped exception) comes back as the results
    /// (ERROR_MARK, message) and a small Lua wrapper raises it with error() once the .NET frame has returned.
    /// Registered classes are Lua tables at their namespace path whose metatable looks names up in the class
    /// record (functions, then RegVar getters/setters, then the base class record); objects are full userdata
    /// holding a handle into ToLua's object table, with one metatable per registered type.
    /// </summary>
    public class LuaState : IDisposable
    {
        [ThreadStatic] internal static string pendingError;

        static readonly IntPtr ERROR_MARK = (IntPtr)0x7E55;
        static readonly List<LuaCSFunction> functions = new List<LuaCSFunction>();
        static readonly Dictionary<LuaCSFunction, int> functionIds = new Dictionary<LuaCSFunction, int>();
        static readonly Dictionary<Type, int> typeIds = new Dictionary<Type, int>();
        static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();

        internal IntPtr L;
        internal int mtsRef, cacheRef;
        int helpersRef, libIds;
        Type classBase;
        readonly HashSet<Type> registered = new HashSet<Type>();

        public LuaState()
        {
            L = LuaDLL.luaL_newstate();
            LuaDLL.luaL_openlibs(L);
            states[L] = this;
            LuaDLL.lua_pushstring(L, "tolua_main");
            LuaDLL.lua_pushlightuserdata(L, L);
            LuaDLL.lua_rawset(L, LuaIndexes.LUA_REGISTRYINDEX);

            byte[] boot = Encoding.UTF8.GetBytes(Bootstrap);
            if (LuaDLL.luaL_loadbuffer(L, boot, (UIntPtr)boot.Length, "=tolua") != 0) throw PopError(L, 0);
            LuaDLL.lua_pushlightuserdata(L, ERROR_MARK);
            LuaCSFunction[] builtins = { ToLua.Gc, ToLua.op_ToString, ToLua.Eq, ToLua.ReflGet, ToLua.ReflSet, ToLua.ReflCall, ToLua.ReadFile, ToLua.Print };
            foreach (LuaCSFunction f in builtins) PushFunction(L, f);
            if (LuaDLL.lua_pcall(L, builtins.Length + 1, 1, 0) != 0) throw PopError(L, 0);
            LuaDLL.lua_pushstring(L, "mts");
            LuaDLL.lua_rawget(L, -2);
            mtsRef = LuaDLL.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
            LuaDLL.lua_pushstring(L, "cache");
            LuaDLL.lua_rawget(L, -2);
            cacheRef = LuaDLL.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
            helpersRef = LuaDLL.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
        }

        /// <summary>The LuaState owning L (L may be one of its coroutines).</summary>
        internal static LuaState Get(IntPtr L)
        {
            LuaDLL.lua_pushstring(L, "tolua_main");
            LuaDLL.lua_rawget(L, LuaIndexes.LUA_REGISTRYINDEX);
            IntPtr main = LuaDLL.lua_touserdata(L, -1);
            LuaDLL.lua_pop(L, 1);
            LuaState state;
            if (!states.TryGetValue(main, out state)) throw new LuaException("no LuaState for this lua_State");
            return state;
        }

        internal static LuaException PopError(IntPtr L, int top)
        {
            string msg = LuaDLL.lua_tostring(L, -1) ?? LuaDLL.luaL_typename(L, -1);
            LuaDLL.lua_settop(L, top);
            return new LuaException(msg);
        }

        // ---- C# functions as Lua C closures ----
        internal static unsafe void PushFunction(IntPtr L, LuaCSFunction fn)
        {
            int id;
            if (!functionIds.TryGetValue(fn, out id))
            {
                id = functions.Count;
                functions.Add(fn);      // also keeps the delegate alive
                functionIds[fn] = id;
            }
            LuaDLL.lua_pushnumber(L, id);
            LuaDLL.lua_pushcclosure(L, (IntPtr)(delegate* unmanaged[Cdecl]<IntPtr, int>)&Dispatch, 1);
        }

        [UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
        static int Dispatch(IntPtr L)
        {
            string error;
            try
            {
                int id = (int)LuaDLL.lua_tonumber(L, LuaIndexes.LUA_GLOBALSINDEX - 1);
                pendingError = null;
                int n = functions[id](L);
                error = pendingError;
                if (error == null)
                {
                    if (n >= 0 && n <= LuaDLL.lua_gettop(L)) return n;
                    error = "C# function returned a bad result count " + n;
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            pendingError = null;
            LuaDLL.lua_settop(L, 0);
            LuaDLL.lua_pushlightuserdata(L, ERROR_MARK);
            LuaDLL.lua_pushstring(L, error);
            return 2;
        }

        // ---- helpers defined by the bootstrap chunk, called under lua_pcall ----
        void BeginHelper(string name)
        {
            LuaDLL.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, helpersRef);
            LuaDLL.lua_pushstring(L, name);
            LuaDLL.lua_rawget(L, -2);
            LuaDLL.lua_remove(L, -2);
        }

        void EndHelper(int nargs, int nresults)
        {
            if (LuaDLL.lua_pcall(L, nargs, nresults, 0) != 0) throw PopError(L, LuaDLL.lua_gettop(L) - 1);
        }

        // ---- search paths, start, chunks ----
        public void AddSearchPath(string path)
        {
            LuaFileUtils.Instance.AddSearchPath(path);
        }

        /// <summary>Nothing left to do: libraries, the require loader and print are set up by the constructor.</summary>
        public void Start()
        {
        }

        public object[] DoString(string chunk, string chunkName = "LuaState.cs")
        {
            return DoBuffer(Encoding.UTF8.GetBytes(chunk), chunkName);
        }

        public object[] DoFile(string fileName)
        {
            byte[] bytes = LuaFileUtils.Instance.ReadFile(fileName);
            if (bytes == null) throw new LuaException("cannot open " + fileName);
            return DoBuffer(bytes, "@" + (LuaFileUtils.Instance.FindFile(fileName) ?? fileName));
        }

        object[] DoBuffer(byte[] bytes, string chunkName)
        {
            int top = LuaDLL.lua_gettop(L);
            bytes = StripBom(bytes);
            if (LuaDLL.luaL_loadbuffer(L, bytes, (UIntPtr)bytes.Length, chunkName) != 0
                || LuaDLL.lua_pcall(L, 0, LuaDLL.LUA_MULTRET, 0) != 0)
                throw PopError(L, top);
            object[] results = Results(L, top);
            LuaDLL.lua_settop(L, top);
            return results;
        }

        /// <summary>The values above top as C# objects, or null when there are none.</summary>
        internal static object[] Results(IntPtr L, int top)
        {
            int n = LuaDLL.lua_gettop(L) - top;
            if (n <= 0) return null;
            object[] results = new object[n];
            for (int i = 0; i < n; i++) results[i] = ToLua.ToVarObject(L, top + 1 + i);
            return results;
        }

        internal static byte[] StripBom(byte[] b)
        {
            if (b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF)
            {
                byte[] rest = new byte[b.Length - 3];
                Array.Copy(b, 3, rest, 0, rest.Length);
                return rest;
            }
            return b;
        }

        // ---- globals by dotted name ----
        public LuaFunction GetFunction(string name, bool beLogMiss = true)
        {
            return GetPath(name, LuaTypes.LUA_TFUNCTION, beLogMiss) as LuaFunction;
        }

        public LuaTable GetTable(string name, bool beLogMiss = true)
        {
            return GetPath(name, LuaTypes.LUA_TTABLE, beLogMiss) as LuaTable;
        }

        /// <summary>
        /// Each call makes a new registry reference and a new LuaFunction or LuaTable, unlike
        /// ToLua, which caches them by name. Two calls for one name therefore give two objects, and
        /// each holds its own reference until it is disposed.
        /// </summary>
        object GetPath(string name, LuaTypes type, bool beLogMiss)
        {
            int top = LuaDLL.lua_gettop(L);
            BeginHelper("getpath");
            LuaDLL.lua_pushstring(L, name);
            object result = null;
            if (LuaDLL.lua_pcall(L, 1, 1, 0) == 0 && LuaDLL.lua_type(L, -1) == type) result = ToLua.ToVarObject(L, -1);
            LuaDLL.lua_settop(L, top);
            if (result == null && beLogMiss) Console.Error.WriteLine("Lua " + type.ToString().Substring(6).ToLowerInvariant() + " " + name + " not found");
            return result;
        }

        // ---- raw stack access ----
        public int LuaGC(LuaGCOptions what, int data = 0)
        {
            return LuaDLL.lua_gc(L, (int)what, data);
        }

        public void LuaSetTop(int top)
        {
            LuaDLL.lua_settop(L, top);
        }

        /// <summary>Pushes t[key] for the table at idx (raw access, no metamethods).</summary>
        public void LuaGetField(int idx, string key)
        {
            // ToLua's LuaGetField goes through the table's __index metamethod, but this one reads
            // raw. A key that exists only through __index, such as a member of a class registered
            // here, reads as nil.
            idx = AbsIndex(L, idx);
            LuaDLL.lua_pushstring(L, key);
            LuaDLL.lua_rawget(L, idx);
        }

        /// <summary>Pops a value and stores it as t[key] for the table at idx (raw access).</summary>
        public void LuaSetField(int idx, string key)
        {
            // The store is raw as well, unlike ToLua's LuaSetField. A value set on a registered
            // class table skips its __newindex, so it never reaches a RegVar setter and is stored
            // as a plain table field.
            idx = AbsIndex(L, idx);
            LuaDLL.lua_pushstring(L, key);
            LuaDLL.lua_insert(L, -2);
            LuaDLL.lua_rawset(L, idx);
        }

        internal static int AbsIndex(IntPtr L, int idx)
        {
            return idx < 0 && idx > LuaIndexes.LUA_REGISTRYINDEX ? LuaDLL.lua_gettop(L) + idx + 1 : idx;
        }

        /// <summary>Runs a library opener (LuaDLL.luaopen_*), which leaves the module table on the stack.</summary>
        public int OpenLibs(LuaCSFunction open)
        {
            return open(L);
        }

        // ---- class registration ----
        internal static int TypeId(Type t)
        {
            int id;
            if (!typeIds.TryGetValue(t, out id)) typeIds[t] = id = typeIds.Count + 1;
            return id;
        }

        void Begin(string path, int id)
        {
            BeginHelper("class");
            LuaDLL.lua_pushstring(L, path);
            LuaDLL.lua_pushnumber(L, id);
            EndHelper(2, 0);
        }

        /// <summary>
        /// ToLua places a class in the module opened by BeginModule, but this stub takes the path
        /// from the type's full name alone, with '+' of nested types turned into '.'. For example,
        /// Game.UI+Panel gives Game.UI.Panel, and with name "P" the cut after the last '.' (index
        /// 7) gives Game.UI.P.
        /// </summary>
        static string LuaPath(Type t, string name)
        {
            string path = t.FullName.Replace('+', '.');
            return name == null ? path : path.Substring(0, path.LastIndexOf('.') + 1) + name;
        }

        public void BeginClass(Type t, Type baseType, string name = null)
        {
            Begin(LuaPath(t, name), TypeId(t));
            registered.Add(t);
            classBase = baseType;
        }

        public void EndClass()
        {
            Type b = classBase;
            while (b != null && !registered.Contains(b)) b = b.BaseType;
            BeginHelper("endclass");
            if (b == null) LuaDLL.lua_pushnil(L); else LuaDLL.lua_pushnumber(L, TypeId(b));
            EndHelper(1, 0);
            classBase = null;
        }

        public void BeginEnum(Type t)
        {
            BeginClass(t, null);
        }

        public void EndEnum()
        {
            EndClass();
        }

        public void BeginStaticLibs(string name)
        {
            Begin(name, --libIds);
            classBase = null;
        }

        public void EndStaticLibs()
        {
            EndClass();
        }

        /// <summary>A function of the class; names starting with "__" become metamethods of its objects.</summary>
        public void RegFunction(string name, LuaCSFunction func)
        {
            BeginHelper("func");
            LuaDLL.lua_pushstring(L, name);
            PushFunction(L, func);
            EndHelper(2, 0);
        }

        /// <summary>A field: get(self) pushes the value, set(self, value) stores it; a null set makes it read-only.</summary>
        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            BeginHelper("var");
            LuaDLL.lua_pushstring(L, name);
            if (get == null) LuaDLL.lua_pushnil(L); else PushFunction(L, get);
            if (set == null) LuaDLL.lua_pushnil(L); else PushFunction(L, set);
            EndHelper(3, 0);
        }

        public void Dispose()
        {
            if (L == IntPtr.Zero) return;
            IntPtr main = L;
            LuaDLL.lua_close(main);    // runs __gc for every object, releasing their handles
            states.Remove(main);
            L = IntPtr.Zero;
            LuaFileUtils.ClearSearchPaths();
        }

        // Receives the error mark and the builtin C# functions; returns the helper table.
        const string Bootstrap = @"
local MARK, gc, tostr, eq, reflget, reflset, reflcall, readfile, cprint = ...
local rawget, rawset, rawequal, error, tostring, select, type = rawget, rawset, rawequal, error, tostring, select, type

-- check is tail-called by the wrapper: level 3 is the wrapper's caller (level 2 is the tail call)
local function check(a, ...)
    if rawequal(a, MARK) then error((...), 3) end
    return a, ...
end
local function wrap(f) return function(...) return check(f(...)) end end
tostr, eq = wrap(tostr), wrap(eq)

local mts, cache, recs, cur, curid = {}, setmetatable({}, {__mode = 'v'}), {}, nil, nil

local function index(rec)
    return function(obj, k)
        local r = rec
        repeat
            local f = r.funcs[k]
            if f ~= nil then return f end
            local g = r.get[k]
            if g then
                local a, b = g(obj)
                if rawequal(a, MARK) then error(b, 2) end
                return a
            end
            r = r.base
        until not r
    end
end

local function newindex(rec, static)
    return function(obj, k, v)
        local r = rec
        repeat
            local s = r.set[k]
            if s then
                local a, b = s(obj, v)
                if rawequal(a, MARK) then error(b, 2) end
                return
            end
            if r.get[k] then error(rec.name .. '.' .. tostring(k) .. ' is read-only', 2) end
            r = r.base
        until not r
        if static then rawset(obj, k, v) else error(tostring(k) .. ' is not a field of ' .. rec.name, 2) end
    end
end

local H = {mts = mts, cache = cache}

function H.class(path, id)
    local t = _G
    for part in path:gmatch('([^%.]+)%.') do
        local n = rawget(t, part)
        if n == nil then n = {}; rawset(t, part, n) end
        t = n
    end
    local name = path:match('[^%.]+$')
    local tbl = rawget(t, name)
    if tbl == nil then tbl = {}; rawset(t, name, tbl) end
    cur, curid = {funcs = {}, get = {}, set = {}, name = path}, id
    recs[id] = cur
    setmetatable(tbl, {__index = index(cur), __newindex = newindex(cur, true)})
    mts[id] = {__index = index(cur), __newindex = newindex(cur, false), __gc = gc, __tostring = tostr, __eq = eq, __tolua = true}
end
function H.func(name, f)
    if name:sub(1, 2) == '__' then mts[curid][name] = wrap(f) else cur.funcs[name] = wrap(f) end
end
function H.var(name, get, set) cur.get[name], cur.set[name] = get, set end
function H.endclass(baseid) cur.base, cur = recs[baseid], nil end

function H.getpath(name)
    local v = _G
    for part in name:gmatch('[^%.]+') do
        if type(v) ~= 'table' and type(v) ~= 'userdata' then return nil end
        v = v[part]
    end
    return v
end

-- objects of unregistered types: public members through reflection, list[i] for lists (0-based)
mts[0] = {
    __index = function(obj, k)
        local m, v = reflget(obj, k)
        if rawequal(m, MARK) then error(v, 2) end
        if m then return function(self, ...) return check(reflcall(self, k, ...)) end end
        return v
    end,
    __newindex = function(obj, k, v)
        local a, b = reflset(obj, k, v)
        if rawequal(a, MARK) then error(b, 2) end
    end,
    __gc = gc, __tostring = tostr, __eq = eq, __tolua = true}

-- require 'a.b' reads through LuaFileUtils.Instance (after package.preload, before the standard loaders)
table.insert(package.loaders, 2, function(name)
    local src, path = check(readfile(name))
    if src == nil then return ""\n\tno file '"" .. name .. ""' through LuaFileUtils"" end
    local f, err = loadstring(src, '@' .. path)
    if not f then error(err, 0) end
    return f
end)

print = function(...)
    local t = {}
    for i = 1, select('#', ...) do t[i] = tostring((select(i, ...))) end
    cprint(table.concat(t, '\t'))
end

return H
";
    }
}
