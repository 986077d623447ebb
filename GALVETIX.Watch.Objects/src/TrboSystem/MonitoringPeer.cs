/*
 * Holds the observable state of one monitored peer in a radio system: identity (watch key, site
 * and peer id, endpoint), offered service flags, slot modes, license data, RDAC alarm state and a
 * set of optional radio measurements. Most setters store a value only when it differs and then
 * raise a property-change notification, so bound views refresh only on real changes. The derived
 * properties IsHardwareRepeater, Name2, WorstAlarmSeverity and Alarms are computed on each read
 * from the stored fields. Instances are built from explicit values, copied from another peer
 * through Update, or read from a binary stream, and Serialize and Deserialize must keep the same
 * field order.
 */
using System;
using System.IO;
using System.Net;
using GALVETIX.Common.Helpers;
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Status;
using GALVETIX.Tree.Model;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.TrboSystem.Diagnostics;
using GALVETIX.Watch.Objects.TrboSystem.Diagnostics.RadioStatus;
using System.Collections.ObjectModel;
using GALVETIX.Watch.Objects.EngineMirroredObjects.XNL.Messages.XCMP.Repeater;
using GALVETIX.Watch.Objects.Properties;


namespace GALVETIX.Watch.Objects.TrboSystem
{
	/// <summary>
	/// Change notifications come from ObservableObject through OnPropertyChanged and SetField, and
	/// the binary form is provided through ISerializableObject.
	/// </summary>
	public class MonitoringPeer : ObservableObject, ISerializableObject
	{
		private bool m_isMaster;
		/// <summary>
		/// Determines whether this peer is a master of the zone or a master of a slave repeater's group.
		/// </summary>
		public bool IsMaster
		{
			get
			{
				return m_isMaster;
			}

			set
			{
				// Returning early on an equal value keeps repeated updates from raising
				// PropertyChanged; the other setters in this class follow the same compare, store,
				// notify order.
				if (value == m_isMaster) { return; }

				m_isMaster = value;

				OnPropertyChanged("IsMaster");
			}
		}

		private WatchKey m_wid;
		/// <summary>
		/// Gets or sets the watch key.
		/// </summary>
		/// <value>
		/// The watch key.
		/// </value>
		public WatchKey Wid
		{
			get
			{
				return m_wid;
			}
			set
			{
				// Unlike the neighbouring setters, the compare and notify step is left to the base
				// class SetField.
				SetField(ref m_wid, value);
			}
		}

		private uint m_peerId;
		/// <summary>
		/// Gets the peer id reported by the engine instance.
		/// </summary>
		/// <value>
		/// The peer id.
		/// </value>
		public uint PeerId
		{
			get
			{
				return m_peerId;
			}

			set
			{
				if (value == m_peerId) { return; }

				m_peerId = value;

				OnPropertyChanged("PeerId");
			}
		}

		private uint m_siteId;
		/// <summary>
		/// Gets the site id reported by the engine instance.
		/// </summary>
		/// <value>
		/// The site id.
		/// </value>
		public uint SiteId
		{
			get
			{
				return m_siteId;
			}
			set
			{
				if (value == m_siteId) { return; }

				m_siteId = value;

				OnPropertyChanged("SiteId");
			}
		}

		private IPEndPoint m_endPoint;
		/// <summary>
		/// Gets or sets the endpoint.
		/// </summary>
		/// <value>
		/// The endpoint.
		/// </value>
		public IPEndPoint EndPoint
		{
			get
			{
				return m_endPoint;
			}
			set
			{
				if (value == m_endPoint) { return; }

				m_endPoint = value;

				OnPropertyChanged("EndPoint");
			}
		}

		private bool m_connected;
		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="MonitoringPeer"/> is connected.
		/// </summary>
		/// <value>
		///   <c>true</c> if connected; otherwise, <c>false</c>.
		/// </value>
		public bool Connected
		{
			get
			{
				return m_connected;
			}

			set
			{
				if (value == m_connected) { return; }

				m_connected = value;

				OnPropertyChanged("Connected");
			}
		}

