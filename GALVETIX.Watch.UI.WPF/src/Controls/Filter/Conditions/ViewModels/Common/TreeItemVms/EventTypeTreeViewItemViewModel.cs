/*
 * A tree node for one event type, holding its WatchEventType in Data. Equality uses Name alone, so
 * two nodes with the same name but different Data objects compare equal, and only another
 * EventTypeTreeViewItemViewModel can be equal.
 */
using GALVETIX.Common.WPF.ViewModel;
using GALVETIX.Shared;
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Helpers;
using GALVETIX.Tree.Model.Collections;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.StructureV2;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common.TreeItemVms
{
    public class EventTypeTreeViewItemViewModel : NamedTreeViewItemViewModel
    {
        public EventTypeTreeViewItemViewModel(string name, WatchEventType obj)
            :base(name)
        {
            Data = obj;
        }

        #region Properties
        /// <summary>
        /// Subclasses can replace the event type; outside code can only read it.
        /// </summary>
        public WatchEventType Data { get; protected set; }
        #endregion
        public override bool Equals(object o)
        {
            var other = o as EventTypeTreeViewItemViewModel;
            if (other == null)
                return false;

            return Name == other.Name;
        }
    }
}
