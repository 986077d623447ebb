/*
 * Holds one diagnostic reading: a type and an optional numeric value. It has a binary form, and
 * its JSON names are "Type" and "Value". A shared comparer treats two readings as equal by type
 * alone, which lets collections match entries regardless of their values. Only changes to the
 * value raise PropertyChanged.
 */
using System.ComponentModel;
using System.IO;
using System.Collections.Generic;
using GALVETIX.Shared.Common;
using Newtonsoft.Json;

namespace GALVETIX.Watch.Objects.EngineMirroredObjects.XNL.Messages.XCMP.Repeater
{
  /* this class represents a Repeater diagnostic item.
     when using XCMP_RepeaterDiagnosticStatus, the repeater radio
	can send back diagnostics info.*/
  public class RepeaterDiagnosticData : ISerializableObject, INotifyPropertyChanged
  {
    public static IEqualityComparer<RepeaterDiagnosticData> DiagnosticTypeComparer { get; } = new DiagnosticTypeEqualityComparer();

    /// <summary>
    /// Equals returns true for the same reference and false if either side is null or the runtime
    /// types differ; otherwise it compares diagnostic types. GetHashCode uses the type's low byte,
    /// so readings of equal type always hash alike.
    /// </summary>
    private sealed class DiagnosticTypeEqualityComparer : IEqualityComparer<RepeaterDiagnosticData>
    {
      public bool Equals(RepeaterDiagnosticData x, RepeaterDiagnosticData y)
      {
        if (ReferenceEquals(x, y))
        {
          return true;
        }
        if (ReferenceEquals(x, null))
        {
          return false;
        }
        if (ReferenceEquals(y, null))
        {
          return false;
        }
        if (x.GetType() != y.GetType())
        {
          return false;
        }
        return x.m_diagnosticType == y.m_diagnosticType;
      }

      public int GetHashCode(RepeaterDiagnosticData obj)
      {
        return (byte)obj.m_diagnosticType;
      }
    }

    private RepeaterDiagnosticTypes m_diagnosticType;
    private double? m_diagnosticValue;

    [JsonConstructor]
    public RepeaterDiagnosticData()
    {
    }

    public RepeaterDiagnosticData(RepeaterDiagnosticTypes type, double? diagnosticValue)
    {
      m_diagnosticType = type;
      m_diagnosticValue = diagnosticValue;
    }

    public RepeaterDiagnosticData(BinaryReader reader)
    {
      Deserialize(reader);
    }

    [JsonProperty("Type")]
    public RepeaterDiagnosticTypes DiagnosticType
    {
      get { return m_diagnosticType; }
      // Setting the type raises no change notification.
      set { m_diagnosticType = value; }
    }

    [JsonProperty("Value")]
    public double? DiagnosticValue
    {
      get { return m_diagnosticValue; }
      set
      {
        // Equals on the boxed nullables treats null and null as equal, and two equal doubles as
        // equal, so neither case raises an event.
        if (!Equals(m_diagnosticValue, value))
        {
          m_diagnosticValue = value;
          OnPropertyChanged("DiagnosticValue");
        }
      }
    }

    #region ISerializableObject Members

    public void Serialize(BinaryWriter writer)
    {
      // The type is written as an Int32 holding its low byte, followed by a presence flag. The
      // double follows only when the flag is true, so a reading is 5 bytes without a value and 13
      // bytes with one.
      writer.Write((int)(byte)m_diagnosticType);
      bool hasValue = DiagnosticValue.HasValue;
      writer.Write(hasValue);
      if (hasValue)
      {
        writer.Write(DiagnosticValue.Value);
      }
    }

    public void Deserialize(BinaryReader reader)
    {
      // A false flag leaves m_diagnosticValue untouched, which is null only on a fresh instance.
      // Fields are set directly here, so no PropertyChanged is raised.
      m_diagnosticType = (RepeaterDiagnosticTypes)(byte)reader.ReadInt32();
      if (reader.ReadBoolean())
      {
        m_diagnosticValue = reader.ReadDouble();
      }
    }

    #endregion

    public event PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public override string ToString()
    {
      // NO_DIAGNOSTIC_VALUE prints "None" whatever value is stored.
      if (m_diagnosticType == RepeaterDiagnosticTypes.NO_DIAGNOSTIC_VALUE)
      {
        return "None";
      }

      if (!m_diagnosticValue.HasValue)
      {
        return $"Type={m_diagnosticType}, Value=None";
      }

      return $"Type={m_diagnosticType}, Value={m_diagnosticValue.Value}";
    }
  }
}
