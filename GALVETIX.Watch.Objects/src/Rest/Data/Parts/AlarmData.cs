/*
 * Holds one alarm's event type, severity and state, and raises PropertyChanged through SetField
 * whenever a property actually changes value. Setting Type also fills Name, Description and
 * ShortDescription from the type's GetNames result, so those three texts follow the type unless
 * they are assigned afterwards. Repeater alarm records are mapped into this model through the
 * private Convert overloads. There are two kinds of equality: the == operator and Equals compare
 * every field, while TypeComparer matches alarms by Type alone. Serialize and Deserialize write
 * and read the same six fields in the same order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using GALVETIX.Shared.Common;
using static GALVETIX.Watch.Objects.Extensions;

namespace GALVETIX.Watch.Objects.Rest.Data.Parts
{
    public sealed class AlarmData : System.ComponentModel.INotifyPropertyChanged, ISerializableObject
    {
        private WatchEventType m_type;
        private SeverityType m_severity;
        private StateType m_state;
        private string m_name;
        private string m_description;
        private string m_shortDescription;

        public WatchEventType Type
        {
            get => m_type;
            set
            {
                // SetField returns false when the type is unchanged. The names are therefore
                // recomputed, and their change events raised, only for a new type, and assigning
                // the same type again leaves names that were set by hand intact.
                if (SetField(ref m_type, value))
                {
                    (Name, Description, ShortDescription) = value.GetNames();
                }
            }
        }

        public SeverityType Severity
        {
            get => m_severity;
            set => SetField(ref m_severity, value);
        }

        public StateType State
        {
            get => m_state;
            set => SetField(ref m_state, value);
        }

        /// <summary>
        /// The three text properties are ignored by JSON, so after JSON deserialization they come
        /// only from the Type setter.
        /// </summary>
        [JsonIgnore]
        public string Name
        {
            get => m_name;
            set => SetField(ref m_name, value);
        }

        [JsonIgnore]
        public string Description
        {
            get => m_description;
            set => SetField(ref m_description, value);
        }

        [JsonIgnore]
        public string ShortDescription
        {
            get => m_shortDescription;
            set => SetField(ref m_shortDescription, value);
        }

        /// <summary>
        /// Each read builds a new instance. The object initializer runs after the constructor, so
        /// its placeholder texts overwrite whatever GetNames returned for Unset.
        /// </summary>
        public static AlarmData Empty
        {
            get
            {
                return new AlarmData(WatchEventType.Unset, SeverityType.Unset, StateType.Unset)
                {
                    Name = "Empty Alarm",
                    Description = "Empty Alarm",
                    ShortDescription = "Empty Alarm"
                };
            }
        }

        /// <summary>
        /// Used by JSON deserialization; the fields keep their defaults until the serializer
        /// assigns Type, Severity and State through their setters.
        /// </summary>
        [JsonConstructor]
        public AlarmData()
        {
        }

        public AlarmData(EngineMirroredObjects.XNL.Messages.XCMP.Repeater.RepeaterAlarmData rad)
            : this(rad.AlarmName, Convert(rad.AlarmType), Convert(rad.AlarmState))
        {
        }

        /// <summary>
        /// All three assignments go through the property setters, so the Type setter fills the name
        /// fields here as well.
        /// </summary>
        public AlarmData(WatchEventType type, SeverityType severity, StateType state)
        {
            Type = type;
            Severity = severity;
            State = state;
        }

        /// <summary>
        /// Any state other than Released or Detected maps to Unset rather than throwing.
        /// </summary>
        private static StateType Convert(EngineMirroredObjects.RepeaterAlarmStates obj)
        {
            switch (obj)
            {
                case EngineMirroredObjects.RepeaterAlarmStates.Released:
                    return StateType.Released;
                case EngineMirroredObjects.RepeaterAlarmStates.Detected:
                    return StateType.Detected;
                default:
                    return StateType.Unset;
            }
        }

        /// <summary>
        /// Maps a repeater alarm type to a severity. Information, Major and Minor map by name, and
        /// any other value gives Unset instead of throwing.
        /// </summary>
        private static SeverityType Convert(EngineMirroredObjects.RepeaterAlarmTypes obj)
        {
            switch (obj)
            {
                case EngineMirroredObjects.RepeaterAlarmTypes.Information:
                    return SeverityType.Information;
                case EngineMirroredObjects.RepeaterAlarmTypes.Major:
                    return SeverityType.Major;
                case EngineMirroredObjects.RepeaterAlarmTypes.Minor:
                    return SeverityType.Minor;
                default:
                    return SeverityType.Unset;
            }
        }

        /// <summary>
        /// Copies only Severity and State. The names depend on Type, which must already match or
        /// InvalidOperationException is thrown, so they are left as they are.
        /// </summary>
        public void Update(AlarmData other)
        {
            if (Type != other.Type) throw new InvalidOperationException();

            Severity = other.Severity;
            State = other.State;
        }

        /// <summary>
        /// Two null references are equal, and null is never equal to an instance. Otherwise all six
        /// fields must match, with strings compared by ordinal value.
        /// </summary>
        public static bool operator ==(AlarmData a1, AlarmData a2)
        {
            if (ReferenceEquals(a1, null) && ReferenceEquals(a2, null)) return true;
            if (ReferenceEquals(a1, null) || ReferenceEquals(a2, null)) return false;
            return a1.Type == a2.Type &&
                   a1.Severity == a2.Severity &&
                   a1.State == a2.State &&
                   a1.Name == a2.Name &&
                   a1.Description == a2.Description &&
                   a1.ShortDescription == a2.ShortDescription;
        }

        public static bool operator !=(AlarmData a1, AlarmData a2)
        {
            return !(a1 == a2);
        }

        /// <summary>
        /// Treats alarms as the same when their Type matches, ignoring severity, state and texts.
        /// The hash is the integer value of Type, which keeps it consistent with that equality.
        /// </summary>
        private sealed class TypeEqualityComparer : IEqualityComparer<AlarmData>
        {
            public bool Equals(AlarmData x, AlarmData y)
            {
                if (ReferenceEquals(x, y)) return true;
                if (ReferenceEquals(x, null)) return false;
                if (ReferenceEquals(y, null)) return false;
                if (x.GetType() != y.GetType()) return false;
                return x.Type == y.Type;
            }

            public int GetHashCode(AlarmData obj)
            {
                return (int)obj.Type;
            }
        }

        public static IEqualityComparer<AlarmData> TypeComparer { get; } = new TypeEqualityComparer();

        /// <summary>
        /// Compares the same six fields as the == operator; Equals(object) below reaches it only
        /// with an AlarmData argument.
        /// </summary>
        private bool Equals(AlarmData other)
        {
            return m_severity == other.m_severity && m_state == other.m_state && m_name == other.m_name && m_description == other.m_description && m_shortDescription == other.m_shortDescription && Type == other.Type;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            return obj is AlarmData && Equals((AlarmData)obj);
        }

        /// <summary>
        /// Mixes the fields that Equals compares, using the multiplier 397, in unchecked arithmetic
        /// so that overflow wraps instead of throwing. Every field is mutable, so an instance used
        /// as a dictionary key or set member must not be changed while it is stored there.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                // If Severity were 2 and State 1, the hash would be 2*397 = 794, and 794 ^ 1 =
                // 795, before the strings are mixed in.
                int hashCode = (int)m_severity;
                hashCode = (hashCode * 397) ^ (int)m_state;
                hashCode = (hashCode * 397) ^ (m_name != null ? m_name.GetHashCode() : 0);
                // ReSharper disable once NonReadonlyMemberInGetHashCode
                hashCode = (hashCode * 397) ^ (m_description != null ? m_description.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (m_shortDescription != null ? m_shortDescription.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (int)Type;
                return hashCode;
            }
        }

        public override string ToString()
        {
            return $"AlarmData {Type} {Severity} {State} {Name} {ShortDescription}";
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns whether the field changed. A value equal under the default comparer leaves the
        /// field alone and raises no event, and CallerMemberName supplies the calling property's
        /// name for the event.
        /// </summary>
        private bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// Writes the three enum values as 32-bit integers, then the three strings with
        /// BinaryWriter's length prefix. Null strings are written as empty, so a round trip turns
        /// null text into empty text.
        /// </summary>
        public void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write((int)Type);
            writer.Write((int)Severity);
            writer.Write((int)State);
            writer.Write(Name ?? string.Empty);
            writer.Write(Description ?? string.Empty);
            writer.Write(ShortDescription ?? string.Empty);
        }

        /// <summary>
        /// Must read in exactly the order Serialize wrote. Setting Type first makes its setter fill
        /// the names from GetNames, and the three string reads that follow then overwrite them with
        /// the stored texts.
        /// </summary>
        public void Deserialize(System.IO.BinaryReader reader)
        {
            Type = (WatchEventType)reader.ReadInt32();
            Severity = (SeverityType)reader.ReadInt32();
            State = (StateType)reader.ReadInt32();
            Name = reader.ReadString();
            Description = reader.ReadString();
            ShortDescription = reader.ReadString();
        }
    }
}
