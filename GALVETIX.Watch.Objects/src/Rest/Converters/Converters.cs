/*
 * Builds two fixed converter sets once, in the static constructor: Write for serializing and Read
 * for deserializing. Write turns enums into names through StringEnumConverter. Read adds the
 * factory converters DataObjectConverter and RegionCreationConverter.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GALVETIX.Watch.Objects.Rest.Converters
{
   public static class Converters
   {
      static Converters()
      {
         Write = new JsonConverter[] { new DataTypeConverter(), new VersionAsTextConverter(), new StringEnumConverter(),
            new WatchKeyAsText(), new GuidAsText(), new IpEndpointConverter() };
         Read = new JsonConverter[] { new DataObjectConverter(), new VersionAsTextConverter(), new RegionCreationConverter(),
            new WatchKeyAsText(), new GuidAsText(), new IpEndpointConverter() };
      }

      public static readonly JsonConverter[] Write;
      public static readonly JsonConverter[] Read;
   }
}
