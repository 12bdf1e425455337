// Stand-in for the NGUI classes whose delegate types ToLua's DelegateFactory registers: only those delegate types.
using UnityEngine;

/// <summary>
/// Here UIEventListener holds only its delegate types. In NGUI it is a MonoBehaviour with event
/// fields of these delegate types and a static Get for attaching it to a GameObject, none of which
/// exist here.
/// </summary>
public class UIEventListener
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void FloatDelegate(GameObject go, float delta);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);
    public delegate void ObjectDelegate(GameObject go, GameObject obj);
    public delegate void KeyCodeDelegate(GameObject go, KeyCode key);
}

public class UIWidgetContainer
{
    public delegate void ClickDelegate(GameObject go);
    public delegate void GuideDelegate(GameObject go);
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void FloatDelegate(GameObject go, float delta);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);
    public delegate void ObjectDelegate(GameObject go, GameObject obj);
    public delegate void StringDelegate(GameObject go, string text);
    public delegate void KeyCodeDelegate(GameObject go, KeyCode key);
}

public class UICamera
{
    public delegate bool GetKeyStateFunc(KeyCode key);
    public delegate float GetAxisFunc(string axis);
    public delegate void OnScreenResize();
    public delegate void OnCustomInput();
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void FloatDelegate(GameObject go, float delta);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);
    public delegate void ObjectDelegate(GameObject go, GameObject obj);
    public delegate void KeyCodeDelegate(GameObject go, KeyCode key);
    public delegate void MoveDelegate(Vector2 delta);
}

public class UIPanel
{
    public delegate void OnGeometryUpdated();
    public delegate void OnClippingMoved(UIPanel panel);
}

public class UILabel { public delegate void LegacyEvent(); }
public class UIPopupList { public delegate void LegacyEvent(); }
public class UIDrawCall { public delegate void OnRenderCallback(Material mat); }
public class UIGrid { public delegate void OnReposition(); }
public class UITable { public delegate void OnReposition(); }
public class UIScrollView { public delegate void OnDragNotification(); }
public class SpringPanel { public delegate void OnFinished(); }
public class SpringPosition { public delegate void OnFinished(); }
public class UICenterOnChild { public delegate void OnCenterCallback(GameObject centeredObject); }
public class UIProgressBar { public delegate void OnDragFinished(); }
public class EventDelegate { public delegate void Callback(); }
public class UIToggle { public delegate void ClickEvent(); }
public class TypewriterEffect { public delegate void TWEEventHandler(); }

public class UIWrapContent
{
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);
    public delegate void OnDragNotification();
}
