/*
 * Drives a timed, pulsing rim-light flash on one material. SetFlash writes the rim color, stores
 * the pulse period and the total duration, and opens the flash. updateFlash must then be called
 * each frame with elapsed seconds: it animates _RimFalloff, and optionally _RimIntensity, as a
 * triangle wave over each period. When the total runs out it calls endFlash, which closes the
 * flash and writes fixed rest values back. Every method returns early on a null material.
 */
using UnityEngine;

namespace GameEngine.CharaNS {
    public class MaterialFlashData {
        /// <summary>
        /// Rest values written back by endFlash; they are constants, not values read from the
        /// material.
        /// </summary>
        private const float _saveIntensity = 0f;
        private const float _saveFalloff = 2f;
        private Material _roleMaterialFlash;//角色主材质
        private bool _flash_open = false;
        private bool _flash_intensity = false;
        /// <summary>
        /// Rim color restored by endFlash; nothing here reassigns it, so it stays white.
        /// </summary>
        private Color _saveColor = Color.white;
        private float _flash_min_falloff = 0.5f;
        private float _flash_max_falloff = 3.5f;
        /// <summary>
        /// _flash_timer counts down one pulse of length _flash_time; _flash_total_timer counts down
        /// the whole flash.
        /// </summary>
        private float _flash_timer = 1.0f;
        private float _flash_time = 1.0f;
        private float _flash_total_timer = 1.0f;
        private float _flash_total_time = 1.0f;
        public MaterialFlashData(Material mat) {
            _roleMaterialFlash = mat;
        }
        // total_time为0时，count为1
        public void SetFlash(Color flash_color, float flash_time, float total_time, float min_falloff, float max_falloff, bool flash_intensity) {
            if (_roleMaterialFlash == null) {
                return;
            }

            if (_roleMaterialFlash.HasProperty("_RimColor")) {
            _roleMaterialFlash.SetColor("_RimColor", flash_color);
            }

            _flash_intensity = flash_intensity;
            if (flash_intensity) {
            }
            else {
                // With intensity animation off, rim intensity stays at 1 for the whole flash and
                // only falloff pulses.
                _roleMaterialFlash.SetFloat("_RimIntensity", 1f);
            }
            
            _flash_open = true;
            _flash_min_falloff = min_falloff;
            _flash_max_falloff = max_falloff;
            _flash_timer = _flash_time = flash_time;
            // Example: flash_time 0.4 with total_time 0 gives a total of 0.4, so exactly one
            // pulse.
            if (total_time == 0f) {//当total_time为0时，闪一次
                _flash_total_timer = _flash_total_time = flash_time;
            }
            else {
                _flash_total_timer = _flash_total_time = total_time;
            }
        }
        public void endFlash() {
            if (_roleMaterialFlash == null) {
                return;
            }

            if (_flash_open == false) {
                return;
            }

            _flash_open = false;

            // The flash is closed either way, but rest values are written only when the material
            // has _RimIntensity.
            if (_roleMaterialFlash.HasProperty("_RimIntensity")) {
            
                _roleMaterialFlash.SetFloat("_RimIntensity", _saveIntensity);
                _roleMaterialFlash.SetFloat("_RimFalloff", _saveFalloff);
                _roleMaterialFlash.SetColor("_RimColor", _saveColor);

            }

        }
        public void updateFlash(float elapsedTime) {
            if (_roleMaterialFlash == null) {
                return;
            }

            if (_flash_open) {
                float timer = _flash_timer -= elapsedTime;
                // The frame that crosses zero is drawn at rate 0, and the overshoot carries into
                // the next period: period 1, timer 0.1 and elapsed 0.3 give a next timer of 0.8.
                if (_flash_timer < 0.0f) {
                    timer = 0f;
                    _flash_timer = _flash_time + _flash_timer;
                }
                // rate falls from 1 to 0 across each period.
                float rate = timer / _flash_time;
                float falloff = 0f;
                float intensity = 0f;
                // Falloff is max at both ends of a period and min at its midpoint; with min 0.5,
                // max 3.5 and rate 0.75 it is 3.5 - 3 * 0.5 = 2.0.
                if (rate > 0.5) {
                    falloff = _flash_max_falloff + (_flash_min_falloff - _flash_max_falloff) * (2f - rate * 2f);
                } else {
                    falloff = _flash_max_falloff + (_flash_min_falloff - _flash_max_falloff) * (rate * 2f);
                }
                if (_roleMaterialFlash.HasProperty("_RimFalloff")) {
                    _roleMaterialFlash.SetFloat("_RimFalloff", falloff);
                }

                if (_flash_intensity) {
                    // The same triangle scaled so that intensity peaks at 8 when rate is 0.5 and
                    // is 0 at both ends.
                    if (rate > 0.5) {
                        intensity = (2f - rate * 2f) * 8f;
                    }
                    else{
                        intensity = rate * 2f * 8f;
                    }

                    if (_roleMaterialFlash.HasProperty("_RimIntensity")) {
                        _roleMaterialFlash.SetFloat("_RimIntensity", intensity);
                    }
                }
                
                // Once the total reaches zero, endFlash resets the rim, so any unfinished pulse is
                // cut short.
                _flash_total_timer -= elapsedTime;
                if (_flash_total_timer <= 0) {
                    endFlash();
                }
            }
        }
    }
}
