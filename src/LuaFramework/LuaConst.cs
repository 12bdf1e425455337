using UnityEngine;

namespace LuaFramework
{
    public static class LuaConst
    {
        /// <summary>
        /// The Lua scripts' folder: Lua/ in the game's data folder, ending with '/'.
        /// </summary>
        public static string SearchLuaPath
        {
            get { return Application.dataPath + "/Lua/"; }
        }
    }
}
