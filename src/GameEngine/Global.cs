using System.Reflection;

namespace GameEngine
{
    /// <summary>
    /// Switches the whole client shares, set by the launcher before the game starts.
    /// </summary>
    public static class Global
    {
        /// <summary>Whether a script library was loaded at start; assembly is that library.</summary>
        public static bool isLoadDll = false;
        public static Assembly assembly = null;

        /// <summary>The client runs against the test update server.</summary>
        public static bool isUpdateTest = false;

        /// <summary>The file ending of an asset bundle path.</summary>
        public const string ABFilePostfix = ".assetbundle";
    }
}
