/*
 * Writes ConfigType enum values as plain integers. CanRead is false, so reading falls back to the
 * serializer's default handling.
 */
using Newtonsoft.Json;
using GALVETIX.Watch.Objects.Config.Base;
using System;

namespace GALVETIX.Watch.Objects.Rest.Converters
{
   public class ConfigBaseConverterWriter : JsonConverter
   {
      public override void WriteJson(JsonWriter writer,
         object value, JsonSerializer serializer)
      {
         // The cast to int is valid because CanConvert only accepts ConfigType. The integer
         // matches what ConfigBaseConverterReader expects in the "Type" field.
         writer.WriteValue((int)value);
      }
      public override object ReadJson(JsonReader reader,
         Type objectType, object existingValue, JsonSerializer serializer)
      {
         throw new NotImplementedException("Unnecessary because CanRead is false. The type" +
            " will skip the converter.");
      }

      public override bool CanRead => false;

      public override bool CanConvert(Type objectType)
      {
         return objectType == s_type;
      }

      private static readonly Type s_type = typeof(ConfigType);
   }
}
