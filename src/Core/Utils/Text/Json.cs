using System.Collections.Generic;
using System.Text.Json;

namespace Assets.Scripts.Core.Utils.Text
{
    /// <summary>
    /// JSON text to plain objects: an object becomes Dictionary&lt;string, object&gt;, an array
    /// List&lt;object&gt;, a whole number long, any other number double, then string, bool or null.
    /// </summary>
    public static class Json
    {
        /// <summary>
        /// The value the text holds, or null when the text is empty or not JSON.
        /// </summary>
        public static object Deserialize(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            try
            {
                using (JsonDocument document = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
                {
                    return ToObject(document.RootElement);
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }

        private static object ToObject(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    Dictionary<string, object> dict = new Dictionary<string, object>();
                    foreach (JsonProperty property in element.EnumerateObject())
                    {
                        dict[property.Name] = ToObject(property.Value);
                    }
                    return dict;
                case JsonValueKind.Array:
                    List<object> list = new List<object>();
                    foreach (JsonElement item in element.EnumerateArray())
                    {
                        list.Add(ToObject(item));
                    }
                    return list;
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.Number:
                    long whole;
                    if (element.TryGetInt64(out whole))
                    {
                        return whole;
                    }
                    return element.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }
    }
}
