/*
 * Extension methods named To that translate status and type enumerations from the network, engine
 * and application layers into the watch model's enumerations, and peer types back again. The
 * client status mappings and the system type mapping accept a fixed set of values and throw
 * InvalidCastException for any other, so a new source value must be added here before it can pass
 * through.
 */
using System;
using GALVETIX.Shared.Status;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using ClientStatus = GALVETIX.Health.Transport.Network.Client.ClientStatus;

namespace GALVETIX.Watch.Objects.Rest.Data.Parts
{
    public static class Convert
    {
        /// <summary>
        /// For this status type, Authenticated rather than a bare connection is what counts as
        /// Connected.
        /// </summary>
        public static ConnectionStatus To(this GALVETIX.Shared.Network.ClientStatus status)
        {
            switch (status)
            {
                case GALVETIX.Shared.Network.ClientStatus.Authenticated:
                    return ConnectionStatus.Connected;
                case GALVETIX.Shared.Network.ClientStatus.Connecting:
                    return ConnectionStatus.Connecting;
                case GALVETIX.Shared.Network.ClientStatus.Disconnected:
                    return ConnectionStatus.Disconnected;
                case GALVETIX.Shared.Network.ClientStatus.Disconnecting:
                    return ConnectionStatus.Disconnecting;
                default:
                    throw new InvalidCastException();
            }
        }

        /// <summary>
        /// The transport client status maps by matching names, and any other value throws.
        /// </summary>
        public static ConnectionStatus To(this ClientStatus status)
        {
            switch (status)
            {
                case ClientStatus.Connected:
                    return ConnectionStatus.Connected;
                case ClientStatus.Connecting:
                    return ConnectionStatus.Connecting;
                case ClientStatus.Disconnected:
                    return ConnectionStatus.Disconnected;
                case ClientStatus.Disconnecting:
                    return ConnectionStatus.Disconnecting;
                default:
                    throw new InvalidCastException();
            }
        }

        public static WatchSystemType To(this SystemTypes source)
        {
            switch (source)
            {
                case SystemTypes.IPSite:
                    return WatchSystemType.IPSite;
                case SystemTypes.CapacityPlus:
                    return WatchSystemType.CapacityPlus;
                case SystemTypes.ConnectPlus:
                    return WatchSystemType.ConnectPlus;
                case SystemTypes.LinkedCapacityPlus:
                    return WatchSystemType.LinkedCapacityPlus;
                case SystemTypes.CapacityMax:
                    return WatchSystemType.CapacityMax;
                case SystemTypes.ERDM:
                    return WatchSystemType.ERDM;
                // NotAssignedT is reported as Unknown instead of throwing.
                case SystemTypes.NotAssignedT:
                    return WatchSystemType.Unknown;
                default:
                    throw new InvalidCastException("Unknown value: source");
            }
        }

        /// <summary>
        /// XRC is mapped explicitly. Other values up to 7 are cast by number, which relies on both
        /// enumerations sharing those numeric values, and larger values throw
        /// InvalidOperationException. For example, a source with byte value 3 becomes the PeerType
        /// with value 3.
        /// </summary>
        public static PeerType To(this ApplicationTypes source)
        {
            if (source == ApplicationTypes.XRC) return PeerType.XRC;
            if ((byte)source > 7) throw new InvalidOperationException();
            return (PeerType)source;
        }

        /// <summary>
        /// Casts by number with no range check, the reverse of the numeric part of the method
        /// above.
        /// </summary>
        public static ApplicationTypes To(this PeerType source)
        {
            return (ApplicationTypes)source;
        }
    }
}
