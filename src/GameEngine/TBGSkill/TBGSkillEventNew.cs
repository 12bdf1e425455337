using System.Collections.Generic;
using GameEngine.Utils;

namespace GameEngine.TBGSkill
{
    /// <summary>
    /// One event of a skill, with its parameters and the events under it.
    /// </summary>
    public class TBGSkillEventNew
    {
        public bool attach_end;
        public int start_time;
        public ParamDataBase event_data;
        public List<TBGSkillEventNew> childrenEvents = new List<TBGSkillEventNew>();

        public TBGSkillEventNew[] GetChildrenEvents()
        {
            return childrenEvents.ToArray();
        }
    }
}
