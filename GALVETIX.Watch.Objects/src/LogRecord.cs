/*
 * Holds one logged call: its identity key, timing, signal level, payload bytes, aliases, location
 * and a pair of begin and end edges, raising PropertyChanged when most of these values change.
 * Timing is chained through setters: setting Start rebuilds Begin, setting Duration recomputes
 * Finish as Start plus Duration, and Finish in turn rebuilds or clears End, which also announces
 * IsEnded. Several read-only properties (ids, slot, sequence number, repeater) are read through
 * Key, so Key must be set before they are used. Serialize and Deserialize share one fixed field
 * order. The reader constructor and Update both assign through the same setters, so notifications
 * and edges follow the copied values.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.CompilerServices;
using GALVETIX.Shared;
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using GALVETIX.Watch.Materials;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.NotifyMessages;
using GALVETIX.Watch.Objects.Rest.Data.Parts;

namespace GALVETIX.Watch.Objects
{
   [Serializable]
   public class LogRecord : ITimePulse, INotifyPropertyChanged, ISerializableObject
   {
      /// <summary>
      /// Bounds used by the AvgRssi setter to clamp incoming values; they are static and writable,
      /// so changing them affects later assignments on every instance but leaves values already
      /// stored untouched.
      /// </summary>
      public static int MaximumRSSI = DefaultMaximumRSSI;
      public static int MinimumRSSI = DefaultMinimumRSSI;

      public const int DefaultMaximumRSSI = -20;
      public const int DefaultMinimumRSSI = -130;
      public ConnectionInfo Server { get; set; }
      private string m_sourceAlias = string.Empty;
      private string m_targetAlias = string.Empty;
      private string m_peerAlias = string.Empty;
      public string SystemAlias { get; set; } = string.Empty;
      private DateTimeEx m_start;

      private double? m_avgRssi;
      private DateTimeEx? m_finish;
      private TimeSpan? m_duration;
      /// <summary>
      /// Null and empty payloads are distinct states, and Serialize keeps them apart by writing
      /// length -1 versus 0.
      /// </summary>
      private byte[] m_data;
      private double? m_gpsLongitude = default;
      private double? m_gpsLatitude = default;
      private double? m_gpsRadius = default;
      private Front m_beginFront;
      private Front m_endFront;

      public double? GpsLongitude
      {
         get { return m_gpsLongitude; }
         set
         {
            if (m_gpsLongitude != value)
            {
               m_gpsLongitude = value;
               OnPropertyChanged(nameof(GpsLongitude));
            }
         }
      }
      public double? GpsLatitude
      {
         get { return m_gpsLatitude; }
         set
         {
            if (m_gpsLatitude != value)
            {
               m_gpsLatitude = value;
               OnPropertyChanged(nameof(GpsLatitude));
            }
         }
      }
      public double? GpsRadius
      {
         get { return m_gpsRadius; }
         set
         {
            if (m_gpsRadius != value)
            {
               m_gpsRadius = value;
               OnPropertyChanged(nameof(GpsRadius));
            }
         }
      }

      /// <summary>
      /// Start of call
      /// </summary>
      public DateTimeEx Start
      {
         get { return m_start; }
         set
         {
            // Only Begin is rebuilt here and Finish is not recomputed, so Start must be set before
            // Duration for Finish to equal Start plus Duration.
            if (m_start != value)
            {
               m_start = value;
               Begin = new Front(Slope.Leading, value);
            }
         }
      }
      /// <summary>
      /// End of call
      /// </summary>
      public DateTimeEx? Finish
      {
         get => m_finish; 
         private set
         {
            if (value != m_finish)
            {
               m_finish = value;
               // Finish is only assigned from Duration. Setting Duration back to null clears End.
               End = m_finish.HasValue ? new Front(Slope.Trailing, m_finish.Value) : null;
               OnPropertyChanged(nameof(Finish));
            }
         }
      }
      /// <summary>
      /// The most frequent notification protocol used during the transmission
      /// </summary>
      public NotifyClass Protocol { get; set; }

      [TypeConverter(typeof(NotifySubclassConverter))]
      public NotifySubClass ProtocolSubType { get; set; }
      public uint SourceId => Key.SourceId;
      public uint TargetId => Key.TargetId;
      public bool IsGroup { get; set; }
      /// <summary>
      /// Determined on <see cref="GALVETIX.Watch.Objects.LogRecord.End"/>
      /// </summary>
      public double? AvgRssi
      {
         get { return m_avgRssi; }
         set
         {
            // The equality test runs before clamping, so an out-of-range value is still clamped on
            // assignment; with the default bounds -150 becomes -130 and -5 becomes -20.
            if (value == m_avgRssi)
               return;
            // Zero is treated as no reading: the value is cleared to null, and unlike other
            // changes no PropertyChanged is raised.
            if (value == 0)
            {
               m_avgRssi = null;
               return;
            }
            if (value < MinimumRSSI)
               value = MinimumRSSI;
            if (value > MaximumRSSI)
               value = MaximumRSSI;
            m_avgRssi = value;
            OnPropertyChanged(nameof(AvgRssi));
         }
      }
      public TimeSpan? Duration
      {
         get
         {
            return m_duration;
         }
         set
         {
            if (m_duration != value)
            {
               m_duration = value;
               // A null Duration gives a null Finish; otherwise, for example, a Start of 10:00:00
               // with a 90 second Duration gives a Finish of 10:01:30.
               Finish = m_duration.HasValue ? Start + m_duration.Value : default(DateTimeEx?);
               OnPropertyChanged(nameof(Duration));
            }
         }
      }
      public int? FrameCount { get; set; }

      public byte[] Data
      {
         get { return m_data; }
         set
         {
            if (value != m_data)
            {
               m_data = value;
               OnPropertyChanged(nameof(Data));
            }
         }
      }

      public string SourceAlias
      {
         get { return m_sourceAlias; }
         set
         {
            if (value != m_sourceAlias)
            {
               m_sourceAlias = value;
               OnPropertyChanged(nameof(SourceAlias));
            }
         }
      }
      public string TargetAlias
      {
         get { return m_targetAlias; }
         set
         {
            if (value != m_targetAlias)
            {
               m_targetAlias = value;
               OnPropertyChanged(nameof(TargetAlias));
            }
         }
      }
      public string PeerAlias
      {
         get { return m_peerAlias; }
         set
         {
            if (m_peerAlias != value)
            {
               m_peerAlias = value;
               OnPropertyChanged(nameof(PeerAlias));
            }
         }
      }
      /// <summary>
      /// RETR call unique identification
      /// </summary>
      public RetrCallKey Key { get; set; }
      /// <summary>
      /// <see cref="Wid"/>
      /// </summary>
      public WatchKey Wid { get; set; }
      /// <summary>
      /// Repeater unique identification
      /// </summary>
      public Guid RepeaterId => Key.ChannelKey.Guid;

      /// <summary>
      /// Server string alias <see cref="ConnectionInfo"/>
      /// </summary>
      public string ServerAlias => Server.Name;
      public uint PeerId => Key.ChannelKey.PeerId;
      public uint SiteId => Key.ChannelKey.SiteId;
      /// <summary>
      /// Throws InvalidOperationException when the channel slot is null, since Nullable.Value is
      /// read; Dump checks HasValue before using this.
      /// </summary>
      public byte SlotId => (byte)Key.ChannelKey.Slot.Value;
      public ulong SequenceNumber => Key.SequenceNumber;
      /// <summary>
      /// An unknown duration counts as three hours, which is 108,000,000,000 ticks, so an
      /// unfinished record still has a finite span.
      /// </summary>
      public long DurationTicks => (Duration ?? new TimeSpan(3, 0, 0)).Ticks;

      public LogRecord()
      {}
      public LogRecord(RetrCallKey callId, WatchKey wid)
      {
         Key = callId;
         Wid = wid;
      }
      public LogRecord(BinaryReader reader)
      {
         // Deserialize assigns through the setters, which already build Begin from Start and End
         // from Finish; the following lines set the edges again from the final Start and Finish.
         Deserialize(reader);
         Begin = new Front(Slope.Leading, Start);
         if (Finish.HasValue)
            End = new Front(Slope.Trailing, Finish.Value);
      }

      public void Serialize(BinaryWriter writer)
      {
         // The field order here must match Deserialize exactly; each nullable value is written as
         // a presence flag, followed by the value only when it is present.
         Wid.Serialize(writer);
         Key.Serialize(writer);
         Start.Serialize(writer);

         writer.Write((int)Protocol);
         writer.Write((int)ProtocolSubType);
         writer.Write(IsGroup);

         writer.Write(AvgRssi.HasValue);
         if (AvgRssi.HasValue)
            writer.Write(AvgRssi.Value);

         writer.Write(Duration.HasValue);
         if (Duration.HasValue)
            writer.Write(Duration.Value.Ticks);

         writer.Write(FrameCount.HasValue);
         if (FrameCount.HasValue)
            writer.Write(FrameCount.Value);

         // A null payload is written as length -1 so that it can be told apart from an empty array
         // of length 0.
         if (Data == null)
            writer.Write(-1);
         else
         {
            writer.Write(Data.Length);
            writer.Write(Data);
         }

         // The alias strings must be non-null, since BinaryWriter.Write(string) throws on null.
         writer.Write(SourceAlias);
         writer.Write(TargetAlias);
         writer.Write(PeerAlias);
         writer.Write(SystemAlias);

         writer.Write((int)RcmSource);

         bool rcmLongLat = this.GpsLongitude.HasValue;
         writer.Write(rcmLongLat);
         if(rcmLongLat)
            writer.Write(GpsLongitude.Value);
         rcmLongLat = this.GpsLatitude.HasValue;
         writer.Write(rcmLongLat);
         if(rcmLongLat)
            writer.Write(GpsLatitude.Value);
         rcmLongLat = this.GpsRadius.HasValue;
         writer.Write(rcmLongLat);
         if (rcmLongLat)
            writer.Write(GpsRadius.Value);
      }

      public void Deserialize(BinaryReader reader)
      {
         Wid = WatchKey.FromBinary(reader);
         Key = new RetrCallKey(reader);
         // Start is read before Duration so that the Duration setter computes Finish from the
         // deserialized start.
         Start = DateTimeEx.Deserialize(reader, false);
        
         Protocol = (NotifyClass)reader.ReadInt32();
         ProtocolSubType =  (NotifySubClass)reader.ReadInt32();
         
         IsGroup = reader.ReadBoolean();

         // Absent optional values are skipped rather than set to null, so a reused instance keeps
         // whatever it held before for those fields.
         if (reader.ReadBoolean())
            AvgRssi = reader.ReadDouble();

         if (reader.ReadBoolean())
            Duration = TimeSpan.FromTicks(reader.ReadInt64());

         if (reader.ReadBoolean())
            FrameCount = reader.ReadInt32();

         int length = reader.ReadInt32();
         // A length of -1 restores null; any other length reads that many bytes, and ReadBytes may
         // return fewer if the stream ends early.
         Data = length == -1 ? null : reader.ReadBytes(length);
        

         SourceAlias = reader.ReadString();
         TargetAlias = reader.ReadString();
         PeerAlias = reader.ReadString();
         SystemAlias = reader.ReadString();

        
         RcmSource = (RCMCallSources)reader.ReadInt32();


         if (reader.ReadBoolean())
            GpsLongitude = reader.ReadDouble();

         if (reader.ReadBoolean())
            GpsLatitude = reader.ReadDouble();
         if (reader.ReadBoolean())
            GpsRadius = reader.ReadDouble();


      }

      public event PropertyChangedEventHandler PropertyChanged;
      public void OnPropertyChanged(string name)
      {
         PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
      }
      public override string ToString()
      {
         return Dump();
      }
      public string Dump()
      {
         System.Text.StringBuilder sb = new System.Text.StringBuilder();
         sb.AppendLine("Wid:" + Wid.ToString());
         sb.AppendLine("Start:" + Start.ToString("O"));
         string end = Finish.HasValue ? Finish.Value.ToString("O") : "Not finished yet";
         sb.AppendLine("Finish: " + end);
         sb.AppendLine("Protocol: " + Protocol.ToString());
         // The slot is tested directly because SlotId would throw when the slot is null.
         sb.AppendLine("SlotId: " + (Key.ChannelKey.Slot.HasValue ? SlotId.ToString() : "Null"));
         sb.AppendLine("SequenceNumber: " + SequenceNumber.ToString());
         string rssi = AvgRssi.HasValue ? AvgRssi.Value.ToString() : "Null";
         sb.AppendLine("AvgRssi: " + rssi);
         string dur = Duration.HasValue ? Duration.Value.TotalMilliseconds.ToString() : "Null";
         sb.AppendLine("Duration: " + dur);
         sb.AppendLine("Rcm Source: " + RcmSource.ToString());
         sb.AppendLine("Hash: " + this.GetHashCode().ToString());
         if (Data != null)
         {
            sb.AppendLine("Data: " + Data.Length.ToString() + " bytes");
         }
         else
            sb.AppendLine("Data: Null");
         return sb.ToString();
      }
      public string DumpInline()
      {
         System.Text.StringBuilder sb = new System.Text.StringBuilder();
         sb.Append(string.Format("{0} Start: ", this.GetHashCode()) + Start.ToString("o"));
         string end = Finish.HasValue ? Finish.Value.ToString("o") : "Not finished yet";
         sb.Append(" Finish: " + end);
         return sb.ToString();
      }
      /// <summary>
      /// Represents opening edge of the block
      /// </summary>
      public Front Begin
      {
         get { return m_beginFront; }
         private set
         {
            if (m_beginFront != value)
            {
               m_beginFront = value;
               OnPropertyChanged(nameof(Begin));
            }
         }
      }
      /// <summary>
      /// Ending edge of the block
      /// </summary>
      public Front End
      {
         get { return m_endFront; }
         private set
         {
            if (m_endFront != value)
            {
               m_endFront = value;
               OnPropertyChanged(nameof(End));
               // IsEnded derives from the end edge, so its change is announced together with End.
               OnPropertyChanged(nameof(IsEnded));
            }
         }
      }
      public bool IsEnded => m_endFront != null;
      /// <summary>
      /// See <see cref="AvgRssi"/>
      /// </summary>
      /// <param name="minLevel"></param>
      /// <param name="maxLevel"></param>
      /// <returns></returns>
      public double GetAmplitude(double minLevel, double maxLevel)
      {
         // With no reading the amplitude is 1.
         if (AvgRssi.HasValue == false)
            return 1;
         // An out-of-range reading is clamped into the range from minLevel to maxLevel by writing
         // the backing field directly, so the stored value changes without a PropertyChanged
         // event.
         if (AvgRssi.Value < minLevel)
            m_avgRssi = minLevel;
         if (AvgRssi.Value > maxLevel)
            m_avgRssi = maxLevel;
         // Normalises the reading to the range 0 to 1; with minLevel -130, maxLevel -20 and a
         // reading of -75, the result is (-75 + 130) / 110 = 0.5.
         return (AvgRssi.Value - minLevel) / (maxLevel - minLevel);

      }
      public string TmsMessageText
      {
         get
         {
            try
            {
               // The first 28 bytes are skipped; a payload shorter than that yields an empty
               // string.
               if (Data.Length < 28)
                  return string.Empty;
               byte[] data = new byte[Data.Length - 28];
               Array.Copy(Data, 28, data, 0, data.Length);
               // Parsing starts at offset 2 of the remainder: one byte is kept as octet, and the
               // next gives a count of bytes to skip.
               UInt16 index = 2;
               byte octet = data[index++];
               byte xnext = data[index++];
               if (xnext > 0)
                  index += xnext;
               // While the high bit of the current octet is set, another byte is consumed, so a
               // run of bytes with 0x80 set ends at the first byte without it.
               while ((octet & 0x80) == 0x80)
               {
                  octet = data[index++];
               }

               // Everything after the parsed header is decoded as UTF-16 little-endian text.
               return System.Text.Encoding.Unicode.GetString(data, index, data.Length - index);
            }
            catch
            {
               // Any failure, including null Data or an index past the end, returns an empty
               // string instead of throwing.
               return string.Empty;
            }
         }
      }
      public bool IsVoiceAvailable
      {
         get
         {
            // True only for a finished voice record whose payload has more than 3 bytes.
            if (Protocol == NotifyClass.Voice)
            {
               if (Finish.HasValue && Data != null)
                  return Data.Length > 3;
            }
            return false;
         }
      }
      private RCMCallSources m_rcmSource;
      public RCMCallSources RcmSource
      {
         get { return m_rcmSource; }
         set
         {
            if (value != m_rcmSource)
            {
               m_rcmSource = value;
               OnPropertyChanged(nameof(RcmSource));
            }
         }
      }
      public LogRecord Update(LogRecord src)
      {
         Wid = src.Wid;
         // Key is copied into a new instance so this record does not share the source's key
         // object; Wid is assigned as it is.
         Key = new RetrCallKey(src.Key);
         
         this.Start = src.Start;
         
         this.Protocol = src.Protocol;
         this.ProtocolSubType = src.ProtocolSubType;
         this.IsGroup = src.IsGroup;
         this.AvgRssi = src.AvgRssi;
         // Duration and Finish are assigned through their setters, so End is rebuilt and the
         // change notifications are raised.
         this.Duration = src.Duration;
         // Finish is assigned after Duration, so the source's Finish replaces the Start plus
         // Duration value computed on the line before.
         this.Finish = src.Finish;
         this.FrameCount = src.FrameCount;

         // The payload is copied into a new array, keeping null and empty distinct, so later
         // changes to src.Data do not reach this record.
         if (src.Data == null)
            Data = null;
         else if (src.Data.Length < 1)
            Data = new byte[0];
         else
         {
            Data = new byte[src.Data.Length];
            Array.Copy(src.Data, Data, src.Data.Length);
         }
         
         
         this.SourceAlias = src.SourceAlias; 
         this.TargetAlias = src.TargetAlias; 
         this.PeerAlias = src.PeerAlias;
         this.SystemAlias = src.SystemAlias;
         this.RcmSource = src.RcmSource;
         GpsLongitude = src.GpsLongitude;
         GpsLatitude = src.GpsLatitude;
         GpsRadius = src.GpsRadius;
         // Returns this record so that calls can be chained.
         return this;
      }
   }
}
