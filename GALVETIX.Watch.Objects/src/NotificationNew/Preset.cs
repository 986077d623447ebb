/*
 * Represents a notification preset: its name, whether it targets all users or a list of accounts,
 * its email groups, an SNMP flag, a confirmation time and a deleted flag. It has two persistence
 * paths. Binary serialization writes the full Account and EmailGroup objects. XML version 1 writes
 * only semicolon-joined email group GUIDs and logins, which are read back as strings. Every
 * observable setter raises PropertyChanged only when the new value differs from the stored one.
 * Equals first defers to the base class and then compares every serialized field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Auth;
using GALVETIX.Watch.Objects.Auth.Accounts;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.Objects.Config.Base;
using Version = System.Version;

namespace GALVETIX.Watch.Objects.NotificationNew
{
    public class Preset : ConfigBaseWithGuid, INotifyPropertyChanged
    {
        #region Private fields

        /// <summary>
        /// When set by the constructor or by DeserializeV1, this stored string overrides the value
        /// the EmailGroupIds getter would derive from EmailGroups; otherwise it stays null.
        /// </summary>
        private string m_emailGroupIds;

        private string m_userLogins;

        /// <summary>
        /// Defaults to true, and the XML readers keep this value when the AllUsers element is
        /// missing, because they pass the current value as the fallback.
        /// </summary>
        private bool m_allUsers = true;
        private string m_name;
        private List<Account> m_accounts;
        private Dictionary<string, List<Device>> m_accountDeviceMap;
        private List<EmailGroup> m_emailGroups;
        private bool m_includeSnmp;
        /// <summary>
        /// The two-minute default survives XML loading when the ConfirmationTime element is absent,
        /// since the deserializers pass the current value as the fallback.
        /// </summary>
        private TimeSpan m_confirmationTime = System.TimeSpan.FromMinutes(2);
        private bool m_isDeleted;

        #endregion

        public override ConfigType Type
        {
            get { return ConfigType.ImPreset; }
        }

        public override Version GetVersion()
        {
            // OnDeserialize switches on the minor part of the version, so 1.1 selects
            // DeserializeV1; XML serialization always writes the version 1 layout.
            return new Version(1, 1);
        }

        /// <summary>
        /// Requires both an empty Guid and an exact, case-sensitive match of the name "General".
        /// </summary>
        public bool IsGeneral => Guid == Guid.Empty && Name == "General";

        public string EmailGroupIds
        {
            get
            {
                // A stored string wins even if EmailGroups changes later; otherwise two groups
                // yield "guidA;guidB", and an empty list yields an empty string.
                return m_emailGroupIds ?? (this.EmailGroups == null
                           ? null
                           : string.Join(";", EmailGroups.Select(el => el.Guid.ToString()).ToList()));
            }
            private set { m_emailGroupIds = value; }
        }

        public string UserLogins
        {
            get
            {
                // Same rule as EmailGroupIds: a stored string takes precedence, otherwise logins
                // are joined with ';'.
                return m_userLogins ?? (this.Accounts == null
                           ? null : string.Join(";",
                               Accounts.Select(el => el.Login).ToList()));
            }
            private set { m_userLogins = value; }
        }

        public string Name
        {
            get { return m_name; }
            set
            {
                if (value != m_name)
                {
                    m_name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }

        public bool AllUsers
        {
            get { return m_allUsers; }
            set
            {
                if (value != m_allUsers)
                {
                    m_allUsers = value;
                    OnPropertyChanged(nameof(AllUsers));
                }
            }
        }

        public List<Account> Accounts
        {
            get { return m_accounts; }
            set
            {
                // This compares references, so assigning the same list instance or changing the
                // list in place raises no notification.
                if (value != m_accounts)
                {
                    m_accounts = value;
                    OnPropertyChanged(nameof(Accounts));
                }
            }
        }

        /// <summary>
        /// Unlike the other properties, this map raises no notification and is neither serialized
        /// nor compared in Equals.
        /// </summary>
        public Dictionary<string, List<Device>> AccountDeviceMap
        {
            get { return m_accountDeviceMap; }
            set { m_accountDeviceMap = value; }
        }

        public List<EmailGroup> EmailGroups
        {
            get { return m_emailGroups; }
            set
            {
                if (value != m_emailGroups)
                {
                    m_emailGroups = value;
                    OnPropertyChanged(nameof(EmailGroups));
                }
            }
        }

        public bool IncludeSnmp
        {
            get { return m_includeSnmp; }
            set
            {
                if (value != m_includeSnmp)
                {
                    m_includeSnmp = value;
                    OnPropertyChanged(nameof(IncludeSnmp));
                }
            }
        }

        public TimeSpan ConfirmationTime
        {
            get { return m_confirmationTime; }
            set
            {
                if (value != m_confirmationTime)
                {
                    m_confirmationTime = value;
                    OnPropertyChanged(nameof(ConfirmationTime));
                }
            }
        }

        public bool IsDeleted
        {
            get { return m_isDeleted; }
            set
            {
                if (value != m_isDeleted)
                {
                    m_isDeleted = value;
                    OnPropertyChanged(nameof(IsDeleted));
                }
            }
        }

        public Preset()
        {
            // The collections are created so that the binary OnSerialize can enumerate Accounts
            // and EmailGroups without a null check.
            Accounts = new List<Account>();
            EmailGroups = new List<EmailGroup>();
            AccountDeviceMap = new Dictionary<string, List<Device>>();
        }

        public Preset(Guid guid, string name, bool includeSnmp,
            bool isDeleted, TimeSpan confirmationTime, string emailGroupIds,
            bool allUsers, string userLogins)
            : base(guid)
        {
            Accounts = new List<Account>();
            EmailGroups = new List<EmailGroup>();
            AccountDeviceMap = new Dictionary<string, List<Device>>();

            Name = name;
            IncludeSnmp = includeSnmp;
            IsDeleted = isDeleted;
            ConfirmationTime = confirmationTime;
            // The stored strings set here make EmailGroupIds and UserLogins return the given
            // values rather than deriving them from the still-empty lists.
            EmailGroupIds = emailGroupIds;
            AllUsers = allUsers;
            UserLogins = userLogins;
        }

        public Preset(BinaryReader reader)
            : base(reader)
        {
        }

        /// <summary>
        /// Copies the list references, so both presets share the same Account and EmailGroup lists.
        /// ConfirmationTime, the stored id and login strings, and AccountDeviceMap are not copied.
        /// </summary>
        public void Update(Preset rule)
        {
            Guid = rule.Guid;
            this.Name = rule.Name;
            this.AllUsers = rule.AllUsers;
            this.IsDeleted = rule.IsDeleted;
            this.EmailGroups = rule.EmailGroups;
            this.IncludeSnmp = rule.IncludeSnmp;
            this.Accounts = rule.Accounts;
        }

        public override void OnSerialize(XmlNode node)
        {
            base.OnSerialize(node);

            // The element names written here are the ones DeserializeV1 reads back.
            Xml_Helper.AddValue(node, "Name", this.Name);
            Xml_Helper.AddValue(node, "IncludeSnmp", this.IncludeSnmp);
            Xml_Helper.AddValue(node, "IsDeleted", this.IsDeleted);
            Xml_Helper.AddValue(node, "ConfirmationTime", this.ConfirmationTime);

            Xml_Helper.AddValue(node, "AllUsers", this.AllUsers);
            // Only the joined strings are written, so an XML round-trip restores EmailGroupIds and
            // UserLogins but leaves the EmailGroups and Accounts lists unchanged.
            Xml_Helper.AddValue(node, "EmailGroupIds", EmailGroupIds);
            Xml_Helper.AddValue(node, "UserLogins", UserLogins);
        }

        public override void OnDeserialize(XmlNode node, Version version)
        {
            switch (version.Minor)
            {
                // Version 0 skips base.OnDeserialize and reads the Guid itself. Minor values other
                // than 0 and 1 match no case and leave the preset unchanged.
                case 0:
                    DeserializeV0(node);
                    break;
                case 1:
                    base.OnDeserialize(node, version);

                    DeserializeV1(node);
                    break;
            }
        }

        public void DeserializeV0(XmlNode node)
        {
            // Version 0 reads the Guid from the element named by the base class's NameId, keeping
            // the current Guid if it is absent.
            Guid = Xml_Helper.GetSimpleValueGuid(node, NameId, Guid);

            this.Name = Xml_Helper.GetValueStr(node, "Name", Name);
            this.IncludeSnmp = Xml_Helper.GetSimpleValueBool(node, "IncludeSnmp", IncludeSnmp);
            this.IsDeleted = Xml_Helper.GetSimpleValueBool(node, "IsDeleted", IsDeleted);
            this.ConfirmationTime = Xml_Helper.GetSimpleValueTimeSpan(node, "ConfirmationTime", ConfirmationTime);

            this.AllUsers = Xml_Helper.GetSimpleValueBool(node, "AllUsers", AllUsers);
            // Version 0 data holds full EmailGroup and Account objects rather than joined id and
            // login strings.
            this.EmailGroups = Xml_Helper.GetListXmlObjects<EmailGroup>(node, "EmailGroups");
            this.Accounts = Xml_Helper.GetListXmlObjects<Account>(node, "Accounts");
        }

        public void DeserializeV1(XmlNode node)
        {
            this.Name = Xml_Helper.GetValueStr(node, "Name", Name);

            this.IncludeSnmp = Xml_Helper.GetSimpleValueBool(node, "IncludeSnmp", IncludeSnmp);
            this.IsDeleted = Xml_Helper.GetSimpleValueBool(node, "IsDeleted", IsDeleted);
            this.ConfirmationTime = Xml_Helper.GetSimpleValueTimeSpan(node, "ConfirmationTime", ConfirmationTime);

            this.AllUsers = Xml_Helper.GetSimpleValueBool(node, "AllUsers", AllUsers);
            this.EmailGroupIds = Xml_Helper.GetValueStr(node, "EmailGroupIds", Name);
            this.UserLogins = Xml_Helper.GetValueStr(node, "UserLogins", Name);
        }

        /// <summary>
        /// The field order here must match the binary OnDeserialize exactly, because the reader
        /// consumes values positionally. The stored id and login strings are not written, so a
        /// binary round-trip carries only the object lists.
        /// </summary>
        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.ExWrite(Guid);
            writer.ExWrite(Name);
            writer.Write(AllUsers);
            writer.ExWrite(Accounts.Cast<ISerializableObject>().ToList());
            writer.ExWrite(EmailGroups.Cast<ISerializableObject>().ToList());
            writer.Write(IncludeSnmp);
            // ConfirmationTime is stored as an Int64 tick count; the default two minutes becomes 2
            // × 60 × 10,000,000 = 1,200,000,000 ticks.
            writer.Write(ConfirmationTime.Ticks);
            writer.Write(IsDeleted);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            Guid = reader.ExReadGuid();
            Name = reader.ExReadString();
            AllUsers = reader.ReadBoolean();
            Accounts = reader.ExReadList<Account>(r => new Account(r));
            EmailGroups = reader.ExReadList<EmailGroup>(r => new EmailGroup(r));
            IncludeSnmp = reader.ReadBoolean();
            // This rebuilds the TimeSpan from the tick count written by OnSerialize, so
            // 1,200,000,000 ticks becomes two minutes again.
            ConfirmationTime = new TimeSpan(reader.ReadInt64());
            IsDeleted = reader.ReadBoolean();
        }

        public override string ToString()
        {
            return Name;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The property setters pass nameof explicitly, so the CallerMemberName default is used
        /// only when a caller omits the name.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public override bool Equals(object obj)
        {
            // This returns false as soon as the base comparison fails, before any preset-specific
            // field is examined.
            if (!base.Equals(obj))
            {
                return false;
            }

            if (!(obj is Preset a))
            {
                return false;
            }

            if (Guid != a.Guid)
            {
                return false;
            }

            if (Name != a.Name)
            {
                return false;
            }

            if (AllUsers != a.AllUsers)
            {
                return false;
            }

            // The list contents are compared through ConfigBase.EqualsList rather than by
            // reference. The stored id and login strings and AccountDeviceMap take no part in
            // equality.
            if (!ConfigBase.EqualsList(Accounts, a.Accounts))
            {
                return false;
            }

            if (!ConfigBase.EqualsList(EmailGroups, a.EmailGroups))
            {
                return false;
            }

            if (IncludeSnmp != a.IncludeSnmp)
            {
                return false;
            }

            if (ConfirmationTime != a.ConfirmationTime)
            {
                return false;
            }

            if (IsDeleted != a.IsDeleted)
            {
                return false;
            }

            return true;
        }
    }
}
