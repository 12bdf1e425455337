namespace GameEngine.EffectNS
{
    /// <summary>
    /// Which side an effect belongs to; ARShow effects take the ARObject layer and the AR scale factors.
    /// </summary>
    public enum EFF_MGR_TYPE
    {
        Battle,
        ARShow,
    }

    /// <summary>
    /// The folder an effect bundle lives in: Effect/&lt;type&gt;/&lt;id&gt;.
    /// </summary>
    public enum EffectResType
    {
        Common,
        UI,
        Skill,
        Main,
    }
}
