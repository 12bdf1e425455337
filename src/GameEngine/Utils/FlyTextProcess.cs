/*
 * Draws floating text. Each FlyText owns its own mesh of glyph quads built from a shared dynamic
 * Font, with four black offset copies behind every character as an outline. Icons attached to
 * those texts are batched into one shared mesh owned by the static FlyTextProcess. Init must run
 * first: it builds the container object, the icon material and mesh, and the font offset that text
 * layout reads. FlyText.createText registers an icon through addIcon, its pos and scale setters
 * move that icon beside the text, and dispose removes it. updateSprite then rebuilds the shared
 * icon mesh from the list, reallocating its buffers only when the list has changed.
 */
using UnityEngine;
using GameEngine.LoadSys;
using System.Collections.Generic;

namespace GameEngine.Utils
{
    /// <summary>
    /// 飘字
    /// </summary>
    public class FlyTextProcess
    {
        /// <summary>
        /// Icons in draw order; list position i owns vertices 4i to 4i+3 and triangle indices 6i to
        /// 6i+5 of the shared icon mesh.
        /// </summary>
        private static List<FlyIconSprite> _iconList = new List<FlyIconSprite>();
        static internal Font dynFont;
        static internal float fontYOffset;
        static internal GameObject flyTextContainer;
        private static bool _isInit = false;
        private static GameObject _flyIconGo;
        private static Material _sharedMat;
        
        private static UIAtlas _icon_atlas;

        private static Mesh _icon_mesh;
        /// <summary>
        /// Set by every add, remove or clear; tells updateSprite to reallocate the buffers to the
        /// new list size before refilling them.
        /// </summary>
        private static bool needRefresh = false;
        /// <summary>
        /// Shared icon mesh buffers, sized 4 vertices and 6 indices per list entry, or null once
        /// the list has been emptied.
        /// </summary>
        private static Vector3[] _vertices = null;
        private static Vector2[] _uvs = null;
        private static int[] _triangles = null;
        private static Color[] _meshColors = null;

        /// <summary>
        /// Must run before displayText or updateSprite, both of which return early until it has; a
        /// second call creates another container and another icon object.
        /// </summary>
        public static void Init(Font font, UIAtlas icon_atlas)
        {
            dynFont = font;
            _isInit = true;
            flyTextContainer = new GameObject("FlyTextContainer");
            flyTextContainer.transform.position = new Vector3(0,0,-99);
            flyTextContainer.transform.rotation = Quaternion.identity;
            flyTextContainer.transform.localScale = Vector3.one;
            flyTextContainer.layer = LayerMask.NameToLayer("UIEffect");
            
            //计算修正位置y
            dynFont.RequestCharactersInTexture("j");
            CharacterInfo ci = new CharacterInfo();
            dynFont.GetCharacterInfo('j', out ci); 
            // The top of the 'j' glyph in the font texture is kept as fontYOffset; printText
            // subtracts it, scaled by the text size, from every glyph's y.
            fontYOffset = ci.uv.yMax ;

            //创建材质
            _sharedMat = new Material(ShaderMgr.instance.FindShader("Unlit/Transparent Colored"));
            // 3000 is the start of Unity's Transparent queue, so icons sort with other transparent
            // geometry.
            _sharedMat.renderQueue = 3000;

            _icon_atlas = icon_atlas;

            finishLoadTex(_icon_atlas.texture, null);
            clear();
        }

        /// <summary>
        /// Gives FlyIconSprite the atlas size, then creates the single FlyIcon object whose mesh
        /// receives every icon quad; _icon_mesh is the instance returned by MeshFilter.mesh.
        /// </summary>
        private static void finishLoadTex(Texture data, Texture alpha)
        {
            FlyIconSprite.setTexSize(data.width, data.height);
            _sharedMat.mainTexture = data;

            _flyIconGo = new GameObject("FlyIcon");
            _flyIconGo.transform.position = new Vector3(0, 0, -99);
            _flyIconGo.transform.rotation = Quaternion.identity;
            _flyIconGo.transform.localScale = Vector3.one;
            _flyIconGo.layer = LayerMask.NameToLayer("UIEffect");
            MeshFilter filter = (MeshFilter)_flyIconGo.AddComponent(typeof(MeshFilter));
            _icon_mesh = filter.mesh;
            _flyIconGo.AddComponent<MeshRenderer>();
            _flyIconGo.GetComponent<Renderer>().material = _sharedMat;
        }

