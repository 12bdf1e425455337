// Stands in for the Bugly crash-reporting plugin's BuglyUtils: keeps what it is told, to be read back.
public static class BuglyUtils
{
    public static string userInfo { get; private set; }
    public static string channel { get; private set; }
    public static string version { get; private set; }
    public static string userTag { get; private set; }
    public static long delay { get; private set; }

    public static void SetUserInfo(string info) { userInfo = info; }

    public static void SetBaseAppInfo(string channel, string version, string userTag, long delay)
    {
        BuglyUtils.channel = channel;
        BuglyUtils.version = version;
        BuglyUtils.userTag = userTag;
        BuglyUtils.delay = delay;
    }
}
