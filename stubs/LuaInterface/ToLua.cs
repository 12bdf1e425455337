// Part of the ToLua runtime stand-in (stubs/LuaInterface): moving values between the Lua stack and C#.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using UnityEngine;

namespace LuaInterface
{
    /// <summary>
    /// Lua values and C# values: nil/null, booleans, numbers (double), strings; LuaStringBuffer as a Lua string;
    /// Vector2/Vector3/Color as tables {x,y(,z)} / {r,g,b,a}; arrays as 1-based tables; functions and tables as
    /// LuaFunction/LuaTable references; every other object (enum values included) as a full userdata holding a
    /// handle into the object table below. A reference type or an enum value keeps one userdata per state while
    /// that userdata lives, so the same object is the same Lua value.
    /// Every Check* throws a LuaException on a wrong argument; the wrap's catch turns it into a Lua error.
    /// </summary>
    public static class ToLua
    {
        static readonly List<object> objects = new List<object> { null };
        static readonly List<int> counts = new List<int> { 0 };
        static readonly Stack<int> freeHandles = new Stack<int>();
        static readonly Dictionary<object, int> handles = new Dictionary<object, int>(new SameObject());

        class SameObject : IEqualityComparer<object>
        {
            public new bool Equals(object a, object b) { return a is Enum ? a.Equals(b) : ReferenceEquals(a, b); }
            public int GetHashCode(object o) { return o is Enum ? o.GetHashCode() : RuntimeHelpers.GetHashCode(o); }
        }

        // ---- pushing ----
        public static void Push(IntPtr L, object o)
        {
            switch (o)
            {
                case null: LuaDLL.lua_pushnil(L); return;
                case string s: LuaDLL.lua_pushstring(L, s); return;
                case bool b: LuaDLL.lua_pushboolean(L, b); return;
                case LuaStringBuffer sb: LuaDLL.lua_pushbytes(L, sb.buffer ?? new byte[0]); return;
                case LuaBaseRef r: LuaDLL.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, r.reference); return;
                // A Vector3, Vector2 or Color becomes a plain table of its fields with no
                // metatable, so Lua gets no vector or colour methods or operators on it. In
                // tolua#, these types are pushed as the Lua-side Vector3, Vector2 and Color
                // classes.
                case Vector3 v: PushFields(L, "x", v.x, "y", v.y, "z", v.z); return;
                case Vector2 v: PushFields(L, "x", v.x, "y", v.y); return;
                case Color c: PushFields(L, "r", c.r, "g", c.g, "b", c.b, "a", c.a); return;
                // An array is copied into a new 1-based table, one element at a time, so changes
                // Lua makes to that table never reach the C# array. For example, a two-element
                // array gives the table {[1]=a[0], [2]=a[1]}. tolua# instead pushes an array as
                // userdata that refers to the array itself.
                case Array a:
                    LuaDLL.lua_createtable(L, a.Length, 0);
                    for (int i = 0; i < a.Length; i++)
                    {
                        Push(L, a.GetValue(i));
                        LuaDLL.lua_rawseti(L, -2, i + 1);
                    }
                    return;
            }
            if (o is char ch) LuaDLL.lua_pushnumber(L, ch);
            else if (o.GetType().IsPrimitive) LuaDLL.lua_pushnumber(L, Convert.ToDouble(o, CultureInfo.InvariantCulture));
            else PushUserData(L, o);
        }

        public static void PushObject(IntPtr L, object o)
        {
            Push(L, o);
        }

        static void PushFields(IntPtr L, params object[] pairs)
        {
            LuaDLL.lua_createtable(L, 0, pairs.Length / 2);
            for (int i = 0; i < pairs.Length; i += 2)
            {
                LuaDLL.lua_pushstring(L, (string)pairs[i]);
                LuaDLL.lua_pushnumber(L, (float)pairs[i + 1]);
                LuaDLL.lua_rawset(L, -3);
            }
        }

