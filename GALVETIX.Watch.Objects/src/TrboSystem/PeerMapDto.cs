using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GALVETIX.Lock;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.Rest.Data;

namespace GALVETIX.Watch.Objects.TrboSystem
{
    /// <summary>
    /// Is used for devices,which need information about masters and slaves
    /// </summary>
    public class PeerMapDto : EventArgs, ISerializableObject
    {
        /// <summary>
        /// SystemId in which this information is valid
        /// </summary>
        public Guid SystemId { get; set; }

        /// <summary>
        /// Master Peer
        /// </summary>
        public MonitoringPeer Master { get; private set; }

        /// <summary>
        /// Equivalent with RX mac address.
        /// </summary>
        public MonitoringPeer SelfPeer { get; private set; }

        /// <summary>
        /// Slaves
        /// </summary>
        public List<MonitoringPeer> Slaves
        {
            get
            {
                return m_slaves;
            }
        }

        /// <summary>
        /// Master and its peers
        /// </summary>
        public IEnumerable<MonitoringPeer> MasterAndSlaves
        {
            get
            {
                // A new list is built on each call, starting with Master. When Master is null, the
                // first entry is null.
                List<MonitoringPeer> list = new List<MonitoringPeer>() { Master };
                list.AddRange(Slaves);
                return list;
            }
        }

        private List<MonitoringPeer> m_slaves = new List<MonitoringPeer>();

        /// <summary>
        /// .ctor
        /// </summary>
        public PeerMapDto()
        {
        }

        /// <summary>
        /// .ctor(id,master,selfPeer)
        /// </summary>
        /// <param name="systemId"></param>
        /// <param name="masterPeer"></param>
        /// <param name="selfPeer"></param>
        public PeerMapDto(Guid systemId, MonitoringPeer masterPeer, MonitoringPeer selfPeer)
        {
            this.SystemId = systemId;
            this.Master = masterPeer;
            this.SelfPeer = selfPeer;
        }

        /// <summary>
        /// .ctor(BinaryReader)
        /// </summary>
        /// <param name="reader"></param>
        public PeerMapDto(BinaryReader reader)
        {
            Deserialize(reader);
        }

        /// <summary>
        /// Serialize this object
        /// </summary>
        /// <param name="writer"></param>
        public void Serialize(BinaryWriter writer)
        {
            writer.Write(SystemId.ToByteArray());
            writer.Write(Master != null);
            if (Master != null)
            {
                Master.Serialize(writer);
            }
            writer.Write(SelfPeer != null);
            if (SelfPeer != null)
            {
                SelfPeer.Serialize(writer);
            }
            using (LockManager.Lock(Slaves))
            {
                writer.Write(Slaves.Count);
                foreach (MonitoringPeer peer in Slaves)
                {
                    peer.Serialize(writer);
                }
            }
        }

        /// <summary>
        /// Deserialize this object
        /// </summary>
        /// <param name="reader"></param>
        public void Deserialize(BinaryReader reader)
        {
            this.SystemId = new Guid(reader.ReadBytes(16));
            // An absent Master or SelfPeer keeps its previous value rather than being cleared, so
            // reusing an instance can keep stale peers.
            if (reader.ReadBoolean())
            {
                Master = new MonitoringPeer(reader);
            }
            if (reader.ReadBoolean())
            {
                SelfPeer = new MonitoringPeer(reader);
            }
            // Slaves are cleared first, so the list holds only the peers read from this stream.
            Slaves.Clear();
            int amount = reader.ReadInt32();
            for (int i = 0; i < amount; i++)
            {
                Slaves.Add(new MonitoringPeer(reader));
            }
        }
    }
}
