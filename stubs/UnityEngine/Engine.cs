// Plain stand-in for Unity's player loop (UnityEngine is not available here). The host (player/, tests)
// calls Engine.Tick once a frame: Start, Update, coroutines, LateUpdate, end of frame, then pending Destroys.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();

        /// <summary>Steps that other parts of the stand-in run each frame after LateUpdate (physics triggers, tweens).</summary>
        public static event Action AfterLateUpdate;

        /// <summary>Steps run each frame after Update and the coroutines, before LateUpdate (Animators, as in Unity).</summary>
        public static event Action BeforeLateUpdate;

        internal static void Register(MonoBehaviour b) { behaviours.Add(b); }

        internal static void ScheduleDestroy(Object obj, float when) { pendingDestroy.Add(new KeyValuePair<Object, float>(obj, when)); }

        /// <summary>Runs one frame of dt seconds.</summary>
        public static void Tick(float dt)
        {
            Time.Advance(dt);
            behaviours.RemoveAll(b => b.destroyed);
            List<MonoBehaviour> live = behaviours.ToList();
            foreach (MonoBehaviour b in live)
                if (!b.started && b.isActiveAndEnabled) { b.started = true; b.SendMsg("Start"); }
            foreach (MonoBehaviour b in live)
                if (b.started && b.isActiveAndEnabled) b.SendMsg("Update");
            Coroutine.ResumeAll(false);
            BeforeLateUpdate?.Invoke();
            foreach (MonoBehaviour b in live)
                if (b.started && b.isActiveAndEnabled) b.SendMsg("LateUpdate");
            AfterLateUpdate?.Invoke();
            Camera.RenderAll();
            Coroutine.ResumeAll(true);
            foreach (KeyValuePair<Object, float> d in pendingDestroy.Where(p => p.Value <= Time.time).ToList())
            {
                pendingDestroy.Remove(d);
                Object.DestroyImmediate(d.Key);
            }
            Input.EndFrame();
        }

        /// <summary>Runs n frames of dt seconds.</summary>
        public static void Run(int frames, float dt = 1f / 30f)
        {
            for (int i = 0; i < frames; i++) Tick(dt);
        }

        /// <summary>Sends OnApplicationQuit to every behaviour, as Unity does when the player stops.</summary>
        public static void Quit()
        {
            foreach (MonoBehaviour b in behaviours.ToList()) if (!b.destroyed) b.SendMsg("OnApplicationQuit");
        }

        /// <summary>Destroys every object and sets the clock back: a fresh scene for the next run.</summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.all.Where(g => g.transform.parent == null).ToList()) Object.DestroyImmediate(go);
            behaviours.Clear();
            pendingDestroy.Clear();
            Coroutine.StopAll();
            Time.Reset();
            Input.EndFrame();
        }
    }
}
