/*
 * Describes a server's connection settings (type, version, command and voice ports, encryption,
 * upgrade permission, RSSI range, duration format) and tracks how far the server clock is from the
 * local clock. It is built either from values or from a binary stream, and Serialize writes fields
 * in the order the stream constructor reads them. The reader treats every field after the
 * timestamp as optional and stops at end of stream. ServerTime and both time conversion methods
 * depend on m_serverTimeDiff, which the stream constructor sets and SyncServerTime replaces.
 */
using System;
using System.IO;

using GALVETIX.Shared.Logic.Utils;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Shared.Network;
using GALVETIX.Time;

namespace GALVETIX.Watch.Objects.EngineMirroredObjects.Network
{
  public class ServerDescription
  {
    /// <summary>
    /// Server clock minus local clock. It stays zero for instances built from values until
    /// SyncServerTime runs, so ServerTime then equals local now.
    /// </summary>
    private TimeSpan m_serverTimeDiff;
    private ServerTypes m_serverType;
    private Version m_serverVersion;
    private int m_commandPort;
    private int m_voicePort;
    private bool m_encryptData;
    private bool m_allowUpgrade;
    private DurationFormat m_durationFormat = DurationFormat.Seconds;

    /// <summary>
    /// LocationFormatTypes keeps Latitude_Longitude, UnitType keeps its default, and allowUpgrade
    /// stays false.
    /// </summary>
    public ServerDescription(ServerTypes serverType, Version serverVersion, int commandPort, int voicePort, bool encryptData,
      double minRssi, double maxRssi, DurationFormat durationFormat)
    {
      m_serverType = serverType;
      m_serverVersion = serverVersion;
      m_commandPort = commandPort;
      m_voicePort = voicePort;
      m_encryptData = encryptData;
      MinRssi = minRssi;
      MaxRssi = maxRssi;
      m_durationFormat = durationFormat;
    }

    public ServerDescription(ServerTypes serverType, Version serverVersion, int commandPort, int voicePort, bool encryptData,
      LocationFormatTypes locationFormatTypes, UnitTypes unitType, bool allowUpgrade,
      double minRssi, double maxRssi, DurationFormat durationFormat)
      : this(serverType, serverVersion, commandPort, voicePort, encryptData, minRssi, maxRssi, durationFormat)
    {
      LocationFormatTypes = locationFormatTypes;
      UnitType = unitType;
      m_allowUpgrade = allowUpgrade;
    }

    public LocationFormatTypes LocationFormatTypes { get; set; } = LocationFormatTypes.Latitude_Longitude;

    public ServerDescription(BinaryReader reader)
    {
      // The type is read as an Int32, but only its low byte is kept.
      m_serverType = (ServerTypes)(byte)reader.ReadInt32();
      int major = reader.ReadByte();
      int minor = reader.ReadInt16();
      int build = reader.ReadInt16();
      int revision = reader.ReadInt16();
      // Serialize writes the unset Build and Revision of a two-part Version as (short)-1, and
      // Version's constructor rejects negative parts. For example, Version(2,5) comes back as
      // Version(2,5), and 2.5.7 with no revision comes back as Version(2,5,7).
      m_serverVersion = build < 0 ? new Version(major, minor)
        : revision < 0 ? new Version(major, minor, build)
        : new Version(major, minor, build, revision);
      m_commandPort = reader.ReadInt32();
      m_voicePort = reader.ReadInt32();
      m_encryptData = reader.ReadBoolean();
      // The sender's tick count is taken as UTC and compared with local now, so any delay in
      // transit ends up in the offset.
      m_serverTimeDiff = new DateTimeEx(reader.ReadInt64(), DateTimeExKind.Utc) - DateTimeEx.Now;

      // Each trailing field is read only if bytes remain, so shorter streams still load. Missing
      // fields keep their defaults: false, 0, and Seconds.
      if (reader.BaseStream.Position < reader.BaseStream.Length)
      {
        // The two Int32s in the unit-type and location-format slots are read and discarded.
        // UnitType and LocationFormatTypes keep their current values.
        reader.ReadInt32();
      }
      if (reader.BaseStream.Position < reader.BaseStream.Length)
      {
        reader.ReadInt32();
      }
      if (reader.BaseStream.Position < reader.BaseStream.Length)
      {
        m_allowUpgrade = reader.ReadBoolean();
      }
      if (reader.BaseStream.Position < reader.BaseStream.Length)
      {
        MinRssi = reader.ReadDouble();
      }
      if (reader.BaseStream.Position < reader.BaseStream.Length)
      {
        MaxRssi = reader.ReadDouble();
      }

      if (reader.BaseStream.Position < reader.BaseStream.Length)
      {
        m_durationFormat = (DurationFormat)reader.ReadInt32();
      }
    }

    public void Serialize(BinaryWriter writer)
    {
      // The write order must match the stream constructor field by field.
      writer.Write((int)m_serverType);
      writer.Write((byte)m_serverVersion.Major);
      writer.Write((short)m_serverVersion.Minor);
      writer.Write((short)m_serverVersion.Build);
      writer.Write((short)m_serverVersion.Revision);
      writer.Write(m_commandPort);
      writer.Write(m_voicePort);
      writer.Write(m_encryptData);
      // Current local ticks go out as the server time, and the reader computes its offset from
      // them.
      writer.Write(DateTimeEx.Now.Ticks);
      writer.Write((int)UnitType);

      writer.Write((int)(byte)LocationFormatTypes.Latitude_Longitude);
      writer.Write(m_allowUpgrade);
      writer.Write(MinRssi);
      writer.Write(MaxRssi);
      writer.Write((int)m_durationFormat);
    }

    public DateTimeEx ServerTime
    {
      get { return DateTimeEx.Now + m_serverTimeDiff; }
    }

    public DateTimeEx ServerTimeToLocalTime(DateTimeEx serverTime)
    {
      // Now minus ServerTime is minus the offset. For a server 5 minutes ahead, a server time of
      // 12:05 maps to a local time of 12:00.
      return serverTime + (DateTimeEx.Now - ServerTime);
    }

    public DateTimeEx LocalTimeToServerTime(DateTimeEx localTime)
    {
      return localTime - (DateTimeEx.Now - ServerTime);
    }

    public void SyncServerTime(DateTimeEx serverTime)
    {
      m_serverTimeDiff = serverTime - DateTimeEx.Now;
    }

    public ServerTypes ServerType
    {
      get { return m_serverType; }
    }

    public UnitTypes UnitType { get; set; }

    public Version ServerVersion
    {
      get { return m_serverVersion; }
    }

    public int CommandPort
    {
      get { return m_commandPort; }
    }

    public int VoicePort
    {
      get { return m_voicePort; }
    }

    public bool EncryptData
    {
      get { return m_encryptData; }
    }

    public bool AllowUpgrade
    {
      get { return m_allowUpgrade; }
    }

    public double MinRssi { get; set; }
    public double MaxRssi { get; set; }

    public DurationFormat DurationFormat
    {
      get { return m_durationFormat; }
    }
  }
}
