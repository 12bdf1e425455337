/// <summary>
/// Placeholder while LuaScriptMgr.cs stays out of the build (the Lua runtime has not landed): only what
/// ResMgr calls, doing what LuaScriptMgr does before Lua is started. Delete this file when
/// LuaScriptMgr.cs joins the build.
/// </summary>
public class LuaScriptMgr
{
    private static readonly LuaScriptMgr _instance = new LuaScriptMgr();

    public static LuaScriptMgr Instance
    {
        get { return _instance; }
    }

    // Nothing to collect before Lua is started.
    public void LuaGC(bool force) {
    }
}
