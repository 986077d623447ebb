using System.Xml;
using GALVETIX.Common.Helpers;

namespace GALVETIX.Shared.Status
{
	/// <summary>
	/// Audio volume of a station, in percent; it is runtime state that MergeRuntime carries over.
	/// </summary>
	public class VolumeInfo
	{
		public int Level { get; set; } = 100;

		public void Serialize(XmlElement node)
		{
			Xml_Helper.AddValue(node, "Level", Level);
		}

		public void Deserialize(XmlElement node)
		{
			Level = Xml_Helper.GetSimpleValueInt(node, "Level", Level);
		}

		public void Update(VolumeInfo source)
		{
			Level = source.Level;
		}
	}
}
