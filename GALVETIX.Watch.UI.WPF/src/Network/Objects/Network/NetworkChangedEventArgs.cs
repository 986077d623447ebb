/*
 * Event payload listing the monitoring objects that a network update added, removed or replaced;
 * each list starts empty and is filled in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace GALVETIX.Watch.UI.WPF.Network.Objects.Network
{
    public class NetworkChangedEventArgs : EventArgs
    {
        /// <summary>
        /// False only when all four lists are empty.
        /// </summary>
        public bool HasChanges => Added.Any() || AddedParents.Any() || Removed.Any() || OldNewPairs.Any();
        public List<IMonitoringObject> Added { get; } = new List<IMonitoringObject>();
        public List<IMonitoringObject> AddedParents { get; } = new List<IMonitoringObject>();
        public List<IMonitoringObject> Removed { get; } = new List<IMonitoringObject>();
        public List<Tuple<IMonitoringObject, IMonitoringObject>> OldNewPairs { get; } = new List<Tuple<IMonitoringObject, IMonitoringObject>>();
    }
}
