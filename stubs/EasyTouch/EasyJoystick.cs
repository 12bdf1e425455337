// Stand-in for EasyTouch's EasyJoystick: only the component type that MovingJoystick refers to.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
}
