/*
 * Keeps, per incident category, a map of status event types to on/off flags, and serializes it as
 * a filter model item in binary and XML forms. Callers read and edit the nested dictionary
 * directly or through the flattened StatusEvents view, which Equals uses to compare instances. The
 * Basic getters build fresh default maps with every event on, and ResetValues copies them back in
 * for the three categories. Binary Serialize and Deserialize call the base class first and must
 * keep the same field order. Both deserializers clear the current content before rebuilding it
 * from the input.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Localization;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Common;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;

namespace GALVETIX.Watch.Objects.IM.Filter.StatusEvents
{
	public class StatusEventsParams : ModelItem
	{
		/// <summary>
		/// The outer key is the category, and the inner map holds each event type's flag. readonly
		/// only fixes the reference; the contents are cleared and refilled by deserialization and
		/// ResetValues.
		/// </summary>
		private readonly Dictionary<IncidentCategory, Dictionary<StatusEventTypesEnum, bool>> m_statusRadioSystemsDictionary = new Dictionary<IncidentCategory, Dictionary<StatusEventTypesEnum, bool>>();
		public Dictionary<IncidentCategory, Dictionary<StatusEventTypesEnum, bool>> StatusRadioSystemsDictionary
		{
			get
			{
				return this.m_statusRadioSystemsDictionary;
			}
		}

		public Dictionary<StatusEventTypesEnum, bool> StatusEvents
		{
			get
			{
				// Merges all inner maps into a new dictionary on every read, so edits to the
				// result do not reach the stored state. ToDictionary throws ArgumentException if
				// one event type sits under two categories. With the defaults, 4 Security, 7
				// Application and 6 RadioSystems entries give 17.
				return StatusRadioSystemsDictionary.Values.Aggregate(new Dictionary<StatusEventTypesEnum, bool>(), (x, y) => x.Concat(y).ToDictionary(el => el.Key, el => el.Value));
			}
		}

		public StatusEventsParams()
		{ }

		public StatusEventsParams(Dictionary<IncidentCategory, Dictionary<StatusEventTypesEnum, bool>> statusEvents)
		{
			// Stores the caller's dictionary itself, not a copy, so later changes through either
			// reference are seen by both.
			m_statusRadioSystemsDictionary = statusEvents;
		}

		public StatusEventsParams(BinaryReader reader)
		{
			Deserialize(reader);
		}

		public StatusEventsParams(StatusEventsParams source)
		{
			this.UpdateProperties(source);
		}

		public StatusEventsParams(XmlElement rootNode)
		{
			Deserialize(rootNode);
		}

		public static Dictionary<IncidentCategory, Dictionary<StatusEventTypesEnum, bool>> BasicCatigories
		{
			// Each read builds new dictionaries, so callers may change the result without
			// affecting later defaults.
			get => new Dictionary<IncidentCategory, Dictionary<StatusEventTypesEnum, bool>>()
			{
				{ IncidentCategory.Security, BasicSecurityCatigories },
				{ IncidentCategory.Application, BasicApplicationCatigories },
				{ IncidentCategory.RadioSystems, BasicRadioSystemsCatigories }
			};
		}

		public static Dictionary<StatusEventTypesEnum, bool> BasicSecurityCatigories
		{
			get => new Dictionary<StatusEventTypesEnum, bool>()
			{
				{ StatusEventTypesEnum.TryingToLogInWithWrongPassword, true },
				{ StatusEventTypesEnum.LoginAttemptLimitExceeded, true },
				{ StatusEventTypesEnum.BlockedUserTriesToLogin, true },
				{ StatusEventTypesEnum.UserCreatedWithAdminRights, true }
			};
		}

		public static Dictionary<StatusEventTypesEnum, bool> BasicApplicationCatigories
		{
			get => new Dictionary<StatusEventTypesEnum, bool>()
			{
				{ StatusEventTypesEnum.LongtermLossOfConnectionWithTheBase, true },
				{ StatusEventTypesEnum.FrequentLossOfConnectionWithTheBase, true },
				{ StatusEventTypesEnum.DatabaseWriteQueueOverflow, true },
				{ StatusEventTypesEnum.FreeSpaceInTheDatabaseChanged, true },
				{ StatusEventTypesEnum.DiskSpaceChanged, true },
				{ StatusEventTypesEnum.MemoryUsageChanged, true },
				{ StatusEventTypesEnum.HighCPUUsage, true }
			};
		}

		public static Dictionary<StatusEventTypesEnum, bool> BasicRadioSystemsCatigories
		{
			get => new Dictionary<StatusEventTypesEnum, bool>()
			{
				{ StatusEventTypesEnum.ConnectionToEquipmentEstablishedOrLost, true },
				{ StatusEventTypesEnum.TheStateEquipmentHasChanged, true },
				{ StatusEventTypesEnum.RDACEvensHappened, true },
				{ StatusEventTypesEnum.RDACStateActive, true },
				{ StatusEventTypesEnum.InputOutputChanged, true },
				{ StatusEventTypesEnum.MaintenanceModeChanged, true }
			};
		}

		public override ModelItemType GetObjType()
		{
			return ModelItemType.StatusEvents;
		}

		public override void Serialize(BinaryWriter writer)
		{
			base.Serialize(writer);
			// Layout after the base data: category count, then for each category its int value,
			// its event count, and each event as an int followed by its bool flag.
			writer.Write(this.StatusRadioSystemsDictionary.Count);
			foreach (var pair in this.StatusRadioSystemsDictionary)
			{
				writer.Write((int)pair.Key);
				writer.Write(pair.Value.Count);
				foreach (var statusPair in pair.Value)
				{
					writer.Write((int)statusPair.Key);
					writer.Write(statusPair.Value);
				}
			}
		}

		public sealed override void Deserialize(BinaryReader reader)
		{
			base.Deserialize(reader);

			// Cleared first so that reading into an existing instance replaces its content rather
			// than merging. A category or event repeated in the stream makes Add throw
			// ArgumentException.
			m_statusRadioSystemsDictionary.Clear();

			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				var subDictionary = new Dictionary<StatusEventTypesEnum, bool>();
				m_statusRadioSystemsDictionary.Add((IncidentCategory)reader.ReadInt32(), subDictionary);

				int subCount = reader.ReadInt32();
				for (int j = 0; j < subCount; j++)
				{
					var eventType = (StatusEventTypesEnum)reader.ReadInt32();
					var isOn = reader.ReadBoolean();
					subDictionary.Add(eventType, isOn);
				}
			}
		}

		public override void OnSerialize(XmlNode node)
		{
			Common.Helpers.Xml_Helper.AddListOfObjects(node, "StatusEvents", StatusRadioSystemsDictionary, (xmlNode, pair) =>
			   {
				   Common.Helpers.Xml_Helper.AddValue(xmlNode, "ID", pair.Key);
				   Common.Helpers.Xml_Helper.AddListOfObjects(xmlNode, "Item", pair.Value, (xmlNodeItem, itemPair) =>
				   {
					   Common.Helpers.Xml_Helper.AddValue(xmlNodeItem, "ID", itemPair.Key);
					   Common.Helpers.Xml_Helper.AddValue(xmlNodeItem, "IsChecked", itemPair.Value);
				   });
			   });
		}

		public override void OnDeserialize(XmlNode node)
		{
			// Rebuilt from scratch, with Unknown passed as the fallback for each ID. A repeated
			// category or event ID makes Add throw ArgumentException.
			m_statusRadioSystemsDictionary.Clear();
			foreach (var status in Common.Helpers.Xml_Helper.GetValuesObjectList(node, "StatusEvents", (xmlNode) =>
			{
				var categiry = Common.Helpers.Xml_Helper.GetValueEnum(xmlNode, "ID", IncidentCategory.Unknown);
				var subDictionary = new Dictionary<StatusEventTypesEnum, bool>();
				foreach (var pair in Common.Helpers.Xml_Helper.GetValuesObjectList(xmlNode, "Item", (nodeItem) =>
				{
					var eventsType = Common.Helpers.Xml_Helper.GetValueEnum(nodeItem, "ID", StatusEventTypesEnum.Unknown);
					var isChecked = Common.Helpers.Xml_Helper.GetSimpleValueBool(nodeItem, "IsChecked", false);
					return new KeyValuePair<StatusEventTypesEnum, bool>(eventsType, isChecked);
				}))
				{
					subDictionary.Add(pair.Key, pair.Value);
				}
				return new KeyValuePair<IncidentCategory, Dictionary<StatusEventTypesEnum, bool>>(categiry, subDictionary);
			}))
			{
				m_statusRadioSystemsDictionary.Add(status.Key, status.Value);
			}
		}

		/// <summary>
		/// Self defined AllowAll property, which returns true, if all events are checked
		/// </summary>
		public bool AllowAll
		{
			// With no categories, or only empty inner maps, this is true, the same as
			// IsAllUncheked.
			get
			{
				foreach (var pair in StatusRadioSystemsDictionary)
				{
					foreach (var statusPair in pair.Value)
					{
						if (!statusPair.Value)
							return false;
					}
				}
				return true;
			}
		}

		/// <summary>
		/// True when no flag is set; an empty map makes both this and AllowAll true.
		/// </summary>
		public bool IsAllUncheked
		{
			get
			{
				foreach (var pair in StatusRadioSystemsDictionary)
				{
					foreach (var statusPair in pair.Value)
					{
						if (statusPair.Value)
							return false;
					}
				}
				return true;
			}
		}

		/// <summary>
		/// Compares only the flattened event flags, so the same events grouped under different
		/// categories compare equal, and base-class state is not checked. Each StatusEvents access
		/// rebuilds the merged map.
		/// </summary>
		public override bool Equals(object o)
		{
			var target = o as StatusEventsParams;
			if (target == null)
				return false;

			if (this.StatusEvents == null && target.StatusEvents == null)
				return true;

			if (this.StatusEvents.Count != target.StatusEvents.Count)
				return false;

			foreach (var item in this.StatusEvents)
			{
				if (!target.StatusEvents.ContainsKey(item.Key) || item.Value != target.StatusEvents[item.Key])
					return false;
			}

			return true;
		}
		public override void ResetValues()
		{
			// new Dictionary copies each default map, leaving exactly the three categories with
			// every event on.
			StatusRadioSystemsDictionary.Clear();
			StatusRadioSystemsDictionary.Add(IncidentCategory.Security, new Dictionary<StatusEventTypesEnum, bool>(BasicSecurityCatigories));
			StatusRadioSystemsDictionary.Add(IncidentCategory.Application, new Dictionary<StatusEventTypesEnum, bool>(BasicApplicationCatigories));
			StatusRadioSystemsDictionary.Add(IncidentCategory.RadioSystems, new Dictionary<StatusEventTypesEnum, bool>(BasicRadioSystemsCatigories));
		}

	}
}
