/*
 * Holds one user account's identity, password hash, encrypted mobile password, role and connection
 * limit, and moves it between XML, two binary layouts and in-memory copies. XML goes through the
 * ConfigBase overrides OnSerialize and OnDeserialize, with a fallback value per field on read. The
 * full binary layout is written by Serialize and read by Deserialize, which both the BinaryReader
 * constructor and Copy depend on. A shorter login layout leaves out the Guid, mobile password and
 * email. The SendNewPass flag decides whether the full binary layout carries the real secrets or
 * fixed literal texts, and three shared static instances stand for an empty, a system and a
 * default administrator account.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using GALVETIX.Watch.Materials.Infrastructure;
using GALVETIX.Watch.Objects.Auth.Users;
using GALVETIX.Watch.Objects.Config.Base;
using Newtonsoft.Json;
using GALVETIX.Common;
using GALVETIX.Description;

namespace GALVETIX.Watch.Objects.Auth.Accounts
{
    /// <summary>
    /// Пользователь системы, если конкретнее - информация об учетной записи пользователя
    /// </summary>
    public class Account : ConfigBase, ISerializableObject
    {
        #region Properties
        /// <summary>
        /// Guid пользователя
        /// </summary>
        public Guid Guid { get; set; }

        /// <summary>
        /// Учетная запись пользователя
        /// </summary>
        public string Login { get; set; }

        /// <summary>
        /// Хэш пароля
        /// </summary>
        public string PasswordHash { get; set; }

        /// <summary>
        /// Мобильный Пароль зашифрованный
        /// </summary>
        public string EncryptedMobilePassword
        {
            get => encryptedMobilePassword;
            // Null is stored as an empty string, so the backing field is never null and Serialize
            // can write it without a check.
            set => encryptedMobilePassword = value ?? "";
        }

        /// <summary>
        /// Возвращает мобильный пароль
        /// </summary>
        /// <returns></returns>
        public string GetMobilePassword()
        {
            // Decrypts with the shared Crypter instance; SetMobilePasword is the matching step, so
            // a value set there reads back here as the raw text.
            return Crypter.Instance.Decrypt(EncryptedMobilePassword);
        }

        /// <summary>
        /// Устанавливает мобильный пароль
        /// </summary>
        /// <returns></returns>
        public void SetMobilePasword(string rawMobilePassword)
        {
            EncryptedMobilePassword = Crypter.Instance.Encrypt(rawMobilePassword);
        }

        /// <summary>
        /// Дата регистрации
        /// </summary>
        public DateTimeEx RegistrationDate { get; set; }

        /// <summary>
        /// Роль плиующего пользователя
        /// </summary>
        public UserRole Role { get; set; }

        /// <summary>
        /// Максимальное количество одновременных подключений
        /// </summary>
        public int MaxConnections { get; set; }

        /// <summary>
        /// е-мейл пользователя
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Excluded from JSON by the attribute, and also absent from the XML and binary layouts.
        /// </summary>
        [JsonIgnore]
        public CancellationTokenSource AutoUnbanCancellation { get; }

        /// <summary>
        /// Учетная запись удалена
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Передавать ли реальные хэши паролей при бинарной сериализации
        /// </summary>
        public bool SendNewPass { get; set; }
        #endregion

        #region Fields
        private string encryptedMobilePassword = "";
        #endregion

        /// <summary>
        /// Every other constructor chains here, so each instance gets its own cancellation source
        /// before any deserialization runs.
        /// </summary>
        public Account()
        {
            AutoUnbanCancellation = new CancellationTokenSource();
        }

        public Account(Guid guid, string login, string passwordHash, DateTimeEx registration, UserRole role, int maxConnections, string email = null, bool deleted = false)
            : this()
        {
            Guid = guid;
            Login = login;
            PasswordHash = passwordHash;
            RegistrationDate = registration;
            Role = role;
            this.MaxConnections = maxConnections;
            IsDeleted = deleted;
            Email = email;
        }

        /// <summary>
        /// Конструктор десиариализации
        /// </summary>
        public Account(BinaryReader br) : this()
        {
            // Expects the version-prefixed layout written by Serialize, not the shorter login
            // layout.
            Deserialize(br);
        }

        public Account(string xml) : this()
        {
            // The text is handed to DeserializeXml from ConfigBase.
            DeserializeXml(xml);
        }

        /// <summary>
        /// Проверяет логин на соответствие
        /// </summary>
        public bool IsEquals(Account other)
        {
            if (other == null)
                return false;

            // Compares logins case-insensitively through invariant upper-casing, so "Admin" and
            // "ADMIN" match here, unlike in Equals, which is case-sensitive and also compares
            // every other field.
            return other.Login.ToUpperInvariant() == Login.ToUpperInvariant();
        }

        #region XML Serializers
        //Версия сериализуемого класса
        public override Version GetVersion()
        {
            // Major 1, minor 0; Serialize writes both as Int32 values and Deserialize accepts
            // major 0 or 1.
            return new Version(1, 0);
        }

        public override ConfigType Type { get; }

        /// <summary>
        /// Writes eight fields; the mobile password and SendNewPass stay out of the XML.
        /// </summary>
        public override void OnSerialize(XmlNode node)
        {
            Xml_Helper.AddValue(node, "Guid", (Guid?)Guid);
            Xml_Helper.AddValue(node, "Login", Login);
            Xml_Helper.AddValue(node, "PasswordHash", PasswordHash);
            Xml_Helper.AddValue(node, "RegistrationDate", RegistrationDate.SerializeXml());
            Xml_Helper.AddValue(node, "Role", Role);
            Xml_Helper.AddValue(node, "MaxConnections", MaxConnections);
            Xml_Helper.AddValue(node, "Email", Email);
            Xml_Helper.AddValue(node, "IsDeleted", IsDeleted);
        }

        public override void OnDeserialize(XmlNode node, Version version)
        {
            Guid = Xml_Helper.GetSimpleValueGuid(node, "Guid");
            Login = Xml_Helper.GetValueStr(node, "Login");
            PasswordHash = Xml_Helper.GetValueStr(node, "PasswordHash");
            // The current RegistrationDate, MaxConnections and IsDeleted are passed in as
            // fallbacks, and Role is given Standard as its fallback.
            RegistrationDate = DateTimeEx.DeserializeXml(Xml_Helper.GetValueStr(node, "RegistrationDate"), RegistrationDate);
            Role = Xml_Helper.GetValueEnum(node, "Role", UserRole.Standard);
            MaxConnections = Xml_Helper.GetSimpleValueInt(node, "MaxConnections", MaxConnections);
            Email = Xml_Helper.GetValueStr(node, "Email");
            IsDeleted = Xml_Helper.GetSimpleValueBool(node, "IsDeleted", IsDeleted);
        }


        #endregion

#pragma warning disable 649

        //Пока этот класс используется только для сериализации между клиентами и сервером
        //Поэтому можно использовать устаревший сериализатор

        #region BinaryWriter Serializer
        public void SerializeForLogin(BinaryWriter writer)
        {
            // Login layout: a flag byte of zero, the login, a fixed text in the hash slot, the
            // date ticks, the role as Int32 and MaxConnections. It has no version prefix, Guid,
            // mobile password or email.
            writer.Write((byte) 0); //Флаги в будущем
            writer.Write(Login);
            writer.Write("PasswordHash");
            writer.Write(RegistrationDate.Ticks);
            writer.Write((int)Role);
            writer.Write(MaxConnections);
        }

        public void DeserializeForLogin(BinaryReader reader)
        {
            // The flag byte is read and discarded; the remaining reads must follow the exact order
            // that SerializeForLogin writes.
            reader.ReadByte();
            Login = reader.ReadString();
            PasswordHash = reader.ReadString();
            // Rebuilds the date from raw ticks; new DateTime(long) gives an Unspecified kind.
            RegistrationDate = new DateTimeEx(new DateTime(reader.ReadInt64()));
            Role = (UserRole)reader.ReadInt32();
            MaxConnections = reader.ReadInt32();
        }

        /// <summary>
        /// Сериализует в бинарный формат
        /// </summary>
        public void Serialize(BinaryWriter writer)
        {
            // GetVersion is called twice, producing major and then minor as two Int32 values, 1
            // and 0 for the current version.
            writer.Write(GetVersion().Major);
            writer.Write(GetVersion().Minor);

            // Always 16 bytes, matching the ReadBytes(16) in Deserialize.
            writer.Write(Guid.ToByteArray());

            writer.Write(Login);
            // The real hash and encrypted mobile password are sent only when SendNewPass is set;
            // otherwise the reader receives the literal field names as values. SendNewPass itself
            // is not written, so on the reading side it stays false.
            if (SendNewPass)
            {
                writer.Write(PasswordHash);
                writer.Write(EncryptedMobilePassword);
            }
            else
            {
                writer.Write("PasswordHash");
                writer.Write("EncryptedMobilePassword");
            }

            RegistrationDate.Serialize(writer);
            writer.Write((int) Role);
            writer.Write(MaxConnections);
            // A null email is written as empty, so it reads back as an empty string rather than
            // null.
            writer.Write(Email ?? string.Empty);
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            // The base-class binary hooks are not supported; callers must use the public Serialize
            // and Deserialize.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Десериализует из бинарного формата 
        /// </summary>
        public void Deserialize(BinaryReader reader)
        {
            Version v = new Version(reader.ReadInt32(), reader.ReadInt32());
            // Major versions 0 and 1 share one layout, and the minor number is ignored. Any other
            // major version, for example 2, throws before any field is read.
            switch (v.Major)
            {
                case 0:
                case 1:
                    {
                        Guid = new Guid(reader.ReadBytes(16));
                        Login = reader.ReadString();
                        PasswordHash = reader.ReadString();
                        EncryptedMobilePassword = reader.ReadString();
                        RegistrationDate = DateTimeEx.Deserialize(reader);
                        Role = (UserRole)reader.ReadInt32();
                        MaxConnections = reader.ReadInt32();
                        // IsDeleted and SendNewPass are not part of this layout and keep whatever
                        // values they had.
                        Email = reader.ReadString();
                    }
                    break;


                default:
                    throw new InvalidOperationException();
            }
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            throw new NotSupportedException();
        }

        #endregion

        //Скопировать учетную запись
        public Account Copy()
        {
            // Copy is a round trip through Serialize and the BinaryReader constructor. It
            // therefore carries the real secrets only when SendNewPass is true, and the copy comes
            // out with IsDeleted and SendNewPass false.
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter wr = new BinaryWriter(ms))
                {
                    using (BinaryReader ws = new BinaryReader(ms))
                    {
                        Serialize(wr);
                        wr.Flush();
                        // The flush and rewind are both needed because the writer and reader share
                        // one stream; without them the reader would start at the end of the
                        // stream.
                        ms.Position = 0;
                        return new Account(ws);
                    }
                }
            }
        }


        public override string ToString()
        {
            return Login;
        }

        /// <summary>
        /// Создает удобочитаемую информацию обо всех значимых полях объекта
        /// </summary>
        /// <returns>Строка</returns>
        public string Dump()
        {
            // Lists Guid, login, hash, date, role and connection limit, one per line; the email
            // and mobile password are not included.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Guid: " + this.Guid.ToString());
            sb.AppendLine("Login: " + this.Login);
            sb.AppendLine("PasswordHash: " + this.PasswordHash);
            sb.AppendLine("RegistrationDate: " + this.RegistrationDate.ToString());
            sb.AppendLine("Role: " + this.Role.ToString());
            sb.AppendLine("MaxConnections: " + this.MaxConnections.ToString());

            return sb.ToString();
        }

        public override bool Equals(object obj)
        {
            // The pattern match rejects null and any object that is not an Account.
            if (!(obj is Account a))
                return false;

            //Ну, тут без комментариев. Сравнелись и понеслось.
            if (Guid != a.Guid)
                return false;
            // The login comparison here is ordinal and case-sensitive, unlike in IsEquals.
            if (Login != a.Login)
                return false;
            // SendNewPass is part of equality, so the same account with the flag toggled compares
            // unequal; IsDeleted is not compared.
            if (SendNewPass != a.SendNewPass)
                return false;
            if (PasswordHash != a.PasswordHash)
                return false;
            if (EncryptedMobilePassword != a.EncryptedMobilePassword)
                return false;
            if (RegistrationDate != a.RegistrationDate)
                return false;
            if (Role != a.Role)
                return false;
            if (MaxConnections != a.MaxConnections)
                return false;
            if (Email != a.Email)
                return false;

            return true;
        }

        #region Static

        /// <summary>
        /// Нулевой пользователь, созданный для передачи по Rest при наличии ошибки.
        /// </summary>
        public static Account Null { get; } = new Account(Guid.Empty, "", "", GALVETIX.Time.DateTimeEx.MinValue, UserRole.Standard, 0);

        /// <summary>
        /// Системный пользователь
        /// </summary>
        public static Account System { get; } = new Account(new Guid("00000000-0000-0000-0004-400000000000"),
           "System", "F82C0DF42FD0164D2D650F79BC9207AE8FE6FA2BC47BD98BACA2C3DC59F0154AE73536A070B335386D63F39F0DAD6C393ABFBDC519C8AA4172354A0AEC63E46C", GALVETIX.Time.DateTimeEx.Now, UserRole.System, 0);

        /// <summary>
        /// Дефолтный администратор, от имени которого работает конфигуратор при первом запуске.
        /// </summary>
        public static Account Admin { get; } = new Account(new Guid("00000000-0000-0000-0004-200000000000"),
            "admin", "C7AD44CBAD762A5DA0A452F9E854FDC1E0E7A52A38015F23F3EAB1D80B931DD472634DFAC71CD34EBC35D16AB7FB8A90C81F975113D6C7538DC69DD8DE9077EC", GALVETIX.Time.DateTimeEx.Now, UserRole.Administrator, 10)
        {
            EncryptedMobilePassword = "404EAEA289ADEBC4"
        };


        #endregion
    }
}
