/*
 * Converts objects to and from JSON with System.Text.Json; null options means default settings.
 */
using PelbeVex.Wrappers.Interfaces;
using System.Text.Json;

namespace PelbeVex.Wrappers
{
    public class JsonSerializerWrapper : IJsonSerializerWrapper
    {
        public string Serialize<T>(T value, JsonSerializerOptions options = null)
        {
            // Serializes using the type T rather than the runtime type, so members that exist only
            // on a derived type are left out.
            return JsonSerializer.Serialize(value, options);
        }

        public T Deserialize<T>(string json, JsonSerializerOptions options = null)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }
}