		private PeerServices m_services;
		/// <summary>
		/// Gets the provided services.
		/// </summary>
		/// <value>
		/// The provided services.
		/// </value>
		public PeerServices Services
		{
			get
			{
				return m_services;
			}

			set
			{
				if (value == m_services)
				{
					return;
				}

				// The derived flag is read before the new flags are stored so it can be compared
				// with the value after the change. IsHardwareRepeater has no setter, so this is
				// the only place its change is announced.
				bool oldIsHardware = this.IsHardwareRepeater;

				m_services = value;

				OnPropertyChanged("Services");

				// For example, going from DigitalRepeater alone to DigitalRepeater plus
				// SoftwareRepeater turns the flag from true to false, so both notifications are
				// raised.
				if (oldIsHardware != this.IsHardwareRepeater)
				{
					OnPropertyChanged("IsHardwareRepeater");
				}
			}
		}

		private SlotModes m_slot1Mode;
		/// <summary>
		/// Gets or sets the mode of the Slot 1.
		/// </summary>
		/// <value>
		/// The slot 1 mode.
		/// </value>
		public SlotModes Slot1Mode
		{
			get
			{
				return m_slot1Mode;
			}
			set
			{
				if (value == m_slot1Mode) { return; }

				m_slot1Mode = value;

				OnPropertyChanged("Slot1Mode");
			}
		}

		private SlotModes m_slot2Mode;
		/// <summary>
		/// Gets or sets the Slot2 mode.
		/// </summary>
		/// <value>
		/// The slot2 mode.
		/// </value>
		public SlotModes Slot2Mode
		{
			get
			{
				return m_slot2Mode;
			}
			set
			{
				if (value == m_slot2Mode) { return; }

				m_slot2Mode = value;

				OnPropertyChanged("Slot2Mode");
			}
		}

		private ApplicationTypes m_applicationType;
		/// <summary>
		/// Gets the types of the application.
		/// </summary>
		/// <value>
		/// The type of the application.
		/// </value>
		public ApplicationTypes PeerType
		{
			get { return m_applicationType; }
			set
			{
				if (value == m_applicationType) { return; }

				m_applicationType = value;

				OnPropertyChanged("PeerType");
			}
		}

		/// <summary>
		/// Created together with the peer; the setter hands new data to this instance's Update
		/// instead of swapping the reference, so holders of it see later updates.
		/// </summary>
		private RDACState m_RdacState = new RDACState();
		/// <summary>
		/// Gets the state of the RDAC.
		/// </summary>
		/// <value>
		/// The state of the RDAC.
		/// </value>
		public RDACState RdacState
		{
			get
			{
				return m_RdacState;
			}
			set
			{
				// A null value clears the held state in place and raises no notification; the
				// field itself is not replaced by null here.
				if (value == null)
				{
					m_RdacState.Clear();

					return;
				}


				// A different state is passed to the held instance's Update; WorstAlarmSeverity
				// and Name2 read from it, so they are announced as changed as well.
				if (value != m_RdacState)
				{
					m_RdacState.Update(value);

					OnPropertyChanged("RdacState");
					OnPropertyChanged("WorstAlarmSeverity");
					OnPropertyChanged("Name2");
				}
			}
		}

		/// <summary>
		/// Starts true, so a peer counts as licensed until told otherwise; Name2 reads it to choose
		/// the invalid-license caption.
		/// </summary>
		private bool m_licenseStatus = true;
		public bool LicenseStatus
		{
			get
			{
				return m_licenseStatus;
			}

			set
			{
				if (m_licenseStatus != value)
				{
					m_licenseStatus = value;
					OnPropertyChanged("LicenseStatus");
				}
			}
		}

		private string m_licestStatusMessage = string.Empty;
		public string LicenseStatusMessage
		{
			get
			{
				return m_licestStatusMessage;
			}

			set
			{
				// Null is refused with ArgumentNullException, so the message is always a string
				// that Serialize can write.
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				if (m_licestStatusMessage != value)
				{
					m_licestStatusMessage = value;
					OnPropertyChanged("LicenseStatusMessage");
				}
			}
		}

