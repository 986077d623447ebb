/*
 * Holds one radio channel's settings mirrored from the engine and moves them between three forms.
 * Serialize and Deserialize use a fixed 110-byte binary record. JSON through Newtonsoft carries
 * only the properties not marked JsonIgnore. Update copies from another instance. Each property
 * setter compares before assigning, so PropertyChanged fires only on a real change, while
 * Deserialize writes the fields directly and notifies no one. Equality and hashing depend on the
 * channel number alone.
 */
using System;
using System.ComponentModel;
using System.IO;

using GALVETIX.Shared.Common;
using Newtonsoft.Json;

namespace GALVETIX.Watch.Objects.EngineMirroredObjects
{
  /// <summary>
  /// Channel settings mirrored from the engine. Serialize and Deserialize must list fields in the
  /// same order and with the same widths, or every later field is misread.
  /// </summary>
  public class MototrboChannel : ISerializableObject, IEquatable<MototrboChannel>, INotifyPropertyChanged
  {
    /// <summary>
    /// Name is not part of the binary stream and is JSON-ignored, so a channel read from either
    /// keeps this default until Update or the setter changes it.
    /// </summary>
    private string m_name = Properties.Resources.NotSet;
    /// <summary>
    /// The only key for Equals and GetHashCode, so changing it while the instance sits in a HashSet
    /// or is a dictionary key makes it unfindable there.
    /// </summary>
    private ushort m_channelNo;
    private ulong m_tx_Frequency;
    private ulong m_rx_Frequency;
    private ulong m_tx_Reference_Frequency;
    private ulong m_rx_Reference_Frequency;
    private bool m_rx_DPL_Invert;
    private bool m_tx_DPL_Invert;
    /// <summary>
    /// Signed, unlike the frequencies, and written as 8 bytes.
    /// </summary>
    private long m_bandwidth;
    private bool m_talkaroundMode;
    private byte m_squelchValue;
    /// <summary>
    /// A JSON object without PersonalityType keeps this Digital default, because Newtonsoft leaves
    /// unset properties as the parameterless constructor made them.
    /// </summary>
    private PersonalityTypes m_personalityType = PersonalityTypes.Digital;
    private byte m_slotAssignment;
    private PowerStates m_tx_PowerState;
    private SquelchTypes m_tx_SquelchType;
    private SquelchTypes m_rx_SquelchType;
    private ushort m_tx_DPL_Code;
    private ushort m_rx_DPL_Code;
    private float m_tx_TPL_Frequency;
    private float m_rx_TPL_Frequency;
    private InhibitOptions m_tx_InhibitOptions;
    private TimeSpan m_tx_TimeOutTimer = TimeSpan.Zero;
    private TimeSpan m_tx_TimeOutWarningTimer = TimeSpan.Zero;
    private TimeSpan m_tx_TimeOutRekeyTimer = TimeSpan.Zero;
    private EmphasisModes m_emphasis;
    private bool m_ARS_Enable;
    private bool m_AFC_Enable;
    private byte m_colorCode;

    /// <summary>
    /// The reader must be positioned at the start of a record written by Serialize. Exactly 110
    /// bytes are consumed, so the reader ends at whatever follows the record.
    /// </summary>
    public MototrboChannel(BinaryReader reader)
    {
      Deserialize(reader);
    }

    /// <summary>
    /// Newtonsoft builds through this constructor and then calls the setters of the non-ignored
    /// properties; nothing has subscribed yet, so those setters notify no one.
    /// </summary>
    [JsonConstructor]
    public MototrboChannel()
    {

    }

    [JsonIgnore]
    public string Name
    {
      get { return m_name; }
      set
      {
        // Every setter follows this shape: an equal value is not stored again and raises no event,
        // so repeated assignments of the same value stay silent.
        if (value != m_name)
        {
          m_name = value;
          // The literal must match the property name exactly, since listeners match on this
          // string.
          OnPropertyChanged("Name");
        }
      }
    }

    public ushort ChannelNo
    {
      get { return m_channelNo; }
      set
      {
        if (value != m_channelNo)
        {
          m_channelNo = value;
          OnPropertyChanged("ChannelNo");
        }
      }
    }

