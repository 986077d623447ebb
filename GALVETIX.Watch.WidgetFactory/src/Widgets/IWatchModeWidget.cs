/*
 * Contract between a watch-mode widget and its left hierarchy tree and filtering: the widget hands
 * out its tree, reacts to tree selection, supplies a context filter and visits filtered objects
 * through a visitor factory. It is told when filtered objects change, are replaced or are removed,
 * and resolves objects by key and their parents.
 */
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.StructureV2;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;
using GALVETIX.Watch.WidgetFactory.Widgets.DeviceExplorer;
using System;
using System.Collections.Generic;

namespace GALVETIX.Watch.WidgetFactory.Widgets
{
    public interface IWatchModeWidget
    {
        HierarchyViewWidget GetLeftTreeWidget();
        void OnLeftTreeSelectionChanged(INode<IMonitoringObject> node);
        FilterModel GetContextFilter();
        void IterateFilteredObjects(Func<IMonObjectVisitor> factory);
        void OnFilteredObjectsChanged(StructureModel model, SeKeysChangedEventArgs ea);
        /// <summary>
        /// Each tuple pairs an old object with the object replacing it.
        /// </summary>
        void OnObjectsReplaced(List<Tuple<IMonitoringObject, IMonitoringObject>> oldNewPairs);
        void OnObjectsRemoved(List<IMonitoringObject> items);
        bool TryGetObject(WatchKey key, out IMonitoringObject obj);
        bool TryGetObjectParent(IMonitoringObject obj, out IMonitoringObject parent);
    }
}
