/*
 * Holds settings for receiving email over POP3 or IMAP and converts them into an
 * IncomingEmailProperties object. The settings are stored as named XML values or as a positional
 * binary stream. XML loading dispatches on the stored major version and accepts only major 1,
 * through LoadV1. The binary writer and reader share one field order, which differs from the XML
 * order. Here UseSSL is an independent stored flag rather than a derived value, and Equals
 * compares settings field by field after the base comparison.
 */
using GALVETIX.Shared.Notifications.OAuth;
using GALVETIX.Shared.Notifications.Pop3;
using GALVETIX.Shared.Pop3;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Config.Base;
using System;
using System.IO;
using System.Security.Authentication;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.Config
{
    /// <summary>
    /// Конфигурация email для входящих вызовов
    /// </summary>
    public class ConfigEmailIncoming : ConfigBase
    {
        public override ConfigType Type
        {
            get { return ConfigType.EmailIncoming; }
        }
        /// <summary>
        /// версия
        /// </summary>
        /// <returns></returns>
        public override Version GetVersion()
        {
            // Major 1 matches the only case that OnDeserialize handles.
            return new Version(1, 0);
        }

        #region Public
        /// <summary>
        /// Включено ли получение по email
        /// </summary>
        public bool Enabled { get; set; } = false;
        /// <summary>
        /// Pop3 - сервер
        /// </summary>
        public string Server { get; set; } = string.Empty;
        /// <summary>
        /// Порт Pop3-сервера
        /// </summary>
        public int Port { get; set; } = 993;
        /// <summary>
        /// Время проверки
        /// </summary>
        public int CheckTime { get; set; } = 60;
        /// <summary>
        /// Логин для Pop3-сервера
        /// </summary>
        public string Login { get; set; } = string.Empty;
        /// <summary>
        /// Пароль для Pop3-сервера
        /// </summary>
        public string Password { get; set; } = string.Empty;

        /// <summary>
        /// Тип логина для Pop3-сервера
        /// </summary>
        public Pop3AuthType LogonType { get; set; } = Pop3AuthType.PassOnly;

        /// <summary>
        /// Использование SSL
        /// </summary>
        public bool UseSSL { get; set; } = true;

        /// <summary>
        /// Тип подключения к почтовому серверу - POP3 или IMAP
        /// </summary>
        public IncomingEmailProtocol Protocol { get; set; } = IncomingEmailProtocol.IMAP;

        /// <summary>
        /// Типы протоколов SSL
        /// </summary>
        public SslProtocols SslProtocols { get; set; } = SslProtocols.Tls12 | SslProtocols.Tls13;

        /// <inheritdoc cref="IncomingEmailProperties.OAuthClientId"/>
        public string OAuthClientId { get; set; } = string.Empty;

        /// <inheritdoc cref="IncomingEmailProperties.OAuthSecretKey"/>
        public string OAuthSecretKey { get; set; } = string.Empty;

        /// <inheritdoc cref="IncomingEmailProperties.OAuthProvider"/>
        public OAuthProviders OAuthProvider { get; set; }
        #endregion

        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public ConfigEmailIncoming()
        {
        }
        /// <summary>
        /// Конструктор на основе xml
        /// </summary>
        /// <param name="node">нода, которая содержит строку xml</param>
        public ConfigEmailIncoming(XmlElement node)
            : this()
        {
            Deserialize(node);
        }
        /// <summary>
        /// Конструктор на основе xml-строки
        /// </summary>
        /// <param name="xml">xml-строка</param>
        public ConfigEmailIncoming(string xml)
            : this()
        {
            DeserializeXml(xml);
        }
        /// <summary>
        /// конструктор из потока
        /// </summary>
        /// <param name="reader"></param>
        public ConfigEmailIncoming(BinaryReader reader)
            : base(reader)
        {

        }
        /// <summary>
        /// Получить настройки почты в виде <see cref="GALVETIX.Shared.Pop3.IncomingEmailProperties">IncomingEmailProperties</see>
        /// </summary>
        /// <returns></returns>
        public IncomingEmailProperties GetEmailProperties()
        {
            // Copies every setting except Enabled into a new IncomingEmailProperties, including
            // Protocol and SslProtocols. All copied values are strings, ints, bools or enums, so
            // later edits to this config leave the returned object as it was.
            IncomingEmailProperties pop3Properties = new IncomingEmailProperties
            {
                Server = Server,
                UseSSL = UseSSL,
                Port = Port,
                Password = Password,
                CheckTime = CheckTime,
                Login = Login,
                LogonType = LogonType,
                Protocol = Protocol,
                SslProtocols = SslProtocols,
                OAuthClientId = OAuthClientId,
                OAuthSecretKey = OAuthSecretKey,
                OAuthProvider = OAuthProvider
            };

            return pop3Properties;
        }

        /// <summary>
        /// Each setting is written under an element name that LoadV1 reads back by the same name.
        /// Renaming only one side makes that value fall back to LoadV1's literal default.
        /// </summary>
        public override void OnSerialize(XmlNode node)
        {
            node.AddValue("Enabled", Enabled);
            node.AddValue("Server", Server);
            node.AddValue("Port", Port);
            node.AddValue("CheckTime", CheckTime);
            node.AddValue("LogonType", LogonType);
            node.AddValue("Login", Login);
            node.AddValue("Password", Password);
            node.AddValue("UseSSL", UseSSL);
            node.AddValue("Protocol", Protocol);
            node.AddValue("SslProtocols", SslProtocols);
            node.AddValue("OAuthProvider", OAuthProvider);
            node.AddValue("OAuthClientId", OAuthClientId);
            node.AddValue("OAuthSecretKey", OAuthSecretKey);
        }
        /// <summary>
        /// Example: version 1.0 has Major 1 and is read by LoadV1, while 0.x, 2.x or any other
        /// major throws ArgumentException.
        /// </summary>
        public override void OnDeserialize(XmlNode node, Version version)
        {
            switch (version.Major)
            {
                case 1:
                    LoadV1(node);
                    break;
                default:
                    throw new ArgumentException(string.Format(Resources.exc_unknownConfFile, "GetType"));
            }
        }
        /// <summary>
        /// Reads the major-1 layout by element name. An absent number falls back to a fixed
        /// literal, not to the initializer: Port becomes 0 rather than 993, CheckTime becomes 0
        /// rather than 60, and SslProtocols becomes 0, which is SslProtocols.None. An absent UseSSL
        /// becomes true, which does match its initializer.
        /// </summary>
        public void LoadV1(XmlNode rootNode)
        {
            Enabled = rootNode.GetValueBool("Enabled") ?? false;
            Server = rootNode.GetValueStr("Server");
            Port = rootNode.GetValueInt("Port") ?? 0;
            CheckTime = rootNode.GetValueInt("CheckTime") ?? 0;
            // A missing LogonType becomes the Pop3AuthType with numeric value 1, and any stored
            // integer is cast as it is, even one that matches no named member.
            LogonType = (Pop3AuthType)(rootNode.GetValueInt("LogonType") ?? 1);
            Login = rootNode.GetValueStr("Login");
            Password = rootNode.GetValueStr("Password");
            UseSSL = rootNode.GetValueBool("UseSSL") ?? true;
            // A missing Protocol becomes the IncomingEmailProtocol with numeric value 2, again
            // cast without a range check.
            Protocol = (IncomingEmailProtocol)(rootNode.GetValueInt("Protocol") ?? 2);
            SslProtocols = (SslProtocols)(rootNode.GetValueInt("SslProtocols") ?? 0);
            OAuthProvider = (OAuthProviders)(rootNode.GetValueInt("OAuthProvider") ?? 0);
            OAuthClientId = rootNode.GetValueStr("OAuthClientId");
            OAuthSecretKey = rootNode.GetValueStr("OAuthSecretKey");
        }
        #region Binary serialization
        /// <summary>
        /// The positional layout is Enabled, Server, Port, CheckTime, Login, Password, LogonType,
        /// SslProtocols, UseSSL, OAuthProvider, OAuthClientId, OAuthSecretKey, Protocol, with each
        /// enum written as an Int32. In this layout LogonType follows the credentials, whereas in
        /// XML it comes before them. The reader must keep exactly this sequence, since a moved or
        /// inserted field shifts every later read.
        /// </summary>
        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(Enabled);
            writer.ExWrite(Server);
            writer.Write(Port);
            writer.Write(CheckTime);
            writer.ExWrite(Login);
            writer.ExWrite(Password);
            writer.Write((int)LogonType);
            writer.Write((int)SslProtocols);
            writer.Write(UseSSL);
            writer.Write((int)OAuthProvider);
            writer.ExWrite(OAuthClientId);
            writer.ExWrite(OAuthSecretKey);
            writer.Write((int)Protocol);
        }
        /// <summary>
        /// Mirrors the writer step for step. If a read fails part-way, the properties before it
        /// already hold stream values and the rest keep their previous ones.
        /// </summary>
        protected override void OnDeserialize(BinaryReader reader)
        {
            Enabled = reader.ReadBoolean();
            Server = reader.ExReadString();
            Port = reader.ReadInt32();
            CheckTime = reader.ReadInt32();
            Login = reader.ExReadString();
            Password = reader.ExReadString();
            LogonType = (Pop3AuthType)reader.ReadInt32();
            SslProtocols = (SslProtocols)reader.ReadInt32();
            // UseSSL is a single bool read between two Int32 values, so any change to its position
            // misaligns SslProtocols or OAuthProvider.
            UseSSL = reader.ReadBoolean();
            OAuthProvider = (OAuthProviders)reader.ReadInt32();
            OAuthClientId = reader.ExReadString();
            OAuthSecretKey = reader.ExReadString();
            Protocol = (IncomingEmailProtocol)reader.ReadInt32();
        }

        #endregion

        /// <summary>
        /// Runs base.Equals first, then requires a ConfigEmailIncoming and compares the stored
        /// settings listed below one by one, returning false at the first difference. String
        /// settings are compared by content with ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!base.Equals(obj))
                return false;
            ConfigEmailIncoming config = obj as ConfigEmailIncoming;
            if (null == config)
                return false;
            if (this.Enabled != config.Enabled)
                return false;
            if (this.Server != config.Server)
                return false;
            if (this.Port != config.Port)
                return false;
            if (this.CheckTime != config.CheckTime)
                return false;
            if (this.Login != config.Login)
                return false;
            if (this.Password != config.Password)
                return false;
            if (this.LogonType != config.LogonType)
                return false;
            if (this.SslProtocols != config.SslProtocols)
                return false;
            if (this.UseSSL != config.UseSSL)
                return false;
            if(this.OAuthProvider != config.OAuthProvider)
                return false;
            if(this.OAuthClientId != config.OAuthClientId)
                return false;
            if(this.OAuthSecretKey != config.OAuthSecretKey)
                return false;

            return true;
        }
    }
}
