using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TalneZo
{
    /// <summary>
    /// Slovník, jehož klíčem je objekt, se do JSON zapisuje jako pole dvojic {"Key": ..., "Value": ...},
    /// takže se klíče serializují celé (ne jen jejich ToString()) a dají se zase načíst.
    /// </summary>
    public class DeepDictionaryConverter<TKey, TValue> : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return typeof(IDictionary<TKey, TValue>).IsAssignableFrom(objectType);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var dict = (IDictionary<TKey, TValue>)value;
            writer.WriteStartArray();
            foreach (var pair in dict)
            {
                writer.WriteStartObject();
                writer.WritePropertyName("Key");
                serializer.Serialize(writer, pair.Key);
                writer.WritePropertyName("Value");
                serializer.Serialize(writer, pair.Value);
                writer.WriteEndObject();
            }
            writer.WriteEndArray();
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;

            var dict = new Dictionary<TKey, TValue>();
            var pairs = serializer.Deserialize<List<KeyValuePair<TKey, TValue>>>(reader);
            if (pairs != null)
            {
                foreach (var pair in pairs)
                {
                    if (pair.Key != null)
                        dict[pair.Key] = pair.Value;
                }
            }
            return dict;
        }
    }
}