		public string Name2
		{
			get
			{
			    // The RDAC alias is used only while that state reports a connection; otherwise the
			    // id pair is shown, e.g. site 3 and peer 12 give "3.12".
			    var peerStr = RdacState != null && RdacState.Connected
			        ? RdacState.Alias
			        : $"{SiteId}.{PeerId}";

				// With an invalid license the name becomes the argument of the format string
				// Resources.License_InvalidLicenseCaption.
				if(!LicenseStatus)
				{
					return String.Format(Resources.License_InvalidLicenseCaption, peerStr);
				}

			    return peerStr;
			}
		}

		/// <summary>
		/// Written by Serialize as two bytes and read back with ReadUInt16.
		/// </summary>
		private UInt16 m_LEprotocolVersion;
		public UInt16 ProtocolVersion
		{
			get
			{
				return m_LEprotocolVersion;
			}

			set
			{
				if (value != m_LEprotocolVersion)
				{
					m_LEprotocolVersion = value;

					OnPropertyChanged("ProtocolVersion");
				}
			}
		}

		public bool IsHardwareRepeater
		{
			get
			{
				// A peer offering both the base data gateway and the zone controller services is
				// treated as not a hardware repeater, whatever other flags it has.
				bool peerIsTDMANode = m_services.HasFlag(PeerServices.RcmpServiceBaseDataGateway) && m_services.HasFlag(PeerServices.RcmpServiceZoneController);

				if (peerIsTDMANode)
				{
					return false;
				}

				// Otherwise it must offer the digital repeater service and not the software
				// repeater service; e.g. DigitalRepeater alone gives true, DigitalRepeater with
				// SoftwareRepeater gives false.
				return (m_services & PeerServices.RcmpServiceDigitalRepeater) != 0 && (m_services & PeerServices.RcmpServiceSoftwareRepeater) == 0;
			}
		}

		/// <summary>
		/// This and each measurement below is nullable; the lifted != treats two nulls as equal and
		/// null as different from any number, so going from a value to null notifies once and
		/// setting null again does not.
		/// </summary>
		private float? m_slot1Rssi;
		public float? Slot1Rssi
		{
			get
			{
				return m_slot1Rssi;
			}

			set
			{
				if (value != m_slot1Rssi)
				{
					m_slot1Rssi = value;
					OnPropertyChanged("Slot1Rssi");
				}
			}
		}

		private float? m_slot2Rssi;
		public float? Slot2Rssi
		{
			get
			{
				return m_slot2Rssi;
			}

			set
			{
				if (value != m_slot2Rssi)
				{
					m_slot2Rssi = value;
					OnPropertyChanged("Slot2Rssi");
				}
			}
		}

		private double? m_acVoltageInVolt;
		public double? AcVoltageInVolt
		{
			get
			{
				return m_acVoltageInVolt;
			}

			set
			{
				if (value != m_acVoltageInVolt)
				{
					m_acVoltageInVolt = value;

					OnPropertyChanged("AcVoltageInVolt");
				}
			}
		}

		private double? m_dcCurrentInAmp;
		public double? DcCurrentInAmp
		{
			get
			{
				return m_dcCurrentInAmp;
			}

			set
			{
				if (value != m_dcCurrentInAmp)
				{
					m_dcCurrentInAmp = value;

					OnPropertyChanged("DcCurrentInAmp");
				}
			}
		}

		private double? m_externalBatteryVoltageInVolt;
		public double? ExternalBatteryVoltageInVolt
		{
			get
			{
				return m_externalBatteryVoltageInVolt;
			}

			set
			{
				if (value != m_externalBatteryVoltageInVolt)
				{
					m_externalBatteryVoltageInVolt = value;

					OnPropertyChanged("ExternalBatteryVoltageInVolt");
				}
			}
		}

		private double? m_externalBatteryChargingCurrentInAmp;
		public double? ExternalBatteryChargingCurrentInAmp
		{
			get
			{
				return m_externalBatteryChargingCurrentInAmp;
			}

			set
			{
				if (value != m_externalBatteryChargingCurrentInAmp)
				{
					m_externalBatteryChargingCurrentInAmp = value;

					OnPropertyChanged("ExternalBatteryChargingCurrentInAmp");
				}
			}
		}

