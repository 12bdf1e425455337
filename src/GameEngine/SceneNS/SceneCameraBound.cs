/*
 * Places invisible sphere triggers in the world and calls Lua when the main role's character
 * enters or leaves one. CreateGO builds one GameObject per data_index and records it in a static
 * dictionary that rejects duplicate indices, and ClearAllGO destroys every recorded object and
 * empties the dictionary. Each trigger calls its Lua function with the stored Lua self object and
 * its data_index.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using GameEngine.CharaNS;
using LuaInterface;

namespace GameEngine.SceneNS {
    public class SceneCameraBound : MonoBehaviour {
        private SphereCollider _trigger;

        private object _lua_self;
        private Int32 _data_index;
        private LuaFunction _trigger_in_func;
        private LuaFunction _trigger_out_func;

        /// <summary>
        /// Being static, entries outlive any single scene until ClearAllGO. An index stays taken
        /// until then even if its object is destroyed elsewhere.
        /// </summary>
        static Dictionary<Int32, GameObject> _goDic = new Dictionary<Int32, GameObject>();
        public static void CreateGO(Int32 data_index, Vector3 pos, float radius, LuaFunction trigger_in_func, LuaFunction trigger_out_func, object lua_self) {
            if (_goDic.ContainsKey(data_index)) {
                Debug.LogError("重复创建场景摄像机检测体" + data_index);
                return;
            }
            GameObject go = new GameObject("SceneCameraBound");
            SceneCameraBound bound = go.AddComponent<SceneCameraBound>();
            bound.Init(data_index, pos, radius, trigger_in_func, trigger_out_func, lua_self);
            _goDic[data_index] = go;
        }

        public static void ClearAllGO() {
            foreach (var kvp in _goDic) {
                GameObject.Destroy(kvp.Value);
            }
            _goDic.Clear();
        }

        public void Init(Int32 data_index, Vector3 pos, float radius, LuaFunction trigger_in_func, LuaFunction trigger_out_func, object lua_self) {
            // Calling Init again replaces the old collider instead of adding a second one.
            if (null != _trigger)
            {
                GameObject.Destroy(_trigger);
            }
            this.gameObject.transform.position = pos;
            _trigger = this.gameObject.AddComponent<SphereCollider>();
            _trigger.radius = radius;

            _data_index = data_index;
            _lua_self = lua_self;
            _trigger_in_func = trigger_in_func;
            _trigger_out_func = trigger_out_func;

            // As a trigger the sphere blocks nothing and only raises enter and exit events.
            _trigger.isTrigger = true;
        }
        protected virtual void OnDestroy() {

        }

        protected virtual void OnTriggerEnter(Collider other) {
            if (_trigger_in_func != null) {
                Character character = other.gameObject.GetComponent<Character>();
                // Colliders without a Character component, and characters other than the main
                // role, are ignored.
                if (null == character || !character.isMainRole) {
                    return;
                }
                _trigger_in_func.Call(_lua_self, _data_index);
            }
        }

        /// <summary>
        /// Mirrors OnTriggerEnter with the exit function. Either function may be null to skip that
        /// direction.
        /// </summary>
        protected virtual void OnTriggerExit(Collider other) {
            if (_trigger_out_func != null) {
                Character character = other.gameObject.GetComponent<Character>();
                if (null == character || !character.isMainRole) {
                    return;
                }
                _trigger_out_func.Call(_lua_self, _data_index);
            }
        }
    }
}
