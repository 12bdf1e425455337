using System.Collections.Generic;
using UnityEngine;

namespace GameEngine.Utils
{
    public enum GameCameraType
    {
        Camera_2D,
        Camera_3D,
    }

    /// <summary>
    /// The game's cameras: one 2D (orthographic) and one 3D, each created once, the first time it is
    /// asked for. curCameraType says which one the game looks through.
    /// </summary>
    public static class CameraUtils
    {
        public static GameCameraType curCameraType = GameCameraType.Camera_3D;

        private static Dictionary<GameCameraType, GameObject> _cameraObjs = new Dictionary<GameCameraType, GameObject>();

        public static GameObject GetCameraObj(GameCameraType type)
        {
            GameObject obj;
            if (!_cameraObjs.TryGetValue(type, out obj) || obj == null)
            {
                obj = new GameObject(type.ToString());
                Camera camera = obj.AddComponent<Camera>();
                camera.orthographic = type == GameCameraType.Camera_2D;
                _cameraObjs[type] = obj;
            }
            return obj;
        }

        public static GameObject GetCurCameraObj()
        {
            return GetCameraObj(curCameraType);
        }

        public static Camera GetCurCamera()
        {
            return GetCurCameraObj().GetComponent<Camera>();
        }
    }
}
