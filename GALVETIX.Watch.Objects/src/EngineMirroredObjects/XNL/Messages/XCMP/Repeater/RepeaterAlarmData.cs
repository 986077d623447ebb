/*
 * Holds one alarm reported by a repeater: its type, state, name, timestamp and optional diagnostic
 * data. The Type, State and Name setters raise PropertyChanged only when the value actually
 * changes. The AlarmTime setter works the same way, while the Diagnostic setter raises no
 * notification. Constructors assign the fields directly, so building an object never fires events.
 * The same data can be written as JSON under short property names or in a fixed binary layout that
 * Serialize and Deserialize must keep in matching order.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using GALVETIX.Shared.Common;
using Newtonsoft.Json;

namespace GALVETIX.Watch.Objects.EngineMirroredObjects.XNL.Messages.XCMP.Repeater
{
    /// <summary>
    /// A simple class representing an alarm reported by a repeater
    /// </summary>
    public class RepeaterAlarmData : ISerializableObject, INotifyPropertyChanged
    {
        private RepeaterAlarmTypes m_alarmType;
        private RepeaterAlarmStates m_alarmState;
        private WatchEventType m_alarmName;
        private TimeSpan m_alarmTime;
        private RepeaterDiagnosticData m_diagnostic;

        [JsonProperty("Type")]
        public RepeaterAlarmTypes AlarmType
        {
            get
            {
                return m_alarmType;
            }

            set
            {
                if (value != m_alarmType)
                {
                    m_alarmType = value;
                    OnPropertyChanged();
                }
            }
        }

        [JsonProperty("State")]
        public RepeaterAlarmStates AlarmState
        {
            get
            {
                return m_alarmState;
            }

            set
            {
                if (m_alarmState != value)
                {
                    m_alarmState = value;
                    OnPropertyChanged();
                }
            }
        }

        [JsonProperty("Name")]
        public WatchEventType AlarmName
        {
            get
            {
                return m_alarmName;
            }
            set
            {
                if (value != m_alarmName)
                {
                    m_alarmName = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Represents the timestamp of the AlarmData packet 
        /// </summary>
        [JsonIgnore]
        public TimeSpan AlarmTime
        {
            get
            {
                return m_alarmTime;
            }
            set
            {
                if (m_alarmTime != value)
                {
                    m_alarmTime = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Setting this property raises no PropertyChanged event, so bound views are not told about
        /// a new diagnostic object.
        /// </summary>
        [JsonProperty("Diag")]
        public RepeaterDiagnosticData Diagnostic
        {
            get
            {
                return m_diagnostic;
            }
            set
            {
                m_diagnostic = value;
            }
        }

        [JsonConstructor]
        public RepeaterAlarmData() { }
        /// <summary>
        /// Create an alarm data object from its values
        /// </summary>
        /// <param name="name"></param>
        /// <param name="severity"></param>
        /// <param name="state"></param>
        /// <param name="time"></param>
        /// <param name="diagnostics"></param>
        public RepeaterAlarmData(WatchEventType name, RepeaterAlarmTypes severity, RepeaterAlarmStates state, TimeSpan time, RepeaterDiagnosticData diagnostics)
        {
            m_alarmName = name;
            m_alarmType = severity;
            m_alarmState = state;
            m_alarmTime = time;
            m_diagnostic = diagnostics;
        }

        /// <summary>
        /// Create a RepeaterAlarmData by reading up its contents from a Binary reader
        /// </summary>
        /// <param name="reader">The Binary reader containing the serialized Alarm Data</param>
        public RepeaterAlarmData(BinaryReader reader)
        {
            // The fields start at their defaults and are filled from the stream, so the diagnostic
            // stays null when the stream says none was written.
            Deserialize(reader);
        }

        /// <summary>
        /// Write the Alarm Data into a Binary Writer
        /// </summary>
        /// <param name="writer">the Binary Writer to contain the Alarm Data</param>
        public void Serialize(BinaryWriter writer)
        {
            // Binary layout: type, state and name as Int32 enum values, then the time as Int64
            // ticks, then a bool flag and optionally the diagnostic. For example, an AlarmTime of
            // 1 second is written as 10,000,000 ticks.
            writer.Write((int)AlarmType);
            writer.Write((int)AlarmState);
            writer.Write((int)AlarmName);
            writer.Write(AlarmTime.Ticks);

            // The flag tells Deserialize whether diagnostic bytes follow; a null diagnostic writes
            // only this single false byte.
            bool diagon = (Diagnostic != null);
            writer.Write(diagon);

            if (diagon)
                Diagnostic.Serialize(writer);

        }

        public void Deserialize(BinaryReader reader)
        {
            // Values are read in exactly the order Serialize wrote them; any change to one method
            // must be mirrored in the other.
            m_alarmType = (RepeaterAlarmTypes)reader.ReadInt32();
            m_alarmState = (RepeaterAlarmStates)reader.ReadInt32();
            m_alarmName = (WatchEventType)reader.ReadInt32();
            m_alarmTime = TimeSpan.FromTicks(reader.ReadInt64());

            // When the flag is false, m_diagnostic keeps whatever value it already held rather
            // than being set to null.
            if (reader.ReadBoolean())
            {
                m_diagnostic = new RepeaterDiagnosticData(reader);
            }
        }

        /// <summary>
        /// Returns a multi-line text dump, one line per field, each starting with the given prefix.
        /// The diagnostic line appears only when diagnostic data is present.
        /// </summary>
        public string Dump(string prefix)
        {
            StringBuilder bld = new StringBuilder();
            bld.AppendLine(prefix + "AlarmType: " + m_alarmType.ToString());
            bld.AppendLine(prefix + "AlarmState: " + m_alarmState.ToString());
            bld.AppendLine(prefix + "AlarmName: " + m_alarmName.ToString());
            bld.AppendLine(prefix + "AlarmTime: " + m_alarmTime.ToString());
            if (m_diagnostic != null)
                bld.AppendLine(prefix + "Diagnostic: " + m_diagnostic?.ToString());


            return bld.ToString();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters can call this without
        /// arguments.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
