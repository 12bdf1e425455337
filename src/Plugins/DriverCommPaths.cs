namespace Plugins
{
    /// <summary>
    /// File paths the launcher (driver) and the game share.
    /// </summary>
    public static class DriverCommPaths
    {
        /// <summary>The url list, under the resource root.</summary>
        public const string UrlListFilePath = "UrlList.json";

        /// <summary>The local pack info, under the persistent data path.</summary>
        public const string LocalPackInfoFilePath = "LocalPackInfo.json";
    }
}
