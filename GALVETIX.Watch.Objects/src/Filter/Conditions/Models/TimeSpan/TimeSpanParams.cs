/*
 * Holds one time interval for a filter condition, built from a TimeSpan or a number of whole
 * seconds. The interval is carried through copying, XML and binary forms. The binary form stores
 * ticks after the base data, so the value round-trips exactly.
 */
using System;
using System.IO;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Common;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.TimeSpan
{
	public sealed class TimeSpanParams : ModelItem
	{
		private System.TimeSpan m_timeSpan;

		public System.TimeSpan TimeSpan
		{
			get => m_timeSpan;
			set => m_timeSpan = value;
		}

		public TimeSpanParams (System.TimeSpan timeSpan)
		{
			m_timeSpan = timeSpan;
		}

		/// <summary>
		/// A new instance starts at zero, not at the 5 seconds that ResetValues restores.
		/// </summary>
		public TimeSpanParams ()
			: this(0)
		{}

		public TimeSpanParams (int seconds)
			:this(System.TimeSpan.FromSeconds(seconds))
		{
		}

		public TimeSpanParams(TimeSpanParams source)
		{
			this.UpdateProperties(source);
		}

		public TimeSpanParams (BinaryReader reader)
		{
			Deserialize(reader);
		}

		public TimeSpanParams (XmlElement node)
		{
			Deserialize(node);
		}

		public override ModelItemType GetObjType ()
		{
			return ModelItemType.TimeSpan;
		}

		public override bool Equals (object o)
		{
			var p = o as TimeSpanParams;
			if (p == null)
				return false;

			// Intervals must match to the tick, so 5 seconds equals 5000 milliseconds.
			return TimeSpan == p.TimeSpan;
		}

		public override void ResetValues()
		{
			// Back to the 5 seconds a filter starts with, which ThresholdVm and GetInfo treat as unset.
			TimeSpan = System.TimeSpan.FromSeconds(5);
		}

		public override void OnSerialize (XmlNode node)
		{
			Xml_Helper.AddValue (node, "TimeSpan", m_timeSpan);
		}

		public override void OnDeserialize (XmlNode node)
		{
			m_timeSpan = Xml_Helper.GetSimpleValueTimeSpan(node, "TimeSpan", m_timeSpan);
		}

		public override void Serialize (BinaryWriter writer)
		{
			base.Serialize(writer);
			// Ticks are written as an Int64 right after the base data. Deserialize reads them back
			// with ReadInt64 in that same position.
			writer.Write(m_timeSpan.Ticks);
		}

		public override void Deserialize (BinaryReader reader)
		{
			base.Deserialize(reader);
			m_timeSpan = System.TimeSpan.FromTicks(reader.ReadInt64());
		}
	}
}
