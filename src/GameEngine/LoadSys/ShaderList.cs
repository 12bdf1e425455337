/*
 * A serialized list of shader references, held by a component so a prefab can carry it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameEngine.LoadSys
{
    /// <summary>
    /// ShaderList预设上的组件：游戏用到的shader
    /// </summary>
    public class ShaderList : MonoBehaviour
    {
        public List<Shader> list = new List<Shader>();
    }
}
