/*
 * Deserializes JSON objects into instances of T whose concrete type a subclass picks from the
 * loaded JSON, then fills that instance's members from the same JSON.
 */
using System;
using System.Collections.Concurrent;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GALVETIX.Watch.Materials.Infrastructure.Json
{
    public abstract class JsonCreationConverter<T> : JsonConverter
    {
        /// <summary>
        /// Receives the whole object already loaded, so a subclass can inspect any property to
        /// choose the type; the returned instance is what Populate fills.
        /// </summary>
        protected abstract T Create(Type objectType, JObject jObject);

        public override bool CanConvert(Type objectType)
        {
            return typeof(T).IsAssignableFrom(objectType);
        }

        /// <summary>
        /// Read-only: writing is left to the serializer's default handling.
        /// </summary>
        public override bool CanWrite
        {
            get { return false; }
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;

            JObject jObject = JObject.Load(reader);
            
            var target = Create(objectType, jObject);

            // A new reader over the buffered object is needed because the original reader has
            // already moved past it.
            using ( JsonReader jObjectReader = JsonHelper.CopyReaderForObject(reader, jObject) )
            {
                serializer.Populate(jObjectReader, target);
            }

            return target;
        }
    }
}
