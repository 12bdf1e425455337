// Plain stand-in for Unity's SkinnedMeshRenderer.BakeMesh (UnityEngine is not available here): the snapshot is
// the shared mesh as it is (nothing is skinned).
namespace UnityEngine
{
    public partial class SkinnedMeshRenderer
    {
        public void BakeMesh(Mesh mesh)
        {
            Mesh src = sharedMesh ?? new Mesh();
            mesh.vertices = (Vector3[])src.vertices.Clone();
            mesh.uv = (Vector2[])src.uv.Clone();
            mesh.colors = (Color[])src.colors.Clone();
            mesh.triangles = (int[])src.triangles.Clone();
        }
    }
}
