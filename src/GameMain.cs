using UnityEngine;
using GameEngine.Utils;
using Logger = GameEngine.Utils.Logger;

/// <summary>
/// The start class: the scene's object carries it. It sets the game's managers going and makes the
/// per-frame calls that nothing else makes.
/// </summary>
public class GameMain : MonoBehaviour
{
    private int m_frames = 0;

    void Start()
    {
        Logger.Info("GameMain start, data path {0}, platform {1}", Application.dataPath, Application.platform);
        // JavaMrg and IOSMrg add themselves to it; the native side sends its messages to it.
        DontDestroyOnLoad(new GameObject("MonoObject"));
        LuaScriptMgr.Instance.Start();
        LuaScriptMgr.Instance.DoFile("Main.lua");
    }

    void Update()
    {
        m_frames++;
        BezierMgr.Update(Time.deltaTime);
        LuaScriptMgr.Instance.LuaGC(false);
    }

    void OnApplicationQuit()
    {
        Logger.Info("GameMain quit after {0} frames", m_frames);
        LuaScriptMgr.SafeDestroy();
        Logger.Release();
    }
}
