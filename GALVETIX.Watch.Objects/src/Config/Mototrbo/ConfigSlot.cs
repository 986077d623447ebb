/*
 * Holds one slot setting, a numeric slot id plus an optional color, and passes it through the
 * shared config pipeline. It provides two XML writers, a versioned XML reader, a binary writer and
 * reader that must keep the same field order, visitor dispatch, and a value comparison that treats
 * a blank color as matching any color.
 */
using GALVETIX.Common.Helpers;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Properties;
using System;
using System.IO;
using System.Xml;

namespace GALVETIX.Watch.Objects.Config.Mototrbo
{
    public class ConfigSlot : ConfigBase
    {
        public override ConfigType Type => ConfigType.Slot;
        public override Version GetVersion() => new Version(1, 0);

        public int SlotId;
        public string Color;

        public ConfigSlot() : base()
        {
        }

        /// <summary>
        /// Color defaults to null here, while XML reading yields an empty string when the element
        /// is absent; Equals treats both as no color.
        /// </summary>
        public ConfigSlot(int slotId, string color = null) : this()
        {
            SlotId = slotId;
            Color = color;
        }

        #region accept

        /// <summary>
        /// The base pass runs first, then f is called to get the visitor that visits this slot.
        /// </summary>
        public override void Accept(Func<IConfigVisitor> f)
        {
            base.Accept(f);
            f().Visit(this);
        }
        #endregion

        #region Serialize

        public override void OnSerialize(XmlNode node)
        {
            Xml_Helper.AddValue(node, nameof(SlotId), SlotId);
            Xml_Helper.AddValue(node, nameof(Color), Color);
        }
        public override void OnSerialize2(XmlDocument doc, XmlNode node)
        {
            Xml_Helper2.AddValue(doc, node, nameof(SlotId), SlotId);
            Xml_Helper2.AddValue(doc, node, nameof(Color), Color);
        }

        public override void OnDeserialize(XmlNode rootNode, Version version)
        {
            // Only major version 1 is readable; any minor number within it is accepted, and every
            // other major throws.
            if (version.Major == 1)
            {
                DeserializeV1(rootNode);
                return;
            }

            throw new ArgumentException(string.Format(Resources.exc_unknownConfFile, nameof(GetType)));
        }

        private void DeserializeV1(XmlNode rootNode)
        {
            // Missing elements fall back to slot 0 and an empty color.
            SlotId = Xml_Helper.GetSimpleValueInt(rootNode, nameof(SlotId), 0);
            Color = Xml_Helper.GetValueStr(rootNode, nameof(Color), "");
        }
        #endregion

        #region Binary serialize

        /// <summary>
        /// Field order must match the binary OnDeserialize below exactly: SlotId as a 4-byte int,
        /// then Color.
        /// </summary>
        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(SlotId);
            writer.ExWrite(Color);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            SlotId = reader.ReadInt32();
            Color = reader.ExReadString();
        }

        #endregion

        #region Equitable
        public override bool Equals(object obj)
        {
            if (!base.Equals(obj))
                return false;

            if (!(obj is ConfigSlot s2))
                return false;
            if (SlotId != s2.SlotId)
                return false;
            // Differing colors make slots unequal only when both are non-blank, so "red" vs "blue"
            // fails, but "red" vs null or "" vs "  " passes.
            if (Color != s2.Color)
                if (!String.IsNullOrWhiteSpace(Color) && !String.IsNullOrWhiteSpace(s2.Color))
                    return false;
            return true;
        }

        #endregion
    }
}
