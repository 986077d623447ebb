using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using GALVETIX.Common.Helpers;

namespace GALVETIX.Shared.Status
{
	/// <summary>
	/// Settings of the input and output pins of a station.
	/// </summary>
	public class StationIOConfig
	{
		public List<StationIOPin> Input { get; private set; } = new List<StationIOPin>();
		public List<StationIOPin> Output { get; private set; } = new List<StationIOPin>();

		public void Serialize(XmlElement node)
		{
			Xml_Helper.AddListOfObjects(node, "Input", Input, (item, pin) => pin.Serialize(item));
			Xml_Helper.AddListOfObjects(node, "Output", Output, (item, pin) => pin.Serialize(item));
		}

		public void Deserialize(XmlElement node)
		{
			Input = Xml_Helper.GetValuesObjectList(node, "Input", (XmlNode x) => StationIOPin.FromXml(x)).ToList();
			Output = Xml_Helper.GetValuesObjectList(node, "Output", (XmlNode x) => StationIOPin.FromXml(x)).ToList();
		}

		public void Serialize(BinaryWriter writer)
		{
			Write(writer, Input);
			Write(writer, Output);
		}

		public void Deserialize(BinaryReader reader)
		{
			Input = Read(reader);
			Output = Read(reader);
		}

		private static void Write(BinaryWriter writer, List<StationIOPin> pins)
		{
			writer.Write(pins.Count);
			foreach (var pin in pins)
				pin.Serialize(writer);
		}

		private static List<StationIOPin> Read(BinaryReader reader)
		{
			var count = reader.ReadInt32();
			var pins = new List<StationIOPin>(count);
			for (var i = 0; i < count; i++)
				pins.Add(StationIOPin.FromBinary(reader));
			return pins;
		}

		public override bool Equals(object obj)
		{
			return obj is StationIOConfig other && Input.SequenceEqual(other.Input) && Output.SequenceEqual(other.Output);
		}

		public override int GetHashCode() => Input.Count ^ (Output.Count << 16);
	}
}
