// Plain stand-in for Unity's camera rendering (UnityEngine is not available here): nothing is drawn, but
// each frame an enabled camera calls OnRenderImage(source, destination) on its enabled behaviours, as Unity does.
using System.Reflection;

namespace UnityEngine
{
    public sealed partial class Camera
    {
        static readonly RenderTexture source = new RenderTexture(Screen.width, Screen.height, 24);

        internal static void RenderAll()
        {
            foreach (Object o in FindObjectsOfType(typeof(Camera)))
            {
                Camera cam = (Camera)o;
                if (!cam.isActiveAndEnabled) continue;
                foreach (MonoBehaviour b in cam.GetComponents<MonoBehaviour>())
                {
                    MethodInfo m = b.GetType().GetMethod("OnRenderImage", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    if (b.isActiveAndEnabled && m != null) m.Invoke(b, new object[] { source, cam.targetTexture });
                }
            }
        }
    }
}
