namespace GameEngine.CharaNS
{
    /// <summary>
    /// Action ids. Full states are played as they are; an action id divided by 100 gives its category
    /// (attack 401, 402 ... are category attack), the first of a category being its fallback.
    /// </summary>
    public enum RoleAnimationState
    {
        none = 0,
        stand = 1,
        equip = 3,
        attack = 4,
        skill = 5,
        hit = 6,
        bigskill = 7,
        ride = 12,
        userstand = 21,
        wingstand = 22,
    }

    /// <summary>
    /// 动作控制器类型, its number is the controller's suffix (mc&lt;id&gt;_01 for Battle)
    /// </summary>
    public enum ACType
    {
        None = 0,
        Battle = 1,
        City = 2,
    }

    public enum MOVE_TYPE
    {
        STAND,
        WALK,
        RUN,
    }

    public enum CharaResType
    {
        NORMAL,
        WING,
    }

    /// <summary>
    /// A fighter's side: LEFT faces +x, RIGHT faces -x.
    /// </summary>
    public enum CharaBattleDir
    {
        LEFT,
        RIGHT,
    }

    /// <summary>
    /// Zero: the character's origin; Body: its bodyMountPoint.
    /// </summary>
    public enum CharaMountType
    {
        Zero,
        Body,
    }

    /// <summary>
    /// A look: what it is made of and the bundle paths of its model, texture and controller.
    /// </summary>
    public class RenderInfo
    {
        public CharaResType resType;
        public int modelId;
        public int texId;
        public int refenceModelId;
        public ACType acType;
        public bool juexin;
        public string texture;
        public string body_model;
        public string animator;
    }
}
