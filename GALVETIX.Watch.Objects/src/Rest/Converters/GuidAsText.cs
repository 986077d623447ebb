/*
 * Serializes Guid values as their string form and reads them back.
 */
using Newtonsoft.Json;
using System;

namespace GALVETIX.Watch.Objects.Rest.Converters
{
   public sealed class GuidAsText : JsonConverter
   {
      public override bool CanRead => true;
      public override bool CanWrite => true;

      public override bool CanConvert(Type type)
      {
         return type == typeof(Guid);
      }

      public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
      {
         var guid = (Guid)value;
         writer.WriteValue(guid.ToString());
      }

      public override object ReadJson(JsonReader reader, Type type, object existingValue, JsonSerializer serializer)
      {
         // A JSON null returns null rather than a Guid.
         if (reader.TokenType == JsonToken.Null)
         {
            return null;
         }

         // Text that does not parse becomes Guid.Empty instead of throwing.
         return Guid.TryParse(serializer.Deserialize<string>(reader), out Guid result) ? result : Guid.Empty;
      }
   }
}
