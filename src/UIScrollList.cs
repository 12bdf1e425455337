/// <summary>
/// Only the callback type that DelegateFactory registers.
/// </summary>
public class UIScrollList
{
    public delegate void DelegateHandler();
}
