/*
 * Wraps one DbProperties object holding the database connection settings, and every property
 * getter and setter reads or writes that inner object. The config base drives serialization. XML
 * writes six named values with the password passed through the crypter's Encrypt. Reading XML
 * dispatches on the stored major version: version 0 lets a fresh DbProperties parse the node, and
 * version 1 reads the six values back and decrypts the password. The binary form writes the same
 * fields in a fixed order that the reader must mirror, and equality compares the connection fields
 * plus the composed connection string.
 */
using System;
using System.IO;
using System.Xml;
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Database;
using GALVETIX.Common.Interfaces;
using GALVETIX.Common.Helpers;
using GALVETIX.Shared.Config;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Config.Base;

namespace GALVETIX.Watch.Objects.Config
{
    /// <summary>
    /// Справочные объекты и вспомогательные классы
    /// Свойства для подключения к базе данных
    /// </summary>
    public class ConfigDbProperties : ConfigBase, IDbProperties
    {
        /// <summary>
        /// Cвойства подключения к MSSQL - отдельный класс
        /// Через него идет сериализация и десериализация
        /// </summary>
        private DbProperties m_dbp;

        public override ConfigType Type => ConfigType.DbProperties;
        public string Server { get => m_dbp.Server; set => m_dbp.Server = value; }
        public string Username { get => m_dbp.Username; set => m_dbp.Username = value; }
        public string Password { get => m_dbp.Password; set => m_dbp.Password = value; }

        public string Database { get => m_dbp.Database; set => m_dbp.Database = value; }
        public LoginType LoginType { get => m_dbp.LoginType; set => m_dbp.LoginType = value; }
        public int ConnectionTimeoutSec { get => m_dbp.ConnectionTimeout; set => m_dbp.ConnectionTimeout = value; }
        /// <summary>
        /// Used as the fallback for ConnectionTimeoutSec when a version 1 XML node has no such
        /// element.
        /// </summary>
        public int DefaultConnectionTimeoutSec => m_dbp.DefaultConnectionTimeout;

        public ConfigDbProperties()
        {
            // The cast to string picks the DbProperties overload whose second parameter is a
            // string. The crypter is null here, so XML serialization passes null for the password
            // and version 1 deserialization sets it to null.
            m_dbp = new DbProperties(null, (string)null);
        }
        public ConfigDbProperties(ICrypter crypter, ServerType serverType, String defaultDbName)
        {
            m_dbp = new DbProperties(crypter, serverType, defaultDbName);
        }
        public ConfigDbProperties(ICrypter crypter, ServerType serverType)
        {
            m_dbp = new DbProperties(crypter, serverType);
        }
        public ConfigDbProperties(ICrypter crypter, string connectionString)
        {
            m_dbp = new DbProperties(crypter, connectionString);
        }

        /// <summary>
        /// The inner object is created first, with the crypter and MSSQL, so that OnDeserializeV1
        /// has a crypter to decrypt with. Deserialize then reads the stored version and calls
        /// OnDeserialize. A node that is not an XmlElement makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public ConfigDbProperties(ICrypter crypter, XmlNode node)
        {
            m_dbp = new DbProperties(crypter, ServerType.MSSQL);
            Deserialize((XmlElement)node);
        }

        /// <summary>
        /// Составная строка для подключения к БД
        /// </summary>
        public string ConnectionString => m_dbp.ConnectionString;
        /// <summary>
        /// Тип сервера базы данных
        /// </summary>
        public ServerType ServerType => ServerType.MSSQL;

        /// <summary>
        /// Save and Load use DbProperties' own XML layout, which is separate from the versioned
        /// OnSerialize/OnDeserialize format.
        /// </summary>
        public void Save(XmlDocument config, XmlElement rootNode) => m_dbp.Save(config, rootNode);
        public void Load(XmlNode rootNode) => m_dbp.Load(rootNode);

        public override Version GetVersion()
        {
            return new Version(1, 0);
        }

