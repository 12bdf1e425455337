/*
 * Holds the model folder path and the part-slot enum for character models.
 */
using UnityEngine;

namespace GameEngine.CharaNS
{
 public class CharaConstant {
    public static readonly string MODEL_NORMAL_URL = "Model/Normal/";

    public enum PartIndex  {
        /** 主要部分 */
        MAIN_PART,
        /** 改模型最大可装载部件数 */
        MAX_PART_TYPE
    }


}
}
