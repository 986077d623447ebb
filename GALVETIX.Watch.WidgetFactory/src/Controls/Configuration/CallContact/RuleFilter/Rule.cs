/*
 * For one FilterConfig, builds a lookup from each listed criterion to a RuleCriterion that holds
 * the config's used parts as prioritized party lines. It then answers allow or deny for an id
 * range. A config that is not Used allows everything, and so does any criterion with no entry in
 * the lookup.
 */
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Shared.Status;
using GALVETIX.Shared.Status.RuleFilter;
using GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact.ContactType;

namespace GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact.RuleFilter
{
    public class Rule
    {
        public bool Used { get { return m_config.Used;} }

        FilterConfig m_config;
        Dictionary<FilterCriteria, RuleCriterion> m_items = new Dictionary<FilterCriteria, RuleCriterion>();
        bool m_allowNotScopedContacts;

        protected Rule()
        {}

        public Rule(FilterConfig config, SystemTypes systemMode) : this()
        {
            m_config = config;
            // An AllowDeny default order means ids matched by no part are allowed; any other order
            // denies them.
            m_allowNotScopedContacts = m_config.DefaultOrder == AllowDenyFilter.OrderType.AllowDeny;

            foreach (FilterCriteria crit in config.FilterCriteria)
            {
                RuleCriterion criterion = new RuleCriterion(crit, m_allowNotScopedContacts);
                // Only used parts are added, in ascending priority. Each part must hold exactly
                // one entry for the criterion, since Single throws on none or several.
                foreach (FilterConfigPart part in config.Parts.OrderBy(o => o.Priority).ToList())
                {
                    if (part.Used)
                    {
                        FilterCriterion item = part.Criteria.Single(x => x.Criterion == crit);
                        CallParty party = CallPartyFactory.CreateParty(systemMode, part.PartyType, part.Range);
                        criterion.Add(party, item.IsEnabled, part.Priority);
                    }
                }
                // Dictionary.Add throws if config.FilterCriteria lists the same criterion twice.
                m_items.Add(criterion.Type, criterion);
            }
        }


        public IEnumerable<RuleCriterion> Criterions
        {
            get
            {
                // Returns a new list on each read, so callers cannot change the rule's own
                // dictionary through it.
                List<RuleCriterion> ls = new List<RuleCriterion>();
                foreach(var item in m_items.Values)
                {
                    ls.Add(item);
                }
                return ls;
            }
        }

        /// <summary>
        /// true - звонок разрешен в данном режиме
        /// </summary>
        public bool Test(FilterCriteria criterion, Range id)
        {
            if (!Used)
            {
                return true;
            }
            RuleCriterion crit = null;
            return m_items.TryGetValue(criterion, out crit) ? crit.Test(id) : true;
        }
    }
}
