/*
 * Holds the observable status of one monitored object: name, connection status, license flag,
 * message, alarms, coordinates, color and maintenance end time. Its setters raise PropertyChanged
 * so bound views refresh. The Update overloads pull state from another StateInfo or from the
 * shared status model, and UpdateShared pushes status and message back the other way. Alarm lists
 * are merged by type under LockManager locks, and the highest-severity alarm is kept in
 * WorstAlarm. Serialize and Deserialize use a binary layout whose field order must match exactly
 * on both sides.
 */
#region using


using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Threading;

using Newtonsoft.Json;
using GALVETIX.Lock;
using GALVETIX.Time;
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Status;
using GALVETIX.Watch.Materials.Infrastructure;
using GALVETIX.Watch.Materials.Infrastructure.DataStructures;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.License;
using GALVETIX.Watch.Objects.Properties;
using GALVETIX.Watch.Objects.TrboSystem.Diagnostics;

#endregion

namespace GALVETIX.Watch.Objects.Rest.Data.Parts
{
	using Helper = GALVETIX.Watch.Materials.Infrastructure.DataStructures.Helper;
	public class StateInfo : INotifyPropertyChanged, ISerializableObject
	{
		#region Fields

		private string m_name = string.Empty;
		private string m_displayName;
		private ConnectionStatus m_clientStatus = ConnectionStatus.Disconnected;
		/// <summary>
		/// New instances count as licensed until told otherwise.
		/// </summary>
		private bool m_isLicened = true;
		/// <summary>
		/// Stays null until the Alarms getter first runs, and Serialize passes this field directly
		/// rather than the property.
		/// </summary>
		private ObservableCollection<AlarmData> m_Alarms;
		private string m_message = string.Empty;
		private AlarmData m_worstAlarm;
		private bool m_isActive;
		private double? m_latitude;
		private double? m_longitude;
		private string m_address;
		private bool m_isLoadingAddress;
		private string m_color;
		private DateTimeEx? m_maintenanceModeEndTime;

		#endregion

		#region ctor

		[JsonConstructor]
		public StateInfo()
		{

		}

		public StateInfo(string name, ConnectionStatus clientStatus = ConnectionStatus.Disconnected, bool isLicensed = true, List<AlarmData> alarms = null, double? latitude = null, double? longitude = null, string color = null, DateTimeEx? maintenanceModeEndTime = null)
		{
			Name = name;
			// These assign the backing fields, bypassing the setters, so no PropertyChanged fires
			// and the ClientStatus setter's IsActive update does not run.
			m_clientStatus = clientStatus;
			m_isLicened = isLicensed;
			Latitude = latitude;
			Longitude = longitude;
			Color = color;
			MaintenanceModeEndTime = maintenanceModeEndTime;
			// A null list leaves Alarms empty; each Add goes through the getter, which creates the
			// collection and recomputes WorstAlarm.
			if (alarms != null)
			{
				foreach (var alarm in alarms)
				{
					Alarms.Add(alarm);
				}
			}
		}

		public StateInfo(string name, double? latitude, double? longitude, string color) : this(name, ConnectionStatus.Disconnected, true, latitude: latitude, longitude: longitude, color: color)
		{

		}

		#endregion

		#region Methods

		/// <summary>
		/// Converts to shared model format
		/// </summary>
		/// <param name="other"></param>
		public void UpdateShared(GALVETIX.Shared.Status.StateInfo other)
		{
			using (LockManager.Lock(this))
			{
				using (LockManager.Lock(other)) // We must lock to prevent of altering data during logger consuming process
				{
					// Only Connected maps to Active true; every other status maps to false.
					other.Active = ClientStatus == ConnectionStatus.Connected;
					other.Message = Message;
				}
			}
		}

		public void Update(GALVETIX.Shared.Status.StateInfo other)
		{
			// The shared model holds only a bool, so a false Active always becomes Disconnected,
			// whatever status was held before.
			ClientStatus = other.Active ? ConnectionStatus.Connected : ConnectionStatus.Disconnected;
			if (IsLicensed)
			{
				// Because we must unlock  ClientStatus by default after license is expired
				// (not license errors will be able to place their own messages), and it is a common place.
				Message = other.Message;
			}
		}

