/*
 * Holds a mailing group as a configuration object identified by a Guid: its name, description,
 * deleted flag and email addresses. It supports XML and binary serialization and raises change
 * notifications for binding. Each property setter assigns only when the value differs and then
 * raises PropertyChanged through OnPropertyChanged. XML reading picks a field layout from the
 * minor part of the stored version: minor 0 reads the Guid itself, and minor 1 lets the base class
 * read its part first. Equals compares the base part, then every field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.Objects.Config.Base;

namespace GALVETIX.Watch.Objects.NotificationNew
{
    /// <summary>
    /// Группа рассылки
    /// </summary>
    public class EmailGroup : ConfigBaseWithGuid, INotifyPropertyChanged
    {
        /// <summary>
        /// Типа конфигурации
        /// </summary>
        public override ConfigType Type { get { return ConfigType.EmailGroup; } }

        /// <summary>
        /// Получить версию конфигурации
        /// </summary>
        /// <returns>Версия конфигурации</returns>
        public override Version GetVersion()
        {
            // Minor 1 corresponds to the DeserializeV1 branch in OnDeserialize; a new minor value
            // needs its own case there.
            return new Version(1, 1);
        }

        /// <summary>
        /// Является ли группа пользователей Всем
        /// </summary>
        public bool IsEveryone => Guid == Guid.Empty && Name == "Everyone";

        /// <summary>
        /// Отображение списка email через точку с запятой
        /// </summary>
        public string EmailsStr => Emails != null ? string.Join("; ", Emails) : string.Empty;

        /// <summary>
        /// Список email
        /// </summary>
        public List<string> Emails
        {
            get => m_emails;
            set
            {
                // This compares references, so adding or removing addresses in the current list
                // raises no PropertyChanged; only assigning a different list does.
                if (value != m_emails)
                {
                    m_emails = value;
                    OnPropertyChanged();
                    // EmailsStr is computed from Emails, so views bound to it are told to refresh
                    // too.
                    OnPropertyChanged(nameof(EmailsStr));
                }
            }
        }
        private List<string> m_emails;

        /// <summary>
        /// Наименование группы рассылки
        /// </summary>
        public string Name
        {
            get => m_name;
            set
            {
                if (value != m_name)
                {
                    m_name = value;
                    OnPropertyChanged();
                }
            }
        }

        private string m_name;

        /// <summary>
        /// Описание группы пересылки
        /// </summary>
        public string Description
        {
            get => m_description;
            set
            {
                if (value != m_description)
                {
                    m_description = value;
                    OnPropertyChanged();
                }
            }
        }

        private string m_description;

        /// <summary>
        /// Корзина
        /// </summary>
        public bool IsDeleted
        {
            get => m_isDeleted;
            set
            {
                if (value != m_isDeleted)
                {
                    m_isDeleted = value;
                    OnPropertyChanged();
                }
            }
        }

        private bool m_isDeleted;

        public EmailGroup()
        {
            // The parameterless form starts with an empty list; the other constructors store
            // whatever list they are given, null included.
            Emails = new List<string>();
        }

        public EmailGroup(
            Guid guid,
            List<string> items,
            string name,
            string description,
            bool isDeleted = false)
            : base(guid)
        {
            // The caller's list is stored by reference, not copied, so later edits to it show up
            // in this group.
            Emails = items;
            Name = name;
            Description = description;
            IsDeleted = isDeleted;
        }

        /// <summary>
        /// Nothing is set here beyond what base(reader) does.
        /// </summary>
        public EmailGroup(BinaryReader reader)
            : base(reader)
        {
        }

        /// <summary>
        /// Обновление
        /// </summary>
        /// <param name="rule">Группа рассылки</param>
        public void Update(EmailGroup rule)
        {
            // The Guid is copied too, and Emails ends up referring to the same list object as
            // rule, so editing one group's list changes both.
            Guid = rule.Guid;
            Emails = rule.Emails;
            Name = rule.Name;
            Description = rule.Description;
            IsDeleted = rule.IsDeleted;
        }

        public override void OnSerialize(XmlNode node)
        {
            // The base part is written first, matching the minor-1 read where base.OnDeserialize
            // runs before DeserializeV1.
            base.OnSerialize(node);
            Xml_Helper.AddValue(node, "Name", Name);
            Xml_Helper.AddValue(node, "Description", Description);
            Xml_Helper.AddValue(node, "IsDeleted", IsDeleted);
            Xml_Helper.AddListOfObjects(node, "Emails", Emails);
        }

        public override void OnDeserialize(XmlNode node, Version version)
        {
            // Minor values other than 0 and 1 match no case, so nothing is read and all fields
            // keep their current values.
            switch (version.Minor)
            {
                case 0:
                    // Version 1.0 data does not go through base.OnDeserialize.
                    DeserializeV0(node);
                    break;
                case 1:
                    base.OnDeserialize(node, version);
                    DeserializeV1(node);
                    break;
            }
        }

        /// <summary>
        /// Десериализация версии 1.0
        /// </summary>
        /// <param name="node">Узел конфигурации</param>
        public void DeserializeV0(XmlNode node)
        {
            // The Guid is read here, from the element named by NameId, with the current Guid
            // passed in as well.
            Guid = Xml_Helper.GetSimpleValueGuid(node, NameId, Guid);
            Name = Xml_Helper.GetValueStr(node, "Name", Name);
            Description = Xml_Helper.GetValueStr(node, "Description", Description);
            IsDeleted = Xml_Helper.GetSimpleValueBool(node, "IsDeleted", IsDeleted);
            Emails = Xml_Helper.GetValuesStringList(node, "Emails");
        }

        /// <summary>
        /// Десериализация версии 1.1
        /// </summary>
        /// <param name="node">Узел конфигурации</param>
        public void DeserializeV1(XmlNode node)
        {
            // Reads the same fields as DeserializeV0 except the Guid; OnDeserialize calls
            // base.OnDeserialize before this.
            Name = Xml_Helper.GetValueStr(node, "Name", Name);
            Description = Xml_Helper.GetValueStr(node, "Description", Description);
            IsDeleted = Xml_Helper.GetSimpleValueBool(node, "IsDeleted", IsDeleted);
            Emails = Xml_Helper.GetValuesStringList(node, "Emails");
        }

        /// <summary>
        /// Сериализация
        /// </summary>
        /// <param name="writer">BinaryWriter</param>
        protected override void OnSerialize(BinaryWriter writer)
        {
            // The order is Guid, Name, Description, IsDeleted, Emails; the binary OnDeserialize
            // reads in exactly this order, so any change must be made in both.
            writer.ExWrite(Guid);
            writer.ExWrite(Name);
            writer.ExWrite(Description);
            writer.Write(IsDeleted);
            writer.ExWrite(Emails);
        }

        /// <summary>
        /// Десериализация
        /// </summary>
        /// <param name="reader">BinaryReader</param>
        protected override void OnDeserialize(BinaryReader reader)
        {
            // Mirrors the binary OnSerialize field for field; reading out of order would misalign
            // every later field.
            Guid = reader.ExReadGuid();
            Name = reader.ExReadString();
            Description = reader.ExReadString();
            IsDeleted = reader.ReadBoolean();
            Emails = reader.ExReadListString();
        }

        public override string ToString()
        {
            // Returns null when no name has been set.
            return Name;
        }

        /// <summary>
        /// Свойство изменилось
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Оповещения потребителей об обновлении свойства
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Through [CallerMemberName], a setter that calls this with no argument reports its
            // own property name.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public override bool Equals(object obj)
        {
            // The base comparison must succeed first; the checks that follow add this type's own
            // fields.
            if (!base.Equals(obj))
            {
                return false;
            }

            // An object that is not an EmailGroup gives null here and compares unequal.
            var rule = obj as EmailGroup;
            if (rule == null) { return false; }
            if (Guid != rule.Guid) { return false; }
            if (Name != rule.Name) { return false; }
            if (Description != rule.Description) { return false; }
            if (IsDeleted != rule.IsDeleted) { return false; }
            // Addresses are compared through EqualsList, not by list reference.
            if (!EqualsList(Emails, rule.Emails)) { return false; }
            return true;
        }
    }
}
