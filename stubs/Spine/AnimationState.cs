// Stand-in for Spine's AnimationState and Event: only the delegate types ToLua's DelegateFactory registers.
namespace Spine
{
    public class Event
    {
    }

    public class AnimationState
    {
        public delegate void StartEndDelegate(AnimationState state, int trackIndex);
        public delegate void EventDelegate(AnimationState state, int trackIndex, Event e);
        public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);
    }
}
