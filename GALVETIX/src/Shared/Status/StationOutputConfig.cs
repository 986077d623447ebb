using System.IO;
using System.Xml;
using GALVETIX.Common.Helpers;

namespace GALVETIX.Shared.Status
{
	/// <summary>
	/// Settings of one output pin of a station: its id, whether it is used and its name.
	/// </summary>
	public class StationOutputConfig
	{
		public int Id { get; set; }
		public bool Used { get; set; }
		public string Name { get; set; }

		public virtual void Serialize(XmlNode node)
		{
			Xml_Helper.AddValue(node, "Id", Id);
			Xml_Helper.AddValue(node, "Used", Used);
			Xml_Helper.AddValue(node, "Name", Name);
		}

		public virtual void Deserialize(XmlNode node)
		{
			Id = Xml_Helper.GetSimpleValueInt(node, "Id", 0);
			Used = Xml_Helper.GetSimpleValueBool(node, "Used", false);
			Name = Xml_Helper.GetValueStr(node, "Name");
		}

		public virtual void Serialize(BinaryWriter writer)
		{
			writer.Write(Id);
			writer.Write(Used);
			WriteName(writer, Name);
		}

		public virtual void Deserialize(BinaryReader reader)
		{
			Id = reader.ReadInt32();
			Used = reader.ReadBoolean();
			Name = ReadName(reader);
		}

		/// <summary>
		/// Names are written with a presence flag, since an unnamed pin or state reads back as null.
		/// </summary>
		protected static void WriteName(BinaryWriter writer, string name)
		{
			writer.Write(name != null);
			if (name != null)
				writer.Write(name);
		}

		protected static string ReadName(BinaryReader reader)
		{
			return reader.ReadBoolean() ? reader.ReadString() : null;
		}

		public override bool Equals(object obj)
		{
			return obj is StationOutputConfig other && obj.GetType() == GetType() &&
				Id == other.Id && Used == other.Used && Name == other.Name;
		}

		public override int GetHashCode() => Id;
	}
}
