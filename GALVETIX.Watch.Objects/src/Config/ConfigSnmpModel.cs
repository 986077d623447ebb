/*
 * Holds the settings of an SNMP agent (engine id, listening end point, trap destination,
 * community, notification switches, per-user authentication and privacy credentials, and the
 * OID/value pairs it serves) and moves them to and from XML and a binary stream. The constructor
 * seeds defaults first, and the load paths fall back to those values for many missing settings.
 * XML loading is routed by the stored version. Major 0 goes to LoadV0, which reads an older
 * element and attribute layout through L_XmlHelper. Versions 1.0 and 1.1 go through LoadV1_0, with
 * 1.1 also reading Community. The binary writer and reader must list the fields in the same order,
 * and Equals compares every field after the base check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Description;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Config.Legacy;
using GALVETIX.Watch.Objects.Properties;


namespace GALVETIX.Watch.Objects.Config
{
    public class ConfigSnmpModel : ConfigBase
    {
        #region Fields

        public bool UseVersion3Exclusively;

        #region struct Passwords

        /// <summary>
        /// Value type holding one user's SNMPv3 credentials; because it is a struct, a copy read
        /// out of Users must be stored back into the dictionary for a change to take effect.
        /// </summary>
        public struct Passwords
        {
            public string AuthenticationPassword;
            public AuthenticationProtocol AuthenticationProtocol;
            public string PrivacyPassword;
            public PrivacyProtocol PrivacyProtocol;

            public Passwords(string authenticationPassword,
                AuthenticationProtocol authenticationProtocol, string privacyPassword,
                PrivacyProtocol privacyProtocol)
            {
                this.AuthenticationPassword = authenticationPassword;
                this.AuthenticationProtocol = authenticationProtocol;
                this.PrivacyPassword = privacyPassword;
                this.PrivacyProtocol = privacyProtocol;
            }

            /// <summary>
            /// Chains to the parameterless struct constructor so that all four fields are assigned
            /// before Deserialize fills them, as a struct constructor must do.
            /// </summary>
            public Passwords(BinaryReader reader) : this()
            {
                Deserialize(reader);
            }

            /// <summary>
            /// Writes the two passwords with the ExWrite string helper and each protocol as its
            /// Int32 enum value, so renumbering AuthenticationProtocol or PrivacyProtocol changes
            /// the meaning of stored data; Deserialize must read in exactly this order.
            /// </summary>
            public void Serialize(BinaryWriter writer)
            {
                writer.ExWrite(AuthenticationPassword);
                writer.Write((int)AuthenticationProtocol);
                writer.ExWrite(PrivacyPassword);
                writer.Write((int)PrivacyProtocol);
            }
            /// <summary>
            /// Mirrors Serialize: string, Int32, string, Int32; an int with no matching enum member
            /// still casts without error.
            /// </summary>
            public void Deserialize(BinaryReader reader)
            {
                AuthenticationPassword = reader.ExReadString();
                AuthenticationProtocol = (AuthenticationProtocol)reader.ReadInt32();
                PrivacyPassword = reader.ExReadString();
                PrivacyProtocol = (PrivacyProtocol)reader.ReadInt32();
            }
        }

        #endregion

        /// <summary>
        /// Режим запуска
        /// </summary>
        public bool AutoStart;
        /// <summary>
        /// Нужно ли отправлять нотификации об неудачной попытке авторизации
        /// </summary>
        public bool IsSendAuthNotifications;

        #endregion

        /// <summary>
        /// Тип конфигурационного файла
        /// </summary>
        public override ConfigType Type => ConfigType.SnmpModel;

        /// <summary>
        /// Получение версии конфигурации для сериализации
        /// </summary>
        /// <returns></returns>
        public override Version GetVersion()
        {
            // Every type yields 1.1, the layout that OnSerialize writes, including Community,
            // which only LoadV1_1 reads back.
            switch (Type)
            {
                default:
                    return new Version(1, 1);
            }
        }

        #region Property EngineId

        /// <summary>
        /// Used for v3 messages to set the authoritative EngineId of the agent. Set to agent listener end point if not specified.
        /// </summary>
        public string EngineId { get; set; } = "80000ad0431af108";

        #endregion

        /// <summary>
        /// Agent listener end point. This should be set to match your system. Make sure your port is available.
        /// </summary>
        public IPEndPoint LocalEndPoint = new IPEndPoint(IPAddress.Any, 161);
        /// <summary>
        /// Имя нового пользователя
        /// </summary>
        public string NewUser = "";
        /// <summary>
        /// Defaults to Two, which is the int 1 in the binary form; LoadV0 expects the member name
        /// as text.
        /// </summary>
        public SnmpVersion1 SnmpVersion = SnmpVersion1.Two;
        /// <summary>
        /// Трапы
        /// </summary>
        public IPAddress Destination = IPAddress.Broadcast;
        /// <summary>
        /// Only version 1.1 XML and the binary form carry Community, so XML loaded through LoadV0
        /// or LoadV1_0 keeps this value.
        /// </summary>
        public string Community = "public";
        /// <summary>
        /// Нужно ли отправлять нотификации Snmp
        /// </summary>
        public bool IsSendSnmpNotifications = true;
        /// <summary>
        /// Пароли пользователей
        /// </summary>
        public Dictionary<string, Passwords> Users = new Dictionary<string, Passwords>();
        /// <summary>
        /// Переменные
        /// </summary>
        public List<Tuple<string, string>> Variables = new List<Tuple<string, string>>();

        /// <summary>
        /// Seeds the four MIB-II system objects under 1.3.6.1.2.1.1 with instance .0 (sysDescr,
        /// sysContact, sysName, sysLocation) and one user with an empty name and no authentication
        /// or privacy; the XML constructors chain here so that these are in place before loading.
        /// </summary>
        public ConfigSnmpModel()
        {
            Variables.Clear();
            // The description joins the product name and the executing assembly's version, so it
            // follows whichever assembly build is loaded.
            Variables.Add(Tuple.Create("1.3.6.1.2.1.1.1.0",
                GALVETIX.Description.Config.ProductName + " " + Assembly.GetExecutingAssembly().GetName().Version));
            Variables.Add(Tuple.Create("1.3.6.1.2.1.1.4.0", GALVETIX.Description.Config.Feedback));
            Variables.Add(Tuple.Create("1.3.6.1.2.1.1.5.0", GALVETIX.Description.Config.ProductName + " SNMP Agent"));
            Variables.Add(Tuple.Create("1.3.6.1.2.1.1.6.0", "Default location"));

            Users.Clear();
            Users.Add("",
                new Passwords("", AuthenticationProtocol.None, "", PrivacyProtocol.None));
        }

        /// <summary>
        /// Runs the default constructor first, so settings absent from the element keep the seeded
        /// values except where the chosen loader clears a list.
        /// </summary>
        public ConfigSnmpModel(XmlElement node) : this()
        {
            Deserialize(node);
        }

        public ConfigSnmpModel(string xml) : this()
        {
            DeserializeXml(xml);
        }

        /// <summary>
        /// Сериализация узла
        /// </summary>
        /// <param name="node">узел сохранения</param>
        public override void OnSerialize(XmlNode node)
        {

            // These element names are the ones LoadV1_0 reads: the end point is split into
            // LocalIPAddress and LocalPort, whereas LoadV0 looks for a single LocalEndPoint
            // element holding only the address.
            Xml_Helper.AddValue(node, "EngineID", EngineId);
            Xml_Helper.AddValue(node, "LocalIPAddress", LocalEndPoint.Address);
            Xml_Helper.AddValue(node, "LocalPort", LocalEndPoint.Port);
            Xml_Helper.AddValue(node, "NewUser", NewUser);
            Xml_Helper.AddValue(node, "UseVersion3Exclusively", UseVersion3Exclusively);
            Xml_Helper.AddValue(node, "AutoStart", AutoStart);
            Xml_Helper.AddValue(node, "SnmpVersion", SnmpVersion);
            Xml_Helper.AddValue(node, "Destination", Destination);

            // SendAuth and SendSnmp go into a Notification child, matching the SelectSingleNode
            // lookup in both loaders.
            var notificationNode = Xml_Helper.AddNode(node, "Notification");
            Xml_Helper.AddValue(notificationNode, "SendAuth", IsSendAuthNotifications);
            Xml_Helper.AddValue(notificationNode, "SendSnmp", IsSendSnmpNotifications);

            var usersNode = Xml_Helper.AddNode(node, "Users");
            // Writes one User element per dictionary entry with passwords as they are held,
            // including the empty-named entry that the constructor adds.
            foreach (var user in Users)
            {
                var userNode = Xml_Helper.AddNode(usersNode, "User");
                Xml_Helper.AddValue(userNode, "Name", user.Key);
                Xml_Helper.AddValue(userNode, "AuthenticationPassword", user.Value.AuthenticationPassword);
                Xml_Helper.AddValue(userNode, "AuthenticationProtocol", user.Value.AuthenticationProtocol);
                Xml_Helper.AddValue(userNode, "PrivacyPassword", user.Value.PrivacyPassword);
                Xml_Helper.AddValue(userNode, "PrivacyProtocol", user.Value.PrivacyProtocol);
            }
            var variablesNode = Xml_Helper.AddNode(node, "Variables");
            foreach (var variable in Variables)
            {
                var variableNode = Xml_Helper.AddNode(variablesNode, "Variable");
                Xml_Helper.AddValue(variableNode, "Iid", variable.Item1);
                Xml_Helper.AddValue(variableNode, "Value", variable.Item2);
            }
            // Community is written last; it is the field that LoadV1_1 adds over LoadV1_0.
            Xml_Helper.AddValue(node, "Community", Community);
        }
        /// <summary>
        /// Десериализация
        /// </summary>
        /// <param name="node">элемент</param>
        /// <param name="version">Версия</param>
        public override void OnDeserialize(XmlNode node, Version version)
        {
            // Major 0 goes to the legacy reader and major 1 to LoadV1, which splits again on the
            // minor number; any other major throws ArgumentException with the resource message.
            switch (version.Major)
            {
                case 0:
                    LoadV0(node); break;
                case 1:
                    LoadV1(node, version); break;
                default:
                    throw new ArgumentException(string.Format(Resources.exc_unknownConfFile, "GetType"));
            }
        }
        /// <summary>
        /// Reads the major-0 layout: scalar settings come from child element text through
        /// L_XmlHelper, while users and variables come from attributes on User and Variable
        /// elements.
        /// </summary>
        public void LoadV0(XmlNode rootNode)
        {
                L_XmlHelper.TryGetString(rootNode, "EngineID", out string engineIDStr, EngineId);
            EngineId = engineIDStr;

            // The address comes from a LocalEndPoint element and is applied only if it parses;
            // otherwise the current address stays.
            L_XmlHelper.TryGetString(rootNode, "LocalEndPoint", out var tmpStr, LocalEndPoint.Address.ToString());

            if (IPAddress.TryParse(tmpStr, out var address))
            {
                LocalEndPoint.Address = address;
            }

            // The fallback here is 0, not the current port, so a missing or non-numeric LocalPort
            // sets the port to 0.
            L_XmlHelper.TryGetInt(rootNode, "LocalPort", out int tmpPort, 0);
            LocalEndPoint.Port = tmpPort;
            // Passing a field both as the out target and as the default works because the helper
            // copies the default into the target before it looks for the element.
            L_XmlHelper.TryGetString(rootNode, "NewUser", out NewUser, NewUser);
            L_XmlHelper.TryGetBoolean(rootNode, "UseVersion3Exclusively", out UseVersion3Exclusively,
                UseVersion3Exclusively);
            L_XmlHelper.TryGetBoolean(rootNode, "AutoStart", out AutoStart, AutoStart);

                // A missing SnmpVersion defaults to SnmpVersion1.One; a stored name that does not
                // parse as a SnmpVersion1 member throws and stops the whole load.
                L_XmlHelper.TryGetString(rootNode, "SnmpVersion", out var tmpSnmp, SnmpVersion1.One.ToString());
            SnmpVersion = (SnmpVersion1)Enum.Parse(typeof(SnmpVersion1), tmpSnmp);

                L_XmlHelper.TryGetString(rootNode, "Destination", out var tmp2Str, Destination.ToString());

            // TryParse writes straight into Destination, so text that does not parse sets
            // Destination to null instead of keeping the broadcast default.
            IPAddress.TryParse(tmp2Str, out Destination);

            var notification = rootNode.SelectSingleNode("Notification");

            // Without a Notification element, both flags keep their current values.
            if (notification != null)
            {
                L_XmlHelper.TryGetBoolean(notification, "SendAuth", out IsSendAuthNotifications, IsSendAuthNotifications);
                L_XmlHelper.TryGetBoolean(notification, "SendSnmp", out IsSendSnmpNotifications, IsSendSnmpNotifications);
            }

            var userNode = rootNode.SelectSingleNode("Users");
            // Users are replaced only when a Users element exists; otherwise the constructor's
            // empty-named user stays.
            if (userNode != null)
            {
                Users.Clear();
                foreach (XmlNode userNode1 in userNode.ChildNodes)
                {
                    // Only element children named User count, so comment and whitespace nodes are
                    // skipped.
                    if (userNode1 is XmlElement && userNode1.Name == "User")
                    {
                        try
                        {
                            // Missing Name or password attributes fall back to placeholder
                            // strings, so two users without a Name both map to "defaultUser" and
                            // the second is dropped.
                            var tmpName = L_XmlHelper.GetAttributeValue(userNode1, "Name", "defaultUser");
                            var authenticatinPassword = L_XmlHelper.GetAttributeValue(userNode1, "AuthenticationPassword",
                                "defaultAuthenticationPassword");
                                // A missing protocol attribute yields an empty string, which
                                // Enum.Parse rejects; like an unknown name or a repeated user Name
                                // (Dictionary.Add throws), this drops only the current user
                                // through the catch below.
                                var tmpAuthenticationProtocol = (AuthenticationProtocol)Enum.Parse(
                                typeof(AuthenticationProtocol), L_XmlHelper.GetAttributeValue(userNode1, "AuthenticationProtocol", string.Empty));

                            var privacyPassword = L_XmlHelper.GetAttributeValue(userNode1, "PrivacyPassword",
                                "defaultPrivacyPassword");
                                var tmpPrivacyProtocol = (PrivacyProtocol)Enum.Parse(
                                typeof(PrivacyProtocol),  L_XmlHelper.GetAttributeValue(userNode1, "PrivacyProtocol", string.Empty));
                            Users.Add(tmpName,
                                new Passwords(authenticatinPassword, tmpAuthenticationProtocol, privacyPassword,
                                    tmpPrivacyProtocol));
                        }
                        catch
                        {
                            // ignored
                        }
                    }
                }
            }

            var variableNode = rootNode.SelectSingleNode("Variables");
            // Variables are likewise replaced only when a Variables element exists; a Variable
            // without Iid becomes "0.0", and one without Value gets an empty string.
            if (variableNode != null)
            {
                Variables.Clear();
                foreach (XmlNode variableNode1 in variableNode.ChildNodes)
                {
                    if (variableNode1 is XmlElement && variableNode1.Name == "Variable")
                    {
                        try
                        {
                            var iid = L_XmlHelper.GetAttributeValue(variableNode1, "Iid", "0.0");
                            var value = L_XmlHelper.GetAttributeValue(variableNode1, "Value", string.Empty);
                            Variables.Add(Tuple.Create(iid, value));
                        }
                        catch
                        {
                            // ignored
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Minor 0 and minor 1 are the only known layouts; a higher minor throws the same
        /// ArgumentException as an unknown major.
        /// </summary>
        private void LoadV1(XmlNode node, Version version)
        {
            switch (version.Minor)
            {
                case 0:
                    LoadV1_0(node); break;
                case 1:
                    LoadV1_1(node); break;
                default:
                    throw new ArgumentException(string.Format(Resources.exc_unknownConfFile, "GetType"));
            }
        }

        /// <summary>
        /// Reads the layout that OnSerialize writes, through Xml_Helper getters that take the
        /// current value as their default argument, so absent scalars keep the constructor
        /// defaults.
        /// </summary>
        private void LoadV1_0(XmlNode node)
        {
            EngineId = Xml_Helper.GetValueStr(node, "EngineID", EngineId);
            LocalEndPoint.Address = Xml_Helper.GetValueIPAddress(node, "LocalIPAddress", LocalEndPoint.Address);
            LocalEndPoint.Port = Xml_Helper.GetSimpleValueInt(node, "LocalPort", LocalEndPoint.Port);

            NewUser = Xml_Helper.GetValueStr(node, "NewUser", NewUser);
            UseVersion3Exclusively = Xml_Helper.GetSimpleValueBool(node, "UseVersion3Exclusively", UseVersion3Exclusively);
            AutoStart = Xml_Helper.GetSimpleValueBool(node, "AutoStart", AutoStart);
            SnmpVersion = Xml_Helper.GetValueEnum(node, "SnmpVersion", SnmpVersion);
            Destination = Xml_Helper.GetValueIPAddress(node, "Destination", Destination);

            var notification = node.SelectSingleNode("Notification");
            IsSendAuthNotifications = Xml_Helper.GetSimpleValueBool(notification, "SendAuth", IsSendAuthNotifications);
            IsSendSnmpNotifications = Xml_Helper.GetSimpleValueBool(notification, "SendSnmp", IsSendSnmpNotifications);



            // Users is cleared before reading and User nodes are added with Dictionary.Add, so a
            // repeated Name throws out of the whole load instead of being skipped as in LoadV0.
            Users.Clear();
            var userNode = node.SelectSingleNode("Users").SelectNodes("User");
            foreach (XmlNode xmlNode in userNode)
            {
                var tmpName = Xml_Helper.GetValueStr(xmlNode, "Name", "defaultUser");
                var authenticatinPassword = Xml_Helper.GetValueStr(xmlNode, "AuthenticationPassword", "defaultAuthenticationPassword");
                         // Both protocols pass None as the default, whereas LoadV0 has no fallback
                         // for them.
                         var tmpAuthenticationProtocol = Xml_Helper.GetValueEnum<AuthenticationProtocol>(xmlNode, "AuthenticationProtocol", AuthenticationProtocol.None);
                var privacyPassword = Xml_Helper.GetValueStr(xmlNode, "PrivacyPassword", "defaultPrivacyPassword");
                var tmpPrivacyProtocol = Xml_Helper.GetValueEnum(xmlNode, "PrivacyProtocol", PrivacyProtocol.None);
                Users.Add(tmpName, new Passwords(authenticatinPassword, tmpAuthenticationProtocol, privacyPassword, tmpPrivacyProtocol));

            }

            // Unlike LoadV0, Variables is emptied even when no Variables element exists, so such a
            // file ends with no variables rather than the four defaults.
            Variables.Clear();
            var variableNode = node.SelectSingleNode("Variables");
            if (variableNode != null)
            {
                // Enumerating an XmlNode visits all of its child nodes, not only Variable
                // elements, and Iid and Value are read without defaults.
                foreach (XmlNode xmlNode in variableNode)
                {
                    var iid = Xml_Helper.GetValueStr(xmlNode, "Iid");
                    var value = Xml_Helper.GetValueStr(xmlNode, "Value");
                    Variables.Add(Tuple.Create(iid, value));
                }
            }
        }

        /// <summary>
        /// Version 1.1 is 1.0 plus Community, so any change to the 1.0 reader applies to both.
        /// </summary>
        private void LoadV1_1(XmlNode node)
        {
            LoadV1_0(node);
            Community = Xml_Helper.GetValueStr(node, "Community", Community);
        }


        #region Binary

        /// <summary>
        /// This field order is the binary format: OnDeserialize reads in the same order, so a
        /// change to one must be made in the other; unlike the XML form, Community is always
        /// present.
        /// </summary>
        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.ExWrite(EngineId);
            writer.ExWrite(LocalEndPoint);
            writer.ExWrite(NewUser);
            writer.Write(UseVersion3Exclusively);
            writer.Write(AutoStart);
            writer.Write((int)SnmpVersion);
            writer.ExWrite(Destination);
            writer.ExWrite(Community);

            writer.Write(IsSendAuthNotifications);
            writer.Write(IsSendSnmpNotifications);

            // The entries are written only when ExWriteCount returns true for the count it was
            // given; a null Users passes a null count.
            if (writer.ExWriteCount(Users?.Count))
                foreach (var user in Users)
                {
                    writer.ExWrite(user.Key);
                    user.Value.Serialize(writer);
                }

            if (writer.ExWriteCount(Variables?.Count))
                foreach (var variable in Variables)
                {
                    writer.ExWrite(variable.Item1);
                    writer.ExWrite(variable.Item2);
                }
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            EngineId = reader.ExReadString();
            LocalEndPoint = reader.ExReadIpEndPoint();
            NewUser = reader.ExReadString();
            UseVersion3Exclusively = reader.ReadBoolean();
            AutoStart = reader.ReadBoolean();
            // An int with no SnmpVersion1 member, such as 2, casts without error.
            SnmpVersion = (SnmpVersion1)reader.ReadInt32();
            Destination = reader.ExReadIpAddress();
            Community = reader.ExReadString();

            IsSendAuthNotifications = reader.ReadBoolean();
            IsSendSnmpNotifications = reader.ReadBoolean();

            // When ExReadCount reports no list, Users keeps its current contents; otherwise a new
            // dictionary is filled, and a repeated key overwrites the earlier entry through the
            // indexer instead of throwing.
            if (reader.ExReadCount(out int userCount))
            {
                Users = new Dictionary<string, Passwords>(userCount);
                for (var i = 0; i < userCount; i++)
                    Users[reader.ExReadString()] = new Passwords(reader);
            }

            // Variables follow the same rule, with each entry read as two strings, Iid then Value,
            // in the order they were written.
            if (reader.ExReadCount(out int variableCount))
            {
                Variables = new List<Tuple<string, string>>(variableCount);
                for (var i = 0; i < variableCount; i++)
                    Variables.Add(Tuple.Create(reader.ExReadString(), reader.ExReadString()));
            }
        }

        #endregion

        /// <summary>
        /// Returns false at the first difference after the base comparison; end points and
        /// addresses use the static object.Equals, which accepts null and compares values, and
        /// Users and Variables go through the base helpers EqualsDictionary and EqualsList.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!base.Equals(obj))
                return false;
            if (!(obj is ConfigSnmpModel r))
                return false;
            if (EngineId != r.EngineId)
                return false;
            if (!Equals(LocalEndPoint, r.LocalEndPoint))
                return false;
            if (NewUser != r.NewUser)
                return false;
            if (UseVersion3Exclusively != r.UseVersion3Exclusively)
                return false;
            if (AutoStart != r.AutoStart)
                return false;
            if (SnmpVersion != r.SnmpVersion)
                return false;
            if (!Equals(Destination, r.Destination))
                return false;
            if (Community != r.Community)
                return false;
            if (IsSendAuthNotifications != r.IsSendAuthNotifications)
                return false;
            if (IsSendSnmpNotifications != r.IsSendSnmpNotifications)
                return false;
            if (!EqualsDictionary(Users, r.Users))
                return false;
            return EqualsList(Variables, r.Variables);
        }

        public enum AuthenticationProtocol
        {
            None,
            Md5,
            Sha
        }

        /// <summary>
        /// Declaration order gives the stored int values: None is 0 and Aes256 is 5.
        /// </summary>
        public enum PrivacyProtocol
        {
            None,
            Des,
            TripleDes,
            Aes128,
            Aes192,
            Aes256
        }

        /// <summary>
        /// One and Two are 0 and 1 while Three is set to 3, so the binary values are 0, 1 and 3,
        /// and no member has the value 2.
        /// </summary>
        public enum SnmpVersion1
        {
            One,
            Two,
            Three = 3
        }
    }
}
