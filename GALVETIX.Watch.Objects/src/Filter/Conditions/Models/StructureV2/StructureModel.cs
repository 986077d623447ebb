/*
 * A filter condition that holds a set of WatchKeys and an application type. When the condition is
 * enabled, Contains admits only keys in the set; when it is disabled, Contains admits any key.
 * Keys live in a private HashSet-backed collection, so duplicates collapse and insertion order is
 * not kept. Update and Clear raise a change event that lists only the keys that really changed.
 * XML stores the keys as a JSON list, and the binary form wraps that same XML as one string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.License;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Common;
using GALVETIX.Watch.Objects.Rest.Helper;


namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.StructureV2
{
	public sealed class StructureModel : ModelItem
	{
		private WatchKeyCollection m_watchKeys = new WatchKeyCollection();
		public ApplicationType AppType { get; set; }


		/// <summary>
		/// Membership and duplicates follow WatchKey's own equality and hash code.
		/// </summary>
		private class WatchKeyCollection : IEnumerable<WatchKey>
		{
			private HashSet<WatchKey> m_items = new HashSet<WatchKey>();

			public WatchKeyCollection()
			{}

			public WatchKeyCollection(IEnumerable<WatchKey> items)
			{
				m_items = new HashSet<WatchKey>(items);
			}

			/// <summary>
			/// Builds a new HashSet from the source's items, so the two collections do not share
			/// storage.
			/// </summary>
			public WatchKeyCollection(WatchKeyCollection source)
				: this(source.m_items)
			{}

			public bool Add(WatchKey key)
			{
				return m_items.Add(key);
			}


			public bool Remove(WatchKey key)
			{
				return m_items.Remove(key);
			}

			public void Clear()
			{
				m_items.Clear();
			}

			public bool Contains(WatchKey key)
			{
				return m_items.Contains(key);
			}

			/// <summary>
			/// Keeps the first limit keys in the set's enumeration order, so which keys survive is
			/// not specified. Ten keys with limit 3 leave 3 and return true. A count equal to the
			/// limit returns false. A negative limit empties the set.
			/// </summary>
			public bool Truncate(int limit)
			{
				if(m_items.Count > limit)
				{
					m_items = new HashSet<WatchKey>(m_items.Take(limit));
					return true;
				}

				return false;
			}

			/// <summary>
			/// The comparison ignores order: both sets must hold the same keys.
			/// </summary>
			public bool IsEquals(WatchKeyCollection other)
			{
				if (ReferenceEquals(this, other))
					return true;

				return m_items.SetEquals(other.m_items);
			}

			#region IEnumerable<WatchKey> IMPL
			public IEnumerator<WatchKey> GetEnumerator()
			{
				return m_items.GetEnumerator();
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return this.GetEnumerator();
			}

			#endregion

		}

		public IEnumerable<WatchKey> WatchKeys => m_watchKeys;


		public StructureModel(IEnumerable<WatchKey> seKeys, ApplicationType appType)
        {
	        m_watchKeys = new WatchKeyCollection(seKeys);
	        AppType = appType;
        }

		public StructureModel(ApplicationType appType)
			:this(new WatchKeyCollection(), appType)
		{}

		public StructureModel(StructureModel source)
		{
            this.UpdateProperties(source);
        }

		public StructureModel()
			:this(ApplicationType.Unset)
		{}

		public StructureModel(XmlElement node)
		{
			Deserialize(node);
		}

        public StructureModel(BinaryReader br) {
            Deserialize(br);
        }


		public override ModelItemType GetObjType()
		{
			return ModelItemType.StructureV2;
		}

		/// <summary>
		/// When the condition is disabled, every key passes, including a null key.
		/// </summary>
		public bool Contains(WatchKey seKey)
		{
			if(!IsEnabled)
				return true;

			if(seKey.IsNull)
				return false;

			return m_watchKeys.Contains(seKey);
		}

		/// <summary>
		/// Adds run before removes. A key absent from the set but present in both lists is first
		/// added and then removed, so it appears in both event lists and ends up absent. Null lists
		/// are skipped.
		/// </summary>
		public void Update(List<WatchKey> toAdd, List<WatchKey> toRemove)
        {
	        var added = new List<WatchKey>();
	        var removed = new List<WatchKey>();

	        if (toAdd != null)
		        foreach (var i in toAdd)
			        if(m_watchKeys.Add(i))
				        added.Add(i);

	        if (toRemove != null)
		        foreach (var i in toRemove)
			        if(m_watchKeys.Remove(i))
						removed.Add(i);

	        // No event is raised when every add hit a duplicate and every remove missed.
	        if (added.Any() || removed.Any())
	        {
				RaiseChanged(SeKeysChangedEventArgs.FromAddedAndRemoved(added, removed));
	        }
        }

		public void Clear()
		{
			if (!m_watchKeys.Any())
				return;
			// The keys are copied to an array before clearing, so the event can still report what
			// was removed.
			var toRemove = m_watchKeys.ToArray();
			m_watchKeys.Clear();
	        RaiseChanged(SeKeysChangedEventArgs.FromRemoved(toRemove));
        }

		/// <summary>
		/// Удаляем ключи из структуры до тех пор, пока структура не
		/// достигнет лимита в <see cref="limit"/>.
		/// </summary>
		/// <param name="limit">Размер, до которого будут удалены ключи</param>		/// <returns>Требовалось ли удаление ключей</returns>
		public bool Truncate(int limit) => this.m_watchKeys.Truncate(limit);

		public override bool Equals(object o)
		{
			var p = o as StructureModel;
			if (p == null)
				return false;

			// Only the key sets are compared. AppType and the enabled state are ignored.
			return m_watchKeys.IsEquals(p.m_watchKeys);
		}
		

        public override void OnSerialize(XmlNode node)
		{
			Xml_Helper.AddValue(node, "AppType", (int)AppType);
			Xml_Helper.AddValue(node, "Keys", JsonSerializer.WriteList(WatchKeys));
		}

		public override void OnDeserialize(XmlNode node)
		{
			AppType = Xml_Helper.GetValueEnum(node, "AppType", AppType);

			var propertyData = Xml_Helper.GetValueStr(node, "Keys");
			// A missing or blank Keys value gives an empty set instead of a parse attempt.
			m_watchKeys = string.IsNullOrWhiteSpace(propertyData)
				? new WatchKeyCollection()
				: new WatchKeyCollection(JsonSerializer.ReadList<WatchKey>(propertyData));
		}

		public override void Serialize(BinaryWriter writer)
        {
            // Unlike the other models, this does not call base.Serialize. The whole XML form goes
            // into one string, and Deserialize reads back exactly that one string.
            writer.Write(SerializeXml("BinaryStr"));
        }

		public override void Deserialize(BinaryReader reader)
        {
            DeserializeXml(reader.ReadString());
        }
	}
}
