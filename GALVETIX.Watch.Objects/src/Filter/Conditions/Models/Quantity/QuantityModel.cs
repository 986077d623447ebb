/*
 * Holds a numeric quantity for a filter condition, either automatic with a stored value of 2 or a
 * fixed number, together with the application type it applies to. Binary and XML output both
 * follow layout version 1, which writes IsAuto and Value and then AppType. Reading picks the
 * version-0 or version-1 layout from Version instead. Equality and ordering look at Value only.
 */
#region Using Directives

using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Xml;

using GALVETIX.Common.Helpers;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Common;

#endregion

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Quantity
{
    public sealed class QuantityModel : ModelItem, IEquatable<QuantityModel>, IComparable<QuantityModel>, IComparable
    {
        /// <summary>
        /// Both value-taking public constructors end here, so IsAuto, Value and AppType are set
        /// together.
        /// </summary>
        private QuantityModel (bool isAuto, double value, ApplicationType appType)
        {
            AppType = appType;
            IsAuto = isAuto;
            Value  = value;
        }

        /// <summary>
        /// Automatic mode stores 2 as its value.
        /// </summary>
        public QuantityModel (ApplicationType appType) 
            : this (true, 2, appType)
        {
        }

        public QuantityModel (double value, ApplicationType appType) 
            : this (false, value, appType)
        {
        }

        /// <summary>
        /// Gives an automatic model with value 2 and AppType Unset.
        /// </summary>
        public QuantityModel()
            : this(ApplicationType.Unset)
        {
        }

        public QuantityModel (BinaryReader reader)
        {
            Deserialize(reader);
        }

        public QuantityModel (XmlElement node)
        {
            Deserialize(node);
        }

        public QuantityModel (string xml)
        {
            DeserializeXml(xml);
        }

        public bool   IsAuto { get; set; }
        public double Value  { get; set; }

        public override ModelItemType GetObjType()
        {
            return ModelItemType.Quantity;
        }

        protected override int GetObjVersion()
        {
            return 1;
        }

        [DebuggerStepThrough]
        public override string ToString()
        {
            // Invariant culture keeps the decimal point fixed, so 2.5 prints as 2.5 under any
            // locale.
            return IsAuto ? "Auto" : Value.ToString(CultureInfo.InvariantCulture);
        }

        public bool Equals (QuantityModel other)
        {
            // Only Value is compared, so an automatic model and a fixed model of 2 are equal, and
            // AppType is ignored.
            return other != null && Value.Equals(other.Value);
        }

        public int CompareTo (object obj)
        {
            return CompareTo((QuantityModel) obj);
        }

        public int CompareTo (QuantityModel other)
        {
            // Ordering is by Value alone, matching Equals.
            return Value.CompareTo(other.Value);
        }
        public string Description => ToString();

        public ApplicationType AppType { get; set; }

        #region Serialize Deserialize

        #region Binary

        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);

            // Writing follows GetObjVersion, which returns 1, so SerializeV1 runs.
            switch (GetObjVersion())
            {
                case 0:
                    SerializeV0(writer);
                    return;
                case 1:
                    SerializeV1(writer);
                    break;
            }
        }

        private void SerializeV0(BinaryWriter writer)
        {
            writer.Write(IsAuto);
            writer.Write(Value);
        }

        /// <summary>
        /// Version 1 is the version-0 fields followed by AppType as an int.
        /// </summary>
        private void SerializeV1(BinaryWriter  writer)
        {
            SerializeV0(writer);

            writer.Write((int)AppType);
        }

        public override void Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);

            // Reading switches on Version rather than GetObjVersion. With 0 only IsAuto and Value
            // are read and AppType keeps its current value; a number other than 0 or 1 reads
            // nothing further.
            switch (Version)
            {
                case 0:
                    DeserializeV0(reader);
                    return;
                case 1:
                    DeserializeV1(reader);
                    break;
            }

        }

        private void DeserializeV0(BinaryReader reader)
        {
            IsAuto = reader.ReadBoolean();
            Value  = reader.ReadDouble();
        }

        private void DeserializeV1(BinaryReader reader)
        {
            DeserializeV0(reader);

            AppType = (ApplicationType)reader.ReadInt32();
        }

        #endregion

        #region XML

        public override void OnSerialize(XmlNode node)
        {
            switch (GetObjVersion())
            {
                case 0:
                    SerializeV0(node);
                    return;
                case  1:
                    SerializeV1(node);
                    break;
            }
        }

        private void SerializeV0(XmlNode node)
        {
            Xml_Helper.AddValue(node, "IsAuto", IsAuto);
            Xml_Helper.AddValue(node, "Value", Value);
        }

        private void SerializeV1(XmlNode node)
        {
            SerializeV0(node);

            Xml_Helper.AddValue(node, "AppType", (int) AppType);
        }

        public override void OnDeserialize(XmlNode node)
        {
            switch (Version)
            {
                case 0:
                    DeserializeV0(node);
                    break;
                case 1:
                    DeserializeV1(node);
                    break;
            }
        }

        private void DeserializeV0(XmlNode node)
        {
            // A missing IsAuto keeps the current value.
            IsAuto = Xml_Helper.GetSimpleValueBool(node, "IsAuto", IsAuto);

            // A missing Value reads as 0, and any value within 0.001 of zero becomes 2: 0.0005 and
            // -0.0009 load as 2, while 0.001 stays as it is.
            Value = Xml_Helper.GetSimpleValueDouble(node, "Value", 0);
            if (Math.Abs(Value) < 0.001)
            {
                Value = 2;
            }
        }

        private void DeserializeV1(XmlNode node)
        {
            DeserializeV0(node);

            // A missing AppType falls back to Unset.
            AppType = Xml_Helper.GetValueEnum(node, "AppType", ApplicationType.Unset);
        }

        #endregion

        #endregion
    }
}
