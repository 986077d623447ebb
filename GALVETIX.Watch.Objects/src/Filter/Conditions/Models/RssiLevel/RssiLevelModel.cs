/*
 * Condition item for a level filter, where Type selects the RSSI defaults for RssiLevel and the AC
 * voltage defaults for any other value, and Scale decides whether Value or the ValueMin to
 * ValueMax bounds apply. The constants supply these defaults both at construction and in
 * ResetValues. Equality depends on Scale, ordering compares only Value, and the item is stored in
 * binary form and in XML with the same five fields.
 */
using GALVETIX.Common.Helpers;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Common;
using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.RssiLevel
{
    public sealed class RssiLevelModel : ModelItem, IEquatable<RssiLevelModel>, IComparable<RssiLevelModel>, IComparable
    {
        private const FilterLevelScale c_scale = FilterLevelScale.All;
        private const FilterLevelType c_type = FilterLevelType.RssiLevel;
        public const double c_valueRssi = -110;
        public const double c_valueRssiMin = -110;
        public const double c_valueRssiMax = -90;
        public const double c_valueAcVoltage = 230;
        public const double c_valueAcVoltageMin = 200;
        public const double c_valueAcVoltageMax = 230;


        public FilterLevelScale Scale { get; set; }
        public FilterLevelType Type { get; set; }
        public double Value { get; set; }
        public double ValueMin { get; set; }
        public double ValueMax { get; set; }
        public string Description => ToString();
        
        /// <summary>
        /// Example: RssiLevel gives Value -110, ValueMin -110 and ValueMax -90; any other Type
        /// gives 230, 200 and 230.
        /// </summary>
        private RssiLevelModel(FilterLevelScale scale, FilterLevelType type)
        {
            Type = type;
            Scale = scale;
            Value = type == FilterLevelType.RssiLevel ? c_valueRssi : c_valueAcVoltage;
            ValueMin = type == FilterLevelType.RssiLevel ? c_valueRssiMin : c_valueAcVoltageMin;
            ValueMax = type == FilterLevelType.RssiLevel ? c_valueRssiMax : c_valueAcVoltage;
        }

        public RssiLevelModel(FilterLevelType type) : this(c_scale, type) { }
        /// <summary>
        /// Defaults to the All scale and the RssiLevel type.
        /// </summary>
        public RssiLevelModel() : this(c_scale, c_type) { }  
        /// <summary>
        /// Deserialize also reads Type from the stream, so the stored Type replaces the argument.
        /// </summary>
        public RssiLevelModel(BinaryReader reader, FilterLevelType type)
        {
            Type = type;
            Deserialize(reader);
        }

        public RssiLevelModel(XmlElement node)
        {
            Deserialize(node);
        }

        public RssiLevelModel(string xml)
        {
            DeserializeXml(xml);
        }

        #region ModelItem
        public override ModelItemType GetObjType()
        {
            return ModelItemType.RssiLevel;
        }

        protected override int GetObjVersion()
        {
            return 0;
        }

        /// <summary>
        /// With the All scale no number is shown. Otherwise invariant culture keeps the decimal
        /// point, so -95.5 gives "-95.5" in any locale.
        /// </summary>
        public override string ToString()
        {
            return Scale == FilterLevelScale.All? "All" : Value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The cast throws InvalidCastException for an object of another type, while null casts
        /// through and yields false.
        /// </summary>
        public override bool Equals(object obj) { return Equals((RssiLevelModel)obj); }
        public bool Equals(RssiLevelModel other)
        {
            if (other == null) return false;
            if (Type != other.Type) return false;
            if (Scale != other.Scale) return false;          

            // Only the fields that matter for the scale are compared. Range and BadAndGood use the
            // bounds, OnlyBad and OnlyGood use Value, and any other scale is equal once Type and Scale match.
            switch (Scale)
            {
                // For example, two Range items bounded -110 to -90 are equal even if their Values
                // are -100 and -95.
                case FilterLevelScale.Range:
                case FilterLevelScale.BadAndGood:
                    return ValueMin.Equals(other.ValueMin) && ValueMax.Equals(other.ValueMax);
                case FilterLevelScale.OnlyBad:
                case FilterLevelScale.OnlyGood:
                    return Value.Equals(other.Value);
                default:
                    return true;
            }
        }

        public int CompareTo(object obj) { return CompareTo((RssiLevelModel)obj); }
        /// <summary>
        /// Only Value is compared, so two All-scale items can be Equal yet order differently. A
        /// null other throws NullReferenceException.
        /// </summary>
        public int CompareTo(RssiLevelModel other) { return Value.CompareTo(other.Value); }

        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);
            // The field order here must match Deserialize: Scale, Value, ValueMin, ValueMax, then
            // Type.
            writer.Write((int)Scale);
            writer.Write(Value);
            writer.Write(ValueMin);
            writer.Write(ValueMax);
            writer.Write((int)Type);
        }

        public override void Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);
            Scale = (FilterLevelScale)reader.ReadInt32();
            Value = reader.ReadDouble();
            ValueMin = reader.ReadDouble();
            ValueMax = reader.ReadDouble();
            Type = (FilterLevelType)reader.ReadInt32();
        }

        public override void OnSerialize(XmlNode node)
        {
            node.AddValue("Type", Type);
            node.AddValue("Value", Value);
            node.AddValue("ValueMin", ValueMin);
            node.AddValue("ValueMax", ValueMax);
            node.AddValue("Scale", Scale);
        }

        public override void OnDeserialize(XmlNode node)
        {
            Type = node.GetValueEnum("Type", Type);
            Value = node.GetSimpleValueDouble("Value", Value);
            ValueMin = node.GetSimpleValueDouble("ValueMin", ValueMin);
            ValueMax = node.GetSimpleValueDouble("ValueMax", ValueMax);
            Scale = node.GetValueEnum("Scale", Scale);
        }

        /// <summary>
        /// Type is kept, Scale goes back to All, and the three values return to the constants for
        /// that Type, as in the private constructor.
        /// </summary>
        public override void ResetValues()
        {
            Scale = c_scale;
            Value = Type == FilterLevelType.RssiLevel ? c_valueRssi : c_valueAcVoltage;
            ValueMin = Type == FilterLevelType.RssiLevel ? c_valueRssiMin : c_valueAcVoltageMin;
            ValueMax = Type == FilterLevelType.RssiLevel ? c_valueRssiMax : c_valueAcVoltageMax;
        }
        #endregion
    }
}
