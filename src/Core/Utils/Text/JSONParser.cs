using System.Text.Json;

namespace Assets.Scripts.Core.Utils.Text
{
    /// <summary>
    /// JSON text to a typed object: its public fields and properties are filled by name.
    /// </summary>
    public static class JSONParser
    {
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions
        {
            IncludeFields = true,
            PropertyNameCaseInsensitive = true,
            NumberHandling = System.Text.Json.Serialization.JsonNumberHandling.AllowReadingFromString,
        };

        /// <summary>
        /// The object the text describes, or default when the text is empty or not JSON.
        /// </summary>
        public static T GetObject<T>(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return default(T);
            }
            try
            {
                return JsonSerializer.Deserialize<T>(json, Options);
            }
            catch (JsonException)
            {
                return default(T);
            }
        }
    }
}
