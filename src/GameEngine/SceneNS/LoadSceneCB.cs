using UnityEngine;

namespace GameEngine.SceneNS
{
    /// <summary>
    /// Called once a 2D scene's critical parts are in, with its id.
    /// </summary>
    public delegate void LoadScene2DCB(int sceneID);

    /// <summary>
    /// Called once a 3D scene's critical parts are in, with its id.
    /// </summary>
    public delegate void LoadScene3DCB(int sceneID);

    /// <summary>
    /// Called with a scene element's object, or null when it failed to load.
    /// </summary>
    public delegate void LoadElementCB(GameObject element);
}
