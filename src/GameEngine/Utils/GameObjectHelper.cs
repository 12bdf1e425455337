using UnityEngine;

namespace GameEngine.Utils
{
    public class GameObjectHelper
    {
        /// <summary>
        /// The widget's rectangle in screen pixels, origin bottom-left, through the camera that draws
        /// its layer.
        /// </summary>
        public static Rect GetUIWidgetPixelPos(UIWidget widget)
        {
            Camera cam = NGUITools.FindCameraForLayer(widget.gameObject.layer);
            Vector3[] corners = widget.worldCorners;
            Vector3 bl = cam.WorldToScreenPoint(corners[0]);
            Vector3 tr = cam.WorldToScreenPoint(corners[2]);
            return new Rect(bl.x, bl.y, tr.x - bl.x, tr.y - bl.y);
        }
    }
}
