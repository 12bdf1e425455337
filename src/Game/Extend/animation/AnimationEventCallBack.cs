using System;
using UnityEngine;

namespace Game.Extend.animation
{
    /// <summary>
    /// Receives a clip's animation events (a string each) and hands them to StringCallBackAction.
    /// </summary>
    public class AnimationEventCallBack : MonoBehaviour
    {
        public Action<string> StringCallBackAction;

        public void StringCallBack(string str)
        {
            if (StringCallBackAction != null)
            {
                StringCallBackAction(str);
            }
        }
    }
}
