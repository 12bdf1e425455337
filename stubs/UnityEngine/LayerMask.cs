// Plain stand-in for Unity's LayerMask (UnityEngine is not available here): layer names by index come
// from the project's settings file Layers.txt (src/Settings/Layers.txt, copied beside the program).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct LayerMask
    {
        static string[] names;

        public int value { get; set; }

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }

        static string[] Names
        {
            get
            {
                if (names != null) return names;
                names = new string[32];
                string file = Path.Combine(AppContext.BaseDirectory, "Layers.txt");
                foreach (string line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
                {
                    string[] parts = line.Trim().Split(new[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length == 2 && !line.TrimStart().StartsWith("#") && int.TryParse(parts[0], out int index)) names[index] = parts[1].Trim();
                }
                return names;
            }
        }

        /// <summary>The layer index of a name; -1 for a name the settings don't hold, as in Unity.</summary>
        public static int NameToLayer(string layerName) { return Array.IndexOf(Names, layerName); }


    }
}
