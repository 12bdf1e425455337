// Plain stand-in for Unity's GameObject.CreatePrimitive (UnityEngine is not available here): an object with a
// MeshFilter, a MeshRenderer with a default material and, for a plane or quad, a MeshCollider.
namespace UnityEngine
{
    public enum PrimitiveType { Sphere = 0, Capsule = 1, Cylinder = 2, Cube = 3, Plane = 4, Quad = 5 }

    public sealed partial class GameObject
    {
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var go = new GameObject(type.ToString());
            go.AddComponent<MeshFilter>().mesh.name = type.ToString();
            go.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Standard"));
            if (type == PrimitiveType.Plane || type == PrimitiveType.Quad) go.AddComponent<MeshCollider>();
            return go;
        }
    }

    /// <summary>A mesh collider; its bounds are the object's position.</summary>
    public partial class MeshCollider : Collider { }
}
