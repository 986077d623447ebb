using System.IO;
using System.Xml;
using GALVETIX.Common.Helpers;

namespace GALVETIX.Shared.Status
{
	/// <summary>
	/// Settings of one input or output pin of a station: whether it is used, the names of its ON
	/// and OFF states and whether each state raises an alarm.
	/// </summary>
	public class StationIOPin
	{
		public int Id { get; set; }
		public bool Used { get; set; }
		public string Name { get; set; }
		public string StateOnName { get; set; }
		public string StateOffName { get; set; }
		public bool StateOnAlarm { get; set; }
		public bool StateOffAlarm { get; set; }

		public void Serialize(XmlNode node)
		{
			Xml_Helper.AddValue(node, "Id", Id);
			Xml_Helper.AddValue(node, "Used", Used);
			Xml_Helper.AddValue(node, "Name", Name);
			Xml_Helper.AddValue(node, "StateOnName", StateOnName);
			Xml_Helper.AddValue(node, "StateOffName", StateOffName);
			Xml_Helper.AddValue(node, "StateOnAlarm", StateOnAlarm);
			Xml_Helper.AddValue(node, "StateOffAlarm", StateOffAlarm);
		}

		public static StationIOPin FromXml(XmlNode node)
		{
			return new StationIOPin
			{
				Id = Xml_Helper.GetSimpleValueInt(node, "Id", 0),
				Used = Xml_Helper.GetSimpleValueBool(node, "Used", false),
				Name = Xml_Helper.GetValueStr(node, "Name"),
				StateOnName = Xml_Helper.GetValueStr(node, "StateOnName"),
				StateOffName = Xml_Helper.GetValueStr(node, "StateOffName"),
				StateOnAlarm = Xml_Helper.GetSimpleValueBool(node, "StateOnAlarm", false),
				StateOffAlarm = Xml_Helper.GetSimpleValueBool(node, "StateOffAlarm", false)
			};
		}

		/// <summary>
		/// Names are written with a presence flag, since an unnamed state reads back as null.
		/// </summary>
		public void Serialize(BinaryWriter writer)
		{
			writer.Write(Id);
			writer.Write(Used);
			WriteName(writer, Name);
			WriteName(writer, StateOnName);
			WriteName(writer, StateOffName);
			writer.Write(StateOnAlarm);
			writer.Write(StateOffAlarm);
		}

		public static StationIOPin FromBinary(BinaryReader reader)
		{
			return new StationIOPin
			{
				Id = reader.ReadInt32(),
				Used = reader.ReadBoolean(),
				Name = ReadName(reader),
				StateOnName = ReadName(reader),
				StateOffName = ReadName(reader),
				StateOnAlarm = reader.ReadBoolean(),
				StateOffAlarm = reader.ReadBoolean()
			};
		}

		private static void WriteName(BinaryWriter writer, string name)
		{
			writer.Write(name != null);
			if (name != null)
				writer.Write(name);
		}

		private static string ReadName(BinaryReader reader)
		{
			return reader.ReadBoolean() ? reader.ReadString() : null;
		}

		public override bool Equals(object obj)
		{
			return obj is StationIOPin other &&
				Id == other.Id && Used == other.Used && Name == other.Name &&
				StateOnName == other.StateOnName && StateOffName == other.StateOffName &&
				StateOnAlarm == other.StateOnAlarm && StateOffAlarm == other.StateOffAlarm;
		}

		public override int GetHashCode() => Id;
	}
}
