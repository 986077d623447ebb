/*
 * Gives deserializers a shared pattern: load the JSON object, let the subclass Create pick a
 * concrete instance from its fields, then populate that instance from the same JSON. Population
 * errors are logged, and the partly filled object is still returned. Writing is not supported.
 * DataObjectConverter builds IData instances from a string "Type" field parsed by DataTypeParser.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GALVETIX.Watch.Objects.Rest.Data;
using System;

namespace GALVETIX.Watch.Objects.Rest.Converters
{
   using static GALVETIX.Logger.Settings;
   public abstract class JsonCreationConverter<T> : JsonConverter
   {
      protected abstract T Create(Type objectType, JObject jObject);

      public override bool CanConvert(Type objectType)
      {
         // Accepts T and any type assignable to it, so subclasses are handled too.
         return typeof(T).IsAssignableFrom(objectType);
      }

      public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
      {
         if (reader.TokenType == JsonToken.Null)
         {
            // Deserializing the text "null" gives a null result for a JSON null token.
            return JsonConvert.DeserializeObject<object>("null");
         }

         // Load JObject from stream.
         JObject jObject = JObject.Load(reader);

         // Create target object based on JObject.
         T target = Create(objectType, jObject);

         // Populate the object properties.
         try
         {
            // A fresh reader over the loaded JObject is needed because the original reader has
            // already moved past the object.
            serializer.Populate(jObject.CreateReader(), target);
         }
         catch (Exception e)
         {
            // Failures are only logged, so callers get an object that may be partly filled rather
            // than an exception.
            Logger.WriteLog(e);
         }

         return target;
      }

      public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
      {
         throw new NotImplementedException();
      }

      protected bool IsFieldExists(string fieldName, JObject jObject)
      {
         // A key that is present with a JSON null value still counts as existing, because the
         // indexer returns a JValue for it.
         return jObject[fieldName] != null;
      }
   }

   public class DataObjectConverter : JsonCreationConverter<IData>
   {
      private const string fType = "Type";
      private const string fVersion = "Version";

      protected override IData Create(Type objectType, JObject jObject)
      {
         if (IsFieldExists(fType, jObject))
         {
            // Here "Type" is read as a string and parsed, unlike the integer "Type" used for
            // ConfigBase.
            return DataTypeParser.Create(DataTypeParser.Parse(jObject[fType].Value<string>()));
         }
         throw new InvalidOperationException();
      }
   }
}