        /// <summary>
        /// Returns the sprite's rectangle in the atlas as (x, y, width, height); an unknown name
        /// logs an error and yields the zero vector.
        /// </summary>
        internal static Vector4 lookupTexcoord(string name)
        {
            Vector4 result = new Vector4();
            UISpriteData sprite = _icon_atlas.GetSprite(name);
            if (sprite == null)
            {
                Debug.LogError("lookupTexcoord:" + name + " 不存在");
                return result;
            }

            result.x = sprite.x;
            result.y = sprite.y;
            result.z = sprite.width;
            result.w = sprite.height;
            return result;
        }
        
        /// <summary>
        /// Returns null until Init has run; otherwise the caller owns the FlyText and must call its
        /// update after font rebuilds and dispose to release it.
        /// </summary>
        public static FlyText displayText(string text, float size,Color color,Vector2 scale,string icon_id,float icon_size)
        {
            if(_isInit == false)
            {
                return null;
            }

            FlyText ft = new FlyText();
            ft.createText(text, color,size,scale,icon_id,icon_size);
            return ft;
        }
        /// <summary>
        /// 添加飘icon
        /// </summary>
        internal static FlyIconSprite addIcon(string str,Vector2 scale,float icon_size)
        {
            // Every call appends a new sprite, even for a name already shown, and flags the
            // buffers for reallocation.
            FlyIconSprite sp = new FlyIconSprite();
            sp.init(str, scale, icon_size);
            _iconList.Add(sp);
            needRefresh = true;
            return sp;
        }
        
        public static void removeIcon(FlyIconSprite sp)
        {
            // List.Remove drops only the first match and does nothing for a sprite not in the
            // list; the refresh flag is set either way.
            _iconList.Remove(sp);
            needRefresh = true;
        }

        internal static void clear()
        {
            _iconList.Clear();
            needRefresh = true;
        }
        /// <summary>
        /// 更新渲染
        /// </summary>
        public static void updateSprite()
        {
            if (!_isInit)
                return;

            int num = _iconList.Count;

            //需要刷新
            if (num == 0 && needRefresh)
            {
                // With the list emptied the buffers are dropped once; with no icons and no pending
                // refresh nothing here is touched.
                _vertices = null;
                _uvs = null;
                _triangles = null;
                _meshColors = null;
                needRefresh = false;
            }

            int validnum = 0;
            if (num > 0)
            {
                // Reallocation happens only after the list changed, so steady frames reuse the
                // arrays and just rewrite each slot. Example: three icons give 12 vertices, uvs
                // and colors and 18 triangle indices.
                if (needRefresh)
                {
                    _vertices = new Vector3[num * 4];
                    _uvs = new Vector2[num * 4];
                    _triangles = new int[num * 6];
                    _meshColors = new Color[num * 4];
                    needRefresh = false;
                }
                
                // length is zero on entry, so slot length + i is always list position i.
                int length = 0;
                int iconCount = _iconList.Count;
                for (int i = 0; i < iconCount; i++)
                {
                    FlyIconSprite sp = _iconList[i];
                    // A hidden sprite is skipped but keeps slot i, so slots stay aligned with list
                    // positions; its slot is zeroed so last frame's quad is not drawn.
                    if (!sp.visible) { System.Array.Clear(_vertices, (length + i) * 4, 4); continue; }
                    fillVertex(sp, length + i);
                    validnum++;
                }
                length = length + iconCount;
            }
            // Mesh.Clear comes before assignment so the old triangle list never refers past the
            // end of a shorter vertex array.
            _icon_mesh.Clear();
            // When every icon is hidden or none exist the mesh is left empty instead of drawing
            // zeroed quads.
            if (validnum > 0)
            {
                _icon_mesh.vertices = _vertices;
                _icon_mesh.colors = _meshColors;
                _icon_mesh.uv = _uvs;
                _icon_mesh.triangles = _triangles;
            }
            else
            {
                _icon_mesh.vertices = null;
                _icon_mesh.colors = null;
                _icon_mesh.uv = null;
                _icon_mesh.triangles = null;
            }
        }

