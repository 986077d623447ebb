/*
 * Base for enabled/disabled configuration items that serialize to XML or binary and report
 * property changes. On the XML path, SerializeXml calls Serialize(XmlNode), which writes IsEnabled
 * and the version and then hands the same node to the subclass's OnSerialize. DeserializeXml
 * mirrors this through Deserialize(XmlNode) and OnDeserialize. The binary path writes IsEnabled
 * and then the version, so overriding subclasses must call the base at a fixed point and read in
 * the same order.
 */
using System;
using System.Collections.Generic;
using GALVETIX.Watch.Objects.Properties;
using GALVETIX.Common.Helpers;
using GALVETIX.Shared.Common;
using System.Xml;
using GALVETIX.Common.Interfaces;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;


namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Common
{
    public abstract class DataItem: ISerializeXml, ISerializableObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the version read by either Deserialize; writing uses GetObjVersion instead, so
        /// this stored value is not what gets written back.
        /// </summary>
        protected int Version= 0;

        private bool m_isEnabled = false;

        public abstract void OnSerialize(XmlNode node);

        public abstract void OnDeserialize(XmlNode node);

        public bool IsEnabled 
        {
            get
            {
                return this.m_isEnabled;
            }
            set
            {
                this.SetField(ref m_isEnabled, value);
            }
        }

        protected virtual int GetObjVersion()
        {
            return 0;
        }

        #region ISerializeXml
        public string SerializeXml(string title)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement(title);
            doc.AppendChild(root);
            this.Serialize(root);
            return doc.SerializeXml();
        }

        public void Serialize(XmlNode node)
        {

            node.AddValue("IsEnabled", this.IsEnabled);
            node.AddValue("Version", this.GetObjVersion());
            this.OnSerialize(node);
        }

        public void DeserializeXml(string xml)
        {
            // Only the document's first child is used as the root, which matches the single
            // element SerializeXml creates.
            XmlNode root = Xml_Helper.LoadXmlDocum(xml).FirstChild;
            this.Deserialize(root);
        }

        public void Deserialize(XmlNode node)
        {
            // The current values serve as defaults, so a missing element leaves IsEnabled and
            // Version unchanged; assigning IsEnabled raises PropertyChanged only if the value
            // differs.
            this.IsEnabled = node.GetSimpleValueBool("IsEnabled", this.IsEnabled);
            this.Version = node.GetSimpleValueInt("Version", Version);
            OnDeserialize(node);
        }

        #endregion

        #region ISerializableObject Members

        public virtual void Serialize(BinaryWriter writer)
        {
            writer.Write(this.IsEnabled);
            writer.Write(this.GetObjVersion());
        }

        public virtual void Deserialize(BinaryReader reader)
        {
            this.IsEnabled = reader.ReadBoolean();
            this.Version = reader.ReadInt32();
        }
        #endregion
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Uses the default equality for T, so assigning the same value returns false and
            // raises no event; for example, setting IsEnabled to false on a new item does nothing.
            if (EqualityComparer<T>.Default.Equals(field, value)) 
                return false;
            field = value;
            this.OnPropertyChanged(propertyName);
            return true;
        }
    }
}
