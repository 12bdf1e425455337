/*
 * Turns developer key presses into Lua events or direct role and model-pool actions, polled once
 * per frame. Update runs a post-effect step every frame and calls OnKeyDown only on frames where
 * some key went down. F1 to F7 send a DevKeyDown event carrying the key name. F8 frees unused
 * models and resources, and F9 and F10 add or remove a batch of test roles and their prewarmed
 * models.
 */
using GameEngine.CharaNS;
using GameEngine.LoadSys;
using GameEngine.Utils;
using UnityEngine;

public class DevShortcutKeyHelper : MonoBehaviour
{
    static ulong test_role_id = 1;
    private void Update()
    {
        // Runs every frame, whether or not a key was pressed.
        PostFxUtils.update();
        if (Input.anyKeyDown)
            OnKeyDown();
    }
    /// <summary>
    /// The function keys form one else-if chain, so at most one of F1 to F10 is handled per frame,
    /// and the lowest pressed key wins.
    /// </summary>
    private void OnKeyDown()
    {
        if (Input.GetKeyDown(KeyCode.F1))
        {
            EventDispatcher.TriggerLuaEvent("DevKeyDown", "f1");
        }
        else if (Input.GetKeyDown(KeyCode.F2))
        {
            EventDispatcher.TriggerLuaEvent("DevKeyDown", "f2");
        }
        else if (Input.GetKeyDown(KeyCode.F3))
        {
            EventDispatcher.TriggerLuaEvent("DevKeyDown", "f3");
        }
        else if (Input.GetKeyDown(KeyCode.F4))
        {
            EventDispatcher.TriggerLuaEvent("DevKeyDown", "f4");
        }
        else if (Input.GetKeyDown(KeyCode.F5))
        {
            EventDispatcher.TriggerLuaEvent("DevKeyDown", "f5");
        }
        else if (Input.GetKeyDown(KeyCode.F6))
        {
            EventDispatcher.TriggerLuaEvent("DevKeyDown", "f6");
        }
        else if (Input.GetKeyDown(KeyCode.F7))
        {
            EventDispatcher.TriggerLuaEvent("DevKeyDown", "f7");
        }
            else if (Input.GetKeyDown(KeyCode.F8))
        {
            // Flags the pool as used by test before releasing unused pooled models, then asks the
            // resource manager to unload unused resources.
            CharaModelPool.Instance.use_by_test = true;
            CharaModelPool.Instance.ReleaseUnuseRes();
            ResMgr.instance.UnloadUnusedReses(false);
        }
        else if (Input.GetKeyDown(KeyCode.F9))
        {
            // i runs from 1 to 9, so role ids 1 to 9 in the CUSTOM group get model ids 40001 to
            // 40009.
            for (int i = 1; i < 10; i++)
            {
                var role = CharaMgr.Instance.AddRole(CHARA_MGR_TYPE.CUSTOM, (ulong)i);
                role.setRenderInfo(CharaResType.NORMAL, 40000+i, 0, ACType.Battle,true);
                var render_info = RenderInfoHelper.GenRenderInfo(CharaResType.NORMAL, 40000 + i,ACType.Battle);
                CharaModelPool.Instance.PrewarmModel(render_info);
            }
        }
        else if (Input.GetKeyDown(KeyCode.F10))
        {
            // Mirrors F9: removes the same nine ids and cancels the prewarm for render info built
            // from the same arguments.
            for (int i = 1; i < 10; i++)
            {
                CharaMgr.Instance.RemoveRole(CHARA_MGR_TYPE.CUSTOM, (ulong)i);
                var render_info = RenderInfoHelper.GenRenderInfo(CharaResType.NORMAL, 40000 + i, ACType.Battle);
                CharaModelPool.Instance.cancelPrewarm(render_info);
            }
        }
        
        // Ctrl only has to be held, while Return must go down this frame; this and Escape sit
        // outside the chain and can fire alongside a function key.
        if (Input.GetKeyDown(KeyCode.Return) && Input.GetKey(KeyCode.LeftControl))
        {
            EventDispatcher.TriggerLuaEvent("DevKeyDown", "gm");
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            EventDispatcher.TriggerLuaEvent("DevKeyDown", "Escape");
        }
        
    }
}
