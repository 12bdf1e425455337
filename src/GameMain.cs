using System.Collections;
using UnityEngine;
using GameEngine;
using GameEngine.CharaNS;
using GameEngine.LoadSys;
using GameEngine.Utils;
using Logger = GameEngine.Utils.Logger;

/// <summary>
/// The start class: the scene's object carries it. It sets the game's managers going and makes the
/// per-frame calls that nothing else makes.
/// </summary>
public class GameMain : MonoBehaviour
{
    private const string LuaPackPath = "Data/Lua/luaData.assetbundle";
    private int m_frames = 0;

    void Start()
    {
        Logger.Info("GameMain start, data path {0}, platform {1}", Application.dataPath, Application.platform);
        InitRes();
        CharaMgr.Instance.Init();
        // The character model pool is cleared when this object goes.
        gameObject.AddComponent<ModelPoolContainer>();
        // JavaMrg and IOSMrg add themselves to it; the native side sends its messages to it.
        DontDestroyOnLoad(new GameObject("MonoObject"));
        // In the editor the dev keys helper takes the keys, and it runs the post effect each frame.
        if (Application.isEditor)
            gameObject.AddComponent<DevShortcutKeyHelper>();
        StartCoroutine(StartLua());
    }

    /// <summary>
    /// A player build reads its scripts from the packed Lua bundle: Lua starts once that load is over
    /// (LuaResMgr reads loose files when there is no bundle, as the editor does).
    /// </summary>
    IEnumerator StartLua()
    {
        if (!Application.isEditor)
        {
            bool loadOver = false;
            LuaResMgr.instance.handleLuaAsset();
            ResMgr.instance.GetAssetRes(LuaPackPath, (result, param) => { loadOver = true; ResMgr.instance.DecRes(LuaPackPath); },
                (result, param) => loadOver = true, LoadPriority.PriorLV2);
            while (!loadOver)
                yield return null;
        }
        LuaScriptMgr.Instance.Start();
        LuaScriptMgr.Instance.DoFile("Main.lua");
    }

    /// <summary>
    /// The bundles' dependency manifest and the load_dep list into ResMgr, then the shader list.
    /// </summary>
    void InitRes()
    {
        AssetBundleManifest manifest = LoadMainAsset(GameCommPaths.ManifestFilePath) as AssetBundleManifest;
        TextAsset load_dep = LoadMainAsset(GameCommPaths.LoadDepFilePath) as TextAsset;
        ResMgr.instance.Init(manifest, load_dep);
        if (manifest != null)
            Logger.Info("manifest loaded: {0}", GameCommPaths.ManifestFilePath);
        else
            Logger.Error("no manifest: {0}", GameCommPaths.ManifestFilePath);
        ShaderMgr.instance.InitShaders(null, null, null);
    }

    static Object LoadMainAsset(string path)
    {
        AssetBundle bundle = AssetBundle.LoadFromFile(PathUtils.ToABResFilePathForNewLoad(path));
        if (bundle == null)
            return null;
        Object asset = bundle.mainAsset;
        bundle.Unload(false);
        return asset;
    }

    void Update()
    {
        m_frames++;
        ResMgr.instance.Update();
        BezierMgr.Update(Time.deltaTime);
        CharaMgr.Instance.update(Time.deltaTime);
        AfterImage.Update(Time.deltaTime);
        FlyTextProcess.updateSprite();
        if (!Application.isEditor)
            PostFxUtils.update();
        LuaScriptMgr.Instance.LuaGC(false);
    }

    void OnApplicationQuit()
    {
        Logger.Info("GameMain quit after {0} frames", m_frames);
        LuaScriptMgr.SafeDestroy();
        Logger.Release();
    }
}