		private double? m_externalBatteryChargingVoltageInVolt;
		public double? ExternalBatteryChargingVoltageInVolt
		{
			get
			{
				return m_externalBatteryChargingVoltageInVolt;
			}

			set
			{
				if (value != m_externalBatteryChargingVoltageInVolt)
				{
					m_externalBatteryChargingVoltageInVolt = value;

					OnPropertyChanged("ExternalBatteryChargingVoltageInVolt");
				}
			}
		}

		private double? m_modemTemperatureInC;
		public double? ModemTemperatureInC
		{
			get
			{
				return m_modemTemperatureInC;
			}

			set
			{
				if (value != m_modemTemperatureInC)
				{
					m_modemTemperatureInC = value;

					OnPropertyChanged("ModemTemperatureInC");
				}
			}
		}

		private double? m_modemCurrentInAmp;
		public double? ModemCurrentInAmp
		{
			get
			{
				return m_modemCurrentInAmp;
			}

			set
			{
				if (value != m_modemCurrentInAmp)
				{
					m_modemCurrentInAmp = value;

					OnPropertyChanged("ModemCurrentInAmp");
				}
			}
		}

		private double? m_modemVoltageInVolt;
		public double? ModemVoltageInVolt
		{
			get
			{
				return m_modemVoltageInVolt;
			}

			set
			{
				if (value != m_modemVoltageInVolt)
				{
					m_modemVoltageInVolt = value;

					OnPropertyChanged("ModemVoltageInVolt");
				}
			}
		}

		private double? m_exciterCurrentSenseInAmp;
		public double? ExciterCurrentSenseInAmp
		{
			get
			{
				return m_exciterCurrentSenseInAmp;
			}

			set
			{
				if (value != m_exciterCurrentSenseInAmp)
				{
					m_exciterCurrentSenseInAmp = value;

					OnPropertyChanged("ExciterCurrentSenseInAmp");
				}
			}
		}

		private double? m_controlVoltageInVolt;
		public double? ControlVoltageInVolt
		{
			get
			{
				return m_controlVoltageInVolt;
			}

			set
			{
				if (value != m_controlVoltageInVolt)
				{
					m_controlVoltageInVolt = value;

					OnPropertyChanged("ControlVoltageInVolt");
				}
			}
		}

		private double? m_paCurrent1InAmp;
		public double? PaCurrent1InAmp
		{
			get
			{
				return m_paCurrent1InAmp;
			}

			set
			{
				if (value != m_paCurrent1InAmp)
				{
					m_paCurrent1InAmp = value;

					OnPropertyChanged("PaCurrent1InAmp");
				}
			}
		}

		private double? m_paCurrent2InAmp;
		public double? PaCurrent2InAmp
		{
			get
			{
				return m_paCurrent2InAmp;
			}

			set
			{
				if (value != m_paCurrent2InAmp)
				{
					m_paCurrent2InAmp = value;

					OnPropertyChanged("PaCurrent2InAmp");
				}
			}
		}

		private double? m_paCurrent3InAmp;
		public double? PaCurrent3InAmp
		{
			get
			{
				return m_paCurrent3InAmp;
			}

			set
			{
				if (value != m_paCurrent3InAmp)
				{
					m_paCurrent3InAmp = value;

					OnPropertyChanged("PaCurrent3InAmp");
				}
			}
		}

		private double? m_paCurrent4InAmp;
		public double? PaCurrent4InAmp
		{
			get
			{
				return m_paCurrent4InAmp;
			}

			set
			{
				if (value != m_paCurrent4InAmp)
				{
					m_paCurrent4InAmp = value;

					OnPropertyChanged("PaCurrent4InAmp");
				}
			}
		}

		private double? m_paTemperatureInC;
		public double? PaTemperatureInC
		{
			get { return m_paTemperatureInC; }
			set
			{
				if (value != m_paTemperatureInC)
				{
					m_paTemperatureInC = value;
					
					OnPropertyChanged("PaTemperatureInC");
				}
			}
		}

