/*
 * Holds the prioritized party lines for one filter criterion and decides whether an id range is
 * allowed. Lines are scanned from the highest priority value to the lowest, and each matching line
 * overwrites the result, so the matching line with the lowest priority value wins. No match falls
 * back to the not-scoped setting, and any exception yields allow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Shared.Status.RuleFilter;
using GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact.ContactType;

namespace GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact.RuleFilter
{
    public class RuleCriterion
    {
        public FilterCriteria Type
        {
            get;
            private set;
        }

        private readonly bool m_allowNotScopedContacts;

        public RuleCriterion(FilterCriteria criterion, bool allowNotScopedContacts)
        {
            Type = criterion;
            m_allowNotScopedContacts = allowNotScopedContacts;
        }

        private List<CriterionLineItem> m_items = new List<CriterionLineItem>();
        public IEnumerable<CriterionLineItem> Items { get { return m_items.AsReadOnly(); } }

        public void Add(CallParty contact, bool criterionAllowed)
        {
            // Needs at least one existing line, since Max over an empty list throws. The new line
            // gets one more than the current highest priority, for example 4 after priorities 1
            // and 3.
            int priorMax = m_items.Max(x => x.Priority);
            m_items.Add(new CriterionLineItem(++priorMax, contact, criterionAllowed));
        }

        public void Add(CallParty contact, bool criterionAllowed, int priority)
        {
            m_items.Add(new CriterionLineItem(priority, contact, criterionAllowed));
        }

        public void Remove(CallParty contact)
        {
            // Matches by reference, and Single throws unless exactly one line holds this party
            // instance.
            var item = m_items.Single(x => x.Contact == contact);
            m_items.Remove(item);
        }

        /// <summary>
        /// false - запрещен, true - разрешен
        /// </summary>
        public bool Test(Range callContact)
        {
            try
            {
                bool? res = null;
                // Example: line A has priority 1 and denies 1..100, line B has priority 5 and
                // allows 50..60. For an id that IsWithin both, B is seen first and A last, so the
                // result is deny.
                foreach (var item in m_items.OrderByDescending(x => x.Priority))
                {
                    if (callContact.IsWithin(item.Contact.Id))
                    {
                        res = item.IsCriterionAllowed;
                    }
                }
                if (res == null)
                {
                    // An id covered by no line follows the not-scoped setting.
                    return m_allowNotScopedContacts;
                }
                return res.Value;
            }
            catch
            {
                return true;
            }
        }
    }
}
