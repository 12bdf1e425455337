// Plain stand-in for Unity's RuntimeAnimatorController and AnimationClip (UnityEngine is not available here):
// a controller read from an asset bundle holds its states (name, trigger value, length, loop) and one clip
// per state, named after it.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public partial class RuntimeAnimatorController : Object
    {
        /// <summary>A state: the Animator's int parameter trigger moves to it; it lasts length seconds.</summary>
        public class State
        {
            public string name;
            public int trigger;
            public float length;
            public bool loop;
            internal AnimationClip clip;
        }

        /// <summary>The states in the order the controller lists them; the first is the default.</summary>
        public readonly List<State> states = new List<State>();

        public RuntimeAnimatorController() { }

        /// <summary>Reads "state &lt;name&gt; &lt;trigger value&gt; &lt;length in seconds&gt; &lt;loop|once&gt;" lines.</summary>
        internal RuntimeAnimatorController(IEnumerable<string> lines)
        {
            foreach (string line in lines)
            {
                string[] w = line.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
                if (w.Length < 5 || w[0] != "state") { Debug.LogError("controller: not a state line: " + line); continue; }
                states.Add(new State { name = w[1], trigger = int.Parse(w[2]), length = float.Parse(w[3], CultureInfo.InvariantCulture), loop = w[4] == "loop" });
            }
        }

        public virtual AnimationClip[] animationClips
        {
            get { return states.Select(s => s.clip ?? (s.clip = new AnimationClip { name = s.name, length = s.length, isLooping = s.loop })).ToArray(); }
        }
    }

    public partial class AnimationClip : Object
    {
        public float length { get; internal set; }
        public bool isLooping { get; internal set; }
    }
}
