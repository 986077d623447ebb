/*
 * Stores a group alias (an owner GUID and a numeric group id held together in Key, plus a display
 * name and details) and writes it to and reads it back from either an XML node or a binary stream.
 * OwnerId and GroupId are read through Key, so Key must be set before either serializer runs. Both
 * deserializers read the two key parts first and build Key from them last. The XML reader accepts
 * only major version 1.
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
    public class ConfigGroupAlias : ConfigBase
    {
        public AliasKey Key { get; set; }
        public string Name { get; set; }
        public string Details { get; set; }


        public Guid OwnerId => Key.OwnerId;

        public uint GroupId => Key.Id;

        public ConfigGroupAlias()
        {
        }

        public ConfigGroupAlias(AliasKey key, string name, string details)
        {
            Key = key;
            Name = name;
            Details = details;
        }

        public ConfigGroupAlias(Guid guid, uint groupId, string name, string details) : this(new AliasKey(guid, groupId),
            name, details)
        {
        }

        public override ConfigType Type => ConfigType.GroupAlias;

        public override Version GetVersion()
        {
            return new Version(1, 0);
        }

        public override void OnSerialize(XmlNode node)
        {
            Xml_Helper.AddValue(node, "OwnerId", OwnerId);
            Xml_Helper.AddValue(node, "GroupId", GroupId);
            Xml_Helper.AddValue(node, "Name", Name);
            Xml_Helper.AddValue(node, "Details", Details);
        }

        /// <summary>
        /// Any major version other than 1 throws ArgumentException. The minor part is not checked,
        /// so a version of 1.3 is read as 1.0.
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
            // OwnerId falls back to Guid.Empty when the node does not supply it.
            var applicationId = Xml_Helper.GetSimpleValueGuid(node, "OwnerId", System.Guid.Empty);
            var groupId = Xml_Helper.GetSimpleValueUint(node, "GroupId");

            // A missing Name is replaced by the AliasGroup resource formatted with the group id,
            // so group 7 gets that resource text with 7 filled in.
            Name = Xml_Helper.GetValueStr(node, "Name", string.Format(Properties.Resources.AliasGroup, groupId));
            Details = Xml_Helper.GetValueStr(node, "Details");

            Key = new AliasKey(applicationId, groupId);
        }

        /// <summary>
        /// Same fields as the Xml form, in the same order.
        /// </summary>
        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(OwnerId.ToByteArray());
            writer.Write(GroupId);
            writer.ExWrite(Name);
            writer.ExWrite(Details);
        }

        /// <summary>
        /// Reads must mirror OnSerialize exactly: 16 raw Guid bytes, a 4-byte unsigned id, then the
        /// two strings. Reordering either side shifts every later field.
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
