/*
 * Runs every Register call against one Lua state, so that state gets all the binding tables: the
 * managers, the platform wrappers, the UI helpers and the DOTween enums. Bind must run before
 * scripts on that state use any of these names. Each Register call only adds its own library.
 */
using System;

/// <summary>
/// Registers every binding with a new Lua state; LuaScriptMgr calls Bind from its constructor.
/// </summary>
public static class LuaBinder
{
    public static void Bind(IntPtr L)
    {
        // The same state pointer L is handed to every Register call in turn.
        AnimMgrWrap.Register(L);
        DelegateFactoryWrap.Register(L);
        DownUpTriggerWrap.Register(L);
        EffectMgrWrap.Register(L);
        EventRegisterWrap.Register(L);
        EventTriggerListenerWrap.Register(L);
        GameObjTriggerWrap.Register(L);
        Joint2DWrap.Register(L);
        ListenerMgrWrap.Register(L);
        OutLogWrap.Register(L);
        SelneRo_GameMgrWrap.Register(L);
        SelneRo_GooglePlayUtilWrap.Register(L);
        SelneRo_IAPWrap.Register(L);
        SelneRo_SDKWrap.Register(L);
        SelneRo_SocialExWrap.Register(L);
        SelneRo_UtilWrap.Register(L);
        UIDepthWrap.Register(L);
        UnityEngine_AI_NavMeshWrap.Register(L);
        UnityEngine_SocialPlatforms_ISocialPlatformWrap.Register(L);
        UnityEngine_SocialPlatforms_IUserProfileWrap.Register(L);
        UnityEngine_SocialPlatforms_Impl_LocalUserWrap.Register(L);
        UnityEngine_SocialPlatforms_Impl_UserProfileWrap.Register(L);
        UnityEngine_SocialPlatforms_UserStateWrap.Register(L);
        UnityEngine_UI_SpriteStateWrap.Register(L);
        XLineRendererWrap.Register(L);
        // These four tables supply the enum values that AnimMgr's path, spin and ease arguments
        // take from Lua.
        DG_Tweening_EaseWrap.Register(L);
        DG_Tweening_PathTypeWrap.Register(L);
        DG_Tweening_PathModeWrap.Register(L);
        DG_Tweening_RotateModeWrap.Register(L);
    }
}
