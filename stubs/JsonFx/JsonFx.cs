// Stand-in for JsonFx.Json (JsonReader.Deserialize<T>, JsonWriter.Serialize), handing on to
// System.Text.Json. As JsonFx does, it maps public fields and public properties by their names,
// reads and writes enums by name, and skips JSON members the type does not have.
using System.Text.Json;
using System.Text.Json.Serialization;

namespace JsonFx.Json
{
    internal static class JsonFxOptions
    {
        internal static readonly JsonSerializerOptions Options = Create();

        private static JsonSerializerOptions Create()
        {
            var options = new JsonSerializerOptions();
            options.IncludeFields = true;
            options.NumberHandling = JsonNumberHandling.AllowReadingFromString;
            options.Converters.Add(new JsonStringEnumConverter());
            return options;
        }
    }

    public static class JsonReader
    {
        public static T Deserialize<T>(string value)
        {
            return JsonSerializer.Deserialize<T>(value, JsonFxOptions.Options);
        }
    }

    public static class JsonWriter
    {
        public static string Serialize(object value)
        {
            return JsonSerializer.Serialize(value, value == null ? typeof(object) : value.GetType(), JsonFxOptions.Options);
        }
    }
}
