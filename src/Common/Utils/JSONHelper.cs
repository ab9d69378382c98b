/*
 * Thin wrappers around System.Text.Json for reading and writing JSON.
 */
using System.Text.Json;

namespace Common.Utils
{
    public static class JSONHelper
    {
        public static T Deserialize<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json);
        }

        /// <summary>
        /// A maxDepth of 0 keeps the serializer's default depth.
        /// </summary>
        public static string ToJSON(object obj, int maxDepth, bool indented)
        {
            // Serializing by obj's runtime type includes the members of derived classes; a
            // MaxDepth of 0 leaves System.Text.Json's default limit of 64.
            return JsonSerializer.Serialize(obj, obj.GetType(), new JsonSerializerOptions { MaxDepth = maxDepth, WriteIndented = indented });
        }
    }
}
