/*
 * Serializes a WatchKey as the string form of its Guid and rebuilds it from that string.
 */
using Newtonsoft.Json;
using System;

namespace GALVETIX.Watch.Objects.Rest.Converters
{
   public sealed class WatchKeyAsText : JsonConverter
   {
      public override bool CanRead => true;
      public override bool CanWrite => true;

      public override bool CanConvert(Type type)
      {
         return type == typeof(WatchKey);
      }

      public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
      {
         var guid = (WatchKey)value;
         writer.WriteValue(guid.Guid.ToString());
      }

      public override object ReadJson(JsonReader reader, Type type, object existingValue, JsonSerializer serializer)
      {
         // A JSON null returns null, not WatchKey.Null.
         if (reader.TokenType == JsonToken.Null)
         {
            return null;
         }

         // Text that fails to parse becomes Guid.Empty.
         Guid key = Guid.TryParse(serializer.Deserialize<string>(reader), out Guid result) ? result : Guid.Empty;
         // Both unparsable text and Guid.Empty become WatchKey.Null, and any other Guid goes
         // through WatchKey.FromGuid.
         return key == Guid.Empty ? WatchKey.Null : WatchKey.FromGuid(key);
      }
   }
}
