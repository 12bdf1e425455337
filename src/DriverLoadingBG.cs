using UnityEngine;

/// <summary>
/// The launcher's loading background. Its widget is sized to cover the screen whatever its shape.
/// </summary>
public class DriverLoadingBG : MonoSingleton<DriverLoadingBG>
{
    // 背景图原始尺寸
    public int picWidth = 1280;
    public int picHeight = 720;

    /// <summary>
    /// Keeps the picture's proportions: the side that would fall short of the screen sets the scale,
    /// and the other side runs over the edge.
    /// </summary>
    public void UpdateBGSize()
    {
        UIWidget bg = GetComponent<UIWidget>();
        if (bg == null)
        {
            return;
        }
        float scale = Mathf.Max(Screen.width / (float)picWidth, Screen.height / (float)picHeight);
        bg.width = Mathf.CeilToInt(picWidth * scale);
        bg.height = Mathf.CeilToInt(picHeight * scale);
    }
}
