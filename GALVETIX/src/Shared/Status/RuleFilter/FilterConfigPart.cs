using System.Collections.Generic;
using System.Linq;
using System.Xml;
using GALVETIX.Common.Helpers;

namespace GALVETIX.Shared.Status.RuleFilter
{
	/// <summary>
	/// One line of a filter config: an id range of one party kind, its criteria, its priority
	/// (smaller first) and whether it is in use. The default line has the last priority.
	/// </summary>
	public class FilterConfigPart
	{
		public const int DefaultPriority = int.MaxValue;

		private List<FilterCriterion> m_criteria;

		public Range Range { get; private set; }
		public CallPartyType PartyType { get; private set; }
		public int Priority { get; set; }
		public bool Used { get; set; }

		public bool IsDefault
		{
			get { return Priority == DefaultPriority; }
		}

		public IEnumerable<FilterCriterion> Criteria
		{
			get { return m_criteria; }
		}

		public FilterConfigPart(Range range, CallPartyType partyType, IEnumerable<FilterCriterion> criteria, int priority, bool used)
		{
			Range = range;
			PartyType = partyType;
			m_criteria = criteria.Select(x => new FilterCriterion(x.Criterion, x.IsEnabled)).ToList();
			Priority = priority;
			Used = used;
		}

		public FilterConfigPart(XmlElement node)
		{
			Range = new Range(Xml_Helper.FindElement(node, "Range"));
			PartyType = Xml_Helper.GetValueEnum(node, "PartyType", CallPartyType.Unknown);
			Priority = Xml_Helper.GetSimpleValueInt(node, "Priority", DefaultPriority);
			Used = Xml_Helper.GetSimpleValueBool(node, "Used", true);
			m_criteria = new List<FilterCriterion>();
			XmlElement criteria = Xml_Helper.FindElement(node, "Criteria");
			if (criteria != null)
			{
				foreach (XmlElement item in criteria.ChildNodes.OfType<XmlElement>())
					m_criteria.Add(new FilterCriterion(item));
			}
		}

		/// <summary>
		/// Keeps exactly one entry per given criterion: missing ones take the given value, others
		/// are dropped.
		/// </summary>
		public void Coerce(IEnumerable<FilterCriterion> criteria)
		{
			m_criteria = criteria.Select(x => m_criteria.FirstOrDefault(c => c.Criterion == x.Criterion) ?? new FilterCriterion(x.Criterion, x.IsEnabled)).ToList();
		}

		public void Save(XmlElement node)
		{
			Range.Save(Xml_Helper.AddNode(node, "Range"));
			Xml_Helper.AddValue(node, "PartyType", PartyType);
			Xml_Helper.AddValue(node, "Priority", Priority);
			Xml_Helper.AddValue(node, "Used", Used);
			XmlElement criteria = Xml_Helper.AddNode(node, "Criteria");
			foreach (FilterCriterion item in m_criteria)
				item.Save(Xml_Helper.AddNode(criteria, "Criterion"));
		}
	}
}
