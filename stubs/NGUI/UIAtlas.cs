// Stand-in for NGUI's UIAtlas and UISpriteData: an atlas texture and its named sprite rectangles in pixels.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteData
{
    public string name;
    public int x, y, width, height;
}

public class UIAtlas : MonoBehaviour
{
    public Texture texture;
    public List<UISpriteData> spriteList = new List<UISpriteData>();

    // null when the atlas has no sprite of that name.
    public UISpriteData GetSprite(string name)
    {
        return spriteList.Find(s => s.name == name);
    }
}
