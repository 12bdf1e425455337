// Stand-in for NGUI's NGUITools (NGUI is not available here): the helpers the project calls.
using System.Linq;
using UnityEngine;

public static class NGUITools
{
    public static T AddMissingComponent<T>(GameObject go) where T : Component
    {
        T comp = go.GetComponent<T>();
        return comp != null ? comp : go.AddComponent<T>();
    }

    /// <summary>The first enabled camera whose culling mask draws the layer; null if none does.</summary>
    public static Camera FindCameraForLayer(int layer)
    {
        return Object.FindObjectsOfType(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.enabled && (c.cullingMask & (1 << layer)) != 0);
    }
}
