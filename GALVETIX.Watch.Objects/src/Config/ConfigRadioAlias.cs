/*
 * Stores a radio alias, keyed by owner GUID and numeric radio id, with a display name and details,
 * in both XML and binary forms. RadioId and OwnerId come from Key, so Key must be assigned before
 * serializing. Deserializing rebuilds Key from the values read. XML reading is limited to major
 * version 1 and fills in a default name when none is stored.
 */
using System;
using System.IO;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Watch.Objects.Aliasing;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Config.Base;

namespace GALVETIX.Watch.Objects.Config
{
    public class ConfigRadioAlias : ConfigBase
    {
        public AliasKey Key { get; set; }
        public string Name { get; set; }
        public string Details { get; set; }

        public Guid OwnerId => Key.OwnerId;

        public uint RadioId => Key.Id;

        public ConfigRadioAlias()
        {
        }

        public ConfigRadioAlias(AliasKey key, string name, string details)
        {
            Key = key;
            Name = name;
            Details = details;
        }

        public ConfigRadioAlias(Guid applicationId, uint radioId, string name, string details) : this(
            new AliasKey(applicationId, radioId), name, details)
        {
        }

        public override ConfigType Type => ConfigType.RadioAlias;

        public override Version GetVersion()
        {
            return new Version(1, 0);
        }

        public override void OnSerialize(XmlNode rootNode)
        {
            Xml_Helper.AddValue(rootNode, "OwnerId", OwnerId);
            Xml_Helper.AddValue(rootNode, "RadioId", RadioId);
            Xml_Helper.AddValue(rootNode, "Name", Name);
            Xml_Helper.AddValue(rootNode, "Details", Details);
        }

        /// <summary>
        /// Only the major number is compared, so 1.x versions all take the V1 path and others throw
        /// ArgumentException.
        /// </summary>
        public override void OnDeserialize(XmlNode node, Version version)
        {
            if (version.Major == 1)
            {
                DeserializeV1(node);
            }
            else
                throw new ArgumentException(string.Format(Properties.Resources.exc_unknownConfFile, "GetType"));
        }

        private void DeserializeV1(XmlNode node)
        {
            // An absent OwnerId yields Guid.Empty, giving a key that belongs to no specific owner
            // GUID.
            var applicationId = Xml_Helper.GetSimpleValueGuid(node, "OwnerId", System.Guid.Empty);
            var radioId = Xml_Helper.GetSimpleValueUint(node, "RadioId");

            // Without a stored Name, the AliasRadio resource is formatted with the radio id, e.g.
            // radio 42 gets that text with 42 inserted.
            Name = Xml_Helper.GetValueStr(node, "Name", string.Format(Properties.Resources.AliasRadio, radioId));
            Details = Xml_Helper.GetValueStr(node, "Details");

            Key = new AliasKey(applicationId, radioId);
        }

        /// <summary>
        /// Same fields as the Xml form, in the same order.
        /// </summary>
        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(OwnerId.ToByteArray());
            writer.Write(RadioId);
            writer.ExWrite(Name);
            writer.ExWrite(Details);
        }

        /// <summary>
        /// The byte layout is fixed by OnSerialize: a 16-byte Guid, a UInt32 id, then Name and
        /// Details strings. Both methods must change together.
        /// </summary>
        protected override void OnDeserialize(BinaryReader reader)
        {
            var ownerId = new Guid(reader.ReadBytes(16));
            var id = reader.ReadUInt32();
            Name = reader.ExReadString();
            Details = reader.ExReadString();

            Key = new AliasKey(ownerId, id);
        }
    }
}
