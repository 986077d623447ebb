/*
 * Describes a client device and the registration that ties a device to an account Guid, each with
 * an XML form through ConfigBase hooks and a binary form through Serialize and Deserialize.
 * DeviceRegistration writes the account Guid and then hands the rest to Device. Both forms carry
 * the same five device fields. PushProvider and Id appear in neither, so after a round trip they
 * keep their initial values, and only Update and Dump use them.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Config.Base;

namespace GALVETIX.Watch.Objects.Auth
{
	/// <summary>
	/// The binary layout is the 16-byte account Guid followed by the device's own fields, so
	/// Serialize needs Device to be set.
	/// </summary>
	public class DeviceRegistration : ConfigBase, ISerializableObject
	{
		public Guid AccountId { get; set; }

		public Device Device { get; set; }

		public DeviceRegistration()
		{
		}

		public DeviceRegistration(Guid accountId, Device device)
		{
			AccountId = accountId;
			Device = device;
		}

		public override Version GetVersion()
		{
			return new Version(1, 0);
		}

		public override ConfigType Type { get; }

		public override void OnSerialize(XmlNode node)
		{
			Xml_Helper.AddValue(node, "AccId", AccountId);
			Xml_Helper.AddValue(node, "Device", Device);
		}

		public override void OnDeserialize(XmlNode node, Version version)
		{
			AccountId = Xml_Helper.GetSimpleValueGuid(node, "AccId", Guid.Empty);
			Device = Xml_Helper.GetXmlObjectOrDefault<Device>(node, "Device");
		}

		public void Serialize(BinaryWriter writer)
		{
			writer.Write(AccountId.ToByteArray());
			Device.Serialize(writer);
		}

		public void Deserialize(BinaryReader reader)
		{
			AccountId = new Guid(reader.ReadBytes(16));
			Device = new Device(reader);
		}

		/// <summary>
		/// Written through ConfigBase, the object carries its own binary form after the header.
		/// </summary>
		protected override void OnSerialize(BinaryWriter writer)
		{
			Serialize(writer);
		}

		protected override void OnDeserialize(BinaryReader reader)
		{
			Deserialize(reader);
		}
	}

	public class Device : ConfigBase, ISerializableObject
	{
		private Guid m_deviceId;

		/// <summary>
		/// Id starts as an empty string, while DeviceUID and Name start null. Binary Serialize
		/// needs DeviceUID and Name to be non-null, since BinaryWriter.Write(string) throws on
		/// null.
		/// </summary>
		private string m_id = string.Empty;

		private string m_deviceUID;

		private DeviceType m_deviceType;

		private string m_name;

		private PushProviderType m_pushProvider;

		private uint m_protocolVersion;

		public Guid DeviceId
		{
			get
			{
				return this.m_deviceId;
			}
			set
			{
				if (this.m_deviceId == value)
				{
					return;
				}
				this.m_deviceId = value;
			}
		}

		public string DeviceUID
		{
			get
			{
				return this.m_deviceUID;
			}
			set
			{
				if (this.m_deviceUID == value)
				{
					return;
				}
				this.m_deviceUID = value;
			}
		}

		public DeviceType DeviceType
		{
			get
			{
				return this.m_deviceType;
			}
			set
			{
				this.m_deviceType = value;
			}
		}

		public string Name
		{
			get
			{
				return this.m_name;
			}
			set
			{
				this.m_name = value;
			}
		}

		public PushProviderType PushProvider
		{
			get
			{
				return this.m_pushProvider;
			}
			set
			{
				this.m_pushProvider = value;
			}
		}

		/// <summary>
		/// This has no setter and no initializer, so it always returns the default ConfigType
		/// value.
		/// </summary>
		public override ConfigType Type { get; }

		public string Id
		{
			get
			{
				return this.m_id;
			}
			set
			{
				this.m_id = value;
			}
		}

		public uint ProtocolVersion
		{
			get
			{
				return this.m_protocolVersion;
			}
			set
			{
				this.m_protocolVersion = value;
			}
		}

		public Device()
		{
		}

		public Device(Guid deviceId, string deviceUID, DeviceType deviceType, string name, PushProviderType pushProvider, string id, uint protocolVersion)
		{
			DeviceUID = deviceUID;
			DeviceId = deviceId;
			DeviceType = deviceType;
			Name = name;
			ProtocolVersion = protocolVersion;
			m_pushProvider = pushProvider;
			m_id = id;
		}

		/// <summary>
		/// Fills the remaining fields with an empty UID and Id, PushProviderType.Unknown and
		/// protocol version 0.
		/// </summary>
		public Device(Guid deviceId, DeviceType deviceType, string name)
			: this(deviceId, "", deviceType, name, PushProviderType.Unknown, "", 0u)
		{
		}

		public Device(BinaryReader reader)
		{
			Deserialize(reader);
		}

		public override Version GetVersion()
		{
			return new Version(1, 0);
		}

		public override void OnSerialize(XmlNode node)
		{
			Xml_Helper.AddValue(node, "DeviceId", DeviceId);
			Xml_Helper.AddValue(node, "DeviceUID", DeviceUID);
			Xml_Helper.AddValue(node, "DeviceType", DeviceType);
			Xml_Helper.AddValue(node, "Name", Name);
			Xml_Helper.AddValue(node, "ProtocolVersion", ProtocolVersion);
		}

		public override void OnDeserialize(XmlNode node, Version version)
		{
			DeviceId = Xml_Helper.GetSimpleValueGuid(node, "DeviceId", Guid.Empty);
			DeviceUID = Xml_Helper.GetValueStr(node, "DeviceUID", "");
			DeviceType = Xml_Helper.GetValueEnum(node, "DeviceType", DeviceType.PC);
			Name = Xml_Helper.GetValueStr(node, "Name", "");
			// GetValueUInt yields a nullable value here, and the ?? maps a null result to 0.
			ProtocolVersion = Xml_Helper.GetValueUInt(node, "ProtocolVersion", 0u) ?? 0;
		}

		public void Serialize(BinaryWriter writer)
		{
			// The layout is a 16-byte Guid, the UID string, DeviceType as Int32, the Name string,
			// then ProtocolVersion as UInt32. Deserialize reads in the same order, so adding a
			// field means changing both methods.
			writer.Write(DeviceId.ToByteArray());
			writer.Write(DeviceUID);
			writer.Write((int)DeviceType);
			writer.Write(Name);
			writer.Write(ProtocolVersion);
		}

		public void Deserialize(BinaryReader reader)
		{
			DeviceId = new Guid(reader.ReadBytes(16));
			DeviceUID = reader.ReadString();
			DeviceType = (DeviceType)reader.ReadInt32();
			Name = reader.ReadString();
			ProtocolVersion = reader.ReadUInt32();
		}

		/// <summary>
		/// Written through ConfigBase, the object carries its own binary form after the header.
		/// </summary>
		protected override void OnSerialize(BinaryWriter writer)
		{
			Serialize(writer);
		}

		protected override void OnDeserialize(BinaryReader reader)
		{
			Deserialize(reader);
		}

		/// <summary>
		/// Copies every property except DeviceId. It throws InvalidOperationException when the ids
		/// differ, so a device is only refreshed from a record of itself.
		/// </summary>
		public void Update(Device other)
		{
			if (DeviceId != other.DeviceId)
			{
				throw new InvalidOperationException();
			}
			DeviceUID = other.DeviceUID;
			DeviceType = other.DeviceType;
			Name = other.Name;
			PushProvider = other.PushProvider;
			Id = other.Id;
			ProtocolVersion = other.ProtocolVersion;
		}

		/// <summary>
		/// The "Mobile:" line is a header with no value, and the push provider and Id lines follow
		/// it.
		/// </summary>
		public string Dump()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("Name: " + Name);
			sb.AppendLine("DeviceType: " + DeviceType.ToString());
			sb.AppendLine("ID: " + DeviceId.ToString());
			sb.AppendLine("DeviceUID: " + DeviceUID);
			sb.AppendLine("Mobile:");
			sb.AppendLine("PushProvider: " + m_pushProvider.ToString());
			sb.AppendLine("Id: " + m_id);
			sb.AppendLine("ProtocolVersion: " + ProtocolVersion.ToString());
			return sb.ToString();
		}
	}
}
