using System;
using System.Net;
using System.Net.Sockets;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GALVETIX.Watch.Objects.Rest.Converters
{
    /// <summary>
    /// Json converter for IPEndpoint class.
    /// <c>IPEndpoint</c> provides all common methods and properties for handling all IP
    /// version IP addresses.
    /// Serialization is required when ConfigDriverInfo is passed in Dli.Engine.
    /// All ConfigDriverInfo must be serialized.
    /// We don't send this information outside. We don't send this information to WinSvc.
    /// Thus we could use any standard serialization.
    /// WCF & DataContractSerializer don't support serialialization of abstract classes like
    /// as IPEndpoint.
    /// BinaryFormattter provides serializtion only for classes with
    /// attribute [System.Serializable]
    /// </summary>
    internal class IpEndpointConverter : JsonConverter<IPEndPoint>
    {
        public override void WriteJson(JsonWriter writer, IPEndPoint value, JsonSerializer serializer)
        {
            var j = new JObject();
            // The address is written as raw bytes, 4 for IPv4 and 16 for IPv6, so no text parsing
            // is needed on read.
            j.Add("address", value.Address.GetAddressBytes());
            j.Add("notInterNetwork", value.Address.AddressFamily != AddressFamily.InterNetwork);

            // ScopeId is read only for non-IPv4 addresses, because reading it on an IPv4 address
            // throws.
            if (value.Address.AddressFamily != AddressFamily.InterNetwork)
                j.Add("scopeId", value.Address.ScopeId);

            j.Add("port", value.Port);
            j.WriteTo(writer);
        }

        public override IPEndPoint ReadJson(JsonReader reader, Type objectType, IPEndPoint existingValue,
                                            bool hasExistingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;

            var j = JObject.Load(reader);
            // A missing "notInterNetwork" key makes the bool cast below throw rather than return
            // null.
            byte[] address = (byte[])j["address"];
            var notInterNetwork = (bool)j["notInterNetwork"];
            long? scopeId = null;

            // When scopeId is read, the address is rebuilt with it, so IPv6 link-local scopes
            // survive the round trip.
            if (notInterNetwork)
                scopeId = (long?)j["scopeId"];

            int? port = (int?)j["port"];
            // Returns null instead of throwing when the address or port is missing.
            if (address == null || port == null)
                return null;

            //
            // Format for IPv6 addresses is: 
            //      address%scopeId
            // The scopeId is an optional integer value. If zero, or the parameter is omitted, then
            // the default scope for the address family will be used.
            //
            return new IPEndPoint(scopeId == null ? new IPAddress(address) : new IPAddress(address, (long)scopeId),
                                  port.Value);
        }
    }
}
