using UnityEngine;

/// <summary>
/// Only the callback type that DelegateFactory registers: an event on a GameObject.
/// </summary>
public class UIMonoEventListener
{
    public delegate void MonoEvent(GameObject go);
}
