/*
 * Orders items for list boxes and trees. The list box comparers sort health view models by their
 * monitoring object's NameForSorting and message feeds by their owner's NameForSorting, and each
 * Za variant swaps the arguments to reverse its Az order. The Mte name comparers put folders
 * first, and the priority comparers order incidents by priority and then by Id. Each non-generic
 * Compare casts with as, so an argument of another type becomes null and compares as equal to
 * everything.
 */
using System.Collections;
using System.Collections.Generic;
using GALVETIX.Shared.Helpers;
using GALVETIX.Watch.Materials;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.Common;
using GALVETIX.Watch.UI.WPF.Network.Services.Messaging;
using GALVETIX.Watch.WidgetFactory.Controls.IM.Tree;
using GALVETIX.Watch.WidgetFactory.Widgets.DiagMototrboPeersWidget;
using IMonitoringObject = GALVETIX.Watch.UI.WPF.Network.Objects.IMonitoringObject;

namespace GALVETIX.Watch.WidgetFactory.Widgets.DeviceExplorer
{
    public class ListBoxHealthAzComparer : IComparer<MonitoringObjectVm>, IComparer
    {
        public int Compare(MonitoringObjectVm x, MonitoringObjectVm y)
        {
            // A null on either side returns 0 instead of throwing on MonitoringObject.
            if (x == null || y == null)
                return 0;
            return StringLogicalComparer.Compare(x.MonitoringObject.NameForSorting, y.MonitoringObject.NameForSorting);
        }

        public int Compare(object x, object y)
        {
            // as yields null for any other type, which the typed overload then treats as equal.
            var x2 = x as MonitoringObjectVm;
            var y2 = y as MonitoringObjectVm;
            return Compare(x2, y2);
        }
    }
    public class ListBoxHealthZaComparer : IComparer<MonitoringObjectVm>, IComparer
    {
        public int Compare(MonitoringObjectVm x, MonitoringObjectVm y)
        {
            if (x == null || y == null)
                return 0;
            // Arguments are passed as y, x, so the result is the ascending result negated and Za
            // sorts descending.
            return StringLogicalComparer.Compare(y.MonitoringObject.NameForSorting, x.MonitoringObject.NameForSorting);
        }

        public int Compare(object x, object y)
        {
            var x2 = x as MonitoringObjectVm;
            var y2 = y as MonitoringObjectVm;
            return Compare(x2, y2);
        }
    }
    public class ListBoxFeedsAzComparer : IComparer<IMessageFeed<GALVETIX.Watch.Objects.LogRecord>>, IComparer
    {
        public int Compare(IMessageFeed<GALVETIX.Watch.Objects.LogRecord> x, IMessageFeed<GALVETIX.Watch.Objects.LogRecord> y)
        {
            if (x == null || y == null)
            {
                return 0;
            }

            var ownerX = x.Owner;
            var ownerY = y.Owner;
            // If either feed has no owner, the two feeds compare as equal, because there is no
            // name to sort by.
            if (ownerX != null && ownerY != null)
            {
                return StringLogicalComparer.Compare(ownerX.NameForSorting, ownerY.NameForSorting);
            }

            return 0;
        }

        public int Compare(object x, object y)
        {
            var x2 = x as IMessageFeed<GALVETIX.Watch.Objects.LogRecord>;
            var y2 = y as IMessageFeed<GALVETIX.Watch.Objects.LogRecord>;
            return Compare(x2, y2);
        }
    }
    public class ListBoxFeedsZaComparer : IComparer<IMessageFeed<GALVETIX.Watch.Objects.LogRecord>>, IComparer
    {
        public int Compare(IMessageFeed<GALVETIX.Watch.Objects.LogRecord> x, IMessageFeed<GALVETIX.Watch.Objects.LogRecord> y)
        {
            if (x == null || y == null)
            {
                return 0;
            }

            var ownerX = x.Owner;
            var ownerY = y.Owner;
            if (ownerX != null && ownerY != null)
            {
                // Owners are swapped relative to the Az comparer to give descending order.
                return StringLogicalComparer.Compare(ownerY.NameForSorting, ownerX.NameForSorting);
            }

            return 0;
        }

        public int Compare(object x, object y)
        {
            var x2 = x as IMessageFeed<GALVETIX.Watch.Objects.LogRecord>;
            var y2 = y as IMessageFeed<GALVETIX.Watch.Objects.LogRecord>;
            return Compare(x2, y2);
        }
    }

    /// <summary>
    /// Folders come before everything else; other objects sort ascending by Name. Two folders
    /// compare as equal, so there is no defined order between folders. A null argument that
    /// is not a folder throws on Name.
    /// </summary>
    public class MteAzComparer : IComparer<IMonitoringObject>
    {
        public int Compare(IMonitoringObject x, IMonitoringObject y)
        {
            if (x is FolderObject)
            {
                return y is FolderObject ? 0 : -1;
            }
            if (y is FolderObject)
            {
                return 1;
            }
            return StringLogicalComparer.Compare(x.Name, y.Name);
        }
    }

    public class MteZaComparer : IComparer<IMonitoringObject>
    {
        public int Compare(IMonitoringObject x, IMonitoringObject y)
        {
            if (x is FolderObject)
            {
                // Folders still sort ahead of other objects here; only the name order among
                // non-folders is reversed.
                return y is FolderObject ? 0 : -1;
            }
            if (y is FolderObject)
            {
                return 1;
            }
            return StringLogicalComparer.Compare(y.Name, x.Name);
        }
    }

    public class MtePriorityComparer : IComparer<IncidentTreeViewItemViewModel>
    {
        public int Compare(IncidentTreeViewItemViewModel x, IncidentTreeViewItemViewModel y)
        {
            // A higher Priority sorts first: Priority 3 against 1 gives -2, which places x ahead.
            // Equal priorities fall back to ascending Id. Only the sign matters for ordering, and
            // the magnitude 2 versus 1 shows whether priority or Id decided. Neither argument is
            // checked for null.
            if (x.Record.Priority > y.Record.Priority)
                return -2;
            if (x.Record.Priority < y.Record.Priority)
                return 2;
            if (x.Record.Id < y.Record.Id)
                return -1;
            if (x.Record.Id > y.Record.Id)
                return 1;
            return 0;
        }
    }
    public class MtePriorityDescComparer : IComparer<IncidentTreeViewItemViewModel>
    {
        public int Compare(IncidentTreeViewItemViewModel x, IncidentTreeViewItemViewModel y)
        {
            // This mirrors MtePriorityComparer: the lower Priority sorts first, so 1 against 3
            // gives -2, and ties put the higher Id first.
            if (x.Record.Priority < y.Record.Priority)
                return -2;
            if (x.Record.Priority > y.Record.Priority)
                return 2;
            if (x.Record.Id > y.Record.Id)
                return -1;
            if (x.Record.Id < y.Record.Id)
                return 1;
            return 0;
        }
    }
}