        public override void OnSerialize(XmlNode node)
        {
            Xml_Helper.AddValue(node, "Server", Server);
            Xml_Helper.AddValue(node, "Database", Database);
            Xml_Helper.AddValue(node, "ConnectionTimeoutSec", ConnectionTimeoutSec);
            Xml_Helper.AddValue(node, "LoginType", (int)LoginType);
            Xml_Helper.AddValue(node, "Username", Username);
            // When the inner object has no crypter, the null-conditional call yields null, so null
            // is passed instead of the plain password.
            Xml_Helper.AddValue(node, "Password", m_dbp.Crypter?.Encrypt(Password));
        }

        public override void OnDeserialize(XmlNode node, Version version)
        {
            // Major 0 is the older layout handled by DbProperties itself, and major 1 is the
            // element-per-field layout written by OnSerialize. Any other major throws
            // ArgumentException.
            switch (version.Major)
            {
                case 0:
                    OnDeserializeV0(node);
                    break;
                case 1:
                    OnDeserializeV1(node);
                    break;
                default:
                    throw new ArgumentException(String.Format(Properties.Resources.exc_unknownConfFile, "GetType"));
            }
        }

        private void OnDeserializeV0(XmlNode node)
        {
            // The replacement keeps the current crypter but starts from the default database name.
            // Any setting missing from the node therefore comes from this fresh object, not from
            // the previous values.
            var dbp = new DbProperties(m_dbp.Crypter, Description.Config.DatabaseDefaultName);
            dbp.Load(node);
            // Assigned only after Load returns, so if Load throws, the existing settings stay in
            // place.
            m_dbp = dbp;
        }

        private void OnDeserializeV1(XmlNode node)
        {
            Server = Xml_Helper.GetValueStr(node, "Server");
            Database = Xml_Helper.GetValueStr(node, "Database");
            // The supplied default covers a missing element before .Value is taken.
            ConnectionTimeoutSec = Xml_Helper.GetValueInt(node, "ConnectionTimeoutSec", DefaultConnectionTimeoutSec).Value;

            // A missing LoginType element yields Windows login.
            var login = Xml_Helper.GetValueInt(node, "LoginType", (int)GALVETIX.Shared.Database.LoginType.Windows).Value;

            // The cast does not check the range, so an integer that matches no LoginType member is
            // stored as it is.
            LoginType = (GALVETIX.Shared.Database.LoginType)login;

            Username = Xml_Helper.GetValueStr(node, "Username");
            // The stored text is decrypted with the inner object's crypter. Without a crypter,
            // Password becomes null.
            Password = m_dbp?.Crypter?.Decrypt(Xml_Helper.GetValueStr(node, "Password"));
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.ExWrite(Server);
            writer.ExWrite(Username);
            // The password is written as held in memory, without going through the crypter, unlike
            // the XML form.
            writer.ExWrite(Password);

            writer.ExWrite(Database);
            writer.Write((int)LoginType);
            writer.Write(ConnectionTimeoutSec);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            // Fields are read in exactly the order OnSerialize(BinaryWriter) writes them; changing
            // either side alone shifts every later field.
            Server = reader.ExReadString();
            Username = reader.ExReadString();
            Password = reader.ExReadString();

            Database = reader.ExReadString();
            LoginType = (LoginType)reader.ReadInt32();
            ConnectionTimeoutSec = reader.ReadInt32();
        }

        /// <summary>
        /// Base equality is checked first, then the type. ConnectionTimeoutSec is not compared on
        /// its own, only through ConnectionString.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!base.Equals(obj))
                return false;

            var configDb = obj as ConfigDbProperties;
            if (configDb == null)
                return false;

            if (Server != configDb.Server)
                return false;

            if (Username != configDb.Username)
                return false;

            if (Password != configDb.Password)
                return false;
            
            if (Database != configDb.Database)
                return false;

            if(LoginType != configDb.LoginType)
                return false;

            if (ConnectionString != configDb.ConnectionString)
                return false;

            return true;
        }
    }
}
