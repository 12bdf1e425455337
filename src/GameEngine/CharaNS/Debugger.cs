using GameEngine.Utils;

namespace GameEngine.CharaNS
{
    /// <summary>
    /// Formatted log lines into the game's Logger.
    /// </summary>
    public static class Debugger
    {
        public static void LogWarning(string format, params object[] args)
        {
            Logger.Warning(format, args);
        }
    }
}