        //填充顶点信息
        private static void fillVertex(FlyIconSprite sp, int order)
        {
            // Slot order owns vertices 4*order to 4*order+3 and indices 6*order to 6*order+5.
            int i = order * 4;

            // Half-extents of the quad: a sprite 0.4 wide at scale 1 gives vx = 0.2, so its
            // corners sit 0.2 either side of sp.pos.
            Vector3 vx = Vector3.right * sp.data.sizeX * sp.scale.x / 2;
            Vector3 vy = Vector3.up * sp.data.sizeY * sp.scale.y / 2;

            // Corner order is top-left, top-right, bottom-left, bottom-right; the uvs and
            // triangles below rely on it.
            _vertices[i] = sp.pos - vx + vy;
            _vertices[i + 1] = sp.pos + vx + vy;
            _vertices[i + 2] = sp.pos - vx - vy;
            _vertices[i + 3] = sp.pos + vx - vy;

            //写入UV数据
            _uvs[i] = new Vector2(sp.data.ua, sp.data.va);
            _uvs[i + 1] = new Vector2(sp.data.ub, sp.data.va);
            _uvs[i + 2] = new Vector2(sp.data.ua, sp.data.vb);
            _uvs[i + 3] = new Vector2(sp.data.ub, sp.data.vb);

            //写入三角片数据
            int j = order * 6;
            // Triangles (0,1,2) and (1,3,2) of the slot share one winding and together cover the
            // quad.
            _triangles[j] = i;
            _triangles[j + 1] = i + 1;
            _triangles[j + 2] = i + 2;
            _triangles[j + 3] = i + 1;
            _triangles[j + 4] = i + 3;
            _triangles[j + 5] = i + 2;
            _meshColors[i] = _meshColors[i + 1] = _meshColors[i + 2] = _meshColors[i + 3] = sp.color;
        }
    }//endClass FlyTextProcess

    /// <summary>
    /// One floating label: an anchor object under the shared container, a child text object
    /// carrying the glyph mesh, and an optional icon held in FlyTextProcess's list.
    /// </summary>
    public class FlyText
    {
        private GameObject _flyTextGo;
        private Material _sharedMat;
        private Mesh _text_mesh;

        private GameObject _textGo;
        private GameObject _anchorGo;

        private Color _color;
        private float _size;

        /// <summary>
        /// Half the laid-out text width and half the last glyph's height, computed by printText and
        /// read by the pos setter.
        /// </summary>
        private float _center_x;
        private float _center_y;

        /// <summary>
        /// Set when the font texture is rebuilt; update reprints and clears it.
        /// </summary>
        private bool _dirty;
        private string content;
        private Vector3[] _vertices;
        private Vector2[] _uvs;
        private int[] _triangles;
        private Color[] _meshColors;
        private FlyIconSprite _icon_sp;
        /// <summary>
        /// Quads per character: slots 0 to 3 are the black outline copies and slot 4 is the visible
        /// glyph; printText and the color setter both assume this layout.
        /// </summary>
        private int shadowNum = 5;
		public FlyText(){}

        public void createText(string text, Color color,float size,Vector2 scale,string icon_id,float icon_size)
        {
            _anchorGo = new GameObject("FlyText");
            _anchorGo.layer = LayerMask.NameToLayer("UIEffect");

            _textGo = new GameObject("text");
            _textGo.layer = LayerMask.NameToLayer("UIEffect");
            _color = color;
            _size = size;

            MeshFilter filter = (MeshFilter)_textGo.AddComponent(typeof(MeshFilter));
            _text_mesh = filter.mesh;
            _textGo.AddComponent<MeshRenderer>();
            _textGo.GetComponent<Renderer>().material =FlyTextProcess.dynFont.material;

            _textGo.transform.parent = _anchorGo.transform;
            _textGo.transform.localRotation = Quaternion.identity;
            _textGo.transform.localScale = Vector3.one;
            _textGo.transform.localPosition = Vector3.zero;

            _anchorGo.transform.parent = FlyTextProcess.flyTextContainer.transform;
            _anchorGo.transform.localPosition = Vector3.zero;
            _anchorGo.transform.rotation = Quaternion.identity;
            _anchorGo.transform.localScale = Vector3.one;
            // The handler sits on a static event, so it stays registered until dispose removes it.
            Font.textureRebuilt += rePrint;

            // setText runs before the icon is added, so the centre values the pos setter needs
            // already exist.
            setText(text);
            initIcon(icon_id, scale, icon_size);
        }

        //初始化图标
        private void initIcon(string icon_id, Vector2 scale, float icon_size)
        {
            if (!string.IsNullOrEmpty(icon_id))
            {
                _icon_sp = FlyTextProcess.addIcon(icon_id, scale, icon_size);
            }    
        }