		private double? m_outputPowerInDbm;
		public double? OutputPowerInDbm
		{
			get { return m_outputPowerInDbm; }
			set
			{
				if (value != m_outputPowerInDbm)
				{
					m_outputPowerInDbm = value;
					
					OnPropertyChanged("OutputPowerInDbm");
				}
			}
		}

		private double? m_vswr;
		public double? Vswr
		{
			get
			{
				return m_vswr;
			}

			set
			{
				if (value != m_vswr)
				{
					m_vswr = value;

					OnPropertyChanged("Vswr");
				}
			}
		}

		/// <summary>
		/// Copies every measurement from an extended status result through the property setters, so
		/// only values that actually changed raise notifications; value must not be null.
		/// </summary>
		public void UpdateRadioStatus(ExtendedStatusResult value)
		{
			Slot1Rssi = value.Rssi1;
			Slot2Rssi = value.Rssi2;

			AcVoltageInVolt = value.AcVoltageInVolt;
			ControlVoltageInVolt = value.ControlVoltageInVolt;
			DcCurrentInAmp = value.DcCurrentInAmp;
			ExciterCurrentSenseInAmp = value.ExciterCurrentSenseInAmp;
			ExternalBatteryChargingCurrentInAmp = value.ExternalBatteryChargingCurrentInAmp;
			ExternalBatteryChargingVoltageInVolt = value.ExternalBatteryChargingVoltageInVolt;
			ExternalBatteryVoltageInVolt = value.ExternalBatteryVoltageInVolt;
			ModemCurrentInAmp = value.ModemCurrentInAmp;
			ModemTemperatureInC = value.ModemTemperatureInC;
			ModemVoltageInVolt = value.ModemVoltageInVolt;
			OutputPowerInDbm = value.OutputPowerInDbm;
			PaCurrent1InAmp = value.PaCurrent1InAmp;
			PaCurrent2InAmp = value.PaCurrent2InAmp;
			PaCurrent3InAmp = value.PaCurrent3InAmp;
			PaCurrent4InAmp = value.PaCurrent4InAmp;
			PaTemperatureInC = value.PaTemperatureInC;
			Vswr = value.Vswr;
		}

		public void ClearRadioStatus()
		{
			// Builds an empty result for this peer's site and peer id and reuses
			// UpdateRadioStatus, so clearing follows the same per-property notification path; the
			// resulting values are whatever ExtendedStatusResult.Empty carries.
			ExtendedStatusResult fakeEmptyResult = ExtendedStatusResult.Empty(this.SiteId, this.PeerId);

			UpdateRadioStatus(fakeEmptyResult);
		}

	    private MnisStatusTypes m_mnisStatus = MnisStatusTypes.UnsetValue;
	    public MnisStatusTypes MnisStatus
	    {
	        get
	        {
	            return m_mnisStatus;
	        }

	        set
	        {
	            if (value != m_mnisStatus)
	            {
	                m_mnisStatus = value;
	                OnPropertyChanged("MnisStatus");
	            }
	        }
	    }

	    /// <summary>
	    /// Plain auto-property, so changing it raises no notification, unlike the other identity
	    /// fields; the constructor fills it from the systemId argument.
	    /// </summary>
	    public Guid RadioId { get; set; }

	    public RepeaterAlarmStatus WorstAlarmSeverity
		{
			get
			{
				// NotApplicable when there is no RDAC state, AllOK when it holds no alarm entries,
				// otherwise AlarmHelper picks the worst of the entries.
				if (m_RdacState == null)
				{
					return RepeaterAlarmStatus.NotApplicable;
				}

				if (m_RdacState.AlarmStates.Count == 0)
				{
					return RepeaterAlarmStatus.AllOK;
				}

				return AlarmHelper.GetWorstAlarm(m_RdacState.AlarmStates);
			}
		}

		public ObservableCollection<AlarmItem> Alarms
		{
			get
			{
				// Returns null when there is no alarm list; otherwise a new collection is built on
				// every read, holding only alarms whose state is Detected, so edits to it are not
				// kept.
				ObservableCollection<AlarmItem> list = null;

				if (m_RdacState == null || m_RdacState.AlarmStates == null)
				{
					return list;
				}

				list = new ObservableCollection<AlarmItem>();

				foreach (RepeaterAlarmData alarmData in m_RdacState.AlarmStates)
				{
					if(alarmData.AlarmState == RepeaterAlarmStates.Detected)
					{
						list.Add(new AlarmItem(alarmData));
					}
				}

				return list;
			}
		}

