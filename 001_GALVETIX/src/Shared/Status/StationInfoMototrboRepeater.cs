using System.IO;
using System.Xml;
using GALVETIX.Common.Helpers;

namespace GALVETIX.Shared.Status
{
	/// <summary>
	/// Settings of a repeater the server joins as a peer: besides the station fields, the kind of
	/// system, the peer id the server takes and the local port it listens on.
	/// </summary>
	public class StationInfoMototrboRepeater : StationInfoCommon
	{
		public SystemTypes SystemType { get; set; } = SystemTypes.MototrboRepeater;
		public int PeerId { get; set; }
		public int LocalPort { get; set; }

		public override void Serialize(XmlElement node)
		{
			base.Serialize(node);
			Xml_Helper.AddValue(node, "SystemType", (int)SystemType);
			Xml_Helper.AddValue(node, "PeerId", PeerId);
			Xml_Helper.AddValue(node, "LocalPort", LocalPort);
		}

		public override void Deserialize(XmlElement node)
		{
			base.Deserialize(node);
			SystemType = (SystemTypes)Xml_Helper.GetSimpleValueInt(node, "SystemType", (int)SystemType);
			PeerId = Xml_Helper.GetSimpleValueInt(node, "PeerId", PeerId);
			LocalPort = Xml_Helper.GetSimpleValueInt(node, "LocalPort", LocalPort);
		}

		public override void SerializeFull(BinaryWriter writer)
		{
			base.SerializeFull(writer);
			writer.Write((int)SystemType);
			writer.Write(PeerId);
			writer.Write(LocalPort);
		}

		public override void DeserializeFull(BinaryReader reader)
		{
			base.DeserializeFull(reader);
			SystemType = (SystemTypes)reader.ReadInt32();
			PeerId = reader.ReadInt32();
			LocalPort = reader.ReadInt32();
		}

		public override bool EqualsContent(StationInfoCommon other)
		{
			return base.EqualsContent(other) &&
				other is StationInfoMototrboRepeater repeater &&
				SystemType == repeater.SystemType &&
				PeerId == repeater.PeerId &&
				LocalPort == repeater.LocalPort;
		}
	}
}
