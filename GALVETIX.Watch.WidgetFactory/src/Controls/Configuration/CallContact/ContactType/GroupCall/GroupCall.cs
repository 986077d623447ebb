/*
 * Group-call parties. The base tags itself GroupData and offers a one-id constructor and a range
 * constructor; both chain to the parameterless one first, so Type is set before From and To. The
 * concrete classes only add their own Min and Max bounds. ToString picks a single-group label, an
 * all-groups label when the span equals the bounds, or a formatted range.
 */
using GALVETIX.Shared.Status.RuleFilter;
using GALVETIX.Watch.WidgetFactory.Properties;

namespace GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact.ContactType.GroupCall
{
    public abstract class GroupParty : CallParty
	{
        /// <summary>
        /// Only this constructor sets IsRange; the one-id form leaves it false.
        /// </summary>
        public GroupParty(Range targetRange) : this()
		{
			From = (int)targetRange.From;
			To = (int)targetRange.To;
			IsRange = true;
		}

        public GroupParty(uint target)
            : this()
		{
			From = (int)target;
			To = From;
		}

        public GroupParty()
		{
			Type = CallPartyType.GroupData;
		}

		public override string ToString()
		{
			if (Id.From == Id.To)
			{
				return Resources.Cfg_Bridge_ContactCall_group + Id.From;
			}

			// This test is reached only when From differs from To. For example, a GroupPartyCp
			// spanning 1..0xfe gets the all-groups text, while 3..9 falls through to the range
			// format.
			if (Id.From == Min && Id.To == Max)
			{
				return Resources.Cfg_Bridge_ContactCall_allGroups;
			}

			return string.Format(Resources.Cfg_Bridge_ContactCall_rangeGroups, Id.From, Id.To);
		}
	}

    public class GroupPartyGaldezo : GroupParty
    {
        public GroupPartyGaldezo(Range targetRange)
            : base(targetRange)
        {
            Min = 1;
            Max = 0xfffcdf;
        }

        public GroupPartyGaldezo(uint target)
            : base(target)
        {
            Min = 1;
            Max = 0xfffcdf;
        }

        public GroupPartyGaldezo()
        {
            Min = 1;
            Max = 0xfffcdf;
        }
    }

    public class GroupPartyCp : GroupParty
    {
        public GroupPartyCp(Range targetRange)
            : base(targetRange)
        {
            Min = 1;
            Max = 0xfe;
        }

        public GroupPartyCp(uint target)
            : base(target)
        {
            Min = 1;
            Max = 0xfe;
        }

        public GroupPartyCp()
        {
            Min = 1;
            Max = 0xfe;
        }
    }
}