        static void PushUserData(IntPtr L, object o)
        {
            LuaState state = LuaState.Get(L);
            bool shared = !o.GetType().IsValueType || o is Enum;
            int h;
            if (shared && handles.TryGetValue(o, out h))
            {
                LuaDLL.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, state.cacheRef);
                LuaDLL.lua_rawgeti(L, -1, h);
                LuaDLL.lua_remove(L, -2);
                if (LuaDLL.lua_type(L, -1) == LuaTypes.LUA_TUSERDATA) return;
                LuaDLL.lua_pop(L, 1);
                counts[h]++;
            }
            else
            {
                h = freeHandles.Count > 0 ? freeHandles.Pop() : objects.Count;
                if (h == objects.Count) { objects.Add(o); counts.Add(1); }
                else { objects[h] = o; counts[h] = 1; }
                if (shared) handles[o] = h;
            }
            Marshal.WriteInt32(LuaDLL.lua_newuserdata(L, (UIntPtr)4), h);
            // the metatable of the nearest registered type in the object's BaseType chain, else the generic one
            LuaDLL.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, state.mtsRef);
            for (Type t = o.GetType(); ; t = t.BaseType)
            {
                LuaDLL.lua_rawgeti(L, -1, t == null ? 0 : LuaState.TypeId(t));
                if (t == null || LuaDLL.lua_type(L, -1) == LuaTypes.LUA_TTABLE) break;
                LuaDLL.lua_pop(L, 1);
            }
            LuaDLL.lua_remove(L, -2);
            LuaDLL.lua_setmetatable(L, -2);
            if (shared)
            {
                LuaDLL.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, state.cacheRef);
                LuaDLL.lua_pushvalue(L, -2);
                LuaDLL.lua_rawseti(L, -2, h);
                LuaDLL.lua_pop(L, 1);
            }
        }

        static void Release(int h)
        {
            if (--counts[h] > 0) return;
            object o = objects[h];
            int current;
            if (o != null && handles.TryGetValue(o, out current) && current == h) handles.Remove(o);
            objects[h] = null;
            freeHandles.Push(h);
        }

        // ---- reading ----
        /// <summary>The C# object of a userdata made by Push, else null.</summary>
        public static object ToObject(IntPtr L, int idx)
        {
            if (LuaDLL.lua_type(L, idx) != LuaTypes.LUA_TUSERDATA || LuaDLL.lua_getmetatable(L, idx) == 0) return null;
            LuaDLL.lua_pushstring(L, "__tolua");
            LuaDLL.lua_rawget(L, -2);
            bool ours = LuaDLL.lua_toboolean(L, -1);
            LuaDLL.lua_pop(L, 2);
            return ours ? objects[Marshal.ReadInt32(LuaDLL.lua_touserdata(L, idx))] : null;
        }

        /// <summary>Any Lua value as C#: number as double, table as LuaTable, function as LuaFunction.</summary>
        public static object ToVarObject(IntPtr L, int idx)
        {
            return ToType(L, idx, typeof(object));
        }

        public static string ToString(IntPtr L, int idx)
        {
            LuaTypes t = LuaDLL.lua_type(L, idx);
            return t == LuaTypes.LUA_TSTRING || t == LuaTypes.LUA_TNUMBER ? LuaDLL.lua_tostring(L, idx) : null;
        }

        public static string CheckString(IntPtr L, int idx)
        {
            LuaTypes t = LuaDLL.lua_type(L, idx);
            if (t != LuaTypes.LUA_TSTRING && t != LuaTypes.LUA_TNUMBER && t != LuaTypes.LUA_TNIL) throw LuaDLL.ArgError(L, idx, "string");
            return ToString(L, idx);
        }

        public static Vector3 ToVector3(IntPtr L, int idx)
        {
            object o = ToObject(L, idx);
            return o is Vector3 ? (Vector3)o : new Vector3(Field(L, idx, "x"), Field(L, idx, "y"), Field(L, idx, "z"));
        }

        public static Vector2 ToVector2(IntPtr L, int idx)
        {
            object o = ToObject(L, idx);
            return o is Vector2 ? (Vector2)o : new Vector2(Field(L, idx, "x"), Field(L, idx, "y"));
        }

        public static Color ToColor(IntPtr L, int idx)
        {
            object o = ToObject(L, idx);
            return o is Color ? (Color)o : new Color(Field(L, idx, "r"), Field(L, idx, "g"), Field(L, idx, "b"), Field(L, idx, "a"));
        }

        static float Field(IntPtr L, int idx, string key)
        {
            if (LuaDLL.lua_type(L, idx) != LuaTypes.LUA_TTABLE) return 0f;
            idx = LuaState.AbsIndex(L, idx);
            LuaDLL.lua_pushstring(L, key);
            LuaDLL.lua_rawget(L, idx);
            float f = (float)LuaDLL.lua_tonumber(L, -1);
            LuaDLL.lua_pop(L, 1);
            return f;
        }

        public static LuaFunction ToLuaFunction(IntPtr L, int idx)
        {
            return LuaDLL.lua_type(L, idx) == LuaTypes.LUA_TFUNCTION ? (LuaFunction)ToType(L, idx, typeof(LuaFunction)) : null;
        }

        public static LuaFunction CheckLuaFunction(IntPtr L, int idx)
        {
            return (LuaFunction)CheckObject(L, idx, typeof(LuaFunction));
        }

        public static LuaTable CheckLuaTable(IntPtr L, int idx)
        {
            return (LuaTable)CheckObject(L, idx, typeof(LuaTable));
        }

        public static object[] ToParamsObject(IntPtr L, int start, int count)
        {
            object[] list = new object[Math.Max(count, 0)];
            for (int i = 0; i < list.Length; i++) list[i] = ToVarObject(L, start + i);
            return list;
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaDLL.lua_gettop(L);
            if (n != count) throw new LuaException(string.Format("no overload takes {0} arguments (expects {1})", n, count));
        }

        /// <summary>The argument as type t: a userdata of that type, nil for a reference type, a number or name
        /// for an enum, a table for a List, array, Dictionary or struct (filled field by field).</summary>
        public static object CheckObject(IntPtr L, int idx, Type t)
        {
            if (!CanConvert(L, idx, t))
            {
                object o = ToObject(L, idx);
                throw LuaDLL.ArgError(L, idx, t.FullName + (o == null ? "" : ", got " + o.GetType().FullName + " as"));
            }
            return ToType(L, idx, t);
        }

        /// <summary>CheckObject that also reads a destroyed UnityEngine.Object as null.</summary>
        public static object CheckUnityObject(IntPtr L, int idx, Type t)
        {
            object o = CheckObject(L, idx, t);
            return o is UnityEngine.Object u && u == null ? null : o;
        }

        internal static bool CanConvert(IntPtr L, int idx, Type t)
        {
            LuaTypes type = LuaDLL.lua_type(L, idx);
            if (type == LuaTypes.LUA_TNONE) return false;
            if (t == typeof(object)) return true;
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            switch (type)
            {
                case LuaTypes.LUA_TNIL: return !t.IsValueType || u != t;
                case LuaTypes.LUA_TNUMBER: return (u.IsPrimitive && u != typeof(bool)) || u.IsEnum || u == typeof(string);
                case LuaTypes.LUA_TSTRING: return u == typeof(string) || u == typeof(LuaStringBuffer) || u.IsEnum;
                case LuaTypes.LUA_TBOOLEAN: return u == typeof(bool);
                case LuaTypes.LUA_TFUNCTION: return t == typeof(LuaFunction);
                case LuaTypes.LUA_TTABLE:
                    return t == typeof(LuaTable) || (u.IsValueType && !u.IsPrimitive && !u.IsEnum)
                        || typeof(IList).IsAssignableFrom(t) || typeof(IDictionary).IsAssignableFrom(t);
                case LuaTypes.LUA_TUSERDATA: return t.IsInstanceOfType(ToObject(L, idx));
            }
            return false;
        }

        static object ToType(IntPtr L, int idx, Type t)
        {
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            switch (LuaDLL.lua_type(L, idx))
            {
                case LuaTypes.LUA_TNUMBER:
                    double d = LuaDLL.lua_tonumber(L, idx);
                    if (u == typeof(object)) return d;
                    if (u == typeof(string)) return d.ToString("R", CultureInfo.InvariantCulture);
                    if (u.IsEnum) return Enum.ToObject(u, (long)d);
                    if (u == typeof(char)) return (char)d;
                    return Convert.ChangeType(d, u, CultureInfo.InvariantCulture);
                case LuaTypes.LUA_TSTRING:
                    if (u == typeof(LuaStringBuffer)) return new LuaStringBuffer(LuaDLL.lua_tobytes(L, idx));
                    string s = LuaDLL.lua_tostring(L, idx);
                    return u.IsEnum ? Enum.Parse(u, s) : s;
                case LuaTypes.LUA_TBOOLEAN: return LuaDLL.lua_toboolean(L, idx);
                case LuaTypes.LUA_TFUNCTION:
                    LuaDLL.lua_pushvalue(L, idx);
                    return new LuaFunction(LuaState.Get(L), LuaDLL.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX));
                case LuaTypes.LUA_TTABLE: return FromTable(L, LuaState.AbsIndex(L, idx), t);
                case LuaTypes.LUA_TUSERDATA: return ToObject(L, idx);
            }
            return null;
        }

        static object FromTable(IntPtr L, int idx, Type t)
        {
            if (t == typeof(object) || t == typeof(LuaTable))
            {
                LuaDLL.lua_pushvalue(L, idx);
                return new LuaTable(LuaState.Get(L), LuaDLL.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX));
            }
            if (typeof(IList).IsAssignableFrom(t))
            {
                Type e = t.IsArray ? t.GetElementType() : t.IsGenericType ? t.GetGenericArguments()[0] : typeof(object);
                int n = (int)LuaDLL.lua_objlen(L, idx);
                IList list = t.IsArray ? Array.CreateInstance(e, n) : (IList)Activator.CreateInstance(t);
                for (int i = 0; i < n; i++)
                {
                    LuaDLL.lua_rawgeti(L, idx, i + 1);
                    object v = CheckObject(L, -1, e);
                    LuaDLL.lua_pop(L, 1);
                    if (t.IsArray) list[i] = v; else list.Add(v);
                }
                return list;
            }
            Type[] args = t.IsGenericType ? t.GetGenericArguments() : new[] { typeof(object), typeof(object) };
            object result = Activator.CreateInstance(Nullable.GetUnderlyingType(t) ?? t);
            LuaDLL.lua_pushnil(L);
            while (LuaDLL.lua_next(L, idx) != 0)
            {
                if (result is IDictionary dict) dict[CheckObject(L, -2, args[0])] = CheckObject(L, -1, args[1]);
                else if (LuaDLL.lua_type(L, -2) == LuaTypes.LUA_TSTRING) SetMember(L, result, LuaDLL.lua_tostring(L, -2), -1);
                LuaDLL.lua_pop(L, 1);
            }
            return result;
        }

        // ---- reflection for objects of unregistered types ----
        static MemberInfo Member(Type t, string name)
        {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
            return (MemberInfo)t.GetField(name, flags) ?? t.GetProperty(name, flags, null, null, Type.EmptyTypes, null);
        }

        static void SetMember(IntPtr L, object obj, string name, int idx)
        {
            MemberInfo m = Member(obj.GetType(), name);
            if (m is FieldInfo f) f.SetValue(obj, CheckObject(L, idx, f.FieldType));
            else if (m is PropertyInfo p && p.CanWrite) p.SetValue(obj, CheckObject(L, idx, p.PropertyType));
            else throw new LuaException(name + " is not a writable member of " + obj.GetType().FullName);
        }

        // (obj, key) -> (true) for a method name, else (false, value); an integer key indexes a list (0-based).
        internal static int ReflGet(IntPtr L)
        {
            object obj = ToObject(L, 1);
            if (obj is IList list && LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
            {
                LuaDLL.lua_pushboolean(L, false);
                Push(L, list[(int)LuaDLL.lua_tonumber(L, 2)]);
                return 2;
            }
            string name = ToString(L, 2);
            Type t = obj.GetType();
            if (name != null && t.GetMember(name, MemberTypes.Method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).Length > 0)
            {
                LuaDLL.lua_pushboolean(L, true);
                return 1;
            }
            MemberInfo m = name == null ? null : Member(t, name);
            LuaDLL.lua_pushboolean(L, false);
            Push(L, m is FieldInfo f ? f.GetValue(obj) : m is PropertyInfo p && p.CanRead ? p.GetValue(obj) : null);
            return 2;
        }

        internal static int ReflSet(IntPtr L)
        {
            object obj = ToObject(L, 1);
            if (obj is IList list && LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
            {
                Type t = obj.GetType();
                Type e = t.IsArray ? t.GetElementType() : t.IsGenericType ? t.GetGenericArguments()[0] : typeof(object);
                list[(int)LuaDLL.lua_tonumber(L, 2)] = CheckObject(L, 3, e);
            }
            else SetMember(L, obj, CheckString(L, 2), 3);
            return 0;
        }

        // (obj, name, args...) -> the result of the first public method of that name whose parameters fit.
        internal static int ReflCall(IntPtr L)
        {
            object obj = ToObject(L, 1);
            if (obj == null) throw new LuaException("call a method with ':' on an object");
            string name = ToString(L, 2);
            int n = LuaDLL.lua_gettop(L) - 2;
            foreach (MethodInfo m in obj.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (m.Name != name || ps.Length != n || m.IsGenericMethodDefinition) continue;
                bool fits = true;
                for (int i = 0; i < n && fits; i++) fits = CanConvert(L, 3 + i, ps[i].ParameterType);
                if (!fits) continue;
                object[] args = new object[n];
                for (int i = 0; i < n; i++) args[i] = ToType(L, 3 + i, ps[i].ParameterType);
                object result;
                try { result = m.Invoke(m.IsStatic ? null : obj, args); }
                catch (TargetInvocationException e) { throw e.InnerException; }
                if (m.ReturnType == typeof(void)) return 0;
                Push(L, result);
                return 1;
            }
            throw new LuaException("no method " + name + " of " + obj.GetType().FullName + " takes these " + n + " arguments");
        }

        // ---- metamethods and builtins (registered by LuaState) ----
        public static int op_ToString(IntPtr L)
        {
            object o = ToObject(L, 1);
            LuaDLL.lua_pushstring(L, o == null ? "null" : o.ToString());
            return 1;
        }

        internal static int Gc(IntPtr L)
        {
            Release(Marshal.ReadInt32(LuaDLL.lua_touserdata(L, 1)));
            return 0;
        }

        internal static int Eq(IntPtr L)
        {
            LuaDLL.lua_pushboolean(L, Equals(ToObject(L, 1), ToObject(L, 2)));
            return 1;
        }

        // require's loader: (name) -> (source, chunk path) or nothing.
        internal static int ReadFile(IntPtr L)
        {
            string name = ToString(L, 1);
            byte[] bytes = LuaFileUtils.Instance.ReadFile(name);
            if (bytes == null) return 0;
            LuaDLL.lua_pushbytes(L, LuaState.StripBom(bytes));
            LuaDLL.lua_pushstring(L, LuaFileUtils.Instance.FindFile(name) ?? name);
            return 2;
        }

        /// <summary>
        /// Only the first argument is printed, and it goes to standard output, so further arguments
        /// are dropped and a value that is not a string or number prints as an empty line. tolua#'s
        /// print joins every argument and logs the result to the Unity console.
        /// </summary>
        internal static int Print(IntPtr L)
        {
            Console.WriteLine(ToString(L, 1));
            return 0;
        }
    }

    public static class TypeChecker
    {
        public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
        {
            for (int i = 0; i < types.Length; i++)
                if (!ToLua.CanConvert(L, begin + i, types[i])) return false;
            return true;
        }

        public static bool CheckParamsType(IntPtr L, Type t, int begin, int count)
        {
            for (int i = 0; i < count; i++)
                if (!ToLua.CanConvert(L, begin + i, t)) return false;
            return true;
        }
    }
}
