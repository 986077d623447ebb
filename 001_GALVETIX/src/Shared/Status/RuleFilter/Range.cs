using System.Xml;
using GALVETIX.Common.Helpers;

namespace GALVETIX.Shared.Status.RuleFilter
{
	/// <summary>
	/// Closed range of radio or group ids, From to To inclusive.
	/// </summary>
	public class Range
	{
		public uint From { get; set; }
		public uint To { get; set; }

		public Range(uint from, uint to)
		{
			From = from;
			To = to;
		}

		public Range(XmlElement node)
		{
			From = Xml_Helper.GetSimpleValueUint(node, "From");
			To = Xml_Helper.GetSimpleValueUint(node, "To");
		}

		public void Save(XmlElement node)
		{
			Xml_Helper.AddValue(node, "From", From);
			Xml_Helper.AddValue(node, "To", To);
		}
	}
}
