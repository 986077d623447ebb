// Stand-in for the monitoring server: the shapes of its two input files (accounts, and the device tree with its data and events).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using GALVETIX.Shared.Network;
using GALVETIX.Time;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Auth.Accounts;
using GALVETIX.Watch.Objects.Auth.Users;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Rest.Data;
using Newtonsoft.Json.Serialization;
using JsonSerializer = GALVETIX.Watch.Objects.Rest.Helper.JsonSerializer;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WatchServer
{
    /// <summary>
    /// One account of the accounts file. PasswordHash is the SHA-512 hex that the configurator
    /// stores (CryptoHelper.CalcHash2 of the password).
    /// </summary>
    internal class AccountRecord
    {
        public Guid Guid;
        public string Login;
        public string PasswordHash;
        public UserRole Role = UserRole.Standard;
        public int MaxConnections;
        public string Email;
        public bool IsDeleted;
        public DateTime RegistrationDate;

        public Account ToAccount()
        {
            return new Account(Guid, Login, PasswordHash, new DateTimeEx(RegistrationDate), Role, MaxConnections, Email, IsDeleted);
        }

        public static List<Account> Load(string fileName)
        {
            var accounts = new List<Account>();
            foreach (var record in JsonConvert.DeserializeObject<List<AccountRecord>>(File.ReadAllText(fileName)))
            {
                accounts.Add(record.ToAccount());
            }
            return accounts;
        }
    }

    /// <summary>
    /// The data file: the server's own settings, the device tree (as the Devices request returns
    /// it: its top node is the server itself, whose children the client merges under its server
    /// object), the topic data of the tree's objects, the events to push, what load requests answer
    /// (Responses, by GALVETIX.Watch.Objects response class; an array for a subscription's pushed items) and the
    /// records that lists and reports are made of (Records, by record class; its LogRecord calls
    /// are also pushed live, see Connection.pushEvents).
    /// </summary>
    internal class ServerData
    {
        public ServerSettings Server = new ServerSettings();
        public JToken Tree;
        public List<ObjectData> Data = new List<ObjectData>();
        public List<PushedEvent> Events = new List<PushedEvent>();
        public Dictionary<string, JToken> Responses = new Dictionary<string, JToken>();
        public Dictionary<string, JArray> Records = new Dictionary<string, JArray>();

        [JsonIgnore]
        public DtoNode<IData> DeviceTree;

        public static ServerData Load(string fileName)
        {
            var data = JsonConvert.DeserializeObject<ServerData>(File.ReadAllText(fileName));
            if (data.Tree == null)
            {
                throw new InvalidDataException(fileName + ": no device tree (Tree)");
            }
            data.DeviceTree = JsonSerializer.ReadDtoTree(data.Tree.ToString());
            // No licence is installed on the stand-in, so none of its devices is licensed, whatever
            // the file says.
            foreach (var state in Nodes(data.DeviceTree).Select(n => (n.Data as IDataWithState)?.State).Where(x => x != null))
            {
                state.IsLicensed = false;
            }
            foreach (var e in data.Events)
            {
                // Server status events are the kind the stand-in pushes; each carries its payload.
                if (e.Event != CommandEnum.EVENT_SERVER_STATUS_CHANGED || e.ServerStatus == null)
                {
                    throw new InvalidDataException(fileName + ": the stand-in pushes EVENT_SERVER_STATUS_CHANGED with a ServerStatus, not " + e.Event);
                }
            }
            return data;
        }

        public static IEnumerable<DtoNode<IData>> Nodes(DtoNode<IData> node)
        {
            return new[] { node }.Concat(node.Items.SelectMany(Nodes));
        }
    }

    /// <summary>
    /// Reads the data file's responses and records into GALVETIX.Watch.Objects's classes: private setters are set,
    /// a class without a parameterless constructor is made empty and filled, an abstract one is
    /// the class its "$Class" names, and a config given as a string is its Xml.
    /// </summary>
    internal sealed class DataReader : DefaultContractResolver
    {
        public static readonly Newtonsoft.Json.JsonSerializer Serializer = Newtonsoft.Json.JsonSerializer.Create(new JsonSerializerSettings
        {
            Converters = GALVETIX.Watch.Objects.Rest.Converters.Converters.Read.Append(new ObjectReader()).ToList(),
            ContractResolver = new DataReader(),
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
        });

        /// <summary>
        /// The classes a file names: GALVETIX.Watch.Objects's and the stand-in's own.
        /// </summary>
        public static Type FindType(string name)
        {
            return Types.FirstOrDefault(t => t.Name == name) ?? throw new InvalidDataException("No class " + name);
        }

        private static readonly Type[] Types = new[] { typeof(RequestBase).Assembly, typeof(DataReader).Assembly }.SelectMany(a =>
        {
            try { return a.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); }
        }).ToArray();

        public static object Read(JToken token, Type type)
        {
            if (token is JArray items && !typeof(IEnumerable).IsAssignableFrom(type))
            {
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(type));
                foreach (var item in items)
                {
                    list.Add(item.ToObject(type, Serializer));
                }
                return list;
            }
            return token.ToObject(type, Serializer);
        }

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var property = base.CreateProperty(member, memberSerialization);
            property.Writable |= (member as PropertyInfo)?.SetMethod != null;
            return property;
        }

        protected override JsonObjectContract CreateObjectContract(Type objectType)
        {
            var contract = base.CreateObjectContract(objectType);
            if (contract.DefaultCreator == null && !objectType.IsAbstract)
            {
                contract.DefaultCreator = () => FormatterServices.GetUninitializedObject(objectType);
            }
            return contract;
        }

        private sealed class ObjectReader : JsonConverter
        {
            public override bool CanConvert(Type objectType)
            {
                return (objectType.IsAbstract && !objectType.IsInterface && objectType.Assembly == typeof(RequestBase).Assembly)
                    || typeof(ConfigBase).IsAssignableFrom(objectType);
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, Newtonsoft.Json.JsonSerializer serializer)
            {
                var token = JToken.Load(reader);
                if (token.Type == JTokenType.Null)
                {
                    return null;
                }
                if (token.Type == JTokenType.String)
                {
                    return Activator.CreateInstance(objectType, (string)token);
                }
                var type = token["$Class"] != null ? FindType((string)token["$Class"]) : objectType;
                var value = serializer.ContractResolver.ResolveContract(type) is JsonObjectContract contract ? contract.DefaultCreator() : Activator.CreateInstance(type, true);
                serializer.Populate(token.CreateReader(), value);
                return value;
            }

            public override bool CanWrite => false;

            public override void WriteJson(JsonWriter writer, object value, Newtonsoft.Json.JsonSerializer serializer)
            {
                throw new NotSupportedException();
            }
        }
    }

    /// <summary>
    /// A place that the location request names by its coordinates.
    /// </summary>
    internal class Place
    {
        public double Latitude;
        public double Longitude;
        public string Address;
    }

    /// <summary>
    /// The voice frames (AMBE, one RTP payload each) that a slot-audio client of the object hears.
    /// </summary>
    internal class SlotAudio
    {
        public WatchKey Wid;
        public List<byte[]> Frames = new List<byte[]>();
    }

    internal class ServerSettings
    {
        public Guid Id;
        public bool EncryptData;
        public double MinRssi;
        public double MaxRssi;
        public DurationFormat DurationFormat = DurationFormat.Seconds;
    }

    /// <summary>
    /// The topic items of one tree object, each { "Key": topic number, "Value": ... } as the
    /// client reads them from a Data2 reply.
    /// </summary>
    internal class ObjectData
    {
        public Guid Wid;
        public List<JObject> Items = new List<JObject>();
    }

    /// <summary>
    /// An event pushed to a client once it says it is ready for events.
    /// </summary>
    internal class PushedEvent
    {
        public CommandEnum Event;
        public ServerStatusEvent ServerStatus;

        public byte[] GetPayload()
        {
            using (var stream = new MemoryStream())
            {
                var writer = new BinaryWriter(stream);
                ServerStatus.Serialize(writer);
                writer.Flush();
                return stream.ToArray();
            }
        }
    }
}
