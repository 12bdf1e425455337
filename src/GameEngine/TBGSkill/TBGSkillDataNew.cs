using System.Collections.Generic;
using GameEngine.Utils;

namespace GameEngine.TBGSkill
{
    /// <summary>
    /// A skill's data: its parameters and its events.
    /// </summary>
    public class TBGSkillDataNew
    {
        public int skill_id;
        public string name;
        public int bind_model;
        public ParamDataBase base_data;
        public List<TBGSkillEventNew> eventList = new List<TBGSkillEventNew>();

        public TBGSkillEventNew[] GetEventList()
        {
            return eventList.ToArray();
        }
    }
}
