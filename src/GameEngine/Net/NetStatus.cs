using LuaInterface;

namespace GameEngine.Net
{
    /// <summary>
    /// The connection status handed to NetStatusCallFunc. No caller names its values.
    /// </summary>
    public enum NetStatus
    {
    }

    /// <summary>
    /// Only the callback types that DelegateFactory registers: a status change, and a message
    /// (its id, its bytes for Lua, and an int that follows them).
    /// </summary>
    public delegate void NetStatusCallFunc(NetStatus status);
    public delegate void NetMsgCallFunc(ushort msgId, LuaStringBuffer msg, int param);
}