    public ulong TX_Frequency
    {
      get { return m_tx_Frequency; }
      set
      {
        if (value != m_tx_Frequency)
        {
          m_tx_Frequency = value;
          OnPropertyChanged("TX_Frequency");
        }
      }
    }

    public ulong RX_Frequency
    {
      get
      {
        return m_rx_Frequency;
      }
      set
      {
        if (value != m_rx_Frequency)
        {
          m_rx_Frequency = value;
          OnPropertyChanged("RX_Frequency");
        }
      }
    }

    /// <summary>
    /// Each JsonIgnore property round-trips only through the binary record; a JSON copy comes back
    /// with the field default instead, for example zero here.
    /// </summary>
    [JsonIgnore]
    public ulong TX_Reference_Frequency
    {
      get { return m_tx_Reference_Frequency; }
      set
      {
        if (value != m_tx_Reference_Frequency)
        {
          m_tx_Reference_Frequency = value;
          OnPropertyChanged("TX_Reference_Frequency");
        }
      }
    }

    [JsonIgnore]
    public ulong RX_Reference_Frequency
    {
      get { return m_rx_Reference_Frequency; }
      set
      {
        if (value != m_rx_Reference_Frequency)
        {
          m_rx_Reference_Frequency = value;
          OnPropertyChanged("RX_Reference_Frequency");
        }
      }
    }

    [JsonIgnore]
    public bool RX_DPL_Invert
    {
      get { return m_rx_DPL_Invert; }
      set
      {
        if (value != m_rx_DPL_Invert)
        {
          m_rx_DPL_Invert = value;
          OnPropertyChanged("RX_DPL_Invert");
        }
      }
    }

    [JsonIgnore]
    public bool TX_DPL_Invert
    {
      get { return m_tx_DPL_Invert; }
      set
      {
        if (value != m_tx_DPL_Invert)
        {
          m_tx_DPL_Invert = value;
          OnPropertyChanged("TX_DPL_Invert");
        }
      }
    }

    public long Bandwidth
    {
      get { return m_bandwidth; }
      set
      {
        if (value != m_bandwidth)
        {
          m_bandwidth = value;
          OnPropertyChanged("Bandwidth");
        }
      }
    }

    [JsonIgnore]
    public bool TalkaroundMode
    {
      get { return m_talkaroundMode; }
      set
      {
        if (value != m_talkaroundMode)
        {
          m_talkaroundMode = value;
          OnPropertyChanged("TalkaroundMode");
        }
      }
    }

    [JsonIgnore]
    public byte SquelchValue
    {
      get { return m_squelchValue; }
      set
      {
        if (value != m_squelchValue)
        {
          m_squelchValue = value;
          OnPropertyChanged("SquelchValue");
        }
      }
    }

    public PersonalityTypes PersonalityType
    {
      get { return m_personalityType; }
      set
      {
        if (value != m_personalityType)
        {
          m_personalityType = value;
          OnPropertyChanged("PersonalityType");
        }
      }
    }

    [JsonIgnore]
    public byte SlotAssignment
    {
      get { return m_slotAssignment; }
      set
      {
        if (value != m_slotAssignment)
        {
          m_slotAssignment = value;
          OnPropertyChanged("SlotAssignment");
        }
      }
    }

    public PowerStates TX_PowerState
    {
      get { return m_tx_PowerState; }
      set
      {
        if (value != m_tx_PowerState)
        {
          m_tx_PowerState = value;
          OnPropertyChanged("TX_PowerState");
        }
      }
    }

    [JsonIgnore]
    public SquelchTypes TX_SquelchType
    {
      get { return m_tx_SquelchType; }
      set
      {
        if (value != m_tx_SquelchType)
        {
          m_tx_SquelchType = value;
          OnPropertyChanged("TX_SquelchType");
        }
      }
    }

    [JsonIgnore]
    public SquelchTypes RX_SquelchType
    {
      get { return m_rx_SquelchType; }
      set
      {
        if (value != m_rx_SquelchType)
        {
          m_rx_SquelchType = value;
          OnPropertyChanged("RX_SquelchType");
        }
      }
    }

