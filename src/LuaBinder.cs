/*
 * Registers the wrapped C# types into one Lua state, then hands control to the optional callback,
 * which runs only after every registration below has finished.
 */
using System;
using LuaInterface;

/// <summary>
/// Registers the C# classes that Lua uses, each at its namespace path, then runs the callback.
/// </summary>
public static class LuaBinder
{
    public static void Bind(LuaState L, Action func)
    {
        // Fifteen Register calls in a fixed order, each adding one type's wrapper to L.
        GameEngine_Utils_LayerTypeWrap.Register(L);
        GameEngine_Utils_MathUtilsWrap.Register(L);
        GameEngine_TBGSkill_TBGSkillDataNewWrap.Register(L);
        GameEngine_TBGSkill_TBGSkillEventNewWrap.Register(L);
        GameEngine_Utils_BezierMgrWrap.Register(L);
        EasyTouch_EventNameWrap.Register(L);
        EasyTouch_GestureTypeWrap.Register(L);
        EasyTouch_SwipeTypeWrap.Register(L);
        GestureWrap.Register(L);
        UIInput_SoftKBTypeWrap.Register(L);
        GameEngine_Utils_LoggerWrap.Register(L);
        GameEngine_CharaNS_AnimationCtrlWrap.Register(L);
        GameEngine_CharaNS_CharaLogicCtrlWrap.Register(L);
        GameEngine_SceneNS_BaseScene2DWrap.Register(L);
        GameEngine_SceneNS_BaseScene3DWrap.Register(L);

        // A null callback is allowed: the types are still registered.
        if (func != null)
        {
            func();
        }
    }
}
