/*
 * Gathers the layer names the game uses as string constants, each of which must match a layer
 * defined in the Unity project, and turns a name into a one-bit layer mask.
 */
using System;
using UnityEngine;

namespace GameEngine.Utils {
    public class LayerType {
        public const String LAYER_DEFAULT = "Default";//默认层
        public const String LAYER_HERO = "hero"; // 玩家角色层
        public const String LAYER_MAIN_ROLE = "mainRole";// 玩家主角色层
        public const String LAYER_MONSTER = "monster"; // 怪物层
        public const String LAYER_SCENE = "scene"; // 场景层
        public const String LAYER_GROUND = "Ground";//地面层
        public const String LAYER_BLOCKWALL = "blockWall"; // 阻挡层
        public const String LAYER_DROPITEM = "dropItem"; // 地面物品掉落层
        public const String LAYER_IGNOREMON = "ignoreMon";
        public const String LAYER_T4M = "T4M";//地图层
        public const String LAYER_MAP_SHADOW = "MapShadow";//假阴影层
        public const String LAYER_UI = "UI"; // ui层
        public const String LAYER_UI_LOW = "LowUI";
        public const String LAYER_UI_MIDDLE = "MiddleUI";
        public const String LAYER_UI_TOP = "TopUI";
        public const String LAYER_UI_MIDDLEP = "MiddleUIP";
        public const String LAYER_UI_0 = "UI_0";
        public const String LAYER_TIPLAYER = "tipLayer";    
        public const String LAYER_NOVICE_GUIDER = "NoviceGuider";
        public const String LAYER_UIEFFECT = "UIEffect";
        public const String LAYER_STARSOULSCENE = "starSoulScene";
        public const String LAYER_STARSOULUI = "starSoulUI";
        public const String LAYER_AROBJECT = "ARObject";
        public const String LAYER_ARGROUND = "ARGround";
        public const String LAYER_HOLIDOM = "holidom"; 

        public const String LAYER_REMOTE = "remote";
        public const String LAYER_UI_2 = "UI_2";  // 模型展示界面添加单独层，该层所有东西最后在RenderTexture上进行显示
        public const string MODEL_LAYER = "Model";

        public const string LAYER_STORYMODEL = "storyModel";//剧情模型层
        public const string LAYER_SLICE_SCENE = "SliceScene";//场景切割层

        public static int GetLayerMask(String name) {
            // NameToLayer gives the layer index, and shifting 1 by it sets that bit, so Unity's
            // built-in UI layer 5 gives 32. An unknown name yields -1. C# masks an int shift count
            // to its low five bits, so the result is then 1 << 31, which is int.MinValue.
            return 1 << LayerMask.NameToLayer(name);
        }
    }
}
