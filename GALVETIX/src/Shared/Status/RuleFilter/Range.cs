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

		/// <summary>
		/// Range of one id.
		/// </summary>
		public Range(uint id) : this(id, id)
		{
		}

		public Range(XmlElement node)
		{
			From = Xml_Helper.GetSimpleValueUint(node, "From");
			To = Xml_Helper.GetSimpleValueUint(node, "To");
		}

		/// <summary>
		/// true when this whole range lies inside the other one.
		/// </summary>
		public bool IsWithin(Range other)
		{
			return other != null && other.From <= From && To <= other.To;
		}

		public void Update(uint from, uint to)
		{
			From = from;
			To = to;
		}

		public void Update(Range other)
		{
			Update(other.From, other.To);
		}

		public override bool Equals(object obj)
		{
			return obj is Range other && other.From == From && other.To == To;
		}

		public override int GetHashCode()
		{
			return (int)(From * 397 ^ To);
		}

		public override string ToString()
		{
			return From == To ? From.ToString() : From + "-" + To;
		}

		public void Save(XmlElement node)
		{
			Xml_Helper.AddValue(node, "From", From);
			Xml_Helper.AddValue(node, "To", To);
		}
	}
}
