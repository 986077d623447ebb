/*
 * Writes int values as invariant-culture strings, so 1234 becomes "1234" with no group separators.
 */
using Newtonsoft.Json;
using System;
using System.Globalization;

namespace GALVETIX.Watch.Objects.Rest.Converters
{
   public sealed class NumberAsTextConverter : JsonConverter
   {
      /// <summary>
      /// CanRead is false, so the serializer reads ints normally and never calls ReadJson.
      /// </summary>
      public override bool CanRead => false;
      public override bool CanWrite => true;

      public override bool CanConvert(Type type)
      {
         return type == typeof(int);
      }

      public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
      {
         int number = (int)value;
         writer.WriteValue(number.ToString(CultureInfo.InvariantCulture));
      }

      public override object ReadJson(JsonReader reader, Type type, object existingValue, JsonSerializer serializer)
      {
         throw new NotSupportedException();
      }
   }
}
