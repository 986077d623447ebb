/*
 * Turns one repeater alarm record into a display entry. The alarm kind, severity and state are
 * copied straight from the record, while the name and description come from the shared lookup
 * keyed by that alarm kind.
 */
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.EngineMirroredObjects.XNL.Messages.XCMP.Repeater;

using Extensions = GALVETIX.Watch.Objects.Extensions;

namespace GALVETIX.Watch.Objects.TrboSystem
{
    /// <summary>
    /// Display entry for one repeater alarm, built from RepeaterAlarmData.
    /// </summary>
    public class AlarmItem
    {
        /// <summary>
        /// Never assigned, so ErrorText always returns null.
        /// </summary>
        private readonly string m_errorText;

        /// <summary>
        /// The same value keys the name lookup in the constructor, so Name and Description always
        /// match this alarm kind.
        /// </summary>
        public WatchEventType Alarm { get; private set; }

        public string Name { get; private set; }

        public RepeaterAlarmTypes Severity { get; private set; }

        public string Description { get; private set; }

        public RepeaterAlarmStates State { get; private set; }

        public string ErrorText => this.m_errorText;

        public AlarmItem(RepeaterAlarmData alarmInfo)
        {
            this.Alarm = alarmInfo.AlarmName;
            this.Severity = alarmInfo.AlarmType;
            (string Name, string Description, string ErrorText) alarmNames = Extensions.GetNames(alarmInfo.AlarmName);
            (this.Name, this.Description, _) = alarmNames;
            this.State = alarmInfo.AlarmState;
        }
    }
}