		/// <summary>
		/// Assigns through the property setters, so each value that differs from the default raises
		/// its notification during construction. A null rdacState leaves the freshly created state
		/// cleared, and DisplayName is taken from the alias only when a state is given.
		/// </summary>
		public MonitoringPeer(
			bool isMaster, 
			WatchKey wid, 
			uint siteId, 
			uint peerId, 
			IPEndPoint ep, 
			bool connected, 
			PeerServices services, 
			SlotModes slot1Mode, 
			SlotModes slot2Mode, 
			ApplicationTypes type, 
			Guid systemId, 
			RDACState rdacState,
            MnisStatusTypes mnisStatus,
            PeerStatuses peerStatus)
		{
			this.IsMaster = isMaster;
			this.Wid = wid;
			this.SiteId = siteId;
			this.PeerId = peerId;
			this.EndPoint = ep;
			this.Connected = connected;
			this.Services = services;
			this.Slot1Mode = slot1Mode;
			this.Slot2Mode = slot2Mode;
			this.PeerType = type;
			this.RadioId = systemId;
			this.RdacState = rdacState;
			this.MnisStatus = mnisStatus;

			if (rdacState != null)
			{
				this.DisplayName = rdacState.Alias;
			}

		    this.PeerStatus = peerStatus;
		}

		/// <summary>
		/// Wid and DisplayName are copied here because Update leaves both untouched; everything
		/// else comes from Update, including RDAC state only when the source is a hardware
		/// repeater.
		/// </summary>
		public MonitoringPeer(MonitoringPeer source)
		{
			this.Wid = source.Wid;
			this.DisplayName = source.DisplayName;
			Update(source);
		}

		/// <summary>
		/// Fills every field from a stream laid out by Serialize.
		/// </summary>
		public MonitoringPeer(BinaryReader reader)
		{
			Deserialize(reader);
		}

		#region ISerializableObject Members

		public void Serialize(BinaryWriter writer)
		{
			// Fields are written in a fixed order that Deserialize reads back one for one; adding
			// or reordering a write without the matching read misaligns every later field.
			writer.Write(IsMaster);

			this.Wid.Serialize(writer);
			writer.Write(this.SiteId);
			writer.Write(this.PeerId);

			// A presence flag precedes the endpoint, so a null endpoint is stored as a single
			// false; otherwise the address text and the port follow.
			writer.Write(this.EndPoint != null);
			if (this.EndPoint != null)
			{
				writer.Write(EndPoint.Address.ToString());
				writer.Write(EndPoint.Port);
			}

			writer.Write(this.Connected);
			writer.Write((int)this.Services);
			writer.Write((int)this.Slot1Mode);
			writer.Write((int)this.Slot2Mode);

			// RDAC state is written only for hardware repeaters, after a flag telling the reader
			// whether it follows.
			writer.Write(this.IsHardwareRepeater);
			if (this.IsHardwareRepeater)
			{
				this.RdacState.Serialize(writer);
			}

			// Peer type and MNIS status are narrowed to one byte each, and the radio id is written
			// as its raw 16 bytes.
			writer.Write((byte)this.PeerType);
			writer.Write(this.RadioId.ToByteArray());

			writer.Write((byte)this.MnisStatus);
			writer.Write(this.LicenseStatus);
			writer.Write(this.ProtocolVersion);
			writer.Write(this.LicenseStatusMessage);
			writer.Write(this.DisplayName);
            writer.Write((int)this.PeerStatus);
		}

