// Part of the ToLua runtime stand-in (stubs/LuaInterface): marks members the wrap generator leaves out.
using System;

namespace LuaInterface
{
    [AttributeUsage(AttributeTargets.All)]
    public class NoToLuaAttribute : Attribute
    {
    }
}
