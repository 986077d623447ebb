/*
 * Pairs one filter criterion with an allowed flag and writes both as Xml elements, which the Xml
 * constructor reads back.
 */
using System.Xml;
using GALVETIX.Common.Helpers;

namespace GALVETIX.Shared.Status.RuleFilter
{
	/// <summary>
	/// One criterion of a filter part and whether it is allowed.
	/// </summary>
	public class FilterCriterion
	{
		public FilterCriteria Criterion { get; private set; }
		public bool IsEnabled { get; set; }

		public FilterCriterion(FilterCriteria criterion, bool isEnabled)
		{
			Criterion = criterion;
			IsEnabled = isEnabled;
		}

		public FilterCriterion(XmlElement node)
		{
			// The fallback given here is the zero criterion, AccessToPersistanceData, and
			// IsEnabled falls back to false.
			Criterion = Xml_Helper.GetValueEnum(node, "Criterion", default(FilterCriteria));
			IsEnabled = Xml_Helper.GetSimpleValueBool(node, "IsEnabled", false);
		}

		public void Save(XmlElement node)
		{
			Xml_Helper.AddValue(node, "Criterion", Criterion);
			Xml_Helper.AddValue(node, "IsEnabled", IsEnabled);
		}
	}
}
