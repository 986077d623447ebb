/*
 * Returns the monitoring map result: a licensing flag, a licence limit, and two maps of RSSI cells
 * keyed by WatchKey, one for Rx and one for Tx. Both maps share one layout: the entry count, then
 * for each entry the key, the cell count and the cells.
 */
using System.Collections.Generic;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.MonitoringMap
{
    public class MonitoringMapElementResponse : ResponseBase
    {
        public bool NotLicensed;
        public int LicenseLimitation;
        /// <summary>
        /// Initialized here so OnDeserialize can add to them directly. Entries already present are
        /// kept, and a key that is read again overwrites its list.
        /// </summary>
        public Dictionary<WatchKey, List<RssiRect>> RectsRx = new Dictionary<WatchKey, List<RssiRect>>();
        public Dictionary<WatchKey, List<RssiRect>> RectsTx = new Dictionary<WatchKey, List<RssiRect>>();

        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(NotLicensed);
            writer.Write(LicenseLimitation);
            // For example, two keys with 3 and 0 cells write 2, key, 3, three 28-byte cells, key,
            // 0.
            writer.Write(RectsRx.Count);
            foreach (var pair in RectsRx)
            {
                var key = pair.Key;
                key.Serialize(writer);
                writer.Write(pair.Value.Count);
                foreach (var it in pair.Value)
                    it.OnSerialize(writer);
            }
            writer.Write(RectsTx.Count);
            foreach (var pair in RectsTx)
            {
                var key = pair.Key;
                key.Serialize(writer);
                writer.Write(pair.Value.Count);
                foreach (var it in pair.Value)
                    it.OnSerialize(writer);
            }
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            NotLicensed = reader.ReadBoolean();
            LicenseLimitation = reader.ReadInt32();
            var count = reader.ReadInt32();
            for (var i = 0; i < count; i++)
            {
                // Keys are read with WatchKey.FromBinary, which must consume exactly what
                // key.Serialize writes.
                WatchKey key = WatchKey.FromBinary(reader);
                List<RssiRect> rssiRects = new List<RssiRect>();
                int numRects = reader.ReadInt32();
                for (int j = 0; j < numRects; j++)
                    rssiRects.Add(new RssiRect(reader));
                RectsRx[key] = rssiRects;
            }
            count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                WatchKey key = WatchKey.FromBinary(reader);
                List<RssiRect> rssiRects = new List<RssiRect>();
                int numRects = reader.ReadInt32();
                for (int j = 0; j < numRects; j++)
                    rssiRects.Add(new RssiRect(reader));
                RectsTx[key] = rssiRects;
            }
        }
        
    }
}
