/*
 * Holds one AC-voltage reading for a peer, with property-change notification on its setters. It
 * carries a watch key, a channel key without a slot, a time stamp, the optional voltage, and peer
 * and system aliases. Serialize and Deserialize share one order: Wid, Key, DateTime, voltage flag
 * and value, peer alias, system alias.
 */
using System;
using System.ComponentModel;
using System.IO;
using GALVETIX.Shared.Common;
using GALVETIX.Time;

namespace GALVETIX.Watch.Objects.TrboSystem.Diagnostics.RadioStatus
{
	public class RadioStatusRecord : ISerializableObject, INotifyPropertyChanged
	{
		public RadioStatusRecord()
		{
		}

		public RadioStatusRecord(WatchKey wid, ChannelKey callId)
		{
			Wid = wid;
			Key = callId;
		}

		/// <summary>
		/// Keeps only the AC voltage from the extended result and drops every other measurement.
		/// The time stamp is DateTimeEx.Now at creation, not a time carried by the result, and the
		/// slot in the key is null.
		/// </summary>
		public RadioStatusRecord(WatchKey wid, ExtendedStatusResult obj, Guid systemId)
		{
			Wid = wid;
			Key = new ChannelKey(systemId, obj.SiteId, obj.PeerId, null);
			DateTime = DateTimeEx.Now;
			AcVoltageInVolt = obj.AcVoltageInVolt;
		}

		public RadioStatusRecord(BinaryReader reader)
		{
			Deserialize(reader);
		}

		public WatchKey Wid { get; set; }

		private DateTimeEx m_dateTime;
		public DateTimeEx DateTime
		{
			get { return m_dateTime; }
			set { if (m_dateTime != value) { m_dateTime = value; OnPropertyChanged("DateTime"); } }
		}

		private double? m_acVoltageInVolt;
		public double? AcVoltageInVolt
		{
			get { return m_acVoltageInVolt; }
			// Nullable comparison: null to 230.0 or 230.0 to null counts as a change, null to null
			// does not.
			set { if (value != m_acVoltageInVolt) { m_acVoltageInVolt = value; OnPropertyChanged("AcVoltageInVolt"); } }
		}

		private string m_peerAlias = string.Empty;
		public string PeerAlias
		{
			get { return m_peerAlias; }
			set { if (m_peerAlias != value) { m_peerAlias = value; OnPropertyChanged(nameof(PeerAlias)); } }
		}
		private string m_systemAlias = string.Empty;
		public string SystemAlias
		{
			get { return m_systemAlias; }
			set { if (value != m_systemAlias) { m_systemAlias = value; OnPropertyChanged(nameof(SystemAlias)); } }
		}

		public ChannelKey Key { get; set; }

		/// <summary>
		/// ID (GUID) of the repeater.
		/// </summary>
		public Guid RepeaterId => Key.Guid;

		/// <summary>
		/// ID of the peer.
		/// </summary>
		public uint PeerId => Key.PeerId;

		/// <summary>
		/// ID of the site.
		/// </summary>
		public uint SiteId => Key.SiteId;

		/// <summary>
		/// The aliases must not be null here, since BinaryWriter.Write rejects a null string.
		/// </summary>
		public void Serialize(BinaryWriter writer)
		{
			Wid.Serialize(writer);
			Key.Serialize(writer);
			DateTimeExExtensions.Write(writer, DateTime);
			writer.Write(AcVoltageInVolt.HasValue);
			if (AcVoltageInVolt.HasValue)
				writer.Write(AcVoltageInVolt.Value);
			writer.Write(PeerAlias);
			writer.Write(SystemAlias);
		}

		/// <summary>
		/// When the flag is false the voltage keeps its current value, which is null on a freshly
		/// constructed record.
		/// </summary>
		public void Deserialize(BinaryReader reader)
		{
			Wid = WatchKey.FromBinary(reader);
			Key = new ChannelKey(reader);
			DateTime = DateTimeExExtensions.ReadDateTimeEx(reader, false);
			if (reader.ReadBoolean())
				AcVoltageInVolt = reader.ReadDouble();
			PeerAlias = reader.ReadString();
			SystemAlias = reader.ReadString();
		}

		public event PropertyChangedEventHandler PropertyChanged;
		public void OnPropertyChanged(string name)
		{
			var handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(name));
			}
		}
	}
}
