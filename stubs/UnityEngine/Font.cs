// Plain stand-in for Unity's dynamic Font and its CharacterInfo (UnityEngine is not available here): a
// monospace font whose requested characters take cells of a 256 px texture; a full texture is rebuilt.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A glyph: uv its rectangle in the font texture, vert its quad around the baseline, width the advance.</summary>
    public struct CharacterInfo
    {
        public int index;
        public Rect uv;
        public Rect vert;
        public float width;
        public bool flipped;
    }

    public sealed partial class Font : Object
    {
        const int TextureSize = 256;

        /// <summary>Raised after a font's texture was rebuilt: glyphs requested before may have moved or gone.</summary>
        public static event Action<Font> textureRebuilt;

        readonly List<char> m_Chars = new List<char>();

        public int fontSize { get; set; } = 16;
        public bool dynamic { get { return true; } }
        public Material material { get; set; }

        public Font() : this("Arial") { }

        public Font(string name)
        {
            this.name = name;
            material = new Material(Shader.Find("GUI/Text Shader")) { mainTexture = new Texture2D(TextureSize, TextureSize, TextureFormat.Alpha8, false) };
        }

        int perRow { get { return TextureSize / fontSize; } }

        /// <summary>Puts the characters in the texture; when they do not fit, it is rebuilt with only these (as many as fit).</summary>
        public void RequestCharactersInTexture(string characters, int size = 0)
        {
            List<char> missing = characters.Distinct().Where(ch => !m_Chars.Contains(ch)).ToList();
            if (missing.Count == 0) return;
            if (m_Chars.Count + missing.Count <= perRow * perRow)
            {
                m_Chars.AddRange(missing);
                return;
            }
            m_Chars.Clear();
            m_Chars.AddRange(characters.Distinct().Take(perRow * perRow));
            textureRebuilt?.Invoke(this);
        }

        /// <summary>False for a character not in the texture.</summary>
        public bool GetCharacterInfo(char ch, out CharacterInfo info)
        {
            info = new CharacterInfo();
            int i = m_Chars.IndexOf(ch);
            if (i < 0) return false;
            float cell = fontSize / (float)TextureSize;
            info.index = ch;
            info.width = fontSize * 0.5f;
            info.vert = new Rect(0, -fontSize * 0.25f, fontSize * 0.5f, fontSize);
            info.uv = new Rect(i % perRow * cell, i / perRow * cell, cell * 0.5f, cell);
            return true;
        }
    }
}
