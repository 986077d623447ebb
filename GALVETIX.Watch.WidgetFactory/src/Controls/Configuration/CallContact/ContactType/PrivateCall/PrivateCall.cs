/*
 * Private-call parties follow the same pattern as the group ones. The base tags itself
 * PrivateData, its one-id and range constructors chain to the parameterless one, and the concrete
 * classes set Min and Max after the base has set From and To. Unlike the group version, ToString
 * tests IsRange instead of comparing From with To, so a range built with equal ends still prints
 * as a range.
 */
using GALVETIX.Shared.Status.RuleFilter;
using GALVETIX.Watch.WidgetFactory.Properties;

namespace GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact.ContactType.PrivateCall
{
    public abstract class PrivateParty : CallParty
	{
        public PrivateParty(Range sourceRange) : this()
		{
			From = (int)sourceRange.From;
			To = (int)sourceRange.To;
			IsRange = true;
		}

        public PrivateParty(uint source)
            : this()
		{
			From = (int)source;
			To = From;
		}

        public PrivateParty()
		{
			Type = CallPartyType.PrivateData;
		}

		public override string ToString()
		{
			if (!IsRange)
			{
				return From.ToString();
			}
			// For example, a PrivatePartyCp built over 1..0xffff prints the all-subscribers text,
			// and one built over 5..9 uses the range format.
			if (From == Min && To == Max)
			{
				return Resources.Cfg_ContactCall_allSubscribers;
			}

			return string.Format(Resources.Cfg_ContactCall_rangeSubscribers, Id.From, Id.To);
		}
	}

    public class PrivatePartyGaldezo : PrivateParty
    {
        public PrivatePartyGaldezo(uint source) : base(source)
        {
            Min = 1;
            // Subscriber ids run from 1 to 0xffffff in GALDEZO type modes.
            Max = 0xffffff;
        }

        public PrivatePartyGaldezo(Range sourceRange)
            : base(sourceRange)
        {
            Min = 1;
            Max = 0xffffff;
        }

        public PrivatePartyGaldezo()
        {
            Min = 1;
            Max = 0xffffff;
        }
    }

    public class PrivatePartyCp : PrivateParty
    {
        public PrivatePartyCp(uint source)
            : base(source)
        {
            Min = 1;
            Max = 0xffff;
        }

        public PrivatePartyCp(Range sourceRange)
            : base(sourceRange)
        {
            Min = 1;
            Max = 0xffff;
        }

        public PrivatePartyCp()
        {
            Min = 1;
            Max = 0xffff;
        }
    }
}
