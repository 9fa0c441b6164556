/*
 * Deserializes with System.Text.Json defaults: property names match case-sensitively, and the JSON
 * literal null gives null for a class T.
 */
using System.Text.Json;

namespace Obsalia.Model
{
    /// <summary>
    /// JSON 转换
    /// </summary>
    public static class JsonHelper
    {
        public static T JsonDeserialize<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json);
        }
    }
}
