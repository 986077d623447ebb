/*
 * Serializes DataType values to JSON as the text from DataTypeParser.ToString; it is write-only,
 * so deserialization of DataType falls back to Json.NET's default handling.
 */
using System;
using Newtonsoft.Json;
using GALVETIX.Watch.Objects.Rest.Data;

namespace GALVETIX.Watch.Objects.Rest.Converters
{
    public class DataTypeConverter : JsonConverter
    {
        private static Type s_type = typeof(DataType);

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // The cast assumes CanConvert has already limited values to DataType.
            writer.WriteValue(DataTypeParser.ToString((DataType)value));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            throw new NotImplementedException("Unnecessary because CanRead is false. The type will skip the converter.");
        }

        /// <summary>
        /// Returning false tells Json.NET not to use this converter for reading, so ReadJson is
        /// never reached.
        /// </summary>
        public override bool CanRead
        {
            get { return false; }
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == s_type;
        }
    }
}
