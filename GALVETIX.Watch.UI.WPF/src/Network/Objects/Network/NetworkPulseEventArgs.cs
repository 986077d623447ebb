/*
 * Carries one pulse tick to its handlers: the tick's timestamp, fixed at construction, a settable
 * elapsed-milliseconds value, and two lists that handlers append render items to.
 */
using System;
using System.Collections.Generic;
using GALVETIX.Time;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network.Pulse;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.Network
{
    public class NetworkPulseEventArgs : EventArgs
    {
        /// <summary>
        /// Handlers add to this list during the tick; DeviceRoIPGatewaySwiftAgent adds one item per
        /// tick while its tooltip graph is live.
        /// </summary>
        public List<IRenderItem> Items = new List<IRenderItem>();

        public List<IRenderItem> ItemsAfterItems = new List<IRenderItem>();

        public DateTimeEx Now { get; }

        public int ElapsedMs { get; set; }

        public NetworkPulseEventArgs(DateTimeEx now)
        {
            Now = now;
        }
    }
}
