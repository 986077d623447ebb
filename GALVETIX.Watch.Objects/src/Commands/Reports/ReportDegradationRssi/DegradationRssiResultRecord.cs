/*
 * Result row for the RSSI degradation report: one radio on one peer, with start and end average
 * RSSI and counts of good, bad and all rects. It has two separate binary layouts. Serialize and
 * Deserialize use the ISerializableObject one, with an optional PeerWid and the ExWrite and ExRead
 * helpers. Serialize1 and Deserialize1 add SiteAlias and NoData, drop PeerWid and write plain
 * strings. Each writer must be paired with its own reader, because the field orders differ.
 */
using GALVETIX.Shared.Common;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportDegradationRssi
{
    public class DegradationRssiResultRecord : ISerializableObject
    {
        private WatchKey m_peerWid;
        private int m_peerId;
        private string m_systemAlias;
        private string m_siteAlias;
        public string m_peerAlias;
        private int radioId;
        private string radioAlias;
        private double? m_rssiAvgStart;
        private double? m_rssiAvgEnd;
        private int m_countBadRects;
        private int m_countGoodRects;
        private int m_countAllRects;
        /// <summary>
        /// Carried only by Serialize1 and Deserialize1.
        /// </summary>
        private bool m_noData;

        public WatchKey PeerWid { get => m_peerWid; set => m_peerWid = value; }
        public int PeerId { get => m_peerId; set => m_peerId = value; }
        public string SystemAlias { get => m_systemAlias; set => m_systemAlias = value; }
        public string SiteAlias { get => m_siteAlias; set => m_siteAlias = value; }
        public string PeerAlias { get => m_peerAlias; set => m_peerAlias = value; }
        public int RadioId { get => radioId; set => radioId = value; }
        public string RadioAlias { get => radioAlias; set => radioAlias = value; }
        /// <summary>
        /// True only when good rects outnumber bad ones and also exceed ten. For example, 12 good
        /// and 5 bad gives true, 11 good and 11 bad gives false, and 10 good with 0 bad gives
        /// false. CountAllRects plays no part.
        /// </summary>
        public bool Result => CountGoodRects > CountBadRects && CountGoodRects > 10;
        public double? RssiAvgStart { get => m_rssiAvgStart; set => m_rssiAvgStart = value; }
        public double? RssiAvgEnd { get => m_rssiAvgEnd; set => m_rssiAvgEnd = value; }
        public int CountBadRects { get => m_countBadRects; set => m_countBadRects = value; }
        public int CountGoodRects { get => m_countGoodRects; set => m_countGoodRects = value; }
        public int CountAllRects { get => m_countAllRects; set => m_countAllRects = value; }
        public bool NoData { get => m_noData; set => m_noData = value; }
        public void Serialize(BinaryWriter writer)
        {
            // A presence flag comes first, then the key only when it is set. Deserialize reads the
            // flag before anything else.
            writer.Write(PeerWid != null);
            if (PeerWid != null)
                PeerWid.Serialize(writer);

            writer.Write(PeerId);
            // SiteAlias and NoData are not part of this layout. PeerAlias comes before RadioAlias,
            // and RadioId follows both aliases.
            writer.ExWrite(SystemAlias);
            writer.ExWrite(PeerAlias);
            writer.ExWrite(RadioAlias);
            writer.Write(RadioId);
            writer.ExWrite(RssiAvgStart);
            writer.ExWrite(RssiAvgEnd);
            writer.Write(CountBadRects);
            writer.Write(CountGoodRects);
            writer.Write(CountAllRects);
        }

        public void Deserialize(BinaryReader reader)
        {
            if (reader.ReadBoolean())
            {
                // On a false flag, PeerWid keeps its previous value, which is null on a fresh
                // instance.
                PeerWid = WatchKey.FromBinary(reader);
            }
            PeerId = reader.ReadInt32();
            SystemAlias = reader.ExReadString();
            PeerAlias = reader.ExReadString();
            RadioAlias = reader.ExReadString();
            RadioId = reader.ReadInt32();
            RssiAvgStart = reader.ExReadNullableDouble();
            RssiAvgEnd = reader.ExReadNullableDouble();
            CountBadRects = reader.ReadInt32();
            CountGoodRects = reader.ReadInt32();
            CountAllRects = reader.ReadInt32();
        }

        public void Serialize1(BinaryWriter writer)
        {   
            // This alternate layout has no PeerWid. Strings go through plain Write with null as
            // empty, and NoData sits between RadioId and the averages.
            writer.Write(PeerId);
            writer.Write(SystemAlias ?? string.Empty);
            writer.Write(SiteAlias ?? string.Empty);
            writer.Write(PeerAlias ?? string.Empty);
            writer.Write(RadioAlias ?? string.Empty);
            writer.Write(RadioId);
            writer.Write(NoData);

            writer.ExWrite(RssiAvgStart);
            writer.ExWrite(RssiAvgEnd);
            writer.Write(CountBadRects);
            writer.Write(CountGoodRects);
            writer.Write(CountAllRects);
        }

        public void Deserialize1(BinaryReader reader)
        {
            // Must read exactly what Serialize1 wrote. Data from Serialize would misalign, because
            // that layout starts with the PeerWid flag rather than PeerId.
            PeerId = reader.ReadInt32();
            SystemAlias = reader.ReadString();
            SiteAlias = reader.ReadString();
            PeerAlias = reader.ReadString();
            RadioAlias = reader.ReadString();
            RadioId = reader.ReadInt32();
            NoData = reader.ReadBoolean();
            RssiAvgStart = reader.ExReadNullableDouble();
            RssiAvgEnd = reader.ExReadNullableDouble();
            CountBadRects = reader.ReadInt32();
            CountGoodRects = reader.ReadInt32();
            CountAllRects = reader.ReadInt32();
        }
    }
}
