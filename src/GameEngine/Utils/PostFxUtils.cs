/*
 * Runs a timed blur screen effect from static state. PostBlur records the duration, offset and
 * strength, and the static update, which a caller must run each frame, fades the strength and
 * pushes it into a PostFxUtils component added lazily to the current camera, one for 2D cameras
 * and one for the rest. That component builds the blur material on first use and blits through it
 * in OnRenderImage, while StopPostFx resets the static type and switches the component off.
 */
using UnityEngine;
using GameEngine;
using GameEngine.LoadSys;

namespace GameEngine.Utils
{
    public class PostFxUtils : MonoBehaviour
    {
        public const int POST_FX_OFF = 0;
        public const int POST_FX_BLURE = 1;

        /// <summary>
        /// This field is static, so both camera components share one material, and switching either
        /// one's type replaces it for both.
        /// </summary>
        static Material m_Material;
        private static PostFxUtils _instance;
        private static PostFxUtils _instance2D;
        private static int _type = 0;
        /// <summary>
        /// The effect this component currently has set up; comparisons against it keep the material
        /// from being rebuilt every frame.
        /// </summary>
        private int _postType = 0;

        private static float _time;
        private static float _timer;
        private static float _dis;
        private static float _strength;
        private static float _value;
        private static float _centerX = 0.5f;
        private static float _centerY = 0.5f;
        private static float _len = 0.1f;

        //创建后期效果
        public static PostFxUtils getPostFx()
        {
            if (CameraUtils.GetCurCamera() == null)
            {
                // With no current camera there is nothing to attach to, so callers get null and
                // skip the effect.
                return null;
            }
            if (CameraUtils.curCameraType == GameCameraType.Camera_2D)
            {
                if (_instance2D == null && CameraUtils.GetCurCamera() != null)
                {
                    _instance2D = CameraUtils.GetCurCamera().gameObject.AddComponent<PostFxUtils>();
                }
                return _instance2D;
            }
            else
            {
                if (_instance == null && CameraUtils.GetCurCamera() != null)
                {
                    _instance = CameraUtils.GetCurCamera().gameObject.AddComponent<PostFxUtils>();
                }
                return _instance;
            }
        }


        //模糊效果
        //time :持续时间
        //dis :模糊偏移距离
        //strength :模糊强度
        public static void PostBlur(float time, float dis, float strength)
        {

            // While a blur is set, further calls are ignored even after its time ends; only
            // StopPostFx lets a new blur start.
            if (_type != POST_FX_BLURE)//保持同类Fx不会重复设置
            {
                _type = POST_FX_BLURE;
                _time = _timer = time;
                _dis = dis;
                _strength = strength;
            }
        }


        public static void StopPostFx()
        {
            _type = POST_FX_OFF;
            PostFxUtils pfu = getPostFx();
            if (pfu != null)
            {
                pfu.setPostFX(POST_FX_OFF);
            }
        }

        public static void update()
        {
            if (_type == POST_FX_BLURE)
            {
                if (_time > 0)
                {
                    _timer -= Time.deltaTime;
                    if (_timer <= 0)
                    {
                        // Once the timer runs out, update stops pushing values, and the component
                        // keeps rendering at the last strength until StopPostFx.
                        _time = 0;
                        return;
                    }

                    _centerX = 0.5f;
                    _centerY = 0.5f;

                    // Strength fades linearly to half over the duration: time 2 and timer 1.5 give
                    // scale 1 - 0.5 * 0.5 / 2 = 0.875.
                    float scale = 1.0f - 0.5f * (_time - _timer) / _time;

                    float strength = _strength * scale;

                    PostFxUtils pfu = getPostFx();
                    if (pfu != null)
                    {
                        pfu.setPostBlur(strength);
                    }
                }
            }
        }


        private void setPostBlur(float strength)
        {
            _value = strength;
            if (_postType != POST_FX_BLURE)
            {
                setPostFX(POST_FX_BLURE);
            }
        }

        public void setPostFX(int type)
        {
            // The component is disabled first and re-enabled only when the type changes, so
            // calling with the current type leaves it disabled; for POST_FX_OFF, initMaterial
            // disables it again.
            enabled = false;
            if (_postType != type)
            {
                if (!enabled)
                {
                    enabled = true;
                }
                _postType = type;
                initMaterial(_postType);
            }
        }

        protected void initMaterial(int type)
        {
            // The material being replaced or dropped is destroyed, so blur cycles do not pile up materials.
            Object.Destroy(m_Material);
            switch (type)
            {
                case POST_FX_OFF:
                    m_Material = null;
                    enabled = false;
                    break;
                case POST_FX_BLURE:
                    m_Material = new Material(ShaderMgr.instance.FindShader(@"Custom/Post/Blur"));
                    break;
            }
        }

        void OnRenderImage(RenderTexture source, RenderTexture destination)
        {
            if (m_Material != null)
            {
                // Refreshes the shader values from the latest static blur settings before each
                // blit.
                setMatValue(null);
                Graphics.Blit(source, destination, m_Material);
            }
        }


        void setMatValue(RenderTexture buffer)
        {
            switch (_postType)
            {
                case POST_FX_BLURE:
                    // These property names must match the ones the Custom/Post/Blur shader
                    // declares.
                    m_Material.SetFloat("_fSampleDist", _dis);
                    m_Material.SetFloat("_fSampleStrength", _value);
                    m_Material.SetFloat("_fCenterX", _centerX);
                    m_Material.SetFloat("_fCenterY", _centerY);
                    break;
            }
        }
    }
}