    [JsonIgnore]
    public ushort TX_DPL_Code
    {
      get { return m_tx_DPL_Code; }
      set
      {
        if (value != m_tx_DPL_Code)
        {
          m_tx_DPL_Code = value;
          OnPropertyChanged("TX_DPL_Code");
        }
      }
    }

    [JsonIgnore]
    public ushort RX_DPL_Code
    {
      get { return m_rx_DPL_Code; }
      set
      {
        if (value != m_rx_DPL_Code)
        {
          m_rx_DPL_Code = value;
          OnPropertyChanged("RX_DPL_Code");
        }
      }
    }

    [JsonIgnore]
    public float TX_TPL_Frequency
    {
      get { return m_tx_TPL_Frequency; }
      set
      {
        // Float tone frequencies are compared with a 0.001 tolerance, so a change smaller than
        // that is dropped and raises no notification.
        if (Math.Abs(value - m_tx_TPL_Frequency) > 0.001)
        {
          m_tx_TPL_Frequency = value;
          OnPropertyChanged("TX_TPL_Frequency");
        }
      }
    }

    [JsonIgnore]
    public float RX_TPL_Frequency
    {
      get { return m_rx_TPL_Frequency; }
      set
      {
        // Example: going from 67.0 to 67.0005 differs by 0.0005, which is not above 0.001, so the
        // stored value stays 67.0.
        if (Math.Abs(value - m_rx_TPL_Frequency) > 0.001)
        {
          m_rx_TPL_Frequency = value;
          OnPropertyChanged("RX_TPL_Frequency");
        }
      }
    }

    [JsonIgnore]
    public InhibitOptions TX_InhibitOptions
    {
      get { return m_tx_InhibitOptions; }
      set
      {
        if (value != m_tx_InhibitOptions)
        {
          m_tx_InhibitOptions = value;
          OnPropertyChanged("TX_InhibitOptions");
        }
      }
    }

    [JsonIgnore]
    public TimeSpan TX_TimeOutTimer
    {
      get { return m_tx_TimeOutTimer; }
      set
      {
        // TimeSpan equality compares tick counts, so two spans equal in length count as unchanged
        // however they were built.
        if (value != m_tx_TimeOutTimer)
        {
          m_tx_TimeOutTimer = value;
          OnPropertyChanged("TX_TimeOutTimer");
        }
      }
    }

    [JsonIgnore]
    public TimeSpan TX_TimeOutWarningTimer
    {
      get { return m_tx_TimeOutWarningTimer; }
      set
      {
        if (value != m_tx_TimeOutWarningTimer)
        {
          m_tx_TimeOutWarningTimer = value;
          OnPropertyChanged("TX_TimeOutWarningTimer");
        }
      }
    }

    [JsonIgnore]
    public TimeSpan TX_TimeOutRekeyTimer
    {
      get
      {
        return m_tx_TimeOutRekeyTimer;
      }
      set
      {
        if (value != m_tx_TimeOutRekeyTimer)
        {
          m_tx_TimeOutRekeyTimer = value;
          OnPropertyChanged("TX_TimeOutRekeyTimer");
        }
      }
    }

    [JsonIgnore]
    public EmphasisModes Emphasis
    {
      get { return m_emphasis; }
      set
      {
        if (value != m_emphasis)
        {
          m_emphasis = value;
          OnPropertyChanged("Emphasis");
        }
      }
    }

    [JsonIgnore]
    public bool ARS_Enable
    {
      get { return m_ARS_Enable; }
      set
      {
        if (value != m_ARS_Enable)
        {
          m_ARS_Enable = value;
          OnPropertyChanged("ARS_Enable");
        }
      }
    }

    [JsonIgnore]
    public bool AFC_Enable
    {
      get { return m_AFC_Enable; }
      set
      {
        if (value != m_AFC_Enable)
        {
          m_AFC_Enable = value;
          OnPropertyChanged("AFC_Enable");
        }
      }
    }

    public byte ColorCode
    {
      get { return m_colorCode; }
      set
      {
        if (value != m_colorCode)
        {
          m_colorCode = value;
          OnPropertyChanged("ColorCode");
        }
      }
    }

