// Stand-in for EasyTouch's Gesture: one touch gesture's data, with screen/world conversions through Camera.main.
using UnityEngine;

public class Gesture
{
    public int fingerIndex;
    public int touchCount;
    public Vector2 startPosition;
    public Vector2 position;
    public Vector2 deltaPosition;
    public float actionTime;
    public float deltaTime;
    public EasyTouch.SwipeType swipe;
    public float swipeLength;
    public Vector2 swipeVector;
    public float deltaPinch;
    public float twistAngle;
    public float twoFingerDistance;
    public GameObject pickObject;
    public GameObject otherReceiver;
    public bool isHoverReservedArea;

    // worldZ: z is a world z; otherwise it is the distance in front of the camera.
    public Vector3 GetTouchToWordlPoint(float z, bool worldZ)
    {
        Camera cam = Camera.main;
        float depth = worldZ ? z - cam.transform.position.z : z;
        return cam.ScreenToWorldPoint(new Vector3(position.x, position.y, depth));
    }

    // Degrees counter-clockwise from screen right, -180..180.
    public float GetSwipeOrDragAngle()
    {
        return Mathf.Atan2(swipeVector.y, swipeVector.x) * Mathf.Rad2Deg;
    }

    // guiRect: rect is in GUI coordinates (origin top-left) rather than screen coordinates (origin bottom-left).
    public bool IsInRect(Rect rect, bool guiRect)
    {
        if (guiRect) rect.y = Screen.height - rect.y - rect.height;
        return rect.Contains(position);
    }

    public Vector2 NormalizedPosition()
    {
        return new Vector2(position.x / Screen.width, position.y / Screen.height);
    }
}
