namespace GameEngine.Utils
{
    /// <summary>
    /// Which parameter tree a config holds: a skill's base data or an event's data.
    /// </summary>
    public enum ConfigType
    {
        SKILL,
        EVENT,
    }
}
