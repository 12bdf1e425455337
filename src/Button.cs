/// <summary>
/// Only the callback types that DelegateFactory registers: a click and a slide.
/// </summary>
public class Button
{
    public delegate void CallBack();
    public delegate void SlideCallBack();
}
