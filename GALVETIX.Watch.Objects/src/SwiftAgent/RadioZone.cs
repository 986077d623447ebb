/*
 * Groups radio channels under a numbered, named zone and supports deep copying, lookup by channel
 * id, element-wise equality and a binary round trip. Serialize and Deserialize must stay in step:
 * the id as a 16-bit integer, the name as a length-prefixed string, a 16-bit channel count, then
 * each channel in list order.
 */
using System;
using System.Collections.Generic;
using System.IO;

using GALVETIX.Shared.Common;
using GALVETIX.Shared.Status;

namespace GALVETIX.Watch.Objects.SwiftAgent
{
	public class RadioZone : ISerializableObject, IEquatable<RadioZone>
	{
		private int m_id = 0;
		private string m_name;
		private List<RadioChannel> m_channels = new List<RadioChannel>();

		public RadioZone()
		{
		}

		/// <summary>
		/// Builds the name from a resource format string with the id filled in.
		/// </summary>
		public RadioZone(int id) : this(id, string.Format(Properties.Resources.Zone_Name, id))
		{
		}

		public RadioZone(int id, string name)
		{
			m_id = id;
			m_name = name;
		}

		public RadioZone(RadioZone source)
		{
			// Update clones every channel, so the new zone shares no RadioChannel with the source.
			Update(source);
		}

		public RadioZone(BinaryReader reader)
		{
			Deserialize(reader);
		}

		public int Id
		{
			get { return m_id; }
			set { m_id = value; }
		}

		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		public List<RadioChannel> Channels
		{
			get { return m_channels; }
		}

		/// <summary>
		/// Replaces all state with the source's. Channels are cloned rather than shared, so later
		/// edits to either zone do not reach the other. The source must not be null.
		/// </summary>
		public void Update(RadioZone source)
		{
			m_id = source.m_id;
			m_name = source.m_name;
			m_channels.Clear();
			foreach (RadioChannel c in source.m_channels)
			{
				m_channels.Add(new RadioChannel(c));
			}
		}

		public RadioChannel FindChannel(int channelId)
		{
			// Id 0 never matches, even if a channel carries that id.
			if (channelId == 0)
			{
				return null;
			}

			foreach (RadioChannel ch in m_channels)
			{
				// A channel named "-" counts as absent. If ids repeat, the first matching channel
				// in list order wins.
				if ((ch.Id == channelId) && (ch.Name != "-"))
				{
					return ch;
				}
			}
			return null;
		}

		public void Serialize(BinaryWriter writer)
		{
			// Id and count are cut to 16 bits. For example, id 70000 is written as 4464 and reads
			// back as 4464.
			writer.Write((Int16)m_id);
			writer.Write(m_name);
			writer.Write((Int16)m_channels.Count);
			foreach (RadioChannel ch in m_channels)
			{
				ch.Serialize(writer);
			}
		}

		public void Deserialize(BinaryReader reader)
		{
			m_id = reader.ReadInt16();
			m_name = reader.ReadString();
			m_channels.Clear();
			// A negative count makes the loop run zero times, which leaves the list empty.
			int channelsCount = reader.ReadInt16();
			for (int i = 0; i < channelsCount; i++)
			{
				m_channels.Add(new RadioChannel(reader));
			}
		}

		/// <summary>
		/// The comparison depends on order: the same channels in a different order compare unequal.
		/// Other must not be null.
		/// </summary>
		public bool Equals(RadioZone other)
		{
			if (m_id != other.m_id)
			{
				return false;
			}
			if (m_name != other.m_name)
			{
				return false;
			}
			if (m_channels.Count != other.m_channels.Count)
			{
				return false;
			}
			for (int i = 0; i < m_channels.Count; ++i)
			{
				if (!m_channels[i].Equals(other.m_channels[i]))
				{
					return false;
				}
			}
			return true;
		}
	}	
}
