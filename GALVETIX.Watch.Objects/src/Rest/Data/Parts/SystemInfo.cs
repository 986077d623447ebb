/*
 * Describes one monitored system by Id, type, monitoring level, host and port, raising
 * PropertyChanged through SetField when a property's value changes. Equality and hashing use only
 * Id and Type. Level, Host and Port are mutable details that Update copies from another instance
 * with the same Id.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using GALVETIX.Shared.Status;
using GALVETIX.Watch.Materials.Infrastructure;
using GALVETIX.Watch.Materials.Infrastructure.DataStructures;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.License;
using GALVETIX.Watch.Objects.Properties;

#endregion

namespace GALVETIX.Watch.Objects.Rest.Data.Parts
{
	/// <summary>
	/// Defines monitored object.
	/// </summary>
	public class SystemInfo: IEquatable<SystemInfo>, INotifyPropertyChanged
	{
		#region Fields

		private WatchSystemType m_type;
		private MonitoringLevel m_level;
		private string m_host;
		private int m_port;

		#endregion

		#region ctor

		[Newtonsoft.Json.JsonConstructor]
		public SystemInfo()
		{

		}

		public SystemInfo(Guid id, WatchSystemType type, MonitoringLevel level, string host, int port)
		{
			Id = id;
			Type = type;
			Level = level;
			Host = host;
			Port = port;
		}
		/// <summary>
		/// Converts the SystemTypes value to WatchSystemType with Convert.To, then reuses the main
		/// constructor.
		/// </summary>
		public SystemInfo(Guid id, SystemTypes type, MonitoringLevel level, string host, int port) : this(id, Convert.To(type), level, host, port)
		{

		}

		#endregion

		#region Methods

		public void Update(SystemInfo other)
		{
			// Update must never change identity, so a mismatched Id throws before anything is
			// copied.
			if (Id != other.Id)
			{
				throw new InvalidOperationException();
			}
			Type = other.Type;
			Level = other.Level;
			Host = other.Host;
			Port = other.Port;
		}

		public bool Equals(SystemInfo other)
		{
			// A null other gives a null Guid?, which never equals Id, so the result is false.
			return (Id.Equals(other?.Id) && Type == other?.Type);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj))
			{
				return false;
			}
			return obj is SystemInfo && Equals((SystemInfo)obj);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// Combines the same two fields that Equals compares, so equal instances hash
				// alike.
				return Id.GetHashCode() * 397 ^ (int)Type;
			}
		}

		public string Dump()
		{
			return string.Format("{0} ({1})", Type, Id);
		}

		#endregion

		#region Properties

		/// <summary>
		/// A plain auto-property, so changing Id raises no PropertyChanged.
		/// </summary>
		public Guid Id { get; set; }

		public WatchSystemType Type
		{
			get => m_type;
			set => this.SetField(ref m_type, value);
		}

		public MonitoringLevel Level
		{
			get => m_level;
			set => this.SetField(ref m_level, value);
		}

		public string Host
		{
			get => m_host;
			set => this.SetField(ref m_host, value);
		}

		public int Port
		{
			get => m_port;
			set => this.SetField(ref m_port, value);
		}

		#endregion Properties

		#region INotifyPropertyChanged implementation

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
=> PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

		protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
		{
			// Returns false and raises nothing when the default comparer finds the values equal;
			// callers can use the result to chain further notifications.
			if (EqualityComparer<T>.Default.Equals(field, value))
			{
				return false;
			}
			field = value;
			OnPropertyChanged(propertyName);
			return true;
		}

		#endregion
	}
}
