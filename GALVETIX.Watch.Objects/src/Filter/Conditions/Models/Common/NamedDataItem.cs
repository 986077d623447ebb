/*
 * Base data item with a required, change-notifying Name, which is stored after the base fields in
 * binary form and as a Name value in XML.
 */
using GALVETIX.Common.Helpers;
using System;
using System.IO;
using System.Xml;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Common
{
    public abstract class NamedDataItem : DataItem
    {
        private string m_name;

        /// <summary>
        /// name is invoked twice: once to reject a null, empty or whitespace result with
        /// InvalidOperationException, and once to set Name.
        /// </summary>
        protected NamedDataItem(Func<string> name)
        {
            if (string.IsNullOrWhiteSpace(name()))
                throw new InvalidOperationException();

            Name = name();
        }

        public string Name
        {
            get { return m_name; }
            set
            {
                // Setting an equal string raises no PropertyChanged, and the setter does no blank
                // check, unlike the constructor.
                if (value == m_name) return;
                m_name = value;
                OnPropertyChanged("Name");
            }
        }

        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);
            // Name follows the base fields, and Deserialize reads them back in the same order.
            writer.Write(Name);
        }

        public override void Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);
            Name = reader.ReadString();
        }

        public override void OnSerialize(XmlNode node)
        {
            node.AddValue("Name", Name);
        }

        public override void OnDeserialize(XmlNode node)
        {
            Name = node.GetValueStr("Name", Name);
        }
    }
}
