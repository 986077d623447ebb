/*
 * Supplies ready-made criterion sets, each enabling its criteria with true. BasicPersistanceData
 * is the set PersistanceRuleChecker passes when coercing the private, group and all-call parts,
 * and each read returns a new list of three. The other three properties are iterator blocks that
 * each yield one criterion, so every enumeration creates fresh FilterCriterion objects.
 */
using System.Collections.Generic;
using GALVETIX.Shared.Status.RuleFilter;

namespace GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact.RuleFilter
{
    public class FilterRules
    {
        public static IEnumerable<FilterCriterion> BasicPersistanceData
        {
            get
            {
                return new List<FilterCriterion>
                {
                    new FilterCriterion(FilterCriteria.AccessToPersistanceData, true),
                    new FilterCriterion(FilterCriteria.AllowUnitToUnitVoice, true),
                    new FilterCriterion(FilterCriteria.AllowGroupVoice, true),
                };
            }
        }

        public static IEnumerable<FilterCriterion> AllowCallsFromSubscribers
        {
            get
            {
                yield return new FilterCriterion(FilterCriteria.AllowCallsFromSubscribers, true);
            }
        }

        public static IEnumerable<FilterCriterion> AllowCallsOnGroups
        {
            get
            {
                yield return new FilterCriterion(FilterCriteria.AllowCallsOnGroups, true);
            }
        }

        public static IEnumerable<FilterCriterion> AllowCallsToSubscribers
        {
            get
            {
                yield return new FilterCriterion(FilterCriteria.AllowCallsToSubscribers, true);
            }
        }
    }
}
