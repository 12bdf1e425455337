using LuaInterface;

namespace GameEngine.Utils
{
    /// <summary>
    /// 向Lua派发事件: the event goes to the scripts' EventDispatcher.TriggerLuaEvent(name, ...) when they
    /// define it; while Lua isn't started it is only logged.
    /// </summary>
    public static class EventDispatcher
    {
        public static void TriggerLuaEvent(string name, params object[] args) {
            Logger.Info("TriggerLuaEvent {0}({1})", name, args == null ? "" : string.Join(", ", args));
            if (!LuaScriptMgr.IsValue()) {
                return;
            }
            LuaFunction func = LuaScriptMgr.Instance.GetLuaState().GetFunction("EventDispatcher.TriggerLuaEvent", false);
            if (func != null) {
                object[] luaArgs = new object[(args == null ? 0 : args.Length) + 1];
                luaArgs[0] = name;
                if (args != null) {
                    args.CopyTo(luaArgs, 1);
                }
                func.Call(luaArgs);
            }
        }
    }
}
