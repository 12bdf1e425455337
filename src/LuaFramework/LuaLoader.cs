using GameEngine.LoadSys;
using LuaInterface;

namespace LuaFramework
{
    /// <summary>
    /// The game's script loader: require reads scripts through it.
    /// </summary>
    public class LuaLoader : LuaFileUtils
    {
        public override byte[] ReadFile(string fileName)
        {
            return LuaResMgr.instance.getLuaDataByName(fileName);
        }
    }
}
