/*
 * Builds a lookup table from delegate types to DelegateValue entries, each wrapping the method
 * group whose name matches that delegate type. The static constructor fills the table through
 * Register before any static member of the class is used. Register can be called again later to
 * rebuild the table from scratch. Callers look up a delegate's Type in dict to get its entry. A
 * type not listed in Register has no entry.
 */
using System;
using System.Collections.Generic;

public static partial class DelegateFactory {
	/// <summary>
	/// Keyed by the exact Type object, so a lookup needs the precise delegate type:
	/// Action&lt;int&gt; and Action&lt;object&gt; are separate keys, and a different delegate type
	/// with the same signature finds nothing. The field is public and mutable, so entries added
	/// from outside last only until Register runs again. Its initializer runs before the static
	/// constructor body, which is why Register can use it there.
	/// </summary>
	public static Dictionary<Type, DelegateValue> dict = new Dictionary<Type, DelegateValue>();
	/// <summary>
	/// Runs once, before the first access to any static member, so dict is already filled by the
	/// time outside code can read it. If Register throws here, the type initializer fails and every
	/// later use of the class raises TypeInitializationException.
	/// </summary>
	static DelegateFactory() {		
		Register();
	}

	/// <summary>
	/// Public, so it can be called at any time to reset the table to exactly the entries listed
	/// below, dropping anything added from outside. Callers must not read dict from another thread
	/// while it runs, because Dictionary does not support a write running alongside reads.
	/// </summary>
	[LuaInterface.NoToLuaAttribute]
	public static void Register() {
		// Clearing first lets the method run more than once. Dictionary.Add throws
		// ArgumentException on a key that already exists, so without this a second call would fail
		// on the very first entry, typeof(Action).
		dict.Clear();
		// Each entry pairs a delegate type with a DelegateValue built from a method group. The
		// method names follow the type's full name with dots replaced by underscores, so
		// UnityEngine.Events.UnityAction maps to UnityEngine_Events_UnityAction.
		dict.Add(typeof(Action), new DelegateValue(System_Action));
		dict.Add(typeof(UnityEngine.Events.UnityAction), new DelegateValue(UnityEngine_Events_UnityAction));
		// Generic instantiations are keyed one by one: Predicate<int>, Action<int> and
		// Comparison<int> each need their own entry. Only these int forms are listed, so
		// Action<float>, for example, finds nothing. In the method name the type argument becomes
		// a suffix, as in System_Predicate_int.
		dict.Add(typeof(Predicate<int>), new DelegateValue(System_Predicate_int));
		dict.Add(typeof(Action<int>), new DelegateValue(System_Action_int));
		dict.Add(typeof(Comparison<int>), new DelegateValue(System_Comparison_int));
		dict.Add(typeof(UnityEngine.Camera.CameraCallback), new DelegateValue(UnityEngine_Camera_CameraCallback));
		dict.Add(typeof(UnityEngine.Application.LogCallback), new DelegateValue(UnityEngine_Application_LogCallback));
		dict.Add(typeof(UnityEngine.Application.AdvertisingIdentifierCallback), new DelegateValue(UnityEngine_Application_AdvertisingIdentifierCallback));
		dict.Add(typeof(UnityEngine.AudioClip.PCMReaderCallback), new DelegateValue(UnityEngine_AudioClip_PCMReaderCallback));
		dict.Add(typeof(UnityEngine.AudioClip.PCMSetPositionCallback), new DelegateValue(UnityEngine_AudioClip_PCMSetPositionCallback));
		dict.Add(typeof(UnityEngine.Font.FontTextureRebuildCallback), new DelegateValue(UnityEngine_Font_FontTextureRebuildCallback));
		dict.Add(typeof(Action<UnityEngine.Font>), new DelegateValue(System_Action_UnityEngine_Font));
		// Nested delegate types that share a short name are still distinct keys, because a Type's
		// identity includes its declaring type. UIEventListener.VoidDelegate here, and
		// UIWidgetContainer.VoidDelegate and UICamera.VoidDelegate below, each get their own entry
		// and method group.
		dict.Add(typeof(UIEventListener.VoidDelegate), new DelegateValue(UIEventListener_VoidDelegate));
		dict.Add(typeof(UIEventListener.BoolDelegate), new DelegateValue(UIEventListener_BoolDelegate));
		dict.Add(typeof(UIEventListener.FloatDelegate), new DelegateValue(UIEventListener_FloatDelegate));
		dict.Add(typeof(UIEventListener.VectorDelegate), new DelegateValue(UIEventListener_VectorDelegate));
		dict.Add(typeof(UIEventListener.ObjectDelegate), new DelegateValue(UIEventListener_ObjectDelegate));
		dict.Add(typeof(UIEventListener.KeyCodeDelegate), new DelegateValue(UIEventListener_KeyCodeDelegate));
		dict.Add(typeof(UIPanel.OnGeometryUpdated), new DelegateValue(UIPanel_OnGeometryUpdated));
		dict.Add(typeof(UIPanel.OnClippingMoved), new DelegateValue(UIPanel_OnClippingMoved));
		dict.Add(typeof(UILabel.LegacyEvent), new DelegateValue(UILabel_LegacyEvent));
		dict.Add(typeof(UIWidget.OnDimensionsChanged), new DelegateValue(UIWidget_OnDimensionsChanged));
		dict.Add(typeof(UIWidget.OnPostFillCallback), new DelegateValue(UIWidget_OnPostFillCallback));
		dict.Add(typeof(UIDrawCall.OnRenderCallback), new DelegateValue(UIDrawCall_OnRenderCallback));
		dict.Add(typeof(UIWidget.HitCheck), new DelegateValue(UIWidget_HitCheck));
		dict.Add(typeof(UIGrid.OnReposition), new DelegateValue(UIGrid_OnReposition));
		// Comparison<UnityEngine.Transform> is a different key from Comparison<int> above. Its
		// method name spells out the full type argument, giving
		// System_Comparison_UnityEngine_Transform.
		dict.Add(typeof(Comparison<UnityEngine.Transform>), new DelegateValue(System_Comparison_UnityEngine_Transform));
		dict.Add(typeof(UIWidgetContainer.ClickDelegate), new DelegateValue(UIWidgetContainer_ClickDelegate));
		dict.Add(typeof(UIWidgetContainer.GuideDelegate), new DelegateValue(UIWidgetContainer_GuideDelegate));
		dict.Add(typeof(UIWidgetContainer.VoidDelegate), new DelegateValue(UIWidgetContainer_VoidDelegate));
		dict.Add(typeof(UIWidgetContainer.BoolDelegate), new DelegateValue(UIWidgetContainer_BoolDelegate));
		dict.Add(typeof(UIWidgetContainer.FloatDelegate), new DelegateValue(UIWidgetContainer_FloatDelegate));
		dict.Add(typeof(UIWidgetContainer.VectorDelegate), new DelegateValue(UIWidgetContainer_VectorDelegate));
		dict.Add(typeof(UIWidgetContainer.ObjectDelegate), new DelegateValue(UIWidgetContainer_ObjectDelegate));
		dict.Add(typeof(UIWidgetContainer.StringDelegate), new DelegateValue(UIWidgetContainer_StringDelegate));
		dict.Add(typeof(UIWidgetContainer.KeyCodeDelegate), new DelegateValue(UIWidgetContainer_KeyCodeDelegate));
		dict.Add(typeof(UIScrollView.OnDragNotification), new DelegateValue(UIScrollView_OnDragNotification));
		dict.Add(typeof(UIPopupList.LegacyEvent), new DelegateValue(UIPopupList_LegacyEvent));
		dict.Add(typeof(UIScrollViewEx.DelegateHandler), new DelegateValue(UIScrollViewEx_DelegateHandler));
		dict.Add(typeof(UIScrollList.DelegateHandler), new DelegateValue(UIScrollList_DelegateHandler));
		dict.Add(typeof(CircelScrollView.DelegateHandler), new DelegateValue(CircelScrollView_DelegateHandler));
		dict.Add(typeof(SpringPanel.OnFinished), new DelegateValue(SpringPanel_OnFinished));
		dict.Add(typeof(UICenterOnChild.OnCenterCallback), new DelegateValue(UICenterOnChild_OnCenterCallback));
		dict.Add(typeof(UIInput.OnValidate), new DelegateValue(UIInput_OnValidate));
		// For the array type argument string[], the method name uses the plural, giving
		// System_Action_strings for Action<string[]>.
		dict.Add(typeof(Action<string[]>), new DelegateValue(System_Action_strings));
		dict.Add(typeof(UIProgressBar.OnDragFinished), new DelegateValue(UIProgressBar_OnDragFinished));
		dict.Add(typeof(EventDelegate.Callback), new DelegateValue(EventDelegate_Callback));
		dict.Add(typeof(UIToggle.ClickEvent), new DelegateValue(UIToggle_ClickEvent));
		dict.Add(typeof(UITable.OnReposition), new DelegateValue(UITable_OnReposition));
		dict.Add(typeof(UICamera.GetKeyStateFunc), new DelegateValue(UICamera_GetKeyStateFunc));
		dict.Add(typeof(UICamera.GetAxisFunc), new DelegateValue(UICamera_GetAxisFunc));
		dict.Add(typeof(UICamera.OnScreenResize), new DelegateValue(UICamera_OnScreenResize));
		dict.Add(typeof(UICamera.OnCustomInput), new DelegateValue(UICamera_OnCustomInput));
		dict.Add(typeof(UICamera.VoidDelegate), new DelegateValue(UICamera_VoidDelegate));
		dict.Add(typeof(UICamera.BoolDelegate), new DelegateValue(UICamera_BoolDelegate));
		dict.Add(typeof(UICamera.FloatDelegate), new DelegateValue(UICamera_FloatDelegate));
		dict.Add(typeof(UICamera.VectorDelegate), new DelegateValue(UICamera_VectorDelegate));
		dict.Add(typeof(UICamera.ObjectDelegate), new DelegateValue(UICamera_ObjectDelegate));
		dict.Add(typeof(UICamera.KeyCodeDelegate), new DelegateValue(UICamera_KeyCodeDelegate));
		dict.Add(typeof(UICamera.MoveDelegate), new DelegateValue(UICamera_MoveDelegate));
		dict.Add(typeof(Button.CallBack), new DelegateValue(Button_CallBack));
		dict.Add(typeof(Button.SlideCallBack), new DelegateValue(Button_SlideCallBack));
		dict.Add(typeof(SpringPosition.OnFinished), new DelegateValue(SpringPosition_OnFinished));
		dict.Add(typeof(UIWrapContent.OnInitializeItem), new DelegateValue(UIWrapContent_OnInitializeItem));
		dict.Add(typeof(UIWrapContent.OnDragNotification), new DelegateValue(UIWrapContent_OnDragNotification));
		dict.Add(typeof(TypewriterEffect.TWEEventHandler), new DelegateValue(TypewriterEffect_TWEEventHandler));
		dict.Add(typeof(LanguageDefine.GetLanguageResPathFunc), new DelegateValue(LanguageDefine_GetLanguageResPathFunc));
		dict.Add(typeof(EasyTouch.EasyTouchHandler), new DelegateValue(EasyTouch_EasyTouchHandler));
		dict.Add(typeof(GameEngine.Utils.Downloader.OnDownloaded), new DelegateValue(GameEngine_Utils_Downloader_OnDownloaded));
		dict.Add(typeof(GameEngine.Utils.Downloader.OnDownloadFailed), new DelegateValue(GameEngine_Utils_Downloader_OnDownloadFailed));
		dict.Add(typeof(GameEngine.Utils.Downloader.OnDownloadProgress), new DelegateValue(GameEngine_Utils_Downloader_OnDownloadProgress));
		dict.Add(typeof(UIFollowTarget.ActiveChange), new DelegateValue(UIFollowTarget_ActiveChange));
		dict.Add(typeof(UIMonoEventListener.MonoEvent), new DelegateValue(UIMonoEventListener_MonoEvent));
		dict.Add(typeof(SkeletonAnimation.UpdateBonesDelegate), new DelegateValue(SkeletonAnimation_UpdateBonesDelegate));
		dict.Add(typeof(SpineObj.LoadSpineCall), new DelegateValue(SpineObj_LoadSpineCall));
		dict.Add(typeof(GameEngine.SceneNS.LoadScene2DCB), new DelegateValue(GameEngine_SceneNS_LoadScene2DCB));
		dict.Add(typeof(GameEngine.SceneNS.LoadScene3DCB), new DelegateValue(GameEngine_SceneNS_LoadScene3DCB));
		dict.Add(typeof(GameEngine.SceneNS.LoadElementCB), new DelegateValue(GameEngine_SceneNS_LoadElementCB));
		dict.Add(typeof(Spine.AnimationState.StartEndDelegate), new DelegateValue(Spine_AnimationState_StartEndDelegate));
		dict.Add(typeof(Spine.AnimationState.EventDelegate), new DelegateValue(Spine_AnimationState_EventDelegate));
		dict.Add(typeof(Spine.AnimationState.CompleteDelegate), new DelegateValue(Spine_AnimationState_CompleteDelegate));
		dict.Add(typeof(GameEngine.CharaNS.CharaRenderObj.LoadResCompCallFunc), new DelegateValue(GameEngine_CharaNS_CharaRenderObj_LoadResCompCallFunc));
		dict.Add(typeof(GameEngine.LoadSys.ResLoaded), new DelegateValue(GameEngine_LoadSys_ResLoaded));
		dict.Add(typeof(GameEngine.LoadSys.ResLoadFailed), new DelegateValue(GameEngine_LoadSys_ResLoadFailed));
		dict.Add(typeof(GameEngine.CharaNS.AnimationCtrl.EndActCallBack), new DelegateValue(GameEngine_CharaNS_AnimationCtrl_EndActCallBack));
		// AnimationCtrl.EndActCallBack and AnimationPosCtrl.EndActCallBack share a name but are
		// separate keys, so each has its own line for its own declaring class.
		dict.Add(typeof(GameEngine.CharaNS.AnimationPosCtrl.EndActCallBack), new DelegateValue(GameEngine_CharaNS_AnimationPosCtrl_EndActCallBack));
		dict.Add(typeof(GameEngine.CharaNS.CharaLogicCtrl.EndWayCallBack), new DelegateValue(GameEngine_CharaNS_CharaLogicCtrl_EndWayCallBack));
		dict.Add(typeof(LitJson.WrapperFactory), new DelegateValue(LitJson_WrapperFactory));
		dict.Add(typeof(GameEngine.SoundNS.SoundManager.SoundLoaded), new DelegateValue(GameEngine_SoundNS_SoundManager_SoundLoaded));
		dict.Add(typeof(GameEngine.SoundNS.SoundManager.FadeoutCallback), new DelegateValue(GameEngine_SoundNS_SoundManager_FadeoutCallback));
		dict.Add(typeof(GameEngine.EffectNS.Effect.LoadEffectCallFunc), new DelegateValue(GameEngine_EffectNS_Effect_LoadEffectCallFunc));
		dict.Add(typeof(GameEngine.LoadSys.ResLoadProgress), new DelegateValue(GameEngine_LoadSys_ResLoadProgress));
		// The closed generic EventHandler<GameEngine.LoadSys.ICacheableEventArgs> and the
		// non-generic EventHandler a few lines below are unrelated keys. A lookup for one never
		// falls back to the other.
		dict.Add(typeof(EventHandler<GameEngine.LoadSys.ICacheableEventArgs>), new DelegateValue(System_EventHandler_GameEngine_LoadSys_ICacheableEventArgs));
		dict.Add(typeof(GameEngine.Net.NetMsgCallFunc), new DelegateValue(GameEngine_Net_NetMsgCallFunc));
		dict.Add(typeof(GameEngine.Net.NetStatusCallFunc), new DelegateValue(GameEngine_Net_NetStatusCallFunc));
		dict.Add(typeof(EventHandler), new DelegateValue(System_EventHandler));
		dict.Add(typeof(GameEngine.MyDownloader.MyDownloadApp.LoadEventHandler), new DelegateValue(GameEngine_MyDownloader_MyDownloadApp_LoadEventHandler));
		dict.Add(typeof(GameEngine.Utils.Logger.LogMsgCallBack), new DelegateValue(GameEngine_Utils_Logger_LogMsgCallBack));
		dict.Add(typeof(GameEngine.Utils.TransformUtils.EndLuaFunction), new DelegateValue(GameEngine_Utils_TransformUtils_EndLuaFunction));
		// Action<object> and Action<object, object> differ in arity and are separate keys. A
		// lookup for Action<string> does not match Action<object> here, even though an
		// Action<object> can be assigned to an Action<string> through contravariance, because the
		// dictionary compares Type objects for equality.
		dict.Add(typeof(Action<object>), new DelegateValue(System_Action_object));
		dict.Add(typeof(Action<object, object>), new DelegateValue(System_Action_object_object));
		dict.Add(typeof(GameEngine.Utils.Scene2DFxUtils.OnFinished), new DelegateValue(GameEngine_Utils_Scene2DFxUtils_OnFinished));
		dict.Add(typeof(GameEngine.Utils.JavaMrg.EndTalkCallFunc), new DelegateValue(GameEngine_Utils_JavaMrg_EndTalkCallFunc));
		dict.Add(typeof(GameEngine.Utils.JavaMrg.EndPlayMusicCallFunc), new DelegateValue(GameEngine_Utils_JavaMrg_EndPlayMusicCallFunc));
		dict.Add(typeof(GameEngine.Utils.JavaMrg.JavaCallback), new DelegateValue(GameEngine_Utils_JavaMrg_JavaCallback));
		// These IOSMrg types share the names EndTalkCallFunc and EndPlayMusicCallFunc with the
		// JavaMrg ones above, yet they are distinct types, so both sets keep their own lines.
		// Listing any type twice in this method makes Add throw, which skips every entry after it.
		dict.Add(typeof(GameEngine.Utils.IOSMrg.EndTalkCallFunc), new DelegateValue(GameEngine_Utils_IOSMrg_EndTalkCallFunc));
		dict.Add(typeof(GameEngine.Utils.IOSMrg.EndPlayMusicCallFunc), new DelegateValue(GameEngine_Utils_IOSMrg_EndPlayMusicCallFunc));
		dict.Add(typeof(GameEngine.Utils.IOSMrg.ReplayCallBack), new DelegateValue(GameEngine_Utils_IOSMrg_ReplayCallBack));
		// This is the last entry. A new delegate type is added by appending a line of the same
		// form that pairs typeof of that type with its matching method group.
		dict.Add(typeof(GameEngine.Utils.IOSMrg.SDKCallback), new DelegateValue(GameEngine_Utils_IOSMrg_SDKCallback));
	}
}