		/// <summary>
		/// Copies everything except DisplayName, Address and IsLoadingAddress; IsActive follows
		/// through the ClientStatus setter, and a changed coordinate clears Address.
		/// </summary>
		public void Update(StateInfo other)
		{
			Name = other.Name;
			ClientStatus = other.ClientStatus;
			IsLicensed = other.IsLicensed;
			Message = other.Message;
			Latitude = other.Latitude;
			Longitude = other.Longitude;
			Color = other.Color;
			MaintenanceModeEndTime = other.MaintenanceModeEndTime;

			List<AlarmData> newAlarms = null;
			// The source alarms are copied under the source's lock, and that lock is released
			// before this instance's list is locked, so both locks are never held at once.
			using (LockManager.Lock(other.Alarms))
			{
				newAlarms = other.Alarms.ToList();
			}

			using (LockManager.Lock(Alarms))
			{
				// Alarms are matched by AlarmData.TypeComparer; the callbacks remove, add or
				// update each matched pair in place, and each add or remove recomputes WorstAlarm.
				Helper.MergeLists(Alarms, newAlarms, AlarmData.TypeComparer, old => Alarms.Remove(old),
					@new => Alarms.Add(@new), (f, s) => f.Update(s));
			}
		}

		/// <summary>
		/// Copies only status, license, message and alarms, leaving name, coordinates, color and
		/// maintenance time unchanged.
		/// </summary>
		public void UpdateOnlyMototrbo(StateInfo other)
		{
			ClientStatus = other.ClientStatus;
			IsLicensed = other.IsLicensed;
			Message = other.Message;

			List<AlarmData> newAlarms = null;
			using (LockManager.Lock(other.Alarms))
			{
				newAlarms = other.Alarms.ToList();
			}

			using (LockManager.Lock(Alarms))
			{
				Helper.MergeLists(Alarms, newAlarms, AlarmData.TypeComparer, old => Alarms.Remove(old),
					@new => Alarms.Add(@new), (f, s) => f.Update(s));
			}
		}

		#endregion

		#region Properties

		public string Name
		{
			get => m_name;
			set
			{
				if (value != m_name)
				{
					m_name = value;
					OnPropertyChanged();
				}
			}
		}

		[JsonIgnore]
		public string DisplayName
		{
			get => m_displayName;
			set
			{
				if (value != m_displayName)
				{
					m_displayName = value;
					OnPropertyChanged();
				}
			}
		}

		[JsonProperty("Status")]
		public ConnectionStatus ClientStatus
		{
			get => m_clientStatus;
			set
			{
				if (value != m_clientStatus)
				{
					m_clientStatus = value;
					// IsActive is set before this property's own event, so handlers for Status
					// already see the new IsActive.
					IsActive = value == ConnectionStatus.Connected;
					OnPropertyChanged();
				}
			}
		}

		public bool IsLicensed
		{
			get => m_isLicened;
			set
			{
				if (value != m_isLicened)
				{
					m_isLicened = value;
					OnPropertyChanged();
				}
			}
		}

		public string Message
		{
			get => m_message;
			set
			{
				if (value != m_message)
				{
					m_message = value;
					OnPropertyChanged();
				}
			}
		}

		public ObservableCollection<AlarmData> Alarms
		{
			get
			{
				if (m_Alarms == null)
				{
					m_Alarms = new ObservableCollection<AlarmData>();
					// The handler is attached once, when the collection is created. Ordering by
					// Severity descending puts the highest first: severities 2, 5, 5 give the
					// first alarm of severity 5, and an empty list gives null.
					m_Alarms.CollectionChanged += (sender, e) =>
						WorstAlarm = Alarms?.OrderByDescending(el => el.Severity).FirstOrDefault();
				}
				return m_Alarms;
			}
			set
			{
				// The contents are replaced rather than the instance, so the CollectionChanged
				// handler stays attached.
				m_Alarms.Clear();
				foreach (var el in value)
				{
					m_Alarms.Add(el);
				}
				// Raised even when the worst alarm is unchanged.
				OnPropertyChanged(nameof(WorstAlarm));
			}
		}

		[Browsable(false)]
		[JsonIgnore]
		public AlarmData WorstAlarm
		{
			get { return m_worstAlarm; }
			set
			{
				if (Equals(value, m_worstAlarm))
				{
					return;
				}
				m_worstAlarm = value;
				OnPropertyChanged();
			}
		}

		[JsonIgnore]
		public bool IsActive
		{
			get => m_isActive;
			// Only the ClientStatus setter and Deserialize change this value.
			private set
			{
				if (value != m_isActive)
				{
					m_isActive = value;
					OnPropertyChanged();
				}
			}
		}

