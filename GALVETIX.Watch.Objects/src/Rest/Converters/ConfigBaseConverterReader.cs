/*
 * Reads ConfigBase JSON by taking the integer "Type" field and building the matching subclass
 * through ConfigBase.Create. The base converter then fills in the remaining properties. A missing
 * "Type" throws InvalidOperationException.
 */
using Newtonsoft.Json.Linq;
using GALVETIX.Watch.Objects.Config.Base;
using System;

namespace GALVETIX.Watch.Objects.Rest.Converters
{
   public class ConfigBaseConverterReader : JsonCreationConverter<ConfigBase>
   {
      private const string fType = "Type";

      protected override ConfigBase Create(Type objectType, JObject jObject)
      {
         if (IsFieldExists(fType, jObject))
         {
            return ConfigBase.Create((ConfigType)jObject[fType].Value<int>());
         }
         throw new InvalidOperationException();
      }
   }
}
