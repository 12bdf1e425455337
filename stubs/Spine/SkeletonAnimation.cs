// Stand-in for Spine's SkeletonAnimation component: the valid switch and its bones-update delegate type.
using UnityEngine;

public class SkeletonAnimation : MonoBehaviour
{
    public delegate void UpdateBonesDelegate(SkeletonAnimation skeleton);

    // Whether the animation is updated; SkeletonAnimationDistHide turns it off off screen.
    public bool valid = true;
}
