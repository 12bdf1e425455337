/*
 * Shows each direct child of this object only while it is close enough to the 3D camera, measured
 * as straight-line distance minus camera_len. The children are captured once in Awake. LateUpdate
 * re-checks them only after the camera has moved more than 0.5 units since the last check.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using GameEngine.Utils;

namespace GameEngine.SceneNS {
    public class SceneObjDistHide : MonoBehaviour {
        private Int32 child_cnt = 0;
        public float hide_dist = 5;//当摄像机与观察者对象的直线距离小于此值时，才显示对象
        public float camera_len = 18;//摄像机距离屏幕的距离

        private List<Transform> child_trans = new List<Transform>();

        private Camera mGameCamera;

        void Awake() {
            GameObject mCameraGO = CameraUtils.GetCameraObj(GameCameraType.Camera_3D);//战斗摄像机
            if (mCameraGO != null)
                mGameCamera = mCameraGO.GetComponent<Camera>();

            child_cnt = this.gameObject.transform.childCount;
            for (Int32 i = 0; i < child_cnt; ++i) {
                child_trans.Add(this.gameObject.transform.GetChild(i));
            }
        }

        /// <summary>
        /// Because this starts at the origin, the first check waits until the camera is more than
        /// 0.5 away from it.
        /// </summary>
        private Vector3 last_camera_pos = Vector3.zero;

        void LateUpdate() {
            if (!this.isActiveAndEnabled) {
                return;
            }
            if (mGameCamera == null)
                return;

            // A non-positive hide_dist switches the logic off and leaves every child in its
            // current state.
            if (hide_dist <= 0){
                return;
            }
            bool need_update = false;
            if (Vector3.Distance(mGameCamera.transform.position, last_camera_pos) > 0.5f) {
                last_camera_pos = mGameCamera.transform.position;
                need_update = true;
            }

            if (need_update == false)
                return;
            for (Int32 i = 0; i < child_cnt; ++i) {
                Transform child = child_trans[i];
                if (null == child) {
                    continue;
                }
                // For example, with camera_len 18 and hide_dist 5, a child 22 away gives 4 and is
                // shown, while one 24 away gives 6 and is hidden.
                float dist = Vector3.Distance(mGameCamera.transform.position, child.position) - camera_len;
                bool need_activate = dist < hide_dist;
                if (need_activate) {
                    if (!child.gameObject.activeSelf) {
                        child.gameObject.SetActive(true);
                    }
                }
                else {
                    if (child.gameObject.activeSelf) {
                        child.gameObject.SetActive(false);
                    }
                }
            }
        }
    }
}
