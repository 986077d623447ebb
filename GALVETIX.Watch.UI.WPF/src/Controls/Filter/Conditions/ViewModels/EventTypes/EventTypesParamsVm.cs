/*
 * Edits a status-event filter condition shown as a two-level tree: incident categories on top,
 * with their event types below, each node carrying a check state. FromModelToUi builds the tree
 * from the model's dictionary and hands it to the NamedTreeControl that LoadedCommand supplies
 * from the view. FromUiToModel reads the check states back from that control's tree. The two loads
 * can arrive in either order, because whichever of them comes second pushes the tree to the
 * control. UpdateInfo turns the checked event types into a count badge, an all-selected flag and a
 * joined name list, and Equals compares two instances node by node.
 */
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Editors;

using DevExpress.Xpf.Printing;
using GALVETIX.Common.Interfaces;

using GALVETIX.Tree.Model.TreeCollection;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.IM;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;
using GALVETIX.Watch.Objects.IM.Filter.Categories;
using GALVETIX.Watch.Objects.IM.Filter.StatusEvents;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Categories;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common.TreeItemVms;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Messages;

using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Shared.Monitoring;
using GALVETIX.Watch.UI.WPF.Framework.Language;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.EventTypes
{
    public class EventTypesParamsVm : ModelItemVm<StatusEventsParams>
    {
        #region Constructors
        /// <summary>
        /// FromModelToUi copies this into IsExpanded on each event-type node as it builds the tree.
        /// </summary>
        private readonly bool m_expandRootLevel;

        public EventTypesParamsVm(Func<string> nameFactory, StatusEventsParams model, bool expandRootLevel = false)
            : base(model, nameFactory)
        {
            m_expandRootLevel = expandRootLevel;

            // LoadedCommand exists from construction and can always execute, so the view can hand
            // over its control as soon as it loads.
            LoadedCommand = CommandHelper.Instance.NewCmd(OnLoadedCommand, CanLoadedCommand);
        }
        #endregion
        #region Properties by ID
        public Predicate<CategoryIMNode> ShowClassPredicate { get; set; }
        #endregion
        #region Event types

        /// <summary>
        /// The number of leaf nodes in the tree last built. UpdateInfo compares the checked count
        /// with it to set IsAllSelected.
        /// </summary>
        private int m_allItemsCount;
        /// <summary>
        /// The view's tree control, known only after LoadedCommand runs. While it is null,
        /// FromUiToModel writes nothing back.
        /// </summary>
        private NamedTreeControl m_tree;
        private ITree<NamedTreeViewItemViewModel> m_items;

        protected override void FromModelToUi(StatusEventsParams source)
        {
            base.FromModelToUi(source);
            // Each call builds a new tree, so check states shown earlier are replaced by the
            // model's values.
            var items = NodeTree<NamedTreeViewItemViewModel>.NewTree();

            foreach (var incidentCategoryDictionary in source.StatusRadioSystemsDictionary)
            {
                // The top level holds one node per incident category, in the dictionary's
                // enumeration order.
                var incidentCategoryNode = items.AddChild(new EventTypesTreeViewItemVm(incidentCategoryDictionary.Key));
                foreach (var eventType in incidentCategoryDictionary.Value)
                {
                    var eventTypeNode = incidentCategoryNode.AddChild(new EventTypesTreeViewItemVm(incidentCategoryDictionary.Key, eventType.Key));
                    // The leaf's check state comes straight from the model's bool for that event
                    // type.
                    eventTypeNode.SetIsCheckedSilently(eventType.Value);
                    eventTypeNode.SetIsCheckedUp(eventType.Value);
                    eventTypeNode.IsExpanded = m_expandRootLevel;
                }
            }
            Items = items;
            // Counts the nodes that have no children; for example, two categories with 3 and 2
            // event types give 5.
            m_allItemsCount = Items.AllChildren.Nodes.Count(el => el.Children.Count == 0);
            // Starts as true; UpdateInfo later sets it from the actual checked count.
            IsAllSelected = true;
            // If the control has already loaded, the new tree goes to it now; otherwise
            // OnLoadedCommand pushes it later.
            if (m_tree != null)
            {
                SetTree(m_tree, Items);
                Invalidate();
            }
        }
        protected override void FromUiToModel(StatusEventsParams target)
        {
            base.FromUiToModel(target);
            if (m_tree == null)
                return;
            // Reads check states from the control's Tree, not from Items.
            foreach(var incidentCategoryNode in m_tree.Tree.Children)
            {
                var incidentCategoryViewModel = incidentCategoryNode.Data as EventTypesTreeViewItemVm;
                var eventTypes = new Dictionary<StatusEventTypesEnum, bool>();
                // A category missing from the target gets an empty dictionary added. Because only
                // existing keys are updated below, that dictionary stays empty.
                if (target.StatusRadioSystemsDictionary.ContainsKey(incidentCategoryViewModel.IncidentCategory))
                {
                    eventTypes = target.StatusRadioSystemsDictionary[incidentCategoryViewModel.IncidentCategory];
                }
                else
                {
                    target.StatusRadioSystemsDictionary.Add(incidentCategoryViewModel.IncidentCategory, eventTypes);
                }
                foreach (var eventType in incidentCategoryNode.Children)
                {
                    var eventTypeViewModel = eventType.Data as EventTypesTreeViewItemVm;
                    // Only event types already present in the target are written; keys that are
                    // missing are not added.
                    if (eventTypes.ContainsKey(eventTypeViewModel.EventType))
                    {
                        // An indeterminate (null) state leaves the target's existing value
                        // unchanged.
                        if (eventType.IsChecked != null)
                        {
                            eventTypes[eventTypeViewModel.EventType] = (bool)eventType.IsChecked;
                        }
                    }
                }
            }
        }
        protected override bool IsEnabled()
        {
            return !CanCheckAllCmd(null);
        }
        #endregion

        #region Properties: Binding

        /// <summary>
        /// The tree built by FromModelToUi; UpdateInfo and Equals read it.
        /// </summary>
        public ITree<NamedTreeViewItemViewModel> Items 
        {
            get { return m_items; }
            set { m_items = value; }
        }

        private string m_selectedItems;

        public string SelectedItems
        {
            get
            {
                return m_selectedItems;
            }
            set
            {
                if (!value.Equals(m_selectedItems))
                {
                    m_selectedItems = value;
                    OnPropertyChanged(nameof(SelectedItems));
                }
            }
        }
        #endregion
        #region Commands
        public ICommand LoadedCommand { get; private set; }
        private bool CanLoadedCommand(object obj)
        {
            return true;
        }
        private void OnLoadedCommand(object obj)
        {
            // The command parameter is expected to be the NamedTreeControl; any other object sets
            // m_tree to null.
            var control = obj as NamedTreeControl;
            m_tree = control;
            // Covers the case where the model was loaded before the control existed.
            if (Items != null)
            {
                SetTree(m_tree, Items);
                Invalidate();
            }
        }

        #region Expand/Collapse/Check/Uncheck
        private ICommand c_expandAll;
        public ICommand ExpandAllCmd
        {
            get
            {
                // Each command here is created on first access and then reused.
                if (c_expandAll == null)
                    c_expandAll = CommandHelper.Instance.NewCmd(OnExpandAllCmd, CanExpandAllCmd);
                return c_expandAll;
            }
        }
        private bool CanExpandAllCmd(object arg)
        {
            return true;
        }
        private void OnExpandAllCmd(object obj)
        {
            m_tree.Expand();
        }

        private ICommand c_collapseAll;
        public ICommand CollapseAllCmd
        {
            get
            {
                if (c_collapseAll == null)
                    c_collapseAll = CommandHelper.Instance.NewCmd(OnCollapseAllCmd, CanCollapseAllCmd);
                return c_collapseAll;
            }
        }
        private bool CanCollapseAllCmd(object arg)
        {
            return true;
        }
        private void OnCollapseAllCmd(object obj)
        {
            m_tree.Collapse();
        }

        private ICommand c_checkAll;
        public ICommand CheckAllCmd
        {
            get
            {
                if (c_checkAll == null)
                    c_checkAll = CommandHelper.Instance.NewCmd(OnCheckAllCmd, CanCheckAllCmd);
                return c_checkAll;
            }
        }
        private bool CanCheckAllCmd(object arg)
        {
            return true;
        }
        private void OnCheckAllCmd(object obj)
        {
            // Checking goes through the control's tree, which is the same tree FromUiToModel later
            // reads.
            m_tree.CheckAllNodes();
            Invalidate();
        }

        private ICommand c_uncheckAll;
        public ICommand UncheckAllCmd
        {
            get
            {
                if (c_uncheckAll == null)
                    c_uncheckAll = CommandHelper.Instance.NewCmd(OnUncheckAllCmd, CanUncheckAllCmd);
                return c_uncheckAll;
            }
        }
        private bool CanUncheckAllCmd(object arg)
        {
            return true;
        }
        private void OnUncheckAllCmd(object obj)
        {
            m_tree.UncheckAllNodes();
            Invalidate();
        }
        #endregion
        #region ItemDoubleClick
        
        private ICommand c_itemDoubleClickCmd;
        public ICommand ItemDoubleClickCmd
        {
            get
            {
                // Created without a can-execute callback, unlike the other commands.
                if (c_itemDoubleClickCmd == null)
                    c_itemDoubleClickCmd = CommandHelper.Instance.NewCmd(OnItemDoubleClickCmd);
                return c_itemDoubleClickCmd;
            }
        }
        private void OnItemDoubleClickCmd(object o)
        {
            var treeViewItem = o as TreeViewItem;
            if (treeViewItem == null)
                return;
            // A double-click toggles expansion; parameters that are not a TreeViewItem are
            // ignored.
            treeViewItem.IsExpanded = !treeViewItem.IsExpanded;
        }

        #endregion
        #endregion

        /// <summary>
        /// Being async void, this returns at the first incomplete await, so callers go on before
        /// the control has finished loading the tree.
        /// </summary>
        private static async void SetTree(NamedTreeControl tree, ITree<NamedTreeViewItemViewModel> value) => await tree.SetTree(value);

        private void Invalidate()
        {
        }

        #region Implementation of ObjectModelItemVm

        public override void UpdateInfo()
        {
            // Counts only checked second-level nodes, the event types, and treats a null state as
            // unchecked. For example, 3 checked gives Info "3", and 120 checked gives "99+".
            var info = Items.Children.Sum(c => c.Children.Count(el => el.IsChecked != null && el.IsChecked.Value));
            Info = info > 99 ? "99+": info.ToString();
            // Compared against the leaf count from FromModelToUi: 5 of 5 checked sets the flag, 4
            // of 5 clears it.
            IsAllSelected = info == m_allItemsCount;
            // Joins with ";" the Name of every checked node that AllChildren yields, in that
            // order.
            var selectedItems = string.Join(";", 
                Items.AllChildren.Nodes.Where(el => el.IsChecked != null && el.IsChecked.Value).Select(el => el.Data.Name).ToList());
            // The change is reported before the new value is stored, by comparing against the
            // previous string.
            if (SelectedItems != selectedItems)
                OnValueChanged(nameof(this.SelectedItems));
            SelectedItems = selectedItems;
        }

        /// <summary>
        /// Structural comparison: the same number of categories in the same order, each with the
        /// same check state, category and child count, and for each child the same check state and
        /// event type. Display names are not compared.
        /// </summary>
        public override bool Equals(object o)
        {
            var param = o as EventTypesParamsVm;
            if (param == null)            
                return false;

            // Two instances that both have no tree are equal.
            if (Items == null)
                return param.Items == null;
            
            if (param.Items == null || Items.Children.Count != param.Items.Children.Count)
                return false;
            for (var ind = 0; ind < Items.Children.Count; ind++)
            {
                var first = Items.Children[ind];
                var second = param.Items.Children[ind];
                var firstVm = first.Data as EventTypesTreeViewItemVm;
                var secondVm = second.Data as EventTypesTreeViewItemVm;
                if (first.IsChecked != second.IsChecked || !object.Equals(secondVm.IncidentCategory, firstVm.IncidentCategory) ||
                    first.Children.Count != second.Children.Count)
                    return false;
                for(var childIndex = 0; childIndex < first.Children.Count; childIndex++)
                {
                    var childFirst = first.Children[childIndex];
                    var childSecond = second.Children[childIndex];
                    var childFirstVm = childFirst.Data as EventTypesTreeViewItemVm;
                    var childSecondVm = childSecond.Data as EventTypesTreeViewItemVm;
                    if (childFirst.IsChecked != childSecond.IsChecked || !object.Equals(childSecondVm.EventType, childFirstVm.EventType) ||
                    childFirst.Children.Count != childSecond.Children.Count)
                        return false;
                }                
            }
            
            return true;
        }

        public override bool HasChanged()
        {
            // Compares the model with m_default through the model's own Equals.
            return !Model.Equals(m_default);
        }
        #endregion

    }
}
