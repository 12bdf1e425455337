/// <summary>
/// Only the callback type that DelegateFactory registers: a Spine object's load ended, with
/// whether it succeeded.
/// </summary>
public class SpineObj
{
    public delegate void LoadSpineCall(SpineObj obj, bool success);
}
