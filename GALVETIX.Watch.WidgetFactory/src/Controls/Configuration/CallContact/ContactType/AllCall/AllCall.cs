/*
 * Defines the all-call party kind. The abstract base tags itself AllPartyData and prints one fixed
 * resource label whatever its ids are. Each concrete variant sets Min, Max, From and To to a
 * single broadcast id taken from CallParty's static constants, so an instance covers exactly that
 * one id.
 */
using GALVETIX.Shared.Status.RuleFilter;
using GALVETIX.Watch.WidgetFactory.Properties;

namespace GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact.ContactType.AllCall
{
    public abstract class AllSystemParty : CallParty
	{
        public AllSystemParty()
		{
			Type = CallPartyType.AllPartyData;
		}

		public override string ToString()
		{
			return Resources.Cfg_Persistance_AllCall;
		}
	}

    public class AllSystemPartyGaldezo : AllSystemParty
    {
        /// <summary>
        /// Equals 0xffffff, the target id that IsAllCall in PersistanceRuleChecker matches for the
        /// IpSiteConnect, TrboDirect and GaldezoDirect modes.
        /// </summary>
        private uint galdezo_broadcast = (uint)AllCall_IPSiteConnect;

        public AllSystemPartyGaldezo() : base()
        {
            Min = (int)galdezo_broadcast;
            Max = (int)galdezo_broadcast;
            From = (int)galdezo_broadcast;
            To = From;
        }
    }

    public class AllSystemPartyCp : AllSystemParty
    {
        /// <summary>
        /// Equals 255, the target id IsAllCall matches for the two CapacityPlus modes.
        /// </summary>
        private uint capacityPlus_broadcast = (uint)AllCall_CapacityPlus;

        public AllSystemPartyCp()
            : base()
        {
            Min = (int)capacityPlus_broadcast;
            Max = (int)capacityPlus_broadcast;
            From = (int)capacityPlus_broadcast;
            To = From;
        }
    }
}
