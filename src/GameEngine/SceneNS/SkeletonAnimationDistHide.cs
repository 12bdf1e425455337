/*
 * Sets the valid flag of this object's SkeletonAnimation according to whether its position lies
 * within half a screen outside the 2D camera's viewport. The check reruns only when the camera has
 * moved more than 0.3 along x.
 */
using UnityEngine;
using GameEngine.Utils;

namespace GameEngine.SceneNS {
    public class SkeletonAnimationDistHide : MonoBehaviour {
        SkeletonAnimation mSa;
        private Camera mGameCamera;

        void Awake() {
            GameObject mCameraGO = CameraUtils.GetCameraObj(GameCameraType.Camera_2D);//战斗摄像机
            if (mCameraGO != null)
                mGameCamera = mCameraGO.GetComponent<Camera>();

            mSa = this.gameObject.GetComponent<SkeletonAnimation>();
        }

        // Use this for initialization
        void Start() {

        }

        /// <summary>
        /// Starts at 999 so the first LateUpdate runs a check, unless the camera sits within 0.3 of
        /// that x.
        /// </summary>
        private float last_camera_x = 999f;

        // Update is called once per frame
        void LateUpdate() {
            if (mSa == null || mGameCamera == null) {
                return;
            }

            bool need_update = false;
            if (Mathf.Abs(mGameCamera.transform.position.x - last_camera_x) > 0.3f) {
                last_camera_x = mGameCamera.transform.position.x;
                need_update = true;
            }

            if (!need_update) {
                return;
            }

            Vector3 viewpos = mGameCamera.WorldToViewportPoint(this.transform.position);
            // The viewport range is -0.5 to 1.5 on both axes. A perspective camera also needs z
            // above 0; an orthographic camera ignores z.
            bool show = (mGameCamera.orthographic || viewpos.z > 0) && (viewpos.x > -0.5f && viewpos.x < 1.5f && viewpos.y > -0.5f && viewpos.y < 1.5f);
            if (show)
            {
                mSa.valid = true;
            } else {
                mSa.valid = false;
            }
        }
    }
}
