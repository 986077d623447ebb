/*
 * Holds a station's input and output pin settings and writes them either as Xml lists or in a
 * binary form, each with a matching reader. Input pins derive from output pins, so one set of
 * generic helpers serves both lists. The binary form is a count followed by each pin's own fields,
 * inputs before outputs, and the reader must take them in that same order.
 */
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
		public List<StationInputConfig> Input { get; private set; } = new List<StationInputConfig>();
		public List<StationOutputConfig> Output { get; private set; } = new List<StationOutputConfig>();

		public void Serialize(XmlElement node)
		{
			Xml_Helper.AddListOfObjects(node, "Input", Input, (item, pin) => pin.Serialize(item));
			Xml_Helper.AddListOfObjects(node, "Output", Output, (item, pin) => pin.Serialize(item));
		}

		public void Deserialize(XmlElement node)
		{
			// Each Xml item is read into a new pin of the list's own type, so input pins keep
			// their state names and alarms.
			Input = Xml_Helper.GetValuesObjectList(node, "Input", (XmlNode x) => Read(new StationInputConfig(), x)).ToList();
			Output = Xml_Helper.GetValuesObjectList(node, "Output", (XmlNode x) => Read(new StationOutputConfig(), x)).ToList();
		}

		public void Serialize(BinaryWriter writer)
		{
			Write(writer, Input);
			Write(writer, Output);
		}

		public void Deserialize(BinaryReader reader)
		{
			Input = Read(reader, () => new StationInputConfig());
			Output = Read(reader, () => new StationOutputConfig());
		}

		private static T Read<T>(T pin, XmlNode node) where T : StationOutputConfig
		{
			pin.Deserialize(node);
			return pin;
		}

		private static void Write<T>(BinaryWriter writer, List<T> pins) where T : StationOutputConfig
		{
			// The Int32 count tells the binary reader how many pins follow, since nothing else
			// marks where the list ends.
			writer.Write(pins.Count);
			foreach (var pin in pins)
				pin.Serialize(writer);
		}

		private static List<T> Read<T>(BinaryReader reader, System.Func<T> create) where T : StationOutputConfig
		{
			var count = reader.ReadInt32();
			var pins = new List<T>(count);
			for (var i = 0; i < count; i++)
			{
				var pin = create();
				pin.Deserialize(reader);
				pins.Add(pin);
			}
			return pins;
		}

		public override bool Equals(object obj)
		{
			// The lists match only when they hold the same pins in the same order, and pin
			// equality also requires the same pin type.
			return obj is StationIOConfig other && Input.SequenceEqual(other.Input) && Output.SequenceEqual(other.Output);
		}

		/// <summary>
		/// Only the list sizes feed the hash. For example, 3 inputs and 2 outputs give 3 ^ (2
		/// &lt;&lt; 16) = 131075, so equal configs always hash alike.
		/// </summary>
		public override int GetHashCode() => Input.Count ^ (Output.Count << 16);
	}
}
