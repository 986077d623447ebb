using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Shared.Common;

namespace GALVETIX.Shared.Status
{
	/// <summary>
	/// Settings every station the server connects to has: its identity, name, address, whether it
	/// is in use and its monitoring level. State is the station's runtime state; it is not part of
	/// the saved settings and is carried over by MergeRuntime.
	/// </summary>
	public class StationInfoCommon : ISerializableObject
	{
		public Guid Guid { get; set; } = Guid.NewGuid();
		public string Name { get; set; } = string.Empty;
		public string HostName { get; set; } = string.Empty;
		public int Port { get; set; }
		public bool Used { get; set; } = true;
		public MonitoringLevel MonitoringLevel { get; set; } = MonitoringLevel.Basic;

		public StateInfo State { get; private set; } = new StateInfo();

		public virtual void Serialize(XmlElement node)
		{
			Xml_Helper.AddValue(node, "Guid", Guid);
			Xml_Helper.AddValue(node, "Name", Name);
			Xml_Helper.AddValue(node, "HostName", HostName);
			Xml_Helper.AddValue(node, "Port", Port);
			Xml_Helper.AddValue(node, "Used", Used);
			Xml_Helper.AddValue(node, "MonitoringLevel", (int)MonitoringLevel);
		}

		/// <summary>
		/// A missing element keeps the current value.
		/// </summary>
		public virtual void Deserialize(XmlElement node)
		{
			Guid = Xml_Helper.GetSimpleValueGuid(node, "Guid", Guid);
			Name = Xml_Helper.GetValueStr(node, "Name", Name);
			HostName = Xml_Helper.GetValueStr(node, "HostName", HostName);
			Port = Xml_Helper.GetSimpleValueInt(node, "Port", Port);
			Used = Xml_Helper.GetSimpleValueBool(node, "Used", Used);
			MonitoringLevel = (MonitoringLevel)Xml_Helper.GetSimpleValueInt(node, "MonitoringLevel", (int)MonitoringLevel);
		}

		/// <summary>
		/// Writes the settings as the Xml text of Serialize(XmlElement), so a derived station's own
		/// settings travel with it.
		/// </summary>
		public void Serialize(BinaryWriter writer)
		{
			var doc = new XmlDocument();
			var node = doc.CreateElement("Station");
			doc.AppendChild(node);
			Serialize(node);
			writer.Write(doc.OuterXml);
		}

		public void Deserialize(BinaryReader reader)
		{
			var doc = new XmlDocument();
			doc.LoadXml(reader.ReadString());
			Deserialize(doc.DocumentElement);
		}

		/// <summary>
		/// Writes the settings and then the runtime state; DeserializeFull reads them in this order.
		/// </summary>
		public void SerializeFull(BinaryWriter writer)
		{
			Serialize(writer);
			writer.Write(State.Active);
			writer.Write(State.Message ?? string.Empty);
		}

		public void DeserializeFull(BinaryReader reader)
		{
			Deserialize(reader);
			State.Active = reader.ReadBoolean();
			State.Message = reader.ReadString();
		}

		/// <summary>
		/// Compares the saved settings only; the runtime state is left out.
		/// </summary>
		public virtual bool EqualsContent(StationInfoCommon other)
		{
			if (other == null)
				return false;

			return Guid == other.Guid &&
				Name == other.Name &&
				HostName == other.HostName &&
				Port == other.Port &&
				Used == other.Used &&
				MonitoringLevel == other.MonitoringLevel;
		}

		/// <summary>
		/// Takes the runtime state of the same station from source.
		/// </summary>
		protected virtual void MergeRuntime(StationInfoCommon source)
		{
			State.Active = source.State.Active;
			State.Message = source.State.Message;
		}

		/// <summary>
		/// Gives every station of target the runtime state of the station of source with the same
		/// Guid; stations with no match keep theirs.
		/// </summary>
		public static void MergeRuntime<T>(IEnumerable<T> target, IEnumerable<T> source) where T : StationInfoCommon
		{
			var sources = source.ToDictionary(x => x.Guid);
			foreach (var station in target)
			{
				if (sources.TryGetValue(station.Guid, out var match))
					station.MergeRuntime(match);
			}
		}
	}
}
