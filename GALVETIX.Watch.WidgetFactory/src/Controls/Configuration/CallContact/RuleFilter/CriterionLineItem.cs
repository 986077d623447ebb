/*
 * An immutable line that pairs a call party with a priority and an allow-or-deny flag.
 * RuleCriterion keeps a list of these, and RangedScopePanel reads Contact.Id and Priority from
 * them to place its bands. All three values are fixed in the constructor, since the setters are
 * private.
 */
using System.Text;
using GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact.ContactType;

namespace GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact.RuleFilter
{
    public class CriterionLineItem
    {
        public int Priority
        {
            get;
            private set;
        }
        public CallParty Contact
        {
            get;
            private
            set;
        }
        public bool IsCriterionAllowed
        {
            get;
            private set;
        }

        public CriterionLineItem(int priority, CallParty contact, bool criterionAllowed)
        {
            Priority = priority;
            Contact = contact;
            IsCriterionAllowed = criterionAllowed;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Priority: " + Priority);
            // Contact may be null; Priority and the flag are value types and always print.
            sb.AppendLine("Contact: " + (Contact != null ? Contact.ToString() : "Null"));
            sb.AppendLine("IsCriterionAllowed: " + IsCriterionAllowed);
            return sb.ToString();
        }
    }
}
