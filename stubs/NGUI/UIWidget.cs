// Stand-in for NGUI's UIWidget: a component with its size in pixels (pivot at the centre), its world corners, and its delegate types.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public delegate void OnDimensionsChanged();
    public delegate void OnPostFillCallback(UIWidget widget);
    public delegate bool HitCheck(Vector3 worldPos);

    public int width = 100;
    public int height = 100;

    /// <summary>Bottom-left, top-left, top-right, bottom-right, in world space.</summary>
    public Vector3[] worldCorners
    {
        get
        {
            float x = width * 0.5f, y = height * 0.5f;
            return new[] { transform.TransformPoint(-x, -y, 0), transform.TransformPoint(-x, y, 0), transform.TransformPoint(x, y, 0), transform.TransformPoint(x, -y, 0) };
        }
    }
}
