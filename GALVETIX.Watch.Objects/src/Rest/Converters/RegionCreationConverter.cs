/*
 * Picks which IRegion implementation to build from the "RegionType" string in a JSON object,
 * returning a new, empty region for the base converter to use.
 */
using System;
using Newtonsoft.Json.Linq;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;

namespace GALVETIX.Watch.Objects.Rest.Converters
{
    public class RegionCreationConverter : JsonCreationConverter<IRegion>
    {
        protected override IRegion Create(Type objectType, JObject jObject)
        {
            // Enum.Parse is case-sensitive here and throws on an unknown name, but also accepts
            // numeric strings such as "7" even when no member has that value.
            var region = Enum.Parse(typeof(RegionType), jObject["RegionType"].Value<string>());

            if (region is RegionType)
            {
                switch ((RegionType)region)
                {
                    case RegionType.Unknown:
                        return null;

                    case RegionType.Polyline:
                        return new PolylineRegion();

                    case RegionType.Circle:
                        return new CircleRegion();

                    case RegionType.Union:
                        return new UnionRegion();
                }
            }
            // Reached when the parsed value matches no case, e.g. an undefined number like "7".
            throw new ArgumentOutOfRangeException();
        }
    }
}
