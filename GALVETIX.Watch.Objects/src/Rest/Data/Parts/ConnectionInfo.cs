/*
 * Describes a saved connection to a monitoring server: host and port, display name, credentials
 * and startup flags, identified by a Guid. Instances are built directly, copied from another
 * instance through Update, or read from XML. SerializeXml writes the same fields that
 * DeserializeXml reads, and it stores the password, encrypted through Crypter, only when
 * RememberPassword is set. Comparer treats two entries as the same server when host and port
 * match, and it falls back to the login only when neither entry has Params.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Newtonsoft.Json;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Rest.Data.Parts
{
    public class ConnectionInfo : ISerializeXml
    {
        public Guid Id { get; set; }

        public NetworkConnectionParam Params { get; set; }
        public string Name { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public bool RememberPassword { get; set; }
        public bool ConnectOnStartup { get; set; }

        /// <summary>
        /// True only for entries marked to connect on startup that lack a host, a login or a name;
        /// whitespace-only values count as missing.
        /// </summary>
        public bool IsAttentionRequired => ConnectOnStartup && (string.IsNullOrWhiteSpace(Params.HostName) || string.IsNullOrWhiteSpace(Login) || string.IsNullOrWhiteSpace(Name));

        /// <summary>
        /// Written as the Version element, which DeserializeXml reads back with 1 as the default
        /// when the element is absent.
        /// </summary>
        readonly int m_version = 1;

        public ConnectionInfo(string host, int port, string name, string login, string password, bool rememberPassword, bool connectOnStartup)
        {
            // Each entry built here gets a fresh Id, whereas the XML constructor restores the
            // stored one.
            Id = Guid.NewGuid();
            Params = new NetworkConnectionParam(host, port);
            Name = name;
            Login = login;
            Password = password;
            RememberPassword = rememberPassword;
            ConnectOnStartup = connectOnStartup;
        }

        public ConnectionInfo(string xml)
        {
            DeserializeXml(xml);
        }

        [JsonConstructor]
        public ConnectionInfo()
        {
        }

        /// <summary>
        /// Builds a new ServerInfo on every read, carrying the login as the user but not the name
        /// or the password.
        /// </summary>
        public ServerInfo Info => new ServerInfo(Params.HostName, Params.Port, Login);

        /// <summary>
        /// Copies everything except Id, so the target keeps its identity. The password is taken
        /// only when the source remembers it and is otherwise set to an empty string, and Params is
        /// rebuilt as a new object instead of being shared with the source.
        /// </summary>
        public void Update(ConnectionInfo obj)
        {
            Params = new NetworkConnectionParam(obj.Params.HostName, obj.Params.Port);
            Name = obj.Name;
            Login = obj.Login;
            Password = obj.RememberPassword ? obj.Password : "";
            RememberPassword = obj.RememberPassword;
            ConnectOnStartup = obj.ConnectOnStartup;
        }

        /// <summary>
        /// Each read returns a new instance for the loopback address on the default monitoring
        /// port, with login admin, RememberPassword on and ConnectOnStartup off.
        /// </summary>
        public static ConnectionInfo Default => new ConnectionInfo("127.0.0.1", GALVETIX.Health.Constants.C_DEFAULT_MONITORING_PORT, "Watch Server", "admin", "", true, false);

        #region ISerializeXml

        /// <summary>
        /// Entries match when both have Params with equal host name and port, or when neither has
        /// Params and the logins are equal. An entry with Params never matches one without, and
        /// name, password and flags play no part.
        /// </summary>
        private sealed class EqualityComparer : IEqualityComparer<ConnectionInfo>
        {
            public bool Equals(ConnectionInfo x, ConnectionInfo y)
            {
                if (ReferenceEquals(x, y)) return true;
                if (ReferenceEquals(x, null)) return false;
                if (ReferenceEquals(y, null)) return false;
                if (x.GetType() != y.GetType()) return false;
                if (ReferenceEquals(x.Params, null) && !ReferenceEquals(y.Params, null)) return false;
                if (!ReferenceEquals(x.Params, null) && ReferenceEquals(y.Params, null)) return false;
                // For example, two entries for the same host and port that have different logins
                // are equal here.
                return ReferenceEquals(x.Params, null) && ReferenceEquals(y.Params, null) ? string.Equals(x.Login, y.Login) : string.Equals(x.Params.HostName, y.Params.HostName) && x.Params.Port == y.Params.Port;
            }

            public int GetHashCode(ConnectionInfo obj)
            {
                unchecked
                {
                    // Uses the login only when Params is null, the same way equality does.
                    return !ReferenceEquals(obj.Params, null) ? (obj.Params.HostName != null ? obj.Params.HostName.GetHashCode() : 0) * 397 ^ obj.Params.Port : (obj.Login != null ? obj.Login.GetHashCode() : 0);
                }
            }
        }

        public static IEqualityComparer<ConnectionInfo> Comparer { get; } = new EqualityComparer();

        /// <summary>
        /// Builds a document whose root element takes the caller's title and holds one child value
        /// per field. Params must not be null, because its host and port are read directly.
        /// </summary>
        public string SerializeXml(string title)
        {
            var xmlInfo = new XmlDocument();
            var node = xmlInfo.CreateElement(title);
            xmlInfo.AppendChild(node);

            Xml_Helper.AddValue(node, "Id", Id);
            Xml_Helper.AddValue(node, "Version", m_version);
            Xml_Helper.AddValue(node, "Hostname", Params.HostName);
            Xml_Helper.AddValue(node, "Port", Params.Port);
            Xml_Helper.AddValue(node, "Name", Name);
            Xml_Helper.AddValue(node, "Login", Login);
            Xml_Helper.AddValue(node, "ConnectOnStartup", ConnectOnStartup);
            Xml_Helper.AddValue(node, "RememberPassword", RememberPassword);
            // When the password is not remembered, an empty Password element is written, so the
            // plain password never reaches the XML.
            Xml_Helper.AddValue(node, "Password", RememberPassword ? Crypter.Instance.Encrypt(Password) : string.Empty);

            return Xml_Helper.SerializeXml(xmlInfo);
        }

        public void DeserializeXml(string xml)
        {
            // The first child of the loaded document is taken as the root element that
            // SerializeXml wrote.
            var xmlInfoDataDoc = Xml_Helper.LoadXmlDocum(xml);
            var node = xmlInfoDataDoc.FirstChild;

            int version = Xml_Helper.GetValueInt(node, "Version", 1).Value;
            if (version == 1)
                DeserializeXmlV1(node);
            else
                DeserializeXmlV1(node);
        }

        void DeserializeXmlV1(XmlNode n)
        {
            // A missing Hostname or Port falls back to loopback or the default monitoring port,
            // and both flags default to false.
            Id = Xml_Helper.GetValueGuid(n, "Id").Value;
            Params = new NetworkConnectionParam(Xml_Helper.GetValueStr(n, "Hostname", "127.0.0.1"), Xml_Helper.GetValueInt(n, "Port", GALVETIX.Health.Constants.C_DEFAULT_MONITORING_PORT).Value);
            Name = Xml_Helper.GetValueStr(n, "Name");
            Login = Xml_Helper.GetValueStr(n, "Login");
            ConnectOnStartup = Xml_Helper.GetValueBool(n, "ConnectOnStartup", false).Value;
            RememberPassword = Xml_Helper.GetValueBool(n, "RememberPassword", false).Value;
            // The stored text is always passed to Decrypt, including the empty value written when
            // the password was not remembered.
            Password = Crypter.Instance.Decrypt(Xml_Helper.GetValueStr(n, "Password"));
        }

        #endregion
    }
}
