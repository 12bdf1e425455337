using UnityEngine;

/// <summary>
/// Only the callback type that DelegateFactory registers: the followed object turned active or
/// inactive.
/// </summary>
public class UIFollowTarget
{
    public delegate void ActiveChange(GameObject go, bool active);
}