        public Vector3 pos
        {
            set {
                // The icon goes to the left of the text, raised by the centre height; set scale
                // before pos, because the offset uses the icon's current scale. Example: _center_x
                // 1.0, icon sizeX 0.4, scale 1 give x = pos.x - (1.0 + 0.225) = pos.x - 1.225.
                _anchorGo.transform.localPosition = value;
                if (_icon_sp != null)
                {
                    //修正相对位置，使其图标在左边，且中心对齐
                    _icon_sp.pos = value;
                    _icon_sp.pos.y += _center_y * _icon_sp.scale.y;
                    _icon_sp.pos.x -= _center_x * _icon_sp.scale.x + (_icon_sp.data.sizeX + 0.05f) * _icon_sp.scale.x / 2;
                }       
            }
        }

        public Vector3 scale
        {
            set
            {
                _anchorGo.transform.localScale = value;
                if (_icon_sp != null)
                {
                    _icon_sp.scale = value;//修正相对缩放
                }    
            }
        }

        public Color color
        {
            get
            {
                return _color;
            }
            set
            {
                // Recolors the existing vertex colors without rebuilding the mesh, so _meshColors
                // must already match content from the last printText. Outline quads get black with
                // the new alpha, slot 4 the new color. Example: for character 2 the outline quads
                // are 10 to 13 (vertices 40 to 55) and the glyph quad is 14 (vertices 56 to 59).
                _color = value;

                int wordNum = content == null ? 0 : content.Length;
                Color col = new Color(0, 0, 0, _color.a);                
                for (int i = 0; i < wordNum; i++)
                {
                    //重写阴影颜色
                    for (int j = 0; j < shadowNum - 1; j++)
                    {
                        //第几个字的某个Shadow 
                        int order = i * shadowNum + j;
                        //顶点数
                        for (int k = 0; k < 4; k++)
                        {
                            int ii = order * 4;
                            _meshColors[ii + k] = col;
                        }
                    }

                    //替换文字颜色 每个字共有shadowNum * 4个顶点
                    int active = i * shadowNum + 4;
                    for (int k = 0; k < 4; k++)
                    {
                        int ii = active * 4;
                        _meshColors[ii + k] = _color;
                    }
                }

                _text_mesh.colors = _meshColors;
               
                if (_icon_sp != null)
                {
                    // Only the icon's alpha follows, so the icon fades with the text but keeps its
                    // own tint.
                    _icon_sp.color.a = _color.a;
                }
                
            }
        }

        /// <summary>
        /// The owner must call this regularly; it reprints only after a font texture rebuild.
        /// </summary>
        public void update()
        {
            if (_dirty)
            {
                _dirty = false;
                printText(content, _color);
            }  
        }

        public void dispose()
        {
            // Unregisters the rebuild handler, destroys the anchor together with its text child
            // and the mesh instance, and takes the icon out of the shared list; afterwards pos,
            // scale and color skip the icon.
            Font.textureRebuilt -= rePrint;
            Object.Destroy(_anchorGo);
            Object.Destroy(_text_mesh);
            if (_icon_sp != null)
            {
                FlyTextProcess.removeIcon(_icon_sp);
                _icon_sp = null;
            }           
        }

        //设置后统一渲染
        private void setText(string text)
        {
            // The same text as before does nothing, so repeated calls do not rebuild.
            if (content != text)
            {
                content = text;
                Request(text);
                printText(content, _color);
            }
        }

        void rePrint(Font font)
        {
            // Glyph uvs go stale when the dynamic font texture is rebuilt; only our font counts,
            // and the reprint waits for the next update.
            if (font == FlyTextProcess.dynFont)
                _dirty = true;
        }

        void Request(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                FlyTextProcess.dynFont.RequestCharactersInTexture(text);
            }
        }

