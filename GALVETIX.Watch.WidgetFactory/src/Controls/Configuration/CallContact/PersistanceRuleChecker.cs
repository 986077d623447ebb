/*
 * Decides whether a log record passes the persistence filters of one system mode. The constructor
 * first coerces the private, group and all-call parts of the config to the Min..Max bounds of a
 * default party from CallPartyFactory. Only after that does it build one Rule per part, so each
 * rule reads the coerced data. Test sends a record to one of those three rules according to its
 * IsGroup flag and target id. The mode chosen at construction also fixes which target id counts as
 * an all-call.
 */
using System.Linq;
using GALVETIX.Shared.Status;
using GALVETIX.Shared.Status.RuleFilter;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.NotifyMessages;
using GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact.ContactType;
using GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact.RuleFilter;

namespace GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact
{
	public class PersistanceRuleChecker
	{
        /// <summary>
        /// Set once in the constructor and read by IsAllCall on every group record.
        /// </summary>
        private SystemTypes m_mode;

        public PersistanceRuleChecker(PersistanceFilterConfig config, SystemTypes mode)
        {
            m_mode = mode;

            CallParty allPartyDataGroup = CallPartyFactory.CreateParty(mode, CallPartyType.AllPartyData);
            CallParty groupDataGroup = CallPartyFactory.CreateParty(mode, CallPartyType.GroupData);
            CallParty privateDataGroup = CallPartyFactory.CreateParty(mode, CallPartyType.PrivateData);
            
            // Each part is coerced with the bounds of its own party type and the
            // BasicPersistanceData criteria. This must happen before the Rule constructors below
            // read the same config parts.
            config.PrivateConfig.Coerce((uint)privateDataGroup.Min, (uint)privateDataGroup.Max, CallPartyType.PrivateData, FilterRules.BasicPersistanceData);
            config.GroupConfig.Coerce((uint)groupDataGroup.Min, (uint)groupDataGroup.Max, CallPartyType.GroupData, FilterRules.BasicPersistanceData);
            config.VoiceAllCallConfig.Coerce((uint)allPartyDataGroup.Min, (uint)allPartyDataGroup.Max, CallPartyType.AllPartyData, FilterRules.BasicPersistanceData);
        
            m_privateRule = new Rule(config.PrivateConfig, mode);
            m_groupRule = new Rule(config.GroupConfig, mode);
            m_allCallRule = new Rule(config.VoiceAllCallConfig, mode);
        }

        /// <summary>
        /// Static entry point for other callers. It builds a default part spanning the full
        /// Min..Max of the mode's party type and passes that range's ends and the given criteria to
        /// config.Coerce.
        /// </summary>
        public static void Coerce(SystemTypes systemType, FilterConfig config, CallPartyType callType, System.Collections.Generic.IEnumerable<FilterCriterion> criteria)
        {
            FilterConfigPart defaultPart = CreateDefaultPart(systemType, callType, criteria);
            config.Coerce(defaultPart.Range.From, defaultPart.Range.To, callType, criteria);
        }

        private static FilterConfigPart CreateDefaultPart(SystemTypes systemType, CallPartyType callType, System.Collections.Generic.IEnumerable<FilterCriterion> criteria)
        {
            // Only Min, Max and Type of the factory's party are used, so the part covers the whole
            // id span that the party type allows in this mode.
            CallParty callPartType = CallPartyFactory.CreateParty(systemType, callType);

            return new FilterConfigPart(
                new Range((uint)callPartType.Min, (uint)callPartType.Max),
                callPartType.Type,
                criteria,
                int.MaxValue,
                true);
        }

        private Rule m_privateRule;
        private Rule m_groupRule;
        private Rule m_allCallRule;

        /// <summary>
        /// Non-group records are checked by SourceId against the private rule. Group records are
        /// checked by TargetId, against the all-call rule when IsAllCall matches and against the
        /// group rule otherwise. In each case the id is wrapped in a Range built from that single
        /// value.
        /// </summary>
        public bool Test(LogRecord logRecord, FilterCriteria criterion)
        {
            if (!logRecord.IsGroup)
            {
                Range range = new Range(logRecord.SourceId);
                var rule = m_privateRule;
                return Test(logRecord, criterion, rule, range);
            }

            if (IsAllCall(logRecord.TargetId))
            {
                var rule = m_allCallRule;
                Range range = new Range(logRecord.TargetId);
                return Test(logRecord, criterion, rule, range);
            }
            else
            {
                var rule = m_groupRule;
                Range range = new Range(logRecord.TargetId);
                return Test(logRecord, criterion, rule, range);
            }
        }

        private bool Test(LogRecord logRecord, FilterCriteria criterion, Rule rule, Range range)
        {
            var iRes = rule.Test(criterion, range);
            if ((iRes) && (criterion == FilterCriteria.AllowUnitToUnitVoice) && (logRecord.Protocol == NotifyClass.Voice))
            {
                iRes = true;
            }
            return iRes;
        }

        /// <summary>
        /// Maps the mode to its all-call target id: 255 for the two CapacityPlus modes and 0xffffff
        /// for the other three listed. These are the values of AllCall_CapacityPlus and
        /// AllCall_IPSiteConnect in CallParty. Any other mode throws on the first group record that
        /// reaches this check.
        /// </summary>
        private bool IsAllCall(uint targetId)
        {
            switch (m_mode)
            {
                case SystemTypes.CapacityPlus:
                case SystemTypes.LinkedCapacityPlus:
                    return targetId == 255;
                case SystemTypes.IpSiteConnect:
                case SystemTypes.TrboDirect:
                case SystemTypes.GaldezoDirect:
                    return targetId == 0xffffff;
                default:
                    throw new System.Exception("Unknown Config.Mode: " + m_mode);
            }
        }
	}
}
