using System;
using GALVETIX.Health.Transport.Network.Messages.Config;

namespace GALVETIX.Health.Model.Config
{
    /// <summary>
    /// System of the GALDEZO, CP, LCP or ERDM type, reached at a host and port as a peer.
    /// </summary>
    public class SystemGeneric : System
    {
        public string HostName;
        public int Port;
        public uint PeerId;
        public string AuthKey;
        public bool CanReceiveGps;

        /// <summary>
        /// Versions 1.1 to 1.4 copy the endpoint fields. Other versions leave only what the base
        /// constructors set.
        /// </summary>
        public SystemGeneric(Transport.Network.Messages.Config.SystemGeneric sys, Version dataParsedFrom) : base(sys, dataParsedFrom)
        {
            if (dataParsedFrom.Major == 1)
                switch (dataParsedFrom.Minor)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        HostName = sys.HostName;
                        Port = sys.Port;
                        PeerId = sys.PeerId;
                        AuthKey = sys.AuthKey;
                        CanReceiveGps = sys.CanReceiveGps;
                        break;
                    default:
                        return;
                }
        }

        public override string ToString() => $"{base.ToString()} {HostName}:{Port}";
    }
}
