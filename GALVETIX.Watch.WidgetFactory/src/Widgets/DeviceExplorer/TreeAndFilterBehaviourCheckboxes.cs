/*
 * Keeps a hierarchy widget's tree checkboxes and a StructureModel filter's WatchKeys in step in
 * both directions. A filter change or a tree rebuild sets each leaf's check from whether the
 * filter holds its Wid, and parent states are then derived from the leaves. A user's check change
 * is either queued for bunched handling or handled at once. It is turned into lists of added and
 * removed keys, which are applied to the filter while the filter's Changed handler is detached.
 * Nothing is wired until Attach supplies the widget and the filter.
 */
using System;
using System.Linq;
using GALVETIX.Tree.Model;
using GALVETIX.Tree.WPF;
using GALVETIX.Watch.Materials.Infrastructure.DataStructures;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Common;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.StructureV2;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using System.Collections.Generic;
using System.Windows;
using GALVETIX.Shared.Helpers;
using GALVETIX.Watch.UI.WPF.Network;
using GALVETIX.Tree.Model.TreeCollection;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;

namespace GALVETIX.Watch.WidgetFactory.Widgets.DeviceExplorer
{
    public class TreeAndFilterBehaviourCheckboxes : ITreeFilterBehaviour
    {
        private HierarchyViewWidget m_widget;
        private StructureModel m_filter;

        private readonly TimeBunchedQueue<NodeTreeCheckEventArgs<IMonitoringObject>>
            m_isNodeCheckedChangedDelayed;

        public TreeAndFilterBehaviourCheckboxes()
        {
            m_isNodeCheckedChangedDelayed = new TimeBunchedQueue<NodeTreeCheckEventArgs<IMonitoringObject>>(BunchProcessor, TimeSpan.FromMilliseconds(100));
            // Both fields are still null here, so this call subscribes nothing.
            Subscribe();
        }

        private void Subscribe()
        {
            // Removing handlers first stops a repeated Subscribe on the same widget and filter
            // from registering each handler twice.
            Unsubscribe();

            if (m_widget != null)
            {
                m_widget.TreeChanged += widget_TreeChanged;
            }

            if (m_widget?.XTree != null)
            {
                m_widget.XTree.IsCheckedChanged += tree_changed;
            }

            if (m_filter != null)
            {
                m_filter.Changed += filter_changed;
                // Runs the filter-to-tree sync once right away, so the tree reflects the filter's
                // current keys.
                filter_changed(m_filter, EventArgs.Empty);
            }
        }

        private void Unsubscribe()
        {
            if (m_widget != null)
            {
                m_widget.TreeChanged -= widget_TreeChanged;
            }

            if (m_widget?.XTree != null)
            {
                m_widget.XTree.IsCheckedChanged -= tree_changed;
            }

            if (m_filter != null)
            {
                m_filter.Changed -= filter_changed;
            }
        }

        public void Attach(HierarchyViewWidget widget, StructureModel filter)
        {
            m_widget = widget;
            m_filter = filter;
            Subscribe();
        }

        public void Detach()
        {
            Unsubscribe();
        }

        public bool IsFilterPassed(INode<IMonitoringObject> node)
        {
            // Every node passes; this behaviour only syncs checks and never hides nodes.
            return true;
        }

        private void widget_TreeChanged(object sender, EventArgs e)
        {
            SyncTreeWithFilter(m_filter);
        }

        private void filter_changed(object sender, EventArgs e)
        {
            var filter = sender as StructureModel;
            if (filter == null) return;
            SyncTreeWithFilter(filter);
        }

        private void tree_changed(object sender, NodeTreeCheckEventArgs<IMonitoringObject> e)
        {
            // Queued events go to the time-bunched queue, which later passes a batch to
            // BunchProcessor; other events are handled at once as a one-element batch.
            if (e.IsQueued)
            {
                m_isNodeCheckedChangedDelayed.Queue(e);                    
            }
            else
            {
                BunchProcessor(new[] {e});
            }
        }

        private void BunchProcessor(NodeTreeCheckEventArgs<IMonitoringObject>[] events)
        {
            // filter_changed is removed around the sync, so a Changed event raised during it does
            // not call SyncTreeWithFilter.
            m_filter.Changed -= filter_changed;
            SyncFilterWithTree(events, m_filter);
            m_filter.Changed += filter_changed;
        }

        private void SyncTreeWithFilter(StructureModel filter)
        {
            m_widget.XTree.Tree.ExecuteAction(t =>
            {
                // Only leaves take their state from the filter; SetIsCheckedByLeafValues below
                // derives each parent from its leaves.
                foreach (var n in t.AllChildren.Nodes.Where(x => !x.HasChild))
                {
                    n.SetIsCheckedSilently(IsChecked(n, filter));
                    n.IsCheckedPropertyRefresh();
                }

                GALVETIX.Tree.Model.Helper.SetIsCheckedByLeafValues(t.Root, true, GALVETIX.Watch.UI.WPF.Network.Predicates.IsCheckboxEnabled);
            }, false);
        }

        private static bool IsChecked(INode<IMonitoringObject> n, StructureModel filter)
        {
            return filter.WatchKeys.Contains(n.Data.Data.Wid);
        }

        private void SyncFilterWithTree(NodeTreeCheckEventArgs<IMonitoringObject>[] events, StructureModel filter)
        {
            GALVETIX.Watch.UI.WPF.Framework.UI.SendNormal(() =>
            {
                var addedKeys = new List<WatchKey>();
                var removedKeys = new List<WatchKey>();

                foreach (var e in events)
                {
                    foreach (var n in e.NodeAndChildren)
                    {
                        // A node adds its Wid only when it is checked and IsFiltrable holds.
                        // Unchecked, indeterminate (null) or non-filtrable nodes have their Wid
                        // removed. Every node in NodeAndChildren is judged on its own.
                        if (n.IsChecked.HasValue)
                        {
                            if (n.IsChecked.Value && GALVETIX.Watch.Objects.Rest.Data.Predicates.IsFiltrable(n.Data.Data))
                            {
                                addedKeys.Add(n.Data.Data.Wid);
                            }
                            else
                            {
                                removedKeys.Add(n.Data.Data.Wid);
                            }
                        }
                        else
                        {
                            removedKeys.Add(n.Data.Data.Wid);
                        }
                    }
                }

                // Each batch ends in one Update call carrying both lists.
                filter.Update(addedKeys, removedKeys);
            });
        }
    }
}
