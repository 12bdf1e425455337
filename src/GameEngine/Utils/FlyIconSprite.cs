using UnityEngine;

namespace GameEngine.Utils
{
    /// <summary>
    /// One icon beside a fly text: a quad of the shared icon mesh that FlyTextProcess fills from pos,
    /// scale, color and the sprite's place in the icon atlas.
    /// </summary>
    public class FlyIconSprite
    {
        private static int _texWidth = 1;
        private static int _texHeight = 1;

        public bool visible = true;
        public Vector3 pos;
        public Vector2 scale = Vector2.one;
        public Color color = Color.white;
        public FlyIconData data = new FlyIconData();

        public FlyIconSprite() { }

        /// <summary>The icon atlas size in pixels, for turning sprite pixels into UVs.</summary>
        public static void setTexSize(int w, int h)
        {
            _texWidth = w;
            _texHeight = h;
        }

        /// <summary>
        /// The quad is icon_size high and as wide as the sprite's proportions give. Atlas sprites count
        /// y from the top of the texture, UVs from the bottom.
        /// </summary>
        public void init(string icon_id, Vector2 scale, float icon_size)
        {
            this.scale = scale;
            Vector4 rect = FlyTextProcess.lookupTexcoord(icon_id);
            data.sizeY = icon_size;
            data.sizeX = rect.w > 0 ? icon_size * rect.z / rect.w : 0;
            data.ua = rect.x / _texWidth;
            data.ub = (rect.x + rect.z) / _texWidth;
            data.va = 1 - rect.y / _texHeight;
            data.vb = 1 - (rect.y + rect.w) / _texHeight;
        }
    }

    /// <summary>Quad size, and UVs: (ua, va) top-left, (ub, vb) bottom-right.</summary>
    public class FlyIconData
    {
        public float sizeX;
        public float sizeY;
        public float ua;
        public float va;
        public float ub;
        public float vb;
    }
}
