using UnityEngine;

/// <summary>
/// Plain data holder for one touch. It does no work itself, so each field is only as current as
/// whatever last wrote it.
/// </summary>
public class Finger
{
    public int fingerIndex; // this finger Id (should be the same as the touch Id)
    public int touchCount; // Number of finger touching the screen
    public Vector2 startPosition; // Where the touch has started
    public Vector2 complexStartPosition; // Where the touch has started ( for pichIn, pinchOut, TwistX and twistY )
    public Vector2 position; // Position of the touch
    public Vector2 deltaPosition; // Delta position from the last frame
    public Vector2 oldPosition; // Old Position
    public int tapCount; 
    public float deltaTime; // Delta time from last frame
    public TouchPhase phase;
    public EasyTouch.GestureType gesture;
    public GameObject pickedObject; 
}
