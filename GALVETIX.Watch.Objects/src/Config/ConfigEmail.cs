/*
 * Holds outgoing email (SMTP) settings and turns them into an SmtpProperties object for sending.
 * The settings are saved and loaded either as named XML values or as a binary stream with a fixed
 * field order. XML loading branches on the stored major version and reads only major 1, through
 * LoadV1, and the binary writer and reader must keep one shared field order. UseSSL is not stored:
 * it is derived from SmtpEcrypt. Equals checks the base comparison first and then every stored
 * setting.
 */
using System;
using System.IO;
using System.Security.Authentication;
using System.Xml;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Common.Helpers;
using GALVETIX.Shared.Notifications.OAuth;
using GALVETIX.Shared.Pop3;
using GALVETIX.Shared.Smtp;
using GALVETIX.Watch.Objects.Properties;
using System.Xml.Serialization;

namespace GALVETIX.Watch.Objects.Config
{
    /// <summary>
    /// Конфигурация email
    /// </summary>
    public class ConfigEmail : ConfigBase
    {
        public override ConfigType Type
        {
            get { return ConfigType.Email; }
        }
        /// <summary>
        /// версия
        /// </summary>
        /// <returns></returns>
        public override Version GetVersion()
        {
            // Major 1 matches the only case that OnDeserialize accepts.
            return new Version(1, 0);
        }

        #region Public
        /// <summary>
        /// Включено ли отдправка по email
        /// </summary>
        public bool Enabled { get; set; } = false;

        /// <summary>
        /// Адрес отправителя
        /// </summary>
        public string Sender { get; set; } = string.Empty;

        /// <summary>
        /// SMTP-сервер
        /// </summary>
        public string SmtpServer { get; set; } = string.Empty;

        /// <summary>
        /// Порт SMTP-севера
        /// </summary>
        public int SmtpPort { get; set; } = 25;

        /// <summary>
        /// Тип логина SMTP
        /// </summary>
        public SmtpAuthType SmtpLogonType { get; set; } = SmtpAuthType.Login;

        /// <summary>
        /// Логин SMTP-сервера
        /// </summary>
        public string SmtpLogin { get; set; } = string.Empty;

        /// <summary>
        /// Пароль SMTP-сервера
        /// </summary>
        public string SmtpPassword { get; set; } = string.Empty;

        /// <summary>
        /// Атрибут, показывающий, должен ли SMTP использовать безопасное соединение (SSL)
        /// </summary>
        [XmlIgnore]
        public bool UseSSL
        {
            // Derived from SmtpEcrypt: None gives false and any other encryption mode gives true.
            // XmlIgnore keeps it out of XmlSerializer output, and neither OnSerialize writes it,
            // so after any load it simply follows SmtpEcrypt.
            get { return SmtpEcrypt != SmtpEncrypt.None; }
        }

        /// <summary>
        /// Типы протоколов SSL
        /// </summary>
        public SslProtocols SslProtocols { get; set; } = SslProtocols.Tls12 | SslProtocols.Tls13;

        /// <inheritdoc cref="GALVETIX.Shared.Smtp.SmtpProperties.OAuthClientId"/>
        public string OAuthClientId { get; set; } = string.Empty;

        /// <inheritdoc cref="GALVETIX.Shared.Smtp.SmtpProperties.OAuthSecretKey"/>
        public string OAuthSecretKey { get; set; } = string.Empty;

        /// <inheritdoc cref="GALVETIX.Shared.Smtp.SmtpProperties.OAuthProvider"/>
        public OAuthProviders OAuthProvider { get; set; }

