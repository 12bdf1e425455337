// Stands in for DOTween (DG.Tweening): transform move/rotate tweens with eases, run each frame by a hidden [DOTween] object.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>Same order as DOTween's, so ints cast to Ease mean the same curve.</summary>
    public enum Ease
    {
        Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo, InCirc, OutCirc, InOutCirc,
        InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack, InBounce, OutBounce, InOutBounce,
        Flash, InFlash, OutFlash, InOutFlash
    }

    /// <summary>Fast: the shorter way round on each axis; FastBeyond360: straight to the given angles.</summary>
    public enum RotateMode { Fast, FastBeyond360 }

    public delegate void TweenCallback();

    public class Tween
    {
        internal Component target;
        internal float duration, elapsed;
        internal Ease ease = Ease.Unset;
        internal bool autoKill = true, complete, killed;
        internal TweenCallback onComplete, onKill;
        /// <summary>Reads the start value on the first step and gives the setter for an eased 0..1.</summary>
        internal Func<Action<float>> startup;
        Action<float> apply;

        internal void Step(float dt)
        {
            if (killed) return;
            if (target == null) { Kill(); return; }
            if (complete) return;
            if (apply == null) apply = startup();
            elapsed += dt;
            bool done = elapsed >= duration;
            apply(done ? 1f : Evaluate(ease, elapsed / duration));
            if (!done) return;
            complete = true;
            if (onComplete != null) onComplete();
            if (autoKill) Kill();
        }

        /// <summary>OnKill runs on every kill: after completion, by DOKill, or when the target is gone.</summary>
        internal void Kill()
        {
            if (killed) return;
            killed = true;
            if (onKill != null) onKill();
        }

        /// <summary>Unset is DOTween's default OutQuad; Flash kinds and unknown values are linear.</summary>
        internal static float Evaluate(Ease e, float t)
        {
            int i = e == Ease.Unset ? (int)Ease.OutQuad : (int)e;
            if (i < 2 || i > 31) return t;
            int family = (i - 2) / 3;
            switch ((i - 2) % 3)
            {
                case 0: return In(family, t);
                case 1: return 1 - In(family, 1 - t);
                default: return t < 0.5f ? In(family, 2 * t) / 2 : 1 - In(family, 2 - 2 * t) / 2;
            }
        }

        // The "In" curve of each family: sine, quad, cubic, quart, quint, expo, circ, elastic, back, bounce.
        static float In(int family, float t)
        {
            switch (family)
            {
                case 0: return 1 - (float)Math.Cos(t * Math.PI / 2);
                case 5: return t <= 0 ? 0 : (float)Math.Pow(2, 10 * t - 10);
                case 6: return 1 - (float)Math.Sqrt(1 - t * t);
                case 7: return t <= 0 ? 0 : t >= 1 ? 1 : -(float)(Math.Pow(2, 10 * t - 10) * Math.Sin((10 * t - 10.75) * 2 * Math.PI / 3));
                case 8: return 2.70158f * t * t * t - 1.70158f * t * t;
                case 9: return 1 - OutBounce(1 - t);
                default: return (float)Math.Pow(t, family + 1);
            }
        }

        static float OutBounce(float t)
        {
            const float n = 7.5625f, d = 2.75f;
            if (t < 1 / d) return n * t * t;
            if (t < 2 / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
            if (t < 2.5 / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
            t -= 2.625f / d;
            return n * t * t + 0.984375f;
        }
    }

    public class Tweener : Tween { }

    /// <summary>The hidden object that steps the tweens in Update; a fresh scene drops it and its tweens.</summary>
    internal class DOTweenComponent : MonoBehaviour
    {
        static DOTweenComponent instance;
        static readonly List<Tween> tweens = new List<Tween>();

        internal static Tweener Add(Component target, float duration, Func<Action<float>> startup)
        {
            if (instance == null) instance = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
            var t = new Tweener { target = target, duration = duration, startup = startup };
            tweens.Add(t);
            return t;
        }

        internal static int Kill(Component target)
        {
            int n = 0;
            foreach (Tween t in tweens.ToArray())
                if (!t.killed && ReferenceEquals(t.target, target)) { t.Kill(); n++; }
            return n;
        }

        void Update()
        {
            foreach (Tween t in tweens.ToArray()) t.Step(Time.deltaTime);
            tweens.RemoveAll(t => t.killed);
        }

        void OnDestroy() { if (ReferenceEquals(instance, this)) tweens.Clear(); }
    }

    public static class ShortcutExtensions
    {
        static Tweener Move(Transform t, int axis, float end, float duration, bool local)
        {
            return DOTweenComponent.Add(t, duration, () => {
                float a = (local ? t.localPosition : t.position)[axis];
                return k => {
                    Vector3 p = local ? t.localPosition : t.position;
                    p[axis] = a + (end - a) * k;
                    if (local) t.localPosition = p; else t.position = p;
                };
            });
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration) { return Move(target, 0, endValue, duration, false); }
        public static Tweener DOMoveY(this Transform target, float endValue, float duration) { return Move(target, 1, endValue, duration, false); }
        public static Tweener DOMoveZ(this Transform target, float endValue, float duration) { return Move(target, 2, endValue, duration, false); }
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration) { return Move(target, 0, endValue, duration, true); }
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) { return Move(target, 1, endValue, duration, true); }
        public static Tweener DOLocalMoveZ(this Transform target, float endValue, float duration) { return Move(target, 2, endValue, duration, true); }

        /// <summary>World rotation to the Euler angles endValue.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return DOTweenComponent.Add(target, duration, () => {
                Vector3 a = target.eulerAngles, d = endValue - a;
                if (mode == RotateMode.Fast)
                    d = new Vector3(Mathf.DeltaAngle(a.x, endValue.x), Mathf.DeltaAngle(a.y, endValue.y), Mathf.DeltaAngle(a.z, endValue.z));
                return k => target.rotation = Quaternion.Euler(a + d * k);
            });
        }

        /// <summary>Kills the tweens on target (OnKill runs, OnComplete doesn't); gives how many.</summary>
        public static int DOKill(this Component target) { return DOTweenComponent.Kill(target); }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        /// <summary>false keeps the tween after it completes, until it is killed.</summary>
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }
    }
}