        //打印信息
        void printText(string text, Color color)
        {
            // Rebuilds the whole mesh from scratch: five quads per character laid left to right by
            // advance width, then the text object is shifted left by half the width to centre it
            // on the anchor.
            if (text == null) return;
                
            // Requesting again ensures every glyph has uvs in the current texture before
            // GetCharacterInfo reads them.
            FlyTextProcess.dynFont.RequestCharactersInTexture(text);

            CharacterInfo ci;

            float baseX = 0;
            float baseY = 0;
            Vector3 v0 = Vector3.zero;
            Vector3 v1 = Vector3.zero;
            Vector2 u0 = Vector2.zero;
            Vector2 u1 = Vector2.zero;

            int wordNum = text.Length;
            _vertices = new Vector3[wordNum * 4 * shadowNum];
            _uvs = new Vector2[wordNum * 4 * shadowNum];
            _triangles = new int[wordNum * 6 * shadowNum];
            _meshColors = new Color[wordNum * 4 * shadowNum];

            // Outline offset is 0.7 of the text size: at _size 0.01 the four black copies sit
            // 0.007 away along each diagonal.
            float duan = 0.7f * _size;

            for (int i = 0; i < wordNum; i++) 
            {
                char word = text[i];

                int index = i * 4;
                // A character the font cannot supply is skipped without advancing; its five quads
                // keep zero positions and zero colors.
                if (!FlyTextProcess.dynFont.GetCharacterInfo(word, out ci)) continue;
               
                v0.x = baseX + ci.vert.xMin * _size;
                // y is negated so glyphs extend downward, and fontYOffset scaled by size shifts
                // every glyph by the same amount.
                v0.y = -(baseY - ci.vert.yMax * _size + FlyTextProcess.fontYOffset * _size);
                v1.x = v0.x + ci.vert.width * _size;
                v1.y = v0.y - ci.vert.height * _size;

                u0.x = ci.uv.xMin;
                u0.y = ci.uv.yMin;
                u1.x = ci.uv.xMax;
                u1.y = ci.uv.yMax;

                baseX += ci.width * _size;
                // Overwritten per glyph, so the final value is the last drawn glyph's height; it
                // is halved after the loop.
                _center_y = ci.vert.height * _size;

                ApplyText(ci, i * shadowNum, Color.black, v0, v1, u0, u1, -duan, duan);
                ApplyText(ci, i * shadowNum + 1, Color.black, v0, v1, u0, u1, -duan, -duan);
                ApplyText(ci, i * shadowNum + 2, Color.black, v0, v1, u0, u1, duan, -duan);
                ApplyText(ci, i * shadowNum + 3, Color.black, v0, v1, u0, u1, duan, duan);

                // The glyph quad is written after its four outline quads, so it comes later in the
                // index buffer and is drawn over them.
                ApplyText(ci, i * shadowNum + 4, color, v0, v1, u0, u1, 0, 0);
            }

            //修正居中
            _center_x = baseX / 2;
            _center_y = _center_y / 2;

            _text_mesh.Clear();
            _text_mesh.vertices = _vertices;
            _text_mesh.colors = _meshColors;
            _text_mesh.uv = _uvs;
            _text_mesh.triangles = _triangles;

            //将字体居中
            _textGo.transform.localPosition = Vector3.left * _center_x;
        }

        //生成某个字符串的基本信息
        void ApplyText(CharacterInfo ci, int index,Color color,Vector3 v0,Vector3 v1,Vector2 u0,Vector2 u1,float x,float y)
        {
            // Writes quad number index: vertices 4*index to 4*index+3 as top-right, top-left,
            // bottom-left, bottom-right, shifted by (x, y), with triangles (1,2,3) and (1,3,0).
            int order = index * 4;

            for (int i = 0; i < 4; ++i) 
                _meshColors[order + i] = color;

            // For a glyph the font reports as flipped, the uv corners are assigned in a rotated
            // order.
            if (ci.flipped)
            {
                _uvs[order] = new Vector2(u0.x, u1.y);
                _uvs[order + 1] = new Vector2(u0.x, u0.y);
                _uvs[order + 2] = new Vector2(u1.x, u0.y);
                _uvs[order + 3] = new Vector2(u1.x, u1.y);
            }
            else
            {
                _uvs[order] = new Vector2(u1.x, u0.y);
                _uvs[order + 1] = new Vector2(u0.x, u0.y);
                _uvs[order + 2] = new Vector2(u0.x, u1.y);
                _uvs[order + 3] = new Vector2(u1.x, u1.y);
            }

            _vertices[order] = new Vector3(v1.x + x, v0.y + y);
            _vertices[order + 1] = new Vector3(v0.x + x, v0.y + y);
            _vertices[order + 2] = new Vector3(v0.x + x, v1.y + y);
            _vertices[order + 3] = new Vector3(v1.x + x, v1.y + y);

            int j = index * 6;
            _triangles[j] = order+1;
            _triangles[j + 1] = order+2;
            _triangles[j + 2] = order + 3;
            _triangles[j + 3] = order + 1;
            _triangles[j + 4] = order + 3;
            _triangles[j + 5] = order;
        }
    }//endClass FlyText
}//end
