// Stand-in for NGUI's UIWidget: only a component type to pass around, with its delegate types.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public delegate void OnDimensionsChanged();
    public delegate void OnPostFillCallback(UIWidget widget);
    public delegate bool HitCheck(Vector3 worldPos);
}
