// Stands in for UFPS's vp_Timer: callbacks run after a delay by a hidden "Timers" object in the frame loop.
using System.Collections.Generic;
using UnityEngine;

public class vp_Timer : MonoBehaviour
{
    public delegate void Callback();

    static vp_Timer instance;
    readonly List<KeyValuePair<float, Callback>> pending = new List<KeyValuePair<float, Callback>>();

    /// <summary>Runs callback in the first Update at least delay seconds (Time.time) from now.</summary>
    public static void In(float delay, Callback callback)
    {
        if (instance == null) instance = new GameObject("Timers").AddComponent<vp_Timer>();
        instance.pending.Add(new KeyValuePair<float, Callback>(Time.time + delay, callback));
    }

    void Update()
    {
        List<KeyValuePair<float, Callback>> due = pending.FindAll(p => p.Key <= Time.time);
        pending.RemoveAll(due.Contains);
        foreach (KeyValuePair<float, Callback> p in due) p.Value();
    }
}
