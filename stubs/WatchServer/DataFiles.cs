// Stand-in for the monitoring server: the shapes of its two input files (accounts, and the device tree with its data and events).
using System;
using System.Collections.Generic;
using System.IO;
using GALVETIX.Shared.Network;
using GALVETIX.Time;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Auth.Accounts;
using GALVETIX.Watch.Objects.Auth.Users;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.Objects.Rest.Data;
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
    /// it), the topic data of the tree's objects and the events to push.
    /// </summary>
    internal class ServerData
    {
        public ServerSettings Server = new ServerSettings();
        public JToken Tree;
        public List<ObjectData> Data = new List<ObjectData>();
        public List<PushedEvent> Events = new List<PushedEvent>();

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
