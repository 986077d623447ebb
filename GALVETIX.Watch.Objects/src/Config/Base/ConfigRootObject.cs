/*
 * Holds the root settings of a configuration: account, device name, an optional timestamp and
 * three flags. The constructor fixes the root key as Id. Two XML writers use the same element
 * names that the XML reader looks up. The binary writer and reader handle the fields in the same
 * fixed order. Equals compares the base state and then every root field.
 */
using GALVETIX.Common.Helpers;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Commands;
using System;
using System.IO;
using System.Xml;

namespace GALVETIX.Watch.Objects.Config.Base
{
    public class ConfigRootObject : ConfigBase
    {
        public override ConfigType Type => ConfigType.Root;

        public override Version GetVersion() => new Version(1, 0);

        public ConfigRootObject()
        {
            // Each new root object starts with the root key, whatever other ids the tree uses.
            Id = WatchKey.Root;
        }

        public string Account { get; set; } = "";

        public string DeviceName { get; set; } = "";

        public DateTimeEx? Time { get; set; }

        public bool ApplyRequested { get; set; }

        public bool DiscardRequested { get; set; }

        public bool Synced { get; set; }

        public override void OnSerialize(XmlNode node)
        {
            node.AddValue("Acc", Account);
            node.AddValue("Device", DeviceName);
            // A null Time passes null as the value for the "Ts" element, and the reader hands that
            // element's text back to DateTimeEx.DeserializeXml.
            node.AddValue("Ts", Time?.SerializeXml());
            node.AddValue("ApplyRequested", ApplyRequested);
            node.AddValue("DiscardRequested", DiscardRequested);
            node.AddValue("Synced", Synced);
        }

        public override void OnSerialize2(XmlDocument doc, XmlNode node)
        {
            doc.AddValue(node, "Acc", Account);
            doc.AddValue(node, "Device", DeviceName);
            doc.AddValue(node, "Ts", Time?.SerializeXml());
            doc.AddValue(node, "ApplyRequested", ApplyRequested);
            doc.AddValue(node, "DiscardRequested", DiscardRequested);
            doc.AddValue(node, "Synced", Synced);
        }

        public override void OnDeserialize(XmlNode node, Version version)
        {
            // Missing Acc or Device elements fall back to empty strings and missing flags to
            // false, matching the property defaults. The version argument is not consulted, so
            // every version is read with one layout.
            Account = node.GetValueStr("Acc", "");
            DeviceName = node.GetValueStr("Device", "");
            Time = DateTimeEx.DeserializeXml(node.GetValueStr("Ts"));
            ApplyRequested = node.GetSimpleValueBool("ApplyRequested", false);
            DiscardRequested = node.GetSimpleValueBool("DiscardRequested", false);
            Synced = node.GetSimpleValueBool("Synced", false);
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            // The binary stream carries no field names, so this order must match
            // OnDeserialize(BinaryReader) exactly. Reordering or inserting a field here without
            // the same change there misreads every later field.
            writer.ExWrite(Account);
            writer.ExWrite(DeviceName);
            writer.ExWrite(Time);
            writer.Write(ApplyRequested);
            writer.Write(DiscardRequested);
            writer.Write(Synced);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            Account = reader.ExReadString();
            DeviceName = reader.ExReadString();
            Time = reader.ExReadNullableDateTimeEx();
            ApplyRequested = reader.ReadBoolean();
            DiscardRequested = reader.ReadBoolean();
            Synced = reader.ReadBoolean();
        }

        public override bool Equals(object obj)
        {
            if (!base.Equals(obj))
                return false;
            if (!(obj is ConfigRootObject other))
                return false;

            if (Account != other.Account)
                return false;
            if (DeviceName != other.DeviceName)
                return false;
            // This is a nullable comparison, so a null Time equals only another null Time.
            if (Time != other.Time)
                return false;
            if (ApplyRequested != other.ApplyRequested)
                return false;
            if (DiscardRequested != other.DiscardRequested)
                return false;
            if (Synced != other.Synced)
                return false;

            return true;
        }
    }
}