        /// <inheritdoc cref="GALVETIX.Shared.Smtp.SmtpProperties.SmtpEncrypt"/>
        public SmtpEncrypt SmtpEcrypt { get; set; }
        #endregion

        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public ConfigEmail()
        {
        }
        /// <summary>
        /// Конструктор на основе xml
        /// </summary>
        /// <param name="node">нода, которая содержит строку xml</param>
        public ConfigEmail(XmlElement node)
            : this()
        {
            Deserialize(node);
        }
        /// <summary>
        /// Конструктор на основе xml-строки
        /// </summary>
        /// <param name="xml">xml-строка</param>
        public ConfigEmail(string xml)
            : this()
        {
            DeserializeXml(xml);
        }
        /// <summary>
        /// конструктор из потока
        /// </summary>
        /// <param name="reader"></param>
        public ConfigEmail(BinaryReader reader)
            : base(reader)
        {

        }
        /// <summary>
        /// Получить настройки почты в виде SmtpProperties
        /// </summary>
        /// <returns>SmtpProperties</returns>
        public SmtpProperties GetEmailProperties()
        {
            // Copies the settings one by one into a new SmtpProperties and passes the derived
            // UseSSL as a plain bool. Enabled and SslProtocols are not among the copied values.
            // Every copied value is a string, int, bool or enum, so later edits to this config do
            // not change the returned object.
            SmtpProperties smtpProperties = new SmtpProperties
            {
                SmtpLogonType = SmtpLogonType,
                SmtpLogin = SmtpLogin,
                SmtpPassword = SmtpPassword,
                UseSSL = UseSSL,
                Sender = Sender,
                SmtpServer = SmtpServer,
                SmtpPort = SmtpPort,
                OAuthClientId = OAuthClientId,
                OAuthSecretKey = OAuthSecretKey,
                OAuthProvider = OAuthProvider,
                SmtpEcrypt = SmtpEcrypt
            };
            return smtpProperties;
        }
        /// <summary>
        /// Reads the major-1 XML layout by element name, so the order of elements in the node does
        /// not matter. A missing number or bool falls back to a fixed literal, not to the property
        /// initializer. For example, an absent SmtpPort becomes 0 rather than 25, and an absent
        /// SslProtocols becomes 0, which is SslProtocols.None, rather than Tls12|Tls13.
        /// </summary>
        public void LoadV1(XmlNode rootNode)
        {
            Enabled = rootNode.GetValueBool("Enabled") ?? false;
            Sender = rootNode.GetValueStr("Sender");
            SmtpServer = rootNode.GetValueStr("SmtpServer");
            SmtpPort = rootNode.GetValueInt("SmtpPort") ?? 0;
            // A missing logon type becomes the SmtpAuthType whose numeric value is 1. The cast
            // accepts any stored integer as it is, even one that matches no named member.
            SmtpLogonType = (SmtpAuthType)(rootNode.GetValueInt("SmtpLogonType") ?? 1);
            SmtpLogin = rootNode.GetValueStr("SmtpLogin");
            SmtpPassword = rootNode.GetValueStr("SmtpPassword");
            SmtpEcrypt = (SmtpEncrypt)(rootNode.GetValueInt("SmtpEcrypt") ?? 0);
            SslProtocols = (SslProtocols)(rootNode.GetValueInt("SslProtocols") ?? 0);
            OAuthProvider = (OAuthProviders)(rootNode.GetValueInt("OAuthProvider") ?? 0);
            OAuthClientId = rootNode.GetValueStr("OAuthClientId");
            OAuthSecretKey = rootNode.GetValueStr("OAuthSecretKey");
        }
        /// <summary>
        /// Each setting is written under an element name that LoadV1 reads back by the same name.
        /// Renaming only one side makes that value fall back to LoadV1's default on the next load.
        /// </summary>
        public override void OnSerialize(XmlNode node)
        {
            node.AddValue("Enabled", Enabled);
            node.AddValue("Sender", Sender);
            node.AddValue("SmtpServer", SmtpServer);
            node.AddValue("SmtpPort", SmtpPort);
            node.AddValue("SmtpLogonType", SmtpLogonType);
            node.AddValue("SmtpLogin", SmtpLogin);
            node.AddValue("SmtpPassword", SmtpPassword);
            node.AddValue("SmtpEcrypt", SmtpEcrypt);
            node.AddValue("SslProtocols", SslProtocols);
            node.AddValue("OAuthProvider", OAuthProvider);
            node.AddValue("OAuthClientId", OAuthClientId);
            node.AddValue("OAuthSecretKey", OAuthSecretKey);
        }
        public override void OnDeserialize(XmlNode node, Version version)
        {
            // Example: a node saved as version 1.0 has Major 1 and goes to LoadV1, while a 0.x or
            // 2.x node reaches the default branch and throws ArgumentException.
            switch (version.Major)
            {
                case 1:
                    LoadV1(node);
                    break;
                default:
                    throw new ArgumentException(string.Format(Resources.exc_unknownConfFile, "GetType"));
            }
        }
        #region Binary serialization
        /// <summary>
        /// The binary layout is positional: Enabled, Sender, SmtpServer, SmtpPort, SmtpLogonType,
        /// SmtpLogin, SmtpPassword, SslProtocols, OAuthClientId, OAuthSecretKey, OAuthProvider,
        /// SmtpEcrypt, with each enum written as an Int32. This order differs from the XML order,
        /// and the reader must mirror it exactly, because inserting or moving a field shifts every
        /// later read.
        /// </summary>
        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(Enabled);
            writer.ExWrite(Sender);
            writer.ExWrite(SmtpServer);
            writer.Write(SmtpPort);
            writer.Write((int)SmtpLogonType);
            writer.ExWrite(SmtpLogin);
            writer.ExWrite(SmtpPassword);
            // Combined flags such as Tls12|Tls13 fit in one Int32 and come back unchanged through
            // the cast in OnDeserialize.
            writer.Write((int)SslProtocols);
            writer.ExWrite(OAuthClientId);
            writer.ExWrite(OAuthSecretKey);
            writer.Write((int)OAuthProvider);
            writer.Write((int)SmtpEcrypt);
        }
        /// <summary>
        /// Reads in the same sequence as the writer. If a read fails part-way, for example with
        /// EndOfStreamException on a short stream, the properties read before it have already been
        /// overwritten and the rest keep their old values.
        /// </summary>
        protected override void OnDeserialize(BinaryReader reader)
        {
            Enabled = reader.ReadBoolean();
            Sender = reader.ExReadString();
            SmtpServer = reader.ExReadString();
            SmtpPort = reader.ReadInt32();
            SmtpLogonType = (SmtpAuthType)reader.ReadInt32();
            SmtpLogin = reader.ExReadString();
            SmtpPassword = reader.ExReadString();
            SslProtocols = (SslProtocols)reader.ReadInt32();
            OAuthClientId = reader.ExReadString();
            OAuthSecretKey = reader.ExReadString();
            OAuthProvider = (OAuthProviders)reader.ReadInt32();
            SmtpEcrypt = (SmtpEncrypt)reader.ReadInt32();
        }
        #endregion

