/*
 * Generic System.Text.Json serialize and deserialize calls, with options defaulting to null.
 */
using System.Text.Json;

namespace PelbeVex.Wrappers.Interfaces;

public interface IJsonSerializerWrapper
{
    string Serialize<T>(T value, JsonSerializerOptions options = null);
    T Deserialize<T>(string json, JsonSerializerOptions options = null);
}
