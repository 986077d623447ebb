/*
 * Turns a MessageTypesParams model into a two-level checkable tree for a NamedTreeControl, and
 * writes the checked states back into the model. The root's children are notify classes, and their
 * children are subclasses. FromModelToUi builds the tree into Items. The control only arrives
 * through LoadedCommand, and then the tree is sorted and handed to it, and its IsCheckedChanged
 * event keeps the failed-call and interference flags in step with the RCM subclass checks. The
 * shortcut properties check or uncheck whole groups of subclass nodes at once. UpdateInfo
 * condenses the selection into a count and a sorted list of names.
 */
namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Messages
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Common;
    using GALVETIX.Common.WPF.Framework.Commands;
    using Objects.Filter.Conditions.Models.Messages;
    using Objects.NotifyMessages;
    using Tree.Model.TreeCollection;
    using Tree.Model.TreeCollection.Interfaces;
    using Common.TreeItemVms;

    public class MessagesParamsVm : ModelItemVm<MessageTypesParams>
    {
        /// <summary>
        /// Decides whether class nodes start expanded. It is fixed in the constructor and read on
        /// every FromModelToUi.
        /// </summary>
        private readonly bool m_expandRootLevel;

        /// <summary>
        /// Number of second-level (subclass) nodes in the last built tree, used by UpdateInfo to
        /// set IsAllSelected; for example, classes with 4, 2 and 5 subclasses give 11.
        /// </summary>
        private int m_allItemsCount;

        /// <summary>
        /// Set by the first LoadedCommand and null before that; several members choose between the
        /// control's tree and Items depending on whether it is set.
        /// </summary>
        private NamedTreeControl m_tree;

        /// <summary>
        /// Root node built by FromModelToUi. The root carries no data; its children hold the class
        /// view models.
        /// </summary>
        private ITree<NamedTreeViewItemViewModel> m_items;

        /// <summary>
        /// Backing field for IsFailedCallsSelected, also written directly by TreeOnIsCheckedChanged
        /// so that syncing the flag does not re-check nodes.
        /// </summary>
        private bool m_isFailedCallsSelected;

        /// <summary>
        /// Backing field for IsInterferenceSelected, synced the same way as the failed-calls flag.
        /// </summary>
        private bool m_isInterferenceSelected;

        private bool m_showOnlyCallsReceivedFromRadio;

        /// <summary>
        /// Semicolon-joined, sorted names of the checked nodes, produced by UpdateInfo.
        /// </summary>
        private string m_selectedItems;

        static MessagesParamsVm()
        {
        }

        public MessagesParamsVm(
            Func<string> nameFactory,
            MessageTypesParams model,
            bool expandRootLevel = false,
            bool showRcmProperties = true)
            : base(model, nameFactory)
        {
            // Only affects trees built later by FromModelToUi; it is not applied to an existing
            // tree.
            m_expandRootLevel = expandRootLevel;
            // The view executes this command with the tree control as parameter, which is the only
            // way m_tree gets set.
            LoadedCommand = CommandHelper.Instance.NewCmd(OnLoadedCommand, CanLoadedCommand);
            ShowRcmProperties = showRcmProperties;
        }

        #region BaseOverrides

        protected override void FromModelToUi(MessageTypesParams source)
        {
            base.FromModelToUi(source);

            // Fresh root on every call, so any earlier tree and its check states are discarded.
            var root = NodeTree<NamedTreeViewItemViewModel>.NewTree();

            foreach (var item in source.Classes)
            {
                // A class rejected by the predicate gets no node, so FromUiToModel later leaves
                // that class's model subclasses unchanged.
                if (ShowClassPredicate == null || ShowClassPredicate(item))
                {
                    var cl = root.AddChild(
                        new NotifyTreeViewItemVm(item.Class));

                    // The class node is first checked when any subclass is included; the second
                    // pass below then sets each subclass to its real value.
                    cl.SetIsCheckedSilently(item.AnySubClassesIncluded);

                    cl.IsExpanded = m_expandRootLevel;

                    foreach(var subItem in item.SubClasses)
                    {
                        // Every subclass node is added checked at first. The real value is applied
                        // in the second pass, once all the nodes of the class exist.
                        cl.AddChild(new NotifyTreeViewItemVm(item.Class, subItem.Key))
                            .SetIsCheckedSilently(true);
                    }
                }
            }

            // Second pass: for each class node, finds its model class again by Type, then sets
            // each subclass node silently to the model value. It then calls SetIsCheckedUp and
            // IsCheckedPropertyRefresh, the same three steps the shortcut setters use.
            foreach (var child in root.Children)
            {
                var item = child.Data as NotifyTreeViewItemVm;
                var nn = source.Classes.FirstOrDefault(x => x.Class == item.Type);
                foreach (var subChild in child.Children)
                {
                    var subItem = subChild.Data as NotifyTreeViewItemVm;

                    // The key comes from the same SubClasses collection in the first pass, so a
                    // matching entry is found.
                    var subType = nn.SubClasses.FirstOrDefault(x => x.Key == subItem.SubType);
                    subChild.SetIsCheckedSilently(subType.Value);

                    subChild.SetIsCheckedUp(subType.Value);

                    subChild.IsCheckedPropertyRefresh();
                }
            }


            Items = root;


            // Counts only subclass nodes, not class nodes, to match what UpdateInfo counts.
            m_allItemsCount = root.Children.Select(el => el.Children.Count).Sum();

            // Set to true whatever the check states are; UpdateInfo recomputes it from the counts.
            IsAllSelected = true;

            #region treeSelection

            // Before the control is loaded the tree lives only in Items; OnLoadedCommand performs
            // the remaining steps when the control arrives.
            if (m_tree == null)
            {
                return;
            }

            // Sorting runs first so the control's Sorter is already installed when SetTree passes
            // tree.Sorter along.
            SetSort();

            SetTree(m_tree, Items);

            // Null arguments mean a full recompute of the shortcut flags from the new check
            // states.
            TreeOnIsCheckedChanged(null, null);

            #endregion
        }

        protected override void FromUiToModel(MessageTypesParams target)
        {
            base.FromUiToModel(target);
            #region treeSelection

            // Without a control the tree is read from Items. Only class nodes holding a
            // NotifyTreeViewItemVm are used, and a subclass whose check state is null counts as
            // included.
            if (m_tree == null)
            {
                if (Items != null)
                {
                    foreach (var item in Items.Children.Where(el => el.Data is NotifyTreeViewItemVm))
                    {
                        var item1 = item.Data as NotifyTreeViewItemVm;
                        var classNode = target.Classes.FirstOrDefault(x => x.Class == item1.Type);
                        if (classNode != null)
                        {
                            // The subclass entries are cleared and rebuilt from the child nodes,
                            // so model keys that have no node are dropped.
                            classNode.SubClasses.Clear();
                            foreach (var children in item.Children)
                            {
                                var subItem = children.Data as NotifyTreeViewItemVm;
                                if (subItem != null)
                                {
                                    classNode.SubClasses
                                        .Add(subItem.SubType, children.IsChecked ?? true);
                                }
                            }
                        }
                    }
                }

                return;
            }

            #endregion


            #region treeSelection

            // With a control loaded, its Tree is the source. Here IsChecked.Value is read, so
            // every subclass node needs a definite check state.
            foreach (var item in m_tree.Tree.Children)
            {
                var item1 = item.Data as NotifyTreeViewItemVm;
                var classNode = target.Classes.FirstOrDefault(x => x.Class == item1.Type);
                if (classNode != null)
                {
                    classNode.SubClasses.Clear();
                    foreach (var children in item.Children)
                    {
                        var subItem = children.Data as NotifyTreeViewItemVm;
                        classNode.SubClasses.Add(subItem.SubType, children.IsChecked.Value);
                    }
                }
            }

            #endregion

            // Runs after the subclass copy, so the RCM shortcut reflects the values just written.
            var rcm = target.Classes.FirstOrDefault(el => el.Class == NotifyClass.RCM);
            const string rcmCsbk = "CSBK";

            // The RCM shortcut counts as selected only when every RCM subclass except the CSBK ones is
            // included. If the RCM class is absent it is false. The backing field is set directly,
            // so no property change is raised and the tree is not touched.
            m_showRcmSelected = rcm != null && rcm.SubClasses.Where(el => !el.Key.ToString().Contains(rcmCsbk)).All(el => el.Value);
        }

        /// <summary>
        /// CanCheckAllCmd always returns true, so this returns false.
        /// </summary>
        protected override bool IsEnabled()
        {
            return !CanCheckAllCmd(null);
        }

        #endregion

        /// <summary>
        /// Only consulted while FromModelToUi builds the tree; null shows every class. It must be
        /// set before the model is loaded to take effect.
        /// </summary>
        public Predicate<NotifyClassNode> ShowClassPredicate { get; set; }

        #region Properties

        /// <summary>
        /// Plain setter with no change notification; FromModelToUi replaces it on every load.
        /// </summary>
        public ITree<NamedTreeViewItemViewModel> Items
        {
            get
            {
                return m_items;
            }

            set
            {
                m_items = value;
            }
        }

        private bool m_showRcmProperties = true;
        /// <summary>
        /// Starts from the constructor argument and raises a change only when the value differs.
        /// </summary>
        public bool ShowRcmProperties
        {
            get
            {
                return m_showRcmProperties;
            }

            set
            {
                if (value == m_showRcmProperties) return;
                m_showRcmProperties = value;
                OnPropertyChanged(nameof(ShowRcmProperties));
            }
        }

        private bool m_showRcmSelected = true;
        /// <summary>
        /// Unlike the other two shortcuts, this one walks Items rather than m_tree, so it also
        /// works before the control is loaded.
        /// </summary>
        public bool ShowRcmSelected
        {
            get => m_showRcmSelected;
            set
            {
                if (value == m_showRcmSelected) return;
                m_showRcmSelected = value;

                if (Items != null)
                {
                    foreach (var item1 in Items.Children)
                    {
                        foreach (var item2 in item1.Children)
                        {
                            if (item2.Data is NotifyTreeViewItemVm item)
                            {
                                var type = item.SubType.ToString();
                                // Matches by enum name, covering every subtype whose name contains
                                // "RCM", in any class, except the CSBK ones, which this shortcut leaves
                                // as it is.
                                if (type.Contains("RCM") && !type.Contains("CSBK"))
                                {
                                    // Silent set, then propagation up, then a binding refresh, the
                                    // same order FromModelToUi uses.
                                    item2.SetIsCheckedSilently(value);
                                    item2.SetIsCheckedUp(value);
                                    item2.IsCheckedPropertyRefresh();
                                }
                            }
                        }
                    }

                    // Called only when Items exists, because UpdateInfo dereferences Items.
                    UpdateInfo();
                }

                OnPropertyChanged(nameof(ShowRcmSelected));
            }
        }

        /// <summary>
        /// Checks or unchecks every subclass node, in any class, whose SubType is listed by
        /// RcmFailedCallStatuses. Before the control is loaded, only the flag changes.
        /// </summary>
        public bool IsFailedCallsSelected
        {
            get
            {
                return m_isFailedCallsSelected;
            }

            set
            {
                if (value == m_isFailedCallsSelected)
                {
                    return;
                }

                if (m_tree != null)
                {
                    foreach (var item1 in m_tree.Tree.Children)
                    {
                        foreach (var item2 in item1.Children)
                        {
                            var item = item2.Data as NotifyTreeViewItemVm;
                            // The list is fetched again for every node that is visited.
                            if (RcmFailedCallStatuses.GetItems().Contains(item.SubType))
                            {
                                item2.SetIsCheckedSilently(value);
                                item2.SetIsCheckedUp(value);
                                item2.IsCheckedPropertyRefresh();
                            }
                        }
                    }
                }

                m_isFailedCallsSelected = value;
                OnPropertyChanged(nameof(IsFailedCallsSelected));
            }
        }

        /// <summary>
        /// Same pattern as IsFailedCallsSelected, using RcmInterferenceMessages; it also asks the
        /// control to update its layout afterwards.
        /// </summary>
        public bool IsInterferenceSelected
        {
            get
            {
                return m_isInterferenceSelected;
            }

            set
            {
                if (value == m_isInterferenceSelected)
                {
                    return;
                }

                if (m_tree != null)
                {
                    foreach (var item1 in m_tree.Tree.Children)
                    {
                        foreach (var item2 in item1.Children)
                        {
                            var item = item2.Data as NotifyTreeViewItemVm;
                            if (RcmInterferenceMessages.GetItems().Contains(item.SubType))
                            {
                                item2.SetIsCheckedSilently(value);
                                item2.SetIsCheckedUp(value);
                                item2.IsCheckedPropertyRefresh();
                            }
                        }
                    }
                }
                m_isInterferenceSelected = value;
                m_tree?.UpdateLayout();
                OnPropertyChanged(nameof(IsInterferenceSelected));
            }
        }

        /// <summary>
        /// Plain notifying flag; no tree nodes or model fields are touched here.
        /// </summary>
        public bool ShowOnlyCallsReceivedFromRadio
        {
            get
            {
                return m_showOnlyCallsReceivedFromRadio;
            }
            set
            {
                if (value != m_showOnlyCallsReceivedFromRadio)
                {
                    m_showOnlyCallsReceivedFromRadio = value;

                    OnPropertyChanged(nameof(ShowOnlyCallsReceivedFromRadio));
                }
            }
        }

        /// <summary>
        /// Written by UpdateInfo, which raises OnValueChanged before assigning when the string
        /// differs.
        /// </summary>
        public string SelectedItems
        {
            get => m_selectedItems;
            set
            {
                if (!value.Equals(m_selectedItems))
                {
                    m_selectedItems = value;
                    OnPropertyChanged(nameof(SelectedItems));
                }
            }
        }

        private SortType m_sorting = SortType.sAZ;
        /// <summary>
        /// Remembers the chosen order so SetSort can apply it again whenever the tree is handed to
        /// the control. The default is A to Z.
        /// </summary>
        public SortType Sorting
        {
            get => m_sorting;
            set
            {
                if (!value.Equals(m_sorting))
                {
                    m_sorting = value;
                    OnPropertyChanged(nameof(Sorting));
                }
            }
        }

        #endregion

        #region Commands

        public ICommand LoadedCommand { get; private set; }

        private bool CanLoadedCommand(object obj) => true;

        private ICommand c_expandAll;
        public ICommand ExpandAllCmd
        {
            get
            {
                // Created on first access and cached in the field, so the same command instance is
                // returned each time.
                return c_expandAll ??
                       (c_expandAll =
                             CommandHelper.Instance.NewCmd(OnExpandAllCmd, CanExpandAllCmd));
            }
        }

        private bool CanExpandAllCmd(object arg)
        {
            return true;
        }

        private void OnExpandAllCmd(object obj)
        {
            // Requires the control to have been loaded through LoadedCommand.
            m_tree.Expand();
        }

        private ICommand c_collapseAll;
        public ICommand CollapseAllCmd
        {
            get
            {
                return c_collapseAll ??
                       (c_collapseAll =
                             CommandHelper.Instance.NewCmd(OnCollapseAllCmd, CanCollapseAllCmd));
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
                return c_checkAll ?? (c_checkAll =
                    CommandHelper.Instance.NewCmd(OnCheckAllCmd, CanCheckAllCmd));
            }
        }

        private bool CanCheckAllCmd(object arg)
        {
            return true;
        }

        /// <summary>
        /// Checking all nodes is followed by an explicit flag recompute so the shortcut flags read
        /// true.
        /// </summary>
        private void OnCheckAllCmd(object obj)
        {
            m_tree.CheckAllNodes();
            TreeOnIsCheckedChanged(null, null);
        }

        private ICommand c_uncheckAll;
        public ICommand UncheckAllCmd
        {
            get
            {
                return c_uncheckAll ?? (c_uncheckAll =
                    CommandHelper.Instance.NewCmd(OnUncheckAllCmd, CanUncheckAllCmd));
            }
        }

        private bool CanUncheckAllCmd(object arg)
        {
            return true;
        }

        private void OnUncheckAllCmd(object obj)
        {
            // Likewise recomputes the flags, which then read false once every RCM subclass is
            // unchecked.
            m_tree.UncheckAllNodes();
            TreeOnIsCheckedChanged(null, null);
        }

        private ICommand c_itemDoubleClickCmd;
        public ICommand ItemDoubleClickCmd
        {
            get
            {
                return c_itemDoubleClickCmd ?? (c_itemDoubleClickCmd =
                    CommandHelper.Instance.NewCmd(OnItemDoubleClickCmd));
            }
        }

        /// <summary>
        /// Toggles expansion of the double-clicked TreeViewItem; any other parameter type is
        /// ignored.
        /// </summary>
        private void OnItemDoubleClickCmd(object o)
        {
            if (!(o is TreeViewItem treeItem))
            {
                return;
            }

            treeItem.IsExpanded = !treeItem.IsExpanded;
        }

        private ICommand c_sortAlphaAscCmd;
        public ICommand SortAlphaAscCmd
        {
            get
            {
                return c_sortAlphaAscCmd ?? (c_sortAlphaAscCmd =
                    CommandHelper.Instance.NewCmd(OnSortAlphaAscCmd, CanSortAlphaAscCmd));
            }
        }

        private bool CanSortAlphaAscCmd(object arg)
        {
            return true;
        }

        /// <summary>
        /// Stores the order, then installs the comparer. Without a control only the order is kept,
        /// and SetSort applies it on load.
        /// </summary>
        private void OnSortAlphaAscCmd(object obj)
        {
            Sorting = SortType.sAZ;
            var comparer = new NamedTreeMteAzComparer();
            m_tree?.SetSorter(comparer);
        }

        private ICommand c_sortAlphaDescCmd;
        public ICommand SortAlphaDescCmd
        {
            get
            {
                return c_sortAlphaDescCmd ?? (c_sortAlphaDescCmd =
                    CommandHelper.Instance.NewCmd(OnSortAlphaDescCmd, CanSortAlphaDescCmd));
            }
        }

        private bool CanSortAlphaDescCmd(object arg)
        {
            return true;
        }

        private void OnSortAlphaDescCmd(object obj)
        {
            // Descending counterpart of OnSortAlphaAscCmd, using the Z-to-A comparer.
            Sorting = SortType.sZA;
            var comparer = new NamedTreeMteZaComparer();
            m_tree?.SetSorter(comparer);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Only the first call that finds m_tree null does anything, so later loads keep the first
        /// control and do not subscribe again.
        /// </summary>
        private void OnLoadedCommand(object obj)
        {
            if (m_tree != null)
            {
                return;
            }

            var tree = obj as NamedTreeControl;
            m_tree = tree;
            m_tree.IsCheckedChanged += TreeOnIsCheckedChanged;

            // If a model was already converted, this runs the steps FromModelToUi skipped: sort,
            // push the tree to the control, then sync the flags.
            if (Items != null)
            {
                SetSort();

                SetTree(m_tree, Items);

                TreeOnIsCheckedChanged(null, null);
            }
        }

        /// <summary>
        /// Finds the RCM class node in Items and collects its checked subclass view models. Each
        /// flag becomes true only when every listed subtype is among them; for example, two of
        /// three failed-call subtypes checked gives false. The fields are written directly and a
        /// change is raised, so the setters do not re-check nodes.
        /// </summary>
        private void TreeOnIsCheckedChanged(object sender, NodeTreeCheckEventArgs<NamedTreeViewItemViewModel> e)
        {
            var rootNRM = Items.Children.FirstOrDefault(el => el.Data is NotifyTreeViewItemVm
                && ((NotifyTreeViewItemVm)el.Data).Type == NotifyClass.RCM);

            if (rootNRM == null)
            {
                // Without an RCM class node both flags keep their current values.
                return;
            }

            // A null (indeterminate) check state counts as unchecked here.
            var checkedChildNRM = rootNRM.Children
                .Where(el => el.IsChecked.HasValue && el.IsChecked.Value)
                .Select(el => (el.Data as NotifyTreeViewItemVm)).ToList();

            var oldIsFailedCallsSelected = RcmFailedCallStatuses.GetItems().All(item =>
            {
                return !(null == checkedChildNRM
                        .Find(el => el.SubType == item));
            });

            if (m_isFailedCallsSelected != oldIsFailedCallsSelected)
            {
                m_isFailedCallsSelected = oldIsFailedCallsSelected;
                OnPropertyChanged(nameof(IsFailedCallsSelected));
            }

            var oldIsInterferenceHindranceSelected = RcmInterferenceMessages.GetItems().All(item =>
            {
                return !(null == checkedChildNRM
                        .Find(el => el.SubType == item));
            });

            if (m_isInterferenceSelected != oldIsInterferenceHindranceSelected)
            {
                m_isInterferenceSelected = oldIsInterferenceHindranceSelected;
                OnPropertyChanged(nameof(IsInterferenceSelected));
            }
        }

        /// <summary>
        /// The method is async void, so its caller continues before the control finishes taking the
        /// tree.
        /// </summary>
        private static async void SetTree(NamedTreeControl tree, ITree<NamedTreeViewItemViewModel> value)
        {
            await tree.SetTree(value, tree.Sorter);
        }

        private IEnumerable<NamedTreeViewItemViewModel> GetExpandedItems(NamedTreeControl node)
        {
            return new List<NamedTreeViewItemViewModel>();
        }

        public override void UpdateInfo()
        {
            // Counts checked second-level nodes only; class nodes are not counted.
            var count = Items.Children.Select(el =>
            {
                return el.Children.Count(e =>
                {
                    return e.IsChecked.HasValue && e.IsChecked.Value;
                });
            }).Sum();

            // For example, 120 checked gives "99+" and 7 gives "7".
            Info = count > 99 ? "99+" : count.ToString();

            // Equality with the count from the last FromModelToUi decides IsAllSelected.
            IsAllSelected = count == m_allItemsCount;

            // Names of the checked nodes in Items.AllChildren, sorted ordinally by default string
            // order and joined with ';', so the same selection always yields the same string.
            var itemsSelectedNames = string.Join(";",
                Items.AllChildren.Nodes
                    .Where(el => el.IsChecked.HasValue && el.IsChecked.Value)
                    .Select(el => el.Data.Name).ToList().OrderBy(el => el));

            if (SelectedItems != itemsSelectedNames) OnValueChanged(nameof(SelectedItems));

            SelectedItems = itemsSelectedNames;
        }

        /// <summary>
        /// Compares the trees position by position, so the same classes in a different order are
        /// not equal. Class nodes must match on check state, Type and child count, and each pair of
        /// children must match on check state and child count.
        /// </summary>
        public override bool Equals(object o)
        {
            if (!(o is MessagesParamsVm source))
            {
                return false;
            }

            if (Items == null)
            {
                return source.Items == null;
            }

            if (source.Items == null || Items.Children.Count != source.Items.Children.Count)
            {
                return false;
            }

            for (var i = 0; i < Items.Children.Count; i++)
            {
                var nodeCurr = Items.Children[i];
                var nodeSource = source.Items.Children[i];

                var data = nodeCurr.Data as NotifyTreeViewItemVm;
                var dataSource = nodeSource.Data as NotifyTreeViewItemVm;

                if (nodeCurr.IsChecked != nodeSource.IsChecked || dataSource.Type != data.Type ||
                    nodeCurr.Children.Count != nodeSource.Children.Count)
                {
                    return false;
                }

                for (var j = 0; j < nodeCurr.Children.Count; j++)
                {
                    var subNodeCurr = nodeCurr.Children[j];
                    var subNodeSource = nodeSource.Children[j];

                    var subData = nodeCurr.Data as NotifyTreeViewItemVm;
                    var subDataSource = nodeSource.Data as NotifyTreeViewItemVm;

                    if (subNodeCurr.IsChecked != subNodeSource.IsChecked || subDataSource.Type != subData.Type ||
                        subNodeCurr.Children.Count != subNodeSource.Children.Count)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        public override bool HasChanged()
        {
            // Compares the model with m_default using the model's Equals, not this tree.
            return !Model.Equals(m_default);
        }

        /// <summary>
        /// Runs the command matching Sorting, which puts the right comparer back on the control, if
        /// one is loaded.
        /// </summary>
        private void SetSort()
        {
            if (Sorting == SortType.sAZ)
            {
                SortAlphaAscCmd.Execute(null);
            }
            else
            {
                SortAlphaDescCmd.Execute(null);
            }
        }

        #endregion
    }
}
