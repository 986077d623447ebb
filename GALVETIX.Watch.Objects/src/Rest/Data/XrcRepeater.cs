/*
 * Represents a repeater under an XRC. It carries a monitoring level plus a master flag, control
 * info, peer subtype, site and peer numbers, host, port, services and protocol. Only Level raises
 * PropertyChanged. The key is built from SiteId alone, and Update copies only the level, so the
 * other properties keep whatever values they were given. Accept hands the object to the visitor's
 * VisitData rather than a type-specific Visit.
 */
using System;

using Newtonsoft.Json;

using GALVETIX.Shared.Status;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data
{
    public class XrcRepeater : DataWithState<XrcRepeater>
    {
        private MonitoringLevel m_level;

        public MonitoringLevel Level
        {
            get
            {
                return m_level;
            }
            set
            {
                if (m_level != value)
                {
                    m_level = value;
                    OnPropertyChanged("Level");
                }
            }
        }

        public bool IsMaster { get; set; }

        public RepeaterControlInfo ControlInfo { get; set; }

        public PeerType Subtype { get; set; }

        public int SiteId { get; set; }

        public int PeerId { get; set; }

        public string Hostname { get; set; }

        public int Port { get; set; }

        public int Services { get; set; }

        public int Protocol { get; set; }

        [JsonConstructor]
        public XrcRepeater()
        {
        }

        public XrcRepeater(MonitoringLevel lvl, int site)
        {
            // No StateInfo is passed to the base here, unlike the XrcVirtual and Xrt constructors.
            Level = lvl;
            SiteId = site;
        }

        public override DataType Type => DataType.XrcRepeater;
        
        public override IData GetKeyPart()
        {
            // PeerId is not part of the key.
            return new KeySite(SiteId);
        }
        public override void Update(XrcRepeater source)
        {
            // Only Level is merged, and its setter notifies only when the value differs.
            Level = source.Level;
        }

        public override void Accept(Func<IDataVisitor> f)
        {
            f().VisitData(this);
        }

        public override string Dump()
        {
            // Example: SiteId 2 gives "Xrc 2 (Repeater)".
            return string.Format("Xrc {0} (Repeater)", SiteId);
        }
    }
}