        /// <summary>
        /// Checks base.Equals first, then requires a ConfigEmail and compares all twelve stored
        /// settings, returning false at the first difference. Strings are compared by content with
        /// ==, so an empty string and null count as different. UseSSL needs no check because it
        /// follows from SmtpEcrypt.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!base.Equals(obj))
                return false;
            ConfigEmail config = obj as ConfigEmail;
            if (null == config)
                return false;
            if (this.Enabled != config.Enabled)
                return false;
            if (this.Sender != config.Sender)
                return false;
            if (this.SmtpServer != config.SmtpServer)
                return false;
            if (this.SmtpPort != config.SmtpPort)
                return false;
            if (this.SmtpLogonType != config.SmtpLogonType)
                return false;
            if (this.SmtpLogin != config.SmtpLogin)
                return false;
            if (this.SmtpPassword != config.SmtpPassword)
                return false;
            if (this.SslProtocols != config.SslProtocols)
                return false;
            if (this.OAuthClientId != config.OAuthClientId)
                return false;
            if (this.OAuthSecretKey != config.OAuthSecretKey)
                return false;
            if (this.OAuthProvider != config.OAuthProvider)
                return false;
            if (this.SmtpEcrypt != config.SmtpEcrypt)
                return false;

            return true;
        }
    }
}
