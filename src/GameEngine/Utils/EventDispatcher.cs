namespace GameEngine.Utils
{
    /// <summary>
    /// 向Lua派发事件
    /// </summary>
    public static class EventDispatcher
    {
        public static void TriggerLuaEvent(string name, params object[] args) {
            Logger.Info("TriggerLuaEvent {0}({1})", name, args == null ? "" : string.Join(", ", args));
        }
    }
}
