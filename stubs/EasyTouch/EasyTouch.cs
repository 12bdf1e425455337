// Stand-in for EasyTouch's EasyTouch component: its event, gesture and swipe enums and its handler type.
using UnityEngine;

/// <summary>
/// Unlike EasyTouch's component, which detects touches and raises gesture events, this stub
/// declares only these types.
/// </summary>
public class EasyTouch : MonoBehaviour
{
    public delegate void EasyTouchHandler(Gesture gesture);

    public enum EventName
    {
        None, On_Cancel, On_Cancel2Fingers, On_TouchStart, On_TouchDown, On_TouchUp, On_SimpleTap, On_DoubleTap,
        On_LongTapStart, On_LongTap, On_LongTapEnd, On_DragStart, On_Drag, On_DragEnd, On_SwipeStart, On_Swipe,
        On_SwipeEnd, On_TouchStart2Fingers, On_TouchDown2Fingers, On_TouchUp2Fingers, On_SimpleTap2Fingers,
        On_DoubleTap2Fingers, On_LongTapStart2Fingers, On_LongTap2Fingers, On_LongTapEnd2Fingers, On_Twist,
        On_TwistEnd, On_PinchIn, On_PinchOut, On_PinchEnd, On_DragStart2Fingers, On_Drag2Fingers,
        On_DragEnd2Fingers, On_SwipeStart2Fingers, On_Swipe2Fingers, On_SwipeEnd2Fingers
    }

    public enum GestureType { Tap, Drag, Swipe, None, LongTap, Pinch, Twist, Cancel, Acquisition }

    public enum SwipeType { None, Left, Right, Up, Down, Other }
}
