/*
 * Bundles per-system radio status snapshots into an event argument that can be written to and read
 * from a binary stream, or rendered as a text table by Dump. The list is copied at construction,
 * so later changes to the caller's sequence don't reach it. Serialization writes the count
 * followed by each snapshot.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using GALVETIX.Shared.Common;

namespace GALVETIX.Watch.Objects.TrboSystem.Diagnostics.RadioStatus
{
	public class RadioStatusBunch : EventArgs, ISerializableObject
	{
		private readonly List<RadioStatusSystemSnapshot> m_items;
		public IEnumerable<RadioStatusSystemSnapshot> Items => m_items;

		public RadioStatusBunch(IEnumerable<RadioStatusSystemSnapshot> items)
		{
			m_items = new List<RadioStatusSystemSnapshot>(items);
		}

		public RadioStatusBunch(BinaryReader reader)
		{
			m_items = new List<RadioStatusSystemSnapshot>();
			Deserialize(reader);
		}

		public string Dump()
		{
			if (!Items.Any())
				return "Radio status table: Empty";

			var builder = new StringBuilder();
			builder.AppendLine("Radio status table:");

			foreach (var systemItem in Items)
			{
				builder.AppendLine("System: " + systemItem.SystemId);
				if (!systemItem.ExtendedItems.Any())
					builder.Append(" : Empty");
				else
				{
					foreach (var item in systemItem.ExtendedItems)
					{
						// Null measurements format as empty text, so a missing Rssi2 shows as
						// "[]". Present ones are rounded, e.g. -85.1234 becomes "-85.123".
						builder.AppendFormat("{0}.{1} [{2:0.000}] [{3:0.000}] AC Voltage:{4:0.0} DC Curr:{5:0.0} Modem T:{6:0.0} PA T:{7:0.0}",
							item.SiteId, item.PeerId, item.Rssi1, item.Rssi2, item.AcVoltageInVolt,
							item.DcCurrentInAmp, item.ModemTemperatureInC, item.PaTemperatureInC);
						builder.AppendLine();
					}
				}
			}

			return builder.ToString();
		}

		public void Serialize(BinaryWriter writer)
		{
			writer.Write(m_items.Count);
			foreach (var item in m_items)
				item.Serialize(writer);
		}

		/// <summary>
		/// Appends to m_items without clearing it; the reader constructor starts from an empty
		/// list.
		/// </summary>
		public void Deserialize(BinaryReader reader)
		{
			var count = reader.ReadInt32();
			for (var i = 0; i < count; i++)
				m_items.Add(new RadioStatusSystemSnapshot(reader));
		}
	}
}
