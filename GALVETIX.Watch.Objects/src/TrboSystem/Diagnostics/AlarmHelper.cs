/*
 * Reduces a set of alarms to the worst one currently detected, in two overloads. Both ignore any
 * alarm whose state is not Detected and rank Major above Minor above Information. The first maps
 * repeater alarm records to a summary status, while the second returns the most severe alarm
 * record itself, or an empty one.
 */
namespace GALVETIX.Watch.Objects.TrboSystem.Diagnostics
{
    using System.Collections.Generic;
    using System.Linq;
    using GALVETIX.Watch.Objects.EngineMirroredObjects;
    using GALVETIX.Watch.Objects.EngineMirroredObjects.XNL.Messages.XCMP.Repeater;
    using GALVETIX.Watch.Objects.Rest.Data.Parts;

    //-----------------------------------------------------------------------
    //   Propose: Helper class of Alarm
    //-----------------------------------------------------------------------
    public static class AlarmHelper
    {
        /// <summary>
        /// Returns AllOK for an empty set or one with no Detected alarms. The input is turned into
        /// a list once, so the emptiness check and the filter below do not enumerate a lazy source
        /// twice.
        /// </summary>
        public static RepeaterAlarmStatus GetWorstAlarm(IEnumerable<RepeaterAlarmData> alarms)
        {
            // Handler empty
            IList<RepeaterAlarmData> alarmList = alarms as IList<RepeaterAlarmData> ?? alarms.ToList();
            if (alarmList.Any() == false) return RepeaterAlarmStatus.AllOK;
            
            // Defaults
            RepeaterAlarmTypes worst = RepeaterAlarmTypes.Information;
            // Stays false unless a Detected alarm of one of the three ranked types is found, so
            // Detected alarms of any other type still yield AllOK.
            bool isAnyActive = false;
            
            // All active types in this repeater
            List<RepeaterAlarmTypes> allTypes = alarmList.Where(x => x.AlarmState == RepeaterAlarmStates.Detected).Select(x => x.AlarmType).ToList();
            
            // Looking for worst reason
            if (allTypes.Any(x => x == RepeaterAlarmTypes.Information)) { isAnyActive = true; worst = RepeaterAlarmTypes.Information; }
            // The checks run from least to most severe, so each later match overwrites the earlier
            // one: Detected types {Information, Minor} end with worst = Minor and return
            // MinorAlarm.
            if (allTypes.Any(x => x == RepeaterAlarmTypes.Minor)) { isAnyActive = true; worst = RepeaterAlarmTypes.Minor; }
            if (allTypes.Any(x => x == RepeaterAlarmTypes.Major)) { isAnyActive = true; worst = RepeaterAlarmTypes.Major; }
            
            // Return status
            if (isAnyActive)
            {
                switch (worst)
                {
                    case RepeaterAlarmTypes.Major: return RepeaterAlarmStatus.MajorAlarm;
                    case RepeaterAlarmTypes.Minor: return RepeaterAlarmStatus.MinorAlarm;
                    case RepeaterAlarmTypes.Information: return RepeaterAlarmStatus.InformationAlarm;
                    default: return RepeaterAlarmStatus.AllOK;
                }
            }
            return RepeaterAlarmStatus.AllOK;
        }
        /// <summary>
        /// Returns the first Detected alarm, in input order, of the highest severity present,
        /// checking Major, Minor, Information and Unset in turn. A null input, no Detected alarms,
        /// or Detected alarms with none of those severities all give AlarmData.Empty. Example:
        /// Detected [Minor A, Major B, Major C] returns B.
        /// </summary>
        public static AlarmData GetWorstAlarm(IEnumerable<AlarmData> alarms)
        {
            AlarmData defaultAlarm = AlarmData.Empty; // initial alarm type

            if (alarms == null) return defaultAlarm;

            // ReSharper disable once SimplifyLinqExpressionUseAll
            var detectedOnly = alarms.Where(x => x.State == StateType.Detected).ToList();
            
            if (detectedOnly.Any() == false) return defaultAlarm;

            // Return first severity of Major, if any.
            var majorOnly = detectedOnly.Where(x => x.Severity == SeverityType.Major).ToList();
            if (majorOnly.Any()) return majorOnly.First();

            // Return first severity of Minor, if any.
            var minorOnly = detectedOnly.Where(x => x.Severity == SeverityType.Minor).ToList();
            if (minorOnly.Any()) return minorOnly.First();

            // Return first severity of Information, if any.
            var informationOnly = detectedOnly.Where(x => x.Severity == SeverityType.Information).ToList();
            if (informationOnly.Any()) return informationOnly.First();

            // Return first severity of Unset, if any.
            var unsetOnly = detectedOnly.Where(x => x.Severity == SeverityType.Unset).ToList();
            if (unsetOnly.Any()) return unsetOnly.First();

            // Otherwise, return an empty alarm.
            return defaultAlarm;
        }
    }
}
