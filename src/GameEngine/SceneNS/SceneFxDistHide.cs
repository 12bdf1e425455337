/*
 * Shows or hides each direct child of this object depending on whether it lies near the 2D
 * camera's view. The children are captured once in Awake. LateUpdate re-checks them only after the
 * camera has moved more than 0.5 units along x since the last check.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using GameEngine.Utils;

namespace GameEngine.SceneNS {
    public class SceneFxDistHide : MonoBehaviour {
        private Int32 child_cnt = 0;
        /// <summary>
        /// The bounds are in viewport units, where 0 to 1 spans the screen. With the defaults a
        /// child stays active up to 2.5 screens to the left, 0.5 to the right, 1.5 below and 1.5
        /// above.
        /// </summary>
        public float min_x_bound = -2.5f;
        public float max_x_bound = 1.5f;
        public float min_y_bound = -1.5f;
        public float max_y_bound = 2.5f;

        private List<Transform> child_trans = new List<Transform>();

        private Camera mGameCamera;

        void Awake() {
            GameObject mCameraGO = CameraUtils.GetCameraObj(GameCameraType.Camera_2D);//战斗摄像机
            if (mCameraGO != null)
                mGameCamera = mCameraGO.GetComponent<Camera>();

            // Children added later are not tracked, and children destroyed later compare equal to
            // null and are skipped.
            child_cnt = this.gameObject.transform.childCount;
            for (Int32 i = 0; i < child_cnt; ++i) {
                child_trans.Add(this.gameObject.transform.GetChild(i));
            }
        }

        /// <summary>
        /// Starts at 999 so the first LateUpdate runs a check, unless the camera sits within 0.5 of
        /// that x.
        /// </summary>
        private float last_camera_x = 999f;

        void LateUpdate() {
            if (mGameCamera == null)
                return;

            bool need_update = false;
            // Only horizontal movement triggers a check; vertical camera movement alone leaves the
            // children as they are.
            if (Mathf.Abs(mGameCamera.transform.position.x - last_camera_x) > 0.5f) {
                last_camera_x = mGameCamera.transform.position.x;
                need_update = true;
            }

            if (need_update == false)
                return;

            for (Int32 i = 0; i < child_cnt; ++i) {
                Transform child = child_trans[i];
                if (null == child) {
                    continue;
                }
                GameObject go = child.gameObject;

                Vector3 viewpos = mGameCamera.WorldToViewportPoint(child.position);
                // A perspective camera also needs z above 0, so points behind it are hidden; an
                // orthographic camera skips that test. For example, a child at viewport x 1.4
                // stays active and one at 1.6 is hidden.
                bool need_activate = ((mGameCamera.orthographic || viewpos.z > 0) && (viewpos.x > min_x_bound && viewpos.x < max_x_bound && viewpos.y > min_y_bound && viewpos.y < max_y_bound));

                if (need_activate) {
                    if (!go.activeSelf) {
                        go.SetActive(true);
                    }
                }
                else {
                    if (go.activeSelf) {
                        go.SetActive(false);
                    }
                }
            }
        }
    }
}