    /// <summary>
    /// Copies every property including Name and the JSON-ignored ones, through the setters so only
    /// changed values raise PropertyChanged. value must not be null.
    /// </summary>
    public void Update(MototrboChannel value)
    {
      // Listeners receive one event per changed property in this order and may observe the object
      // with some fields already copied and others not yet.
      Name = value.Name;
      // After this line the instance equals value, and its hash code changes if the two channel
      // numbers differed.
      ChannelNo = value.ChannelNo;
      TX_Frequency = value.TX_Frequency;
      RX_Frequency = value.RX_Frequency;
      TX_Reference_Frequency = value.TX_Reference_Frequency;
      RX_Reference_Frequency = value.RX_Reference_Frequency;
      RX_DPL_Invert = value.RX_DPL_Invert;
      TX_DPL_Invert = value.TX_DPL_Invert;
      Bandwidth = value.Bandwidth;
      TalkaroundMode = value.TalkaroundMode;
      SquelchValue = value.SquelchValue;
      PersonalityType = value.PersonalityType;
      SlotAssignment = value.SlotAssignment;
      TX_PowerState = value.TX_PowerState;
      TX_SquelchType = value.TX_SquelchType;
      RX_SquelchType = value.RX_SquelchType;
      TX_DPL_Code = value.TX_DPL_Code;
      RX_DPL_Code = value.RX_DPL_Code;
      // Because of the tolerance, a tone differing from value by 0.001 or less is not copied, so
      // the two instances can end with slightly different tones.
      TX_TPL_Frequency = value.TX_TPL_Frequency;
      RX_TPL_Frequency = value.RX_TPL_Frequency;
      TX_InhibitOptions = value.TX_InhibitOptions;
      TX_TimeOutTimer = value.TX_TimeOutTimer;
      TX_TimeOutWarningTimer = value.TX_TimeOutWarningTimer;
      TX_TimeOutRekeyTimer = value.TX_TimeOutRekeyTimer;
      Emphasis = value.Emphasis;
      ARS_Enable = value.ARS_Enable;
      AFC_Enable = value.AFC_Enable;
      ColorCode = value.ColorCode;
    }

    #region ISerializableObject Members

    /// <summary>
    /// The wire layout is fixed: enums are narrowed to a byte and then written as a 4-byte int, and
    /// each TimeSpan is written as its 64-bit tick count. Adding a field means adding it at the
    /// same spot in Deserialize.
    /// </summary>
    public void Serialize(BinaryWriter writer)
    {
      // BinaryWriter is little-endian, so the record starts with the 2-byte channel number,
      // followed by four 8-byte frequencies.
      writer.Write(m_channelNo);
      writer.Write(m_tx_Frequency);
      writer.Write(m_rx_Frequency);
      writer.Write(m_tx_Reference_Frequency);
      writer.Write(m_rx_Reference_Frequency);
      // Each bool takes one byte.
      writer.Write(m_rx_DPL_Invert);
      writer.Write(m_tx_DPL_Invert);
      writer.Write(m_bandwidth);
      writer.Write(m_talkaroundMode);
      writer.Write(m_squelchValue);
      // The byte cast drops any enum value above 255 before widening, so such values would not
      // round-trip.
      writer.Write((int)(byte)m_personalityType);
      // The slot is a plain byte, one byte wide, while the enums around it take four bytes each.
      writer.Write(m_slotAssignment);
      writer.Write((int)(byte)m_tx_PowerState);
      writer.Write((int)(byte)m_tx_SquelchType);
      writer.Write((int)(byte)m_rx_SquelchType);
      writer.Write(m_tx_DPL_Code);
      writer.Write(m_rx_DPL_Code);
      // Each float is written as 4 bytes.
      writer.Write(m_tx_TPL_Frequency);
      writer.Write(m_rx_TPL_Frequency);
      writer.Write((int)(byte)m_tx_InhibitOptions);
      // The raw tick count keeps the exact value, negative spans included.
      writer.Write(m_tx_TimeOutTimer.Ticks);
      writer.Write(m_tx_TimeOutWarningTimer.Ticks);
      writer.Write(m_tx_TimeOutRekeyTimer.Ticks);
      writer.Write((int)(byte)m_emphasis);
      writer.Write(m_ARS_Enable);
      writer.Write(m_AFC_Enable);
      writer.Write(m_colorCode);
    }

