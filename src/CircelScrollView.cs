/// <summary>
/// Only the callback type that DelegateFactory registers.
/// </summary>
public class CircelScrollView
{
    public delegate void DelegateHandler();
}
