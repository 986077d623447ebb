/*
 * Holds one on/off flag for a filter condition, defaulting to true, and carries it through
 * copying, XML and binary forms. In XML the flag is stored under the name ShowRCM.
 */
using System.IO;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Common;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.ShowRCM
{
	public sealed class ShowRcmParams : ModelItem
	{
		public bool Show { get; set; } = true;

		public ShowRcmParams()
		{}
		public ShowRcmParams(ShowRcmParams source)
		{
			Show = source.Show;
		}
		public ShowRcmParams(XmlElement xml)
		{
			Deserialize(xml);
		}
		public ShowRcmParams(BinaryReader reader)
		{
			Deserialize(reader);
		}

		public override void ResetValues()
		{
			Show = true;
		}

		public override ModelItemType GetObjType()
		{
			return ModelItemType.ShowRcm;
		}

		public override bool Equals(object o)
		{
			var p = o as ShowRcmParams;
			if (p == null)
				return false;

			return Show == p.Show;
		}

		public override void OnSerialize(XmlNode node)
		{
			Xml_Helper.AddValue(node, "ShowRCM", Show);
		}

		public override void OnDeserialize(XmlNode node)
		{
			// The current value of Show is passed as the third argument, so a fresh instance
			// passes true.
			Show = Xml_Helper.GetSimpleValueBool(node, "ShowRCM", Show);
		}

		public override void Serialize(BinaryWriter writer)
		{
			base.Serialize(writer);
			// The flag is written after whatever the base class writes. Deserialize reads it back
			// in that same position, so the two methods must change together.
			writer.Write(Show);
		}

		public override void Deserialize(BinaryReader reader)
		{
			base.Deserialize(reader);
			Show = reader.ReadBoolean();
		}
	}
}
