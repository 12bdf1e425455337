/// <summary>
/// Only the callback type that DelegateFactory registers.
/// </summary>
public class UIScrollViewEx
{
    public delegate void DelegateHandler();
}
