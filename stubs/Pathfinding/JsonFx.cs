// Stands in for the A* Pathfinding Project's bundled JsonFx writer (Pathfinding.Serialization.JsonFx), handing on to the LitJson package.
namespace Pathfinding.Serialization.JsonFx
{
    public static class JsonWriter
    {
        /// <summary>JSON of the object's public fields and properties.</summary>
        public static string Serialize(object value) { return LitJson.JsonMapper.ToJson(value); }
    }
}
