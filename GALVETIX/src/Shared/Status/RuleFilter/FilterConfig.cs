using System.Collections.Generic;
using System.Linq;
using System.Xml;
using GALVETIX.Common.Helpers;

namespace GALVETIX.Shared.Status.RuleFilter
{
	/// <summary>
	/// Ordered allow/deny lines for one kind of call: rule lines by priority, then the default line.
	/// </summary>
	public class FilterConfig
	{
		private List<FilterConfigPart> m_parts = new List<FilterConfigPart>();
		private List<FilterCriterion> m_defaultValues = new List<FilterCriterion>();

		public bool Used { get; set; }
		public AllowDenyFilter.OrderType DefaultOrder { get; set; } = AllowDenyFilter.OrderType.AllowDeny;

		public IEnumerable<FilterConfigPart> Parts
		{
			get { return m_parts; }
		}

		/// <summary>
		/// The criteria each line of this config holds.
		/// </summary>
		public IEnumerable<FilterCriteria> FilterCriteria
		{
			get { return m_defaultValues.Select(x => x.Criterion).ToList(); }
		}

		/// <summary>
		/// A new set of the criteria with the values a new line starts with.
		/// </summary>
		public IEnumerable<FilterCriterion> FilterCriteriaDefaultValues
		{
			get { return m_defaultValues.Select(x => new FilterCriterion(x.Criterion, x.IsEnabled)).ToList(); }
		}

		public void AddRuleItem(FilterConfigPart part)
		{
			m_parts.Add(part);
		}

		public void RemoveRuleItem(FilterConfigPart part)
		{
			m_parts.Remove(part);
		}

		public void AddDefault(FilterConfigPart part)
		{
			m_parts.RemoveAll(x => x.IsDefault);
			part.Priority = FilterConfigPart.DefaultPriority;
			m_parts.Add(part);
		}

		public void Clear()
		{
			m_parts.Clear();
		}

		/// <summary>
		/// Brings the config to the given criteria: each line keeps one entry per criterion, and a
		/// default line over from..to is added when there is none.
		/// </summary>
		public void Coerce(uint from, uint to, CallPartyType callType, IEnumerable<FilterCriterion> criteria)
		{
			m_defaultValues = criteria.Select(x => new FilterCriterion(x.Criterion, x.IsEnabled)).ToList();
			foreach (FilterConfigPart part in m_parts)
				part.Coerce(m_defaultValues);
			if (!m_parts.Any(x => x.IsDefault))
				AddDefault(new FilterConfigPart(new Range(from, to), callType, m_defaultValues, FilterConfigPart.DefaultPriority, true));
		}

		public void Save(XmlElement node)
		{
			Xml_Helper.AddValue(node, "Used", Used);
			Xml_Helper.AddValue(node, "DefaultOrder", DefaultOrder);
			XmlElement defaults = Xml_Helper.AddNode(node, "Defaults");
			foreach (FilterCriterion item in m_defaultValues)
				item.Save(Xml_Helper.AddNode(defaults, "Criterion"));
			XmlElement parts = Xml_Helper.AddNode(node, "Parts");
			foreach (FilterConfigPart part in m_parts)
				part.Save(Xml_Helper.AddNode(parts, "Part"));
		}

		public void Load(XmlElement node)
		{
			Used = Xml_Helper.GetSimpleValueBool(node, "Used", Used);
			DefaultOrder = Xml_Helper.GetValueEnum(node, "DefaultOrder", DefaultOrder);
			m_defaultValues = ReadList(node, "Defaults", x => new FilterCriterion(x));
			m_parts = ReadList(node, "Parts", x => new FilterConfigPart(x));
		}

		private static List<T> ReadList<T>(XmlElement node, string name, System.Func<XmlElement, T> read)
		{
			XmlElement list = Xml_Helper.FindElement(node, name);
			return list == null ? new List<T>() : list.ChildNodes.OfType<XmlElement>().Select(read).ToList();
		}
	}
}
