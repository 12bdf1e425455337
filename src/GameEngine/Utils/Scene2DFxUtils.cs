namespace GameEngine.Utils
{
    /// <summary>
    /// Only the callback type that DelegateFactory registers: a 2D scene effect has finished.
    /// </summary>
    public class Scene2DFxUtils
    {
        public delegate void OnFinished();
    }
}
