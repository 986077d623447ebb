/*
 * Holds one RSSI sample for a channel slot, with property-change notification on its setters. It
 * carries a watch key, a channel key built from system, site, peer and slot, sending and receipt
 * times, an optional RSSI value, and peer and system aliases. Serialize and Deserialize share one
 * order: Wid, Key, DateTime, RSSI flag and value, peer alias, system alias.
 */
using System;
using System.ComponentModel;
using System.IO;
using GALVETIX.Shared.Common;
using GALVETIX.Time;

namespace GALVETIX.Watch.Objects.TrboSystem.Diagnostics.RadioStatus
{
	public class RSSINoiseRecord : ISerializableObject, INotifyPropertyChanged
	{
		public RSSINoiseRecord()
		{
		}

		public RSSINoiseRecord(WatchKey wid, ChannelKey callId)
		{
			Wid = wid;
			Key = callId;
		}

		/// <summary>
		/// Slot 0 takes Rssi1 and any other slot takes Rssi2; e.g. slots 1 and 2 both read Rssi2.
		/// The float is widened to double on assignment.
		/// </summary>
		public RSSINoiseRecord(WatchKey wid, ExtendedStatusResult obj,
			DateTimeEx timeStampSending, DateTimeEx timeStampReceipt, Guid systemId, uint slotId)
		{
			Wid = wid;
			Key = new ChannelKey(systemId, obj.SiteId, obj.PeerId, slotId);
			DateTimeSending = timeStampSending;
			DateTime = timeStampReceipt;
			Rssi = slotId == 0 ? obj.Rssi1 : obj.Rssi2;
		}

		public RSSINoiseRecord(BinaryReader reader)
		{
			Deserialize(reader);
		}

		public WatchKey Wid { get; set; }

		private DateTimeEx m_dateTimeSending;
		public DateTimeEx DateTimeSending
		{
			get { return m_dateTimeSending; }
			set { if (m_dateTimeSending != value) { m_dateTimeSending = value; OnPropertyChanged("DateTimeSending"); } }
		}

		private DateTimeEx m_dateTime;
		public DateTimeEx DateTime
		{
			get { return m_dateTime; }
			set { if (m_dateTime != value) { m_dateTime = value; OnPropertyChanged("DateTime"); } }
		}

		private double? m_rssi;
		public double? Rssi
		{
			get { return m_rssi; }
			// An exact 0 is stored as null; e.g. assigning 0 leaves Rssi null, while assigning
			// -92.5 stores -92.5.
			set { if (value == 0) m_rssi = null; else { m_rssi = value; OnPropertyChanged("Rssi"); } }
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

		public uint? SlotId => Key.Slot;

		/// <summary>
		/// DateTimeSending is not written, so it holds its default after a round trip. PeerAlias
		/// and SystemAlias must not be null here, since BinaryWriter.Write rejects a null string.
		/// </summary>
		public void Serialize(BinaryWriter writer)
		{
			Wid.Serialize(writer);
			Key.Serialize(writer);
			DateTimeExExtensions.Write(writer, DateTime);
			writer.Write(Rssi.HasValue);
			if (Rssi.HasValue)
				writer.Write(Rssi.Value);
			writer.Write(PeerAlias);
			writer.Write(SystemAlias);
		}

		public void Deserialize(BinaryReader reader)
		{
			Wid = WatchKey.FromBinary(reader);
			Key = new ChannelKey(reader);
			DateTime = DateTimeExExtensions.ReadDateTimeEx(reader, false);
			if (reader.ReadBoolean())
				Rssi = reader.ReadDouble();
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