		public void Deserialize(BinaryReader reader)
		{
			// Every value goes through its property setter, so reading into an existing object
			// raises notifications for each field that changes.
			IsMaster = reader.ReadBoolean();

			Wid = WatchKey.FromBinary(reader);

			SiteId = reader.ReadUInt32();
			PeerId = reader.ReadUInt32();

			try
			{
				if (reader.ReadBoolean())
				{
					EndPoint = new IPEndPoint(IPAddress.Parse(reader.ReadString()), reader.ReadInt32());
				}
			}
			catch
			{
				// Any failure while reading or parsing the endpoint falls back to address 0 and
				// port 0 instead of aborting the whole read.
				EndPoint = new IPEndPoint(0, 0);
			}

			Connected = reader.ReadBoolean();
			Services = (PeerServices)reader.ReadInt32(); 
			Slot1Mode = (SlotModes)reader.ReadInt32();
			Slot2Mode = (SlotModes)reader.ReadInt32();

			// This flag is the IsHardwareRepeater value Serialize wrote, not recomputed from the
			// Services just read.
			bool hasRdacData = reader.ReadBoolean();

			if (hasRdacData)
			{
				// The new state goes through the RdacState setter, which merges it into the held
				// instance.
				RdacState = new RDACState(reader);
			}

			PeerType = (ApplicationTypes)reader.ReadByte();
			// Sixteen bytes match the Guid.ToByteArray output written by Serialize.
			RadioId = new Guid(reader.ReadBytes(16));
			MnisStatus = (MnisStatusTypes)reader.ReadByte();
			LicenseStatus = reader.ReadBoolean();
			ProtocolVersion = reader.ReadUInt16();
			LicenseStatusMessage = reader.ReadString();
			DisplayName = reader.ReadString();
		    PeerStatus = (PeerStatuses) reader.ReadInt32();
        }


	    /// <summary>
	    /// Copies state from another peer through the setters, so only real changes notify; Wid and
	    /// DisplayName are not copied.
	    /// </summary>
	    public void Update(MonitoringPeer other)
		{
		    this.LicenseStatus = other.LicenseStatus;
		    this.LicenseStatusMessage = other.LicenseStatusMessage;
		    this.PeerType = other.PeerType;
		    this.IsMaster = other.IsMaster;
		    this.SiteId = other.SiteId;
		    this.PeerId = other.PeerId;
		    this.EndPoint = other.EndPoint;
		    this.Connected = other.Connected;
		    this.Services = other.Services;
		    this.Slot1Mode = other.Slot1Mode;
		    this.Slot2Mode = other.Slot2Mode;
		    this.RadioId = other.RadioId;
		    // RDAC state is taken over only when the other peer is a hardware repeater, in line
		    // with Serialize carrying it only for such peers; otherwise the current state is kept.
		    if(other.IsHardwareRepeater)
		    this.RdacState = other.RdacState;
		    this.MnisStatus = other.MnisStatus;
		    this.ProtocolVersion = other.ProtocolVersion;
            this.PeerStatus = other.PeerStatus;
        }

		private static MonitoringPeer m_null;
		/// <summary>
		/// Shared placeholder peer, created on first read and reused afterwards; it has zero ids,
		/// no endpoint, no services, idle slots and an empty RDAC state.
		/// </summary>
		public static MonitoringPeer Null
		{
			get
			{
				if (m_null == null)
				{
					m_null = CreateNull();
				}

				return m_null;
			}
		}

		private static MonitoringPeer CreateNull()
		{
		    return new MonitoringPeer(
		        false,
		        WatchKey.Null,
		        0,
		        0,
		        null,
		        false,
		        PeerServices.None,
		        SlotModes.Idle,
		        SlotModes.Idle,
		        default(ApplicationTypes),
		        Guid.Empty,
		        null,
		        default(MnisStatusTypes),
		        default(PeerStatuses));
		}

		public override string ToString()
		{
			// For site 3, peer 12, no connected RDAC state and a valid license this gives
			// "MonitoringPeer: <type> '3.12' 3:12".
			return "MonitoringPeer: " + this.PeerType.ToString() + " '" + Name2 + "' " + this.SiteId.ToString() + ":" + this.PeerId.ToString();
		}

		/// <summary>
		/// Only this class sets the status: in the constructor, Deserialize and Update.
		/// </summary>
		public PeerStatuses PeerStatus
        {
            get
            {
                return m_peerStatus;
            }
            private set
            {
                this.SetField(ref m_peerStatus, value);
            }
        }
        private PeerStatuses m_peerStatus;
		#endregion
	}
}
