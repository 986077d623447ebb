/*
 * Holds the connection settings and the last known device and radio status for one agent, and
 * raises PropertyChanged for some of its properties so that bound views refresh. Firmware, Model,
 * FirmwareRadio, SerialNumber, Version and IsChannelDigital notify only when their value actually
 * changes. Host, the ports, RadioId, the channel and zone numbers and the counts are set without
 * notifying. Reset returns the device fields to their unknown values and keeps the connection
 * settings. Update copies another instance through the setters, so listeners see each change that
 * happens.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using GALVETIX.Shared;
using GALVETIX.Health;
using GALVETIX.Shared.Status;

namespace GALVETIX.Watch.Objects.SwiftAgent
{
	/// <summary>
	/// Класс, содержащий информацию о текущем состоянии устройства
	/// </summary>
	public class SwiftAgentState : INotifyPropertyChanged
	{
		private string m_host = string.Empty;
		/// <summary>
		/// Defaults are remote port 8002 and voice port 4000 on both sides. The local data port
		/// starts at 0.
		/// </summary>
		private int m_port = 8002;
		private int m_voicePort = 4000;
		private int m_localVoicePort = 4000;

		private string m_serialNumber = string.Empty;
		private Version m_version = Constants.C_EMPTY_VERSION;
		private string m_firmware;
		private string m_model;

		/// <summary>
		/// -1 marks the channel or zone as not yet known, and Reset restores it.
		/// </summary>
		private short m_channelNo = -1;
		private short m_zoneNo = -1;

		private string m_firmwareRadio;
		private int m_localPort;
		private short m_channelCount;
		private short m_zoneCount;
		private bool m_isChannelDigital = true;

		#region Public Properties
		/// <summary>
		/// Neither Reset nor Update touches Id.
		/// </summary>
		public Guid Id { get; set; } = Guid.Empty;

		/// <summary>
		/// Прошивка
		/// </summary>
		public string Firmware
		{
			get => m_firmware;
			set => SetField(ref m_firmware, value);
		}

		/// <summary>
		/// Модель рации
		/// </summary>
		public string Model
		{
			get => m_model;
			set => SetField(ref m_model, value);
		}

		/// <summary>
		/// DNS-имя хоста, на который идет подключения
		/// </summary>
		public string Host { get { return m_host; } set { m_host = value; } }

		/// <summary>
		/// Ip-порт узла, на который идет подключение
		/// </summary>
		public int Port { get { return m_port; } set { m_port = value; } }

		/// <summary>
		/// Ip-порт, на котором прослушивается вход данных от узла
		/// </summary>
		public int LocalPort
		{
			get { return m_localPort; }
			set { m_localPort = value; }
		}

		public int VoicePort
		{
			set { m_voicePort = value; }
			get { return m_voicePort; }
		}

		public int LocalVoicePort
		{
			set { m_localVoicePort = value; }
			get { return m_localVoicePort; }
		}

		/// <summary>
		/// Прошивка радио
		/// </summary>
		public string FirmwareRadio
		{
			get => m_firmwareRadio;
			set => SetField(ref m_firmwareRadio, value);
		}

		public string SerialNumber
		{
			get { return m_serialNumber; }
			set
			{
				// Uses string value comparison, so assigning equal text raises no event.
				if (m_serialNumber != value)
				{
					m_serialNumber = value;
					OnPropertyChanged("SerialNumber");
				}
			}
		}

		public Version Version
		{
			get
			{
				return m_version;
			}
			set
			{
				// System.Version compares by value here, so an equal version raises no event.
				if (m_version != value)
				{
					m_version = value;
					OnPropertyChanged("Version");
				}
			}
		}

		public int RadioId { get; set; }

		public short ChannelNo
		{
			get { return m_channelNo; }
			set { m_channelNo = value; }
		}

		public short ZoneNo
		{
			get { return m_zoneNo; }
			set { m_zoneNo = value; }
		}

		public short ChannelCount
		{
			get => m_channelCount;
			set => m_channelCount = value;
		}

		public short ZoneCount
		{
			get => m_zoneCount;
			set => m_zoneCount = value;
		}

		public bool IsChannelDigital
		{
			get => m_isChannelDigital;
			set => SetField(ref m_isChannelDigital, value);
		}

		public StationIOState IO { get; set; } = new StationIOState();
		#endregion Public Properties

		public SwiftAgentState()
		{
		}

		public void Reset()
		{
			SerialNumber = "";
			Version = new Version();
			Firmware = "";
			Model = "";
			FirmwareRadio = "";
			// Clears the existing IO object instead of replacing it, so anyone holding the IO
			// reference still sees the current state.
			IO.Clear();
			ChannelNo = -1;
			ZoneNo = -1;
			ChannelCount = 0;
			ZoneCount = 0;
			IsChannelDigital = true;
		}

		/// <summary>
		/// Процедура копирует все значения одного экземпляра класса в другой
		/// </summary>
		public void Update(SwiftAgentState source)
		{
			Host = source.Host;
			Port = source.Port;
			LocalPort = source.LocalPort;

			VoicePort = source.VoicePort;
			LocalVoicePort = source.LocalVoicePort;

			FirmwareRadio = source.FirmwareRadio;

			SerialNumber = source.SerialNumber;
			Version = source.Version;
			Firmware = source.Firmware;
			Model = source.Model;

			// IO is updated in place rather than replaced, for the same reason as in Reset.
			IO.Update(source.IO);
			RadioId = source.RadioId;
			ChannelNo = source.ChannelNo;
			ZoneNo = source.ZoneNo;
			ChannelCount = source.ChannelCount;
			ZoneCount = source.ZoneCount;
			IsChannelDigital = source.IsChannelDigital;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// When no name is passed, CallerMemberName supplies the name of the calling property.
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Returns false and raises nothing when the default comparer finds the values equal. For
		/// example, setting Model to its current text changes nothing and notifies nobody.
		/// </summary>
		protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
		{
			if (EqualityComparer<T>.Default.Equals(field, value)) return false;
			field = value;
			OnPropertyChanged(propertyName);
			return true;
		}
	}
}