		[JsonProperty("La")]
		public double? Latitude
		{
			get => m_latitude;
			set
			{
				if (m_latitude != value)
				{
					m_latitude = value;
					// Changing either coordinate clears the cached address, which raises Address.
					Address = null;
					OnPropertyChanged();
				}
			}
		}

		[JsonProperty("Lo")]
		public double? Longitude
		{
			get => m_longitude;
			set
			{
				if (m_longitude != value)
				{
					m_longitude = value;
					Address = null;
					OnPropertyChanged();
				}
			}
		}

		[JsonIgnore]
		public string Address
		{
			get => m_address;
			set
			{
				// Unlike most setters here, this raises on every assignment, even when the value
				// is the same.
				m_address = value;
				OnPropertyChanged();
			}
		}

		[JsonIgnore]
		[Browsable(false)]
		public bool IsLoadingAddress
		{
			get => m_isLoadingAddress;
			set
			{
				m_isLoadingAddress = value;
				OnPropertyChanged();
			}
		}

		[JsonProperty("Co")]
		public string Color
		{
			get => m_color;
			set
			{
				if (m_color != value)
				{
					m_color = value;
					OnPropertyChanged();
				}
			}
		}

		[JsonProperty("MaintenanceModeEndTime")]
		public DateTimeEx? MaintenanceModeEndTime
		{
			get => m_maintenanceModeEndTime;
			set
			{
				if (m_maintenanceModeEndTime != value)
				{
					m_maintenanceModeEndTime = value;
					OnPropertyChanged();
				}
			}
		}

		#endregion Properties

		#region INotifyPropertyChanged implementation

		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion

		#region Serializable

		/// <summary>
		/// Entirely serialize object
		/// </summary>
		/// <param name="writer"></param>
		public void Serialize(BinaryWriter writer)
		{
			// This write order is the wire format, and Deserialize reads fields in the same order.
			// Null strings are written as empty, so a round trip turns null into "".
			writer.Write(Name ?? string.Empty);
			writer.Write(DisplayName ?? string.Empty);
			writer.Write((int)ClientStatus);
			writer.Write(IsLicensed);
			writer.Write(Message ?? string.Empty);
			writer.Write(IsActive);
			// Each nullable field is written as a presence flag, followed by its value only when
			// present.
			writer.Write(Latitude.HasValue);
			if (Latitude.HasValue)
			{
				writer.Write(Latitude.Value);
			}
			writer.Write(Longitude.HasValue);
			if (Longitude.HasValue)
			{
				writer.Write(Longitude.Value);
			}
			writer.Write(Address ?? string.Empty);
			writer.Write(IsLoadingAddress);
			writer.Write(Color ?? string.Empty);
			writer.Write(MaintenanceModeEndTime.HasValue);
			MaintenanceModeEndTime?.Serialize(writer);
			var alarm = new SerializableCollection<AlarmData>(m_Alarms);
			alarm.Serialize(writer);
		}

		/// <summary>
		/// Entirely deserialize object
		/// </summary>
		/// <param name="reader"></param>
		public void Deserialize(BinaryReader reader)
		{
			Name = reader.ReadString();
			DisplayName = reader.ReadString();
			ClientStatus = (ConnectionStatus)reader.ReadInt32();
			IsLicensed = reader.ReadBoolean();
			Message = reader.ReadString();
			// The stored IsActive overwrites the value just derived by the ClientStatus setter.
			IsActive = reader.ReadBoolean();
			// When the flag is false, the current coordinate is kept rather than reset to null.
			if (reader.ReadBoolean())
			{
				Latitude = reader.ReadDouble();
			}
			if (reader.ReadBoolean())
			{
				Longitude = reader.ReadDouble();
			}
			// Address is read after the coordinates because setting a coordinate clears Address;
			// this order keeps the stream's value.
			Address = reader.ReadString();
			IsLoadingAddress = reader.ReadBoolean();
			Color = reader.ReadString();
			if (reader.ReadBoolean())
			{
				MaintenanceModeEndTime = reader.ReadDateTimeEx();
			}
			// Alarms is emptied first, and a wrapper around the same collection then reads the
			// stream's alarm list into it.
			Alarms.Clear();
			var alarm = new SerializableCollection<AlarmData>(Alarms);
			alarm.Deserialize(reader);
		}

		#endregion Serializable
	}
}
