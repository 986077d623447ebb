/*
 * Holds a set of status values as an observable object: connection flag, firmware version, serial
 * number, channel names and channel details, current channel number, accumulated work time,
 * transmit power level, operating state, alarms and alias. Its setters raise property-change
 * events only when a value really changes. Update copies every value from another instance through
 * those setters, and IncrementWorktime adds to the running work time. Serialize and Deserialize
 * share one fixed binary field order that must stay in step. The reader constructor clears to
 * defaults first, so the collections Deserialize adds to start empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.EngineMirroredObjects.XNL;
using GALVETIX.Watch.Objects.EngineMirroredObjects.XNL.Messages;
using GALVETIX.Watch.Objects.EngineMirroredObjects.XNL.Messages.XCMP.Repeater;

namespace GALVETIX.Watch.Objects.TrboSystem.Diagnostics
{
	public class RDACState : ObservableObject, ISerializableObject
	{
		public RDACState()
		{
			Clear();
		}

		public RDACState(BinaryReader reader)
		{
			Clear();
			Deserialize(reader);
		}

		/// <summary>
		/// Collections are stored by reference, not copied, so later changes to the caller's lists
		/// show up here. Only Connected goes through its setter; the other values are written
		/// straight to the fields and raise no change events.
		/// </summary>
		public RDACState(bool connected, Version version, string serial, SortedList<ushort, string> channels,
			ushort channelNo, TimeSpan time, TransmitPowerLevelValues transmitPowerLevel,
			RepeaterOperationStates repeaterOperationStates, List<RepeaterAlarmData> alarmStates, string alias, SortedList<ushort, MototrboChannel> channelInfoList)
		{
			Connected = connected;
			m_version = version;
			m_serialNumber = serial;
			m_channels = channels;
			m_channelNo = channelNo;
			m_workTime = time;
			m_transmitPowerLevel = transmitPowerLevel;
			m_repeaterState = repeaterOperationStates;
			m_alarmStates = alarmStates;
			m_alias = alias;
			m_channelInfoList = channelInfoList;
		}

		/// <summary>
		/// Adds to the current value through the setter; e.g. 01:00:00 plus 00:00:30 gives 01:00:30
		/// and raises a WorkTime change. A zero increment leaves the value equal, so nothing is
		/// raised.
		/// </summary>
		public void IncrementWorktime(TimeSpan incrementValue)
		{
			WorkTime = WorkTime.Add(incrementValue);
		}

		/// <summary>
		/// Each assignment goes through a setter, so only properties whose value differs fire
		/// PropertyChanged. Collections compare by reference: the list objects of newState are
		/// taken over and then shared by both instances, and a different list with equal contents
		/// still counts as a change.
		/// </summary>
		public void Update(RDACState newState)
		{
			AlarmStates = newState.AlarmStates;
			Alias = newState.Alias;
			ChannelInfoList = newState.ChannelInfoList;
			ChannelNo = newState.ChannelNo;
			Channels = newState.Channels;
			Connected = newState.Connected;
			FWVersion = newState.FWVersion;
			RepeaterState = newState.RepeaterState;
			SerialNumber = newState.SerialNumber;
			TransmitPowerLevel = newState.TransmitPowerLevel;
			WorkTime = newState.WorkTime;
		}

		/// <summary>
		/// Every setter below follows one pattern: return early when the new value equals the
		/// stored one, otherwise store it and raise PropertyChanged with the property's name.
		/// </summary>
		private bool m_connected;
		public bool Connected
		{
			get { return m_connected; }
			private set { if (value == m_connected) return; m_connected = value; OnPropertyChanged(nameof(Connected)); }
		}

		private Version m_version = new Version();
		public Version FWVersion
		{
			get { return m_version; }
			// Version overloads ==, so a different Version object with the same numbers counts as
			// equal and raises no event.
			private set { if (value == m_version) return; m_version = value; OnPropertyChanged(nameof(FWVersion)); }
		}

		private string m_serialNumber = string.Empty;
		public string SerialNumber
		{
			get { return m_serialNumber; }
			private set { if (value == m_serialNumber) return; m_serialNumber = value; OnPropertyChanged(nameof(SerialNumber)); }
		}

		private SortedList<ushort, string> m_channels = new SortedList<ushort, string>();
		public SortedList<ushort, string> Channels
		{
			get { return m_channels; }
			private set { if (value == m_channels) return; m_channels = value; OnPropertyChanged(nameof(Channels)); }
		}

		private ushort m_channelNo;
		public ushort ChannelNo
		{
			get { return m_channelNo; }
			private set { if (value == m_channelNo) return; m_channelNo = value; OnPropertyChanged(nameof(ChannelNo)); }
		}

		private TimeSpan m_workTime = TimeSpan.Zero;
		public TimeSpan WorkTime
		{
			get { return m_workTime; }
			private set { if (value == m_workTime) return; m_workTime = value; OnPropertyChanged(nameof(WorkTime)); }
		}

		private TransmitPowerLevelValues m_transmitPowerLevel;
		public TransmitPowerLevelValues TransmitPowerLevel
		{
			get { return m_transmitPowerLevel; }
			private set { if (value == m_transmitPowerLevel) return; m_transmitPowerLevel = value; OnPropertyChanged(nameof(TransmitPowerLevel)); }
		}

		private RepeaterOperationStates m_repeaterState;
		public RepeaterOperationStates RepeaterState
		{
			get { return m_repeaterState; }
			private set { if (value == m_repeaterState) return; m_repeaterState = value; OnPropertyChanged(nameof(RepeaterState)); }
		}

		private List<RepeaterAlarmData> m_alarmStates = new List<RepeaterAlarmData>();
		public List<RepeaterAlarmData> AlarmStates
		{
			get { return m_alarmStates; }
			private set { if (value == m_alarmStates) return; m_alarmStates = value; OnPropertyChanged(nameof(AlarmStates)); }
		}

		private SortedList<ushort, MototrboChannel> m_channelInfoList = new SortedList<ushort, MototrboChannel>();
		public SortedList<ushort, MototrboChannel> ChannelInfoList
		{
			get { return m_channelInfoList; }
			private set { if (value == m_channelInfoList) return; m_channelInfoList = value; OnPropertyChanged(nameof(ChannelInfoList)); }
		}

		private string m_alias = string.Empty;
		public string Alias
		{
			get { return m_alias; }
			// Alias is the only property with a public setter; the others change only through the
			// constructors, Update, Clear, IncrementWorktime or Deserialize.
			set { if (value == m_alias) return; m_alias = value; OnPropertyChanged(nameof(Alias)); }
		}

		public void Clear()
		{
			AlarmStates.Clear();
			Alias = string.Empty;
			ChannelInfoList.Clear();
			ChannelNo = 0;
			Channels.Clear();
			Connected = false;
			FWVersion = new Version(0, 0, 0, 0);
			RepeaterState = RepeaterOperationStates.Unset;
			SerialNumber = string.Empty;
			TransmitPowerLevel = TransmitPowerLevelValues.PWR_LVL_LOW;
			WorkTime = TimeSpan.Zero;
		}

		/// <summary>
		/// Field order is: Connected, version text, serial, channel count and key/name pairs,
		/// channel number, work-time ticks, power level byte, state byte, alarm count and alarms,
		/// channel-info count and key/channel pairs, alias. Deserialize reads this exact order.
		/// Example: Channels {1:"A", 2:"B"} is written as count 2, then 1,"A",2,"B".
		/// </summary>
		public void Serialize(BinaryWriter writer)
		{
			writer.Write(Connected);
			writer.Write(m_version.ToString());
			writer.Write(m_serialNumber);
			writer.Write(Channels.Count);
			for (int i = 0; i < Channels.Count; i++)
			{
				var key = Channels.Keys[i];
				string value;
				Channels.TryGetValue(key, out value);
				writer.Write(key);
				writer.Write(value);
			}
			writer.Write(m_channelNo);
			writer.Write(m_workTime.Ticks);
			// Both enum values are narrowed to one byte, so only underlying values 0 to 255
			// survive a round trip.
			writer.Write((byte)m_transmitPowerLevel);
			writer.Write((byte)m_repeaterState);

			writer.Write(m_alarmStates.Count);
			for (int i = 0; i < m_alarmStates.Count; i++)
			{
				m_alarmStates[i].Serialize(writer);
			}

			writer.Write(m_channelInfoList.Count);
			for (int i = 0; i < m_channelInfoList.Count; i++)
			{
				var key = m_channelInfoList.Keys[i];
				MototrboChannel value;
				m_channelInfoList.TryGetValue(key, out value);
				writer.Write(key);
				value.Serialize(writer);

			}
			writer.Write(m_alias);

		}

		/// <summary>
		/// Assigns fields directly, so apart from Connected no change events are raised. Channel
		/// entries are added with SortedList.Add, which throws on a key already present, so
		/// Channels and ChannelInfoList must not already hold the keys being read. The alarm list,
		/// by contrast, is cleared first.
		/// </summary>
		public void Deserialize(BinaryReader reader)
		{
			Connected = reader.ReadBoolean();
			// If the text does not parse, TryParse sets m_version to null.
			Version.TryParse(reader.ReadString(), out m_version);
			m_serialNumber = reader.ReadString();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				ushort channelNo = reader.ReadUInt16();
				string channelAlias = reader.ReadString();
				m_channels.Add(channelNo, channelAlias);
			}
			m_channelNo = reader.ReadUInt16();
			m_workTime = new TimeSpan(reader.ReadInt64());
			m_transmitPowerLevel = (TransmitPowerLevelValues) reader.ReadByte();
			m_repeaterState = (RepeaterOperationStates) reader.ReadByte();

			m_alarmStates.Clear();
			count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
				m_alarmStates.Add(new RepeaterAlarmData(reader));

			count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				ushort number = reader.ReadUInt16();
				MototrboChannel channel = new MototrboChannel(reader);
				ChannelInfoList.Add(number, channel);
			}

			m_alias = reader.ReadString();

		}

	}
}
