/*
 * Replacement of the JSON helper that the scripts import (LMiniJSON.Json): objects become
 * Dictionary<string, object>, arrays List<object>, and values string, long, double, bool or null.
 * Both directions hand on to System.Text.Json.
 */
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace LMiniJSON
{
    public static class Json
    {
        static readonly JsonSerializerOptions options =
            new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        /// <summary>
        /// Null when the text is not JSON.
        /// </summary>
        public static object Deserialize(string json)
        {
            if (json == null)
                return null;
            try
            {
                using (var document = JsonDocument.Parse(json))
                    return ToObject(document.RootElement);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        static object ToObject(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    var dict = new Dictionary<string, object>();
                    foreach (var property in element.EnumerateObject())
                        dict[property.Name] = ToObject(property.Value);
                    return dict;
                case JsonValueKind.Array:
                    var list = new List<object>();
                    foreach (var item in element.EnumerateArray())
                        list.Add(ToObject(item));
                    return list;
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.Number:
                    return element.TryGetInt64(out long l) ? l : (object) element.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }

        public static string Serialize(object obj)
        {
            return JsonSerializer.Serialize(obj, options);
        }
    }
}
