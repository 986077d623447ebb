/*
 * Adds state names and alarm flags to an output pin's settings and extends both its Xml and binary
 * writers and readers. Each method runs the base part first, so the id, use flag and name always
 * lead. The binary reader expects the writer's exact field order: base fields, ON name, OFF name,
 * ON alarm, OFF alarm.
 */
using System.IO;
using System.Xml;
using GALVETIX.Common.Helpers;

namespace GALVETIX.Shared.Status
{
	/// <summary>
	/// Settings of one input pin of a station: besides the output pin fields, the names of its ON
	/// and OFF states and whether each state raises an alarm.
	/// </summary>
	public class StationInputConfig : StationOutputConfig
	{
		public string StateOnName { get; set; }
		public string StateOffName { get; set; }
		public bool StateOnAlarm { get; set; }
		public bool StateOffAlarm { get; set; }

		public override void Serialize(XmlNode node)
		{
			base.Serialize(node);
			Xml_Helper.AddValue(node, "StateOnName", StateOnName);
			Xml_Helper.AddValue(node, "StateOffName", StateOffName);
			Xml_Helper.AddValue(node, "StateOnAlarm", StateOnAlarm);
			Xml_Helper.AddValue(node, "StateOffAlarm", StateOffAlarm);
		}

		public override void Deserialize(XmlNode node)
		{
			base.Deserialize(node);
			StateOnName = Xml_Helper.GetValueStr(node, "StateOnName");
			StateOffName = Xml_Helper.GetValueStr(node, "StateOffName");
			// Missing alarm elements read as false.
			StateOnAlarm = Xml_Helper.GetSimpleValueBool(node, "StateOnAlarm", false);
			StateOffAlarm = Xml_Helper.GetSimpleValueBool(node, "StateOffAlarm", false);
		}

		public override void Serialize(BinaryWriter writer)
		{
			base.Serialize(writer);
			// Names go through WriteName, so a null name comes back as null rather than empty
			// text.
			WriteName(writer, StateOnName);
			WriteName(writer, StateOffName);
			writer.Write(StateOnAlarm);
			writer.Write(StateOffAlarm);
		}

		public override void Deserialize(BinaryReader reader)
		{
			base.Deserialize(reader);
			StateOnName = ReadName(reader);
			StateOffName = ReadName(reader);
			StateOnAlarm = reader.ReadBoolean();
			StateOffAlarm = reader.ReadBoolean();
		}

		public override bool Equals(object obj)
		{
			// base.Equals already demands the same runtime type, so an input pin never equals an
			// output pin with the same id and name.
			return base.Equals(obj) && obj is StationInputConfig other &&
				StateOnName == other.StateOnName && StateOffName == other.StateOffName &&
				StateOnAlarm == other.StateOnAlarm && StateOffAlarm == other.StateOffAlarm;
		}

		/// <summary>
		/// As in the base class, the hash uses only the id, so equal pins hash alike.
		/// </summary>
		public override int GetHashCode() => Id;
	}
}
