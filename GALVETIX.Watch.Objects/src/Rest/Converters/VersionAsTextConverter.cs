/*
 * Serializes Version values as text and reads them back with the Version string constructor.
 */
using Newtonsoft.Json;
using System;

namespace GALVETIX.Watch.Objects.Rest.Converters
{
   public sealed class VersionAsTextConverter : JsonConverter
   {
      public override bool CanRead => true;
      public override bool CanWrite => true;

      public override bool CanConvert(Type type)
      {
         return type == typeof(Version);
      }

      public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
      {
         var version = (Version)value;
         // Version.ToString keeps only the components that are set, for example "1.2.3".
         writer.WriteValue(version.ToString());
      }

      public override object ReadJson(JsonReader reader, Type type, object existingValue, JsonSerializer serializer)
      {
         if (reader.TokenType == JsonToken.Null)
         {
            return null;
         }

         // Malformed text makes the Version constructor throw, unlike GuidAsText, which falls back
         // to a default value.
         return new Version(serializer.Deserialize<string>(reader));
      }
   }
}