    /// <summary>
    /// Reads in exactly the order Serialize writes and assigns fields directly, so no
    /// PropertyChanged is raised. A short stream throws EndOfStreamException part way, leaving
    /// earlier fields already overwritten.
    /// </summary>
    public void Deserialize(BinaryReader reader)
    {
      // Each read must use the same width as the matching write in Serialize. Reading one field
      // too wide or narrow shifts every later field.
      m_channelNo = reader.ReadUInt16();
      m_tx_Frequency = reader.ReadUInt64();
      m_rx_Frequency = reader.ReadUInt64();
      m_tx_Reference_Frequency = reader.ReadUInt64();
      m_rx_Reference_Frequency = reader.ReadUInt64();
      // ReadBoolean treats any nonzero byte as true.
      m_rx_DPL_Invert = reader.ReadBoolean();
      m_tx_DPL_Invert = reader.ReadBoolean();
      m_bandwidth = reader.ReadInt64();
      m_talkaroundMode = reader.ReadBoolean();
      m_squelchValue = reader.ReadByte();
      // Only the low byte of the stored int is kept, matching the byte cast on write.
      m_personalityType = (PersonalityTypes)(byte)reader.ReadInt32();
      m_slotAssignment = reader.ReadByte();
      m_tx_PowerState = (PowerStates)(byte)reader.ReadInt32();
      m_tx_SquelchType = (SquelchTypes)(byte)reader.ReadInt32();
      m_rx_SquelchType = (SquelchTypes)(byte)reader.ReadInt32();
      m_tx_DPL_Code = reader.ReadUInt16();
      m_rx_DPL_Code = reader.ReadUInt16();
      m_tx_TPL_Frequency = reader.ReadSingle();
      m_rx_TPL_Frequency = reader.ReadSingle();
      m_tx_InhibitOptions = (InhibitOptions)(byte)reader.ReadInt32();
      // Rebuilding from ticks restores the span written by Serialize exactly.
      m_tx_TimeOutTimer = new TimeSpan(reader.ReadInt64());
      m_tx_TimeOutWarningTimer = new TimeSpan(reader.ReadInt64());
      m_tx_TimeOutRekeyTimer = new TimeSpan(reader.ReadInt64());
      m_emphasis = (EmphasisModes)(byte)reader.ReadInt32();
      m_ARS_Enable = reader.ReadBoolean();
      m_AFC_Enable = reader.ReadBoolean();
      m_colorCode = reader.ReadByte();
    }

    #endregion

    /// <summary>
    /// Identity is the channel number alone: two channels with the same ChannelNo are equal even if
    /// every frequency differs. GetHashCode uses the same key so hashed collections agree.
    /// </summary>
    public bool Equals(MototrboChannel other)
    {
      // The class overloads no operators, so this is a plain reference check against null.
      if (other == null)
      {
        return false;
      }

      if (ReferenceEquals(this, other))
      {
        return true;
      }

      // The static object.Equals boxes both numbers and compares their values; channels 5 and 5
      // are equal, 5 and 6 are not.
      return Equals(m_channelNo, other.m_channelNo);
    }

    public override bool Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }

      if (ReferenceEquals(this, obj))
      {
        return true;
      }
      
      // Requires the exact same runtime type, so a subclass instance never equals a base instance.
      if (obj.GetType() != GetType())
      {
        return false;
      }

      // The type check above guarantees this cast succeeds.
      return Equals((MototrboChannel) obj);
    }

    public override int GetHashCode()
    {
      // Built from the channel number only, so channels that Equals treats as equal always share a
      // hash.
      return m_channelNo.GetHashCode();
    }

    /// <summary>
    /// Handlers run synchronously on whatever thread calls the setter or Update.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
      // The null-conditional call reads the delegate once, so a handler removed during the call
      // cannot cause a null dereference here, and with no subscribers nothing is invoked.
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
