/*
 * LogicPinInfo holds one logic pin (a numeric id, an active-level flag, a display name and whether
 * it is an input) and converts it to and from XML and a binary stream. The XmlNode writer and
 * reader handle only these four values and do not involve the base class; the XmlDocument writer
 * adds the base values first. The binary writer and reader must keep the same field order.
 * Equality requires base equality and then compares all four values.
 */
using System;
using System.IO;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Config.Base;

namespace GALVETIX.Watch.Objects.Config.Mototrbo.SwiftAgent
{
    public class LogicPinInfo : ConfigBase
    {
        public override ConfigType Type => ConfigType.LogicPinInfo;

        public override Version GetVersion()
        {
            return new Version(1, 0);
        }

        #region Properties

        public bool ActiveLevel { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsInput { get; set; }
        /// <summary>
        /// Derived rather than stored, so it is always the opposite of IsInput and a pin can never
        /// be both an input and an output.
        /// </summary>
        public bool IsOutput => !IsInput;

        #endregion

        #region Constructors

        public LogicPinInfo()
        {
        }

        public LogicPinInfo(int id, bool activeLevel, bool isInput, string name)
        {
            Id = id;
            ActiveLevel = activeLevel;
            IsInput = isInput;
            Name = name;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The keys NameId, "Level", "Name" and "IsInput" must stay identical to the ones
        /// OnDeserialize(XmlNode, Version) reads, or values silently fall back to their defaults.
        /// </summary>
        public override void OnSerialize(XmlNode node)
        {
            Xml_Helper.AddValue(node, NameId, Id);
            Xml_Helper.AddValue(node, "Level", ActiveLevel);
            Xml_Helper.AddValue(node, "Name", Name);
            Xml_Helper.AddValue(node, "IsInput", IsInput);
        }

        public override void OnSerialize2(XmlDocument doc, XmlNode node)
        {
            // The base values are written before this pin's four values.
            base.OnSerialize2(doc, node);
            Xml_Helper2.AddValue(doc, node, NameId, Id);
            Xml_Helper2.AddValue(doc, node, "Level", ActiveLevel);
            Xml_Helper2.AddValue(doc, node, "Name", Name);
            Xml_Helper2.AddValue(doc, node, "IsInput", IsInput);
        }

        /// <summary>
        /// Missing entries fall back to Id -1, ActiveLevel true, Name "N/A" and IsInput true, so an
        /// empty node yields an input pin with id -1. The version argument is not consulted.
        /// </summary>
        public override void OnDeserialize(XmlNode node, Version version)
        {
            Id = Xml_Helper.GetSimpleValueInt(node, NameId, -1);
            ActiveLevel = Xml_Helper.GetSimpleValueBool(node, "Level", true);
            Name = Xml_Helper.GetValueStr(node, "Name", "N/A");
            IsInput = Xml_Helper.GetSimpleValueBool(node, "IsInput", true);
        }

        /// <summary>
        /// The order Id (4 bytes), ActiveLevel, Name, IsInput is the stream layout, and
        /// OnDeserialize(BinaryReader) reads it back in exactly this order; reordering either side
        /// misreads every later field.
        /// </summary>
        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(Id);
            writer.Write(ActiveLevel);
            writer.ExWrite(Name);
            writer.Write(IsInput);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            Id = reader.ReadInt32();
            ActiveLevel = reader.ReadBoolean();
            Name = reader.ExReadString();
            IsInput = reader.ReadBoolean();
        }

        /// <summary>
        /// Name uses string ==, which compares by value and treats two nulls as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!base.Equals(obj))
                return false;

            if (!(obj is LogicPinInfo o))
                return false;

            if (Id != o.Id)
                return false;
            if (ActiveLevel != o.ActiveLevel)
                return false;
            if (Name != o.Name)
                return false;
            if (IsInput != o.IsInput)
                return false;

            return true;
        }

        #endregion
    }
}
