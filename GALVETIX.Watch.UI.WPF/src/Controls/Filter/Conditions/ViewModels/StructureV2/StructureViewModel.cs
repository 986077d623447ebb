/*
 * Builds a checkable tree of objects for a structure filter and keeps the watch keys stored in a
 * StructureModel in step with which nodes are checked. FromModelToUi and RollBackEdit rebuild the
 * tree in the same way. Tags are worked out for the source tree, an AddingEnumerator lays the
 * source out into a new tree shaped by the read-only blueprint, and AddChildren copies that tree
 * into view-model nodes. FromUiToModel goes the other way, comparing the checked keys with the
 * model's keys. m_allItemsCount, recounted after every rebuild, is the baseline that HasChanged,
 * UpdateInfo and IsAllSelected compare the checked count against. The tree control only arrives
 * through LoadedCommand, so a rebuild hands the tree to it only once it exists, and
 * OnLoadedCommand hands over any tree built earlier.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using GALVETIX.Tree.Model;
using Helper = GALVETIX.Tree.Model.Helper;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Tree.Model.TreeCollection;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Common;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.StructureV2;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Rest.Helper;
using System.Collections;
using System.Windows;
using System.Linq.Expressions;
using System.Windows.Controls;

using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common.TreeItemVms;

using GALVETIX.Watch.UI.WPF.Network.LogicTree;
using GALVETIX.Watch.UI.WPF.Network.Tags;
using GALVETIX.Watch.UI.WPF.Network.XTree.Enumerator;
using GALVETIX.Watch.UI.WPF.Network.XTree.Generator;
using System.Windows.Input;
using GALVETIX.Watch.UI.WPF.Properties;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.StructureV2
{
    public class StructureViewModel : ModelItemVm<StructureModel>
    {
        #region fields

        /// <summary>
        /// Number of nodes that count as selectable: filterable leaves, or every filterable node in
        /// SystemAndPeerLevel applications. It ignores check state and is reset after each rebuild.
        /// </summary>
        private int m_allItemsCount;

        /// <summary>
        /// Control received through LoadedCommand; it stays null until that command runs.
        /// </summary>
        private ObjectTreeControl m_tree;
        /// <summary>
        /// Built once in the constructor and marked read-only. It supplies both the tag pair rules
        /// and the layout of the rebuilt tree.
        /// </summary>
        private TreeBlueprint m_blueprint;

        /// <summary>
        /// Width used when TreeWidth is zero or negative.
        /// </summary>
        private static int m_treeMinWidth = 100;
        /// <summary>
        /// Tree the view is built from; when it is null, FromModelToUi does only the base work and
        /// RollBackEdit does nothing.
        /// </summary>
        private ITree<IData> m_sourceTree;

        #endregion

        #region constructor

        /// <summary>
        /// The blueprint's logic tree depends on the model's AppType, so the layout is fixed per
        /// application type at construction.
        /// </summary>
        public StructureViewModel(Func<string> nameFactory, StructureModel model, ITree<IData> sourceTree) : base(model, nameFactory)
        {
            m_sourceTree = sourceTree;
            LoadedCommand = GALVETIX.Common.WPF.Framework.Commands.CommandHelper.Instance.NewCmd(OnLoadedCommand, CanLoadedCommand);

            m_blueprint = new TreeBlueprint(Resources.txtStandartView, LogicTree.CreateLtForFilter(model.AppType))
                          {
                              IsReadOnly = true
                          };
            
        }

        protected override void FromModelToUi(StructureModel source)
        {
            base.FromModelToUi(source);
            // Without a source tree, Items keeps whatever it held before.
            if (m_sourceTree is null)
            {
                return;
            }

            // Pairs of tags taken from the blueprint, used as the rules the caching enumerator
            // follows.
            HashSet<Pair<TagBase>> ruleSet = new PairsEnumerator<TagBase>(m_blueprint.Tree).Run();
            // Tags for every source node are assigned once here, so the per-node lookup passed to
            // the enumerator below is just a dictionary read.
            Dictionary<INode<IData>, HashSet<TagBase>> startingPoints = GetTagsFast.AssignTagsToAllNodes(m_sourceTree.Root);
            TagRelations<IData> tags = new CachingEnumerator<IData>(m_sourceTree, ruleSet, EqualityComparer<IData>.Default, null, (node) => GetTagsFast.GetTags(startingPoints, node)).Run();

            // The destination tree shares the source root's data, so only the children are
            // rearranged.
            ITree<IData> destinationTree = Helper.NewTree<IData>(m_sourceTree.Root.Data);

            new AddingEnumerator<TagBase, IData>(m_blueprint.Tree, destinationTree, new TagCachedGenerator<IData>(tags), true).Run();

            // Items is replaced outright, so any check or expansion state in the previous tree is
            // dropped.
            Items = NodeTree<ObjectTreeViewItemViewModel>.NewTree();
            AddChildren(Items.Root, destinationTree.Root);

            // An enabled model restores its stored keys as checks; a disabled one shows every node
            // checked.
            if (Model.IsEnabled)
            {
                SetChecksInTree(Items, Model.WatchKeys);
            }
            else
            {
                Items.Root.SetIsCheckedUpAndDown(true);
            }
            

            // Only the first level below the root is expanded.
            foreach (INode<ObjectTreeViewItemViewModel> child in Items.Root.Children)
            {
                child.IsExpanded = true;
            }

            // Counted with getAll, so the baseline does not depend on the checks just applied.
            m_allItemsCount = GetCheckedItems(getAll: true).Count;
            if (m_tree != null)
            {
                // The tree goes to the control only if it has loaded; otherwise OnLoadedCommand
                // pushes it later.
                SetTree(m_tree, Items, TreeWidth > 0 ? TreeWidth : m_treeMinWidth, GetSort());
            }

            // Refreshes Info and SelectedItems without raising OnValueChanged, since loading from
            // the model is not a user edit.
            UpdateInfoWithoutEvents();
        }

        /// <summary>
        /// sAZ gives the A to Z comparer; any other value gives Z to A.
        /// </summary>
        private IComparer<ObjectTreeViewItemViewModel> GetSort()
        {
            if (Sorting == SortType.sAZ)
            {
                return new MteAzComparer();
            }

            return new MteZaComparer();
        }
        #endregion

        #region comparision views

        /// <summary>
        /// Info is refreshed before the base copy runs, then the keys are reconciled with the
        /// current checks.
        /// </summary>
        protected override void FromUiToModel(StructureModel target)
        {
            UpdateInfoWithoutEvents();

            base.FromUiToModel(target);

            SetKeysByChecks(target, Items);
        }

        /// <summary>
        /// Recursive copy of the data tree into view-model nodes. A child whose client is in
        /// standby is skipped together with its whole subtree, while a child with no state is kept.
        /// </summary>
        private void AddChildren(INode<ObjectTreeViewItemViewModel> tree, INode<IData> data)
        {
            foreach (INode<IData> child in data.Children)
            {
                StateInfo state = child.GetState();
                if (state is not null && state.ClientStatus == ConnectionStatus.CsStandby)
                {
                    continue;
                }

                INode<ObjectTreeViewItemViewModel> item = tree.AddChild(new ObjectTreeViewItemViewModel(child.Data.Dump(), child.Data));

                if (child.Children.Count > 0)
                {
                    AddChildren(item, child);
                }
            }
        }

        /// <summary>
        /// Looks each key up by the node's Wid. Nodes without data map to the default key, and the
        /// map keeps only keys whose IsNotNull is true. Keys with no matching node are ignored, and
        /// duplicates just check the same node twice. Leaves are set silently, then parent states
        /// are recomputed from the leaves in one pass.
        /// </summary>
        private void SetChecksInTree(ITree<ObjectTreeViewItemViewModel> tree, IEnumerable<WatchKey> keys)
        {
            KeyMapEn3<WatchKey, ObjectTreeViewItemViewModel> map = new KeyMapEn3<WatchKey, ObjectTreeViewItemViewModel>(tree.Root, x => x.Data?.Data.Wid ?? default, key => key.IsNotNull);
            INode<ObjectTreeViewItemViewModel> viewModel;

            foreach (WatchKey key in keys)
            {
                if (map.TryGet(key, out viewModel))
                {
                    viewModel.SetIsCheckedSilently(true);
                }
            }

            tree.Root.SetIsCheckedByLeafValues(true);
        }
        
        /// <summary>
        /// Sets the check state of this node and every descendant silently, depth first.
        /// </summary>
        private void SetIsCheckedChildren(INode<ObjectTreeViewItemViewModel> tree, bool val)
        {
            tree.SetIsCheckedSilently(val);
            foreach (INode<ObjectTreeViewItemViewModel> vm in tree.Children)
            {
                SetIsCheckedChildren(vm, val);
            }
        }

        private static void SetKeysByChecks(StructureModel target,
                                            ITree<ObjectTreeViewItemViewModel> source)
        {
            // A null tree leaves the model's keys untouched.
            if (source is null)
            {
                return;
            }

            ITree<ObjectTreeViewItemViewModel> tree = source;
          
            // Gives an empty root a placeholder view model before the nodes are enumerated.
            if (tree.Root.Data is null)
            {
                tree.Root.Data = new ObjectTreeViewItemViewModel("root", new RootObject());
            }

            // A key is stored only for a checked, filterable leaf; a checked parent is never
            // stored itself, so checking a branch stores the keys of its leaves. In SystemAndPeerLevel
            // applications any checked filterable node counts, inner nodes included.
            Predicate<INode<ObjectTreeViewItemViewModel>> pred = x => x.IsChecked is not null and true && x.DirectChildCount == 0 && Predicates.IsFiltrable(x.Data.Data); 
            if (target.AppType == ApplicationType.SystemAndPeerLevel)
            {
                pred = x => x.IsChecked is not null and true && Predicates.IsFiltrable(x.Data.Data);
            }
            List<WatchKey> keysToAdd = new List<WatchKey>();
            List<WatchKey> keysToRemove = new List<WatchKey>();
            
            // Hash sets drop duplicate keys. For example, view {A, B} against model {B, C} gives
            // keysToAdd = [A] and keysToRemove = [C].
            HashSet<WatchKey> viewKeys = tree.AllChildren.Nodes.Where(x => pred(x)).Select(x => x.Data.Data.Wid).ToHashSet();
            HashSet<WatchKey> modelKeys = target.WatchKeys.ToHashSet();
               
            foreach (WatchKey key in viewKeys)
            {
                if (!modelKeys.Contains(key))
                {
                    keysToAdd.Add(key);
                }   
            }

            foreach (WatchKey key in modelKeys)
            {
                if (!viewKeys.Contains(key))
                {
                    keysToRemove.Add(key);
                }
            }
            // Update is called once with both lists, even when both are empty.
            target.Update(keysToAdd, keysToRemove);
        }

        /// <summary>
        /// Resets the tree to everything checked, ignoring the model's keys. If all nodes are
        /// already selected, the rebuild is skipped.
        /// </summary>
        public override void RollBackEdit()
        {
            if (IsAllSelected)
            {
                return;
            }

            if (m_sourceTree is null)
            {
                return;
            }

            // Same rebuild steps as in FromModelToUi; a change to one usually needs the same
            // change in the other.
            HashSet<Pair<TagBase>> ruleSet = new PairsEnumerator<TagBase>(m_blueprint.Tree).Run();
            Dictionary<INode<IData>, HashSet<TagBase>> startingPoints = GetTagsFast.AssignTagsToAllNodes(m_sourceTree.Root);
            TagRelations<IData> tags = new CachingEnumerator<IData>(m_sourceTree, ruleSet, EqualityComparer<IData>.Default, null, (node) => GetTagsFast.GetTags(startingPoints, node)).Run();

            ITree<IData> destinationTree = Helper.NewTree<IData>(m_sourceTree.Root.Data);

            new AddingEnumerator<TagBase, IData>(m_blueprint.Tree, destinationTree, new TagCachedGenerator<IData>(tags), true).Run();

            Items = NodeTree<ObjectTreeViewItemViewModel>.NewTree();
            AddChildren(Items.Root, destinationTree.Root);

            SetIsCheckedChildren(Items.Root, true);

            foreach (INode<ObjectTreeViewItemViewModel> child in Items.Root.Children)
            {
                child.IsExpanded = true;
            }

            m_allItemsCount = GetCheckedItems(getAll: true).Count;
            // Unlike FromModelToUi, this raises events through UpdateInfo, and it does so before
            // the tree is handed to the control.
            UpdateInfo();
            if (m_tree != null)
            {
                SetTree(m_tree, Items, TreeWidth > 0 ? TreeWidth : m_treeMinWidth, GetSort());
            }
        }
        #endregion

        #region public

        /// <summary>
        /// Compares counts only. Any tree whose checked count is below the full count reports a
        /// change, and a null Items reports none.
        /// </summary>
        public override bool HasChanged()
        {
            if (Items is null)
            {
                return false;
            }
            List<INode<ObjectTreeViewItemViewModel>> checkedItems = GetCheckedItems();
            return !(checkedItems.Count == m_allItemsCount);
        }
        #endregion

        #region properties

        /// <summary>
        /// Replaced wholesale on every rebuild, so holders of the old reference keep a stale tree.
        /// </summary>
        public ITree<ObjectTreeViewItemViewModel> Items          { get; set; }

        private string m_selectedItems;
        /// <summary>
        /// Raises a property change only when the text actually differs.
        /// </summary>
        public string SelectedItems
        {
            get => m_selectedItems;
            set
            {
                if (!value.Equals(m_selectedItems))
                {
                    m_selectedItems = value;
                    OnPropertyChanged("SelectedItems");
                }
            }
        }

        private bool m_allowRecursiveNodeChecking = true;
        public bool AllowRecursiveNodeChecking
        {
            get => m_allowRecursiveNodeChecking;
            set
            {
                if (!value.Equals(m_allowRecursiveNodeChecking))
                {
                    m_allowRecursiveNodeChecking = value;
                    OnPropertyChanged("AllowRecursiveNodeChecking");
                }
            }
        }


        private int m_treeWidth;

        /// <summary>
        /// Raises no change notification; the value is read only when a tree is next handed to the
        /// control.
        /// </summary>
        public int TreeWidth
        {
            get => m_treeWidth;
            set
            {
                if (value != m_treeWidth)
                {
                    m_treeWidth = value;
                }
            }
        }
        
        private SortType m_sorting = SortType.sAZ;
        /// <summary>
        /// Read by GetSort on the next rebuild or load, so the chosen order survives rebuilding the
        /// tree.
        /// </summary>
        public SortType Sorting
        {
            get => m_sorting;
            set
            {
              
                if (value.Equals(m_sorting))
                {
                    return;
                }

                m_sorting = value;
                OnPropertyChanged("Sorting");
            }
        }

        public ICommand LoadedCommand { get; private set; }

        private bool CanLoadedCommand(object obj) => true;

        /// <summary>
        /// Keeps the sender as the tree control; a sender of another type leaves m_tree null. If
        /// Items already exists, it is pushed straight away.
        /// </summary>
        private void OnLoadedCommand(object obj)
        {
            ObjectTreeControl tree = obj as ObjectTreeControl;
            m_tree = tree;
            if (Items is null)
            {
                return;
            }
            SetTree(m_tree, Items, TreeWidth > 0 ? TreeWidth : m_treeMinWidth, GetSort());
        }

        private ICommand c_expandAll;
        public ICommand ExpandAllCmd
        {
            get
            {
                if (c_expandAll is null)
                {
                    c_expandAll = GALVETIX.Common.WPF.Framework.Commands.CommandHelper.Instance.NewCmd(OnExpandAllCmd, CanExpandAllCmd);
                }
                 
                return c_expandAll;
            }
             
        }
        private bool CanExpandAllCmd(object arg) => true;
        /// <summary>
        /// Expanding, collapsing and the check commands below act on the control itself, not on
        /// Items.
        /// </summary>
        private void OnExpandAllCmd(object obj)
        {
            m_tree.Expand();
        }

        private ICommand c_collapseAll;

        public ICommand CollapseAllCmd
        {
            get
            {
                if (c_collapseAll is null)
                {
                    c_collapseAll = GALVETIX.Common.WPF.Framework.Commands.CommandHelper.Instance.NewCmd(OnCollapseAllCmd, CanCollapseAllCmd);
                }
                  
                return c_collapseAll;
            }
             
        }
        private bool CanCollapseAllCmd(object arg) => true;
        private void OnCollapseAllCmd(object obj)
        {
            m_tree.Collapse();
        }

        private ICommand c_checkAll;

        public ICommand CheckAllCmd
        {
            get
            {
                if (c_checkAll is null)
                {
                    c_checkAll = GALVETIX.Common.WPF.Framework.Commands.CommandHelper.Instance.NewCmd(OnCheckAllCmd, CanCheckAllCmd);
                }
                 
                return c_checkAll;
            }
             
        }
        private bool CanCheckAllCmd(object arg) => true;
        private void OnCheckAllCmd(object obj)
        {
            m_tree.CheckAllNodes();
        }

        private ICommand c_uncheckAll;

        public ICommand UncheckAllCmd
        {
            get
            {
                if (c_uncheckAll is null)
                {
                    c_uncheckAll = GALVETIX.Common.WPF.Framework.Commands.CommandHelper.Instance.NewCmd(OnUncheckAllCmd, CanUncheckAllCmd);
                }
                 
                return c_uncheckAll;
            }
             
        }
        private bool CanUncheckAllCmd(object arg) => true;
        private void OnUncheckAllCmd(object obj)
        {
            m_tree.UncheckAllNodes();
        }

        private ICommand c_itemDoubleClickCmd;

        public ICommand ItemDoubleClickCmd
        {
            get
            {
                if (c_itemDoubleClickCmd is null)
                {
                    c_itemDoubleClickCmd = GALVETIX.Common.WPF.Framework.Commands.CommandHelper.Instance.NewCmd(OnItemDoubleClickCmd);
                }
                 
                return c_itemDoubleClickCmd;
            }
             
        }
        /// <summary>
        /// Double-clicking toggles expansion; a sender that is not a TreeViewItem is ignored.
        /// </summary>
        private void OnItemDoubleClickCmd(object o)
        {
            TreeViewItem item = o as TreeViewItem;
            if (item is null)
            {
                return;
            }

            item.IsExpanded = !item.IsExpanded;
        }

        private ICommand c_sortAlphaAscCmd;

        public ICommand SortAlphaAscCmd
        {
            get
            {
                if (c_sortAlphaAscCmd is null)
                {
                    c_sortAlphaAscCmd = GALVETIX.Common.WPF.Framework.Commands.CommandHelper.Instance.NewCmd(OnSortAlphaAscCmd, CanSortAlphaAscCmd);
                }
                 
                return c_sortAlphaAscCmd;
            }
             
        }

        private bool CanSortAlphaAscCmd(object arg) => true;

        /// <summary>
        /// Re-sorts the control if it has loaded and records the order so later rebuilds keep it.
        /// </summary>
        private void OnSortAlphaAscCmd(object obj)
        {
            MteAzComparer comparer = new MteAzComparer();
            m_tree?.SetSorter(comparer);
            Sorting = SortType.sAZ;
        }


        private ICommand c_sortAlphaDescCmd;

        public ICommand SortAlphaDescCmd
        {
            get
            {
                if (c_sortAlphaDescCmd is null)
                {
                    c_sortAlphaDescCmd = GALVETIX.Common.WPF.Framework.Commands.CommandHelper.Instance.NewCmd(OnSortAlphaDescCmd, CanSortAlphaDescCmd);
                }
                 
                return c_sortAlphaDescCmd;
            }
             
        }

        private bool CanSortAlphaDescCmd(object arg) => true;

        /// <summary>
        /// Mirror of the ascending command with the Z to A comparer.
        /// </summary>
        private void OnSortAlphaDescCmd(object obj)
        {
            MteZaComparer comparer = new MteZaComparer();
            m_tree?.SetSorter(comparer);
            Sorting = SortType.sZA;
        }

        /// <summary>
        /// Async void, so callers continue before the control has finished taking the tree.
        /// </summary>
        private async static void SetTree(ObjectTreeControl tree, ITree<ObjectTreeViewItemViewModel> value, int treeWidth, IComparer<ObjectTreeViewItemViewModel> sorter)
        {
            await tree.SetTree(value, treeWidth, sorter);
        }
        #endregion

        #region Methods


        /// <summary>
        /// Info is "0" when nothing is countable, empty when all are checked, otherwise the checked
        /// count capped at "99+". For example, 5 of 200 gives "5", 150 of 200 gives "99+", and 200
        /// of 200 gives an empty string.
        /// </summary>
        public override void UpdateInfo()
        {
            if (Items is null)
            {
                return;
            }
            List<INode<ObjectTreeViewItemViewModel>> checkedItems = GetCheckedItems();

            Info = m_allItemsCount == 0 ? "0" : (checkedItems.Count == m_allItemsCount ? string.Empty : (checkedItems.Count > 99 ? "99+" : checkedItems.Count.ToString()));
            IsAllSelected = checkedItems.Count == m_allItemsCount;


            // Also lists nodes whose state is null (partly checked), unlike
            // UpdateInfoWithoutEvents. Names are sorted and joined with ';'.
            string newList = string.Join(";", Items.AllChildren.Nodes.Where(el => !el.IsChecked.HasValue || el.IsChecked.Value).Select(el => el.Data.Name).ToList().OrderBy(el => el).Select(el => el));
            // OnValueChanged fires before the new text is stored and only when it differs, so an
            // unchanged selection raises nothing.
            if (SelectedItems != newList)
            {
                OnValueChanged("SelectedItems");
            }
            SelectedItems = newList;
        }

        /// <summary>
        /// Has no "0" case: with nothing countable, 0 equals 0 and Info is empty. SelectedItems
        /// lists only fully checked nodes, and its setter can still raise PropertyChanged.
        /// </summary>
        public void UpdateInfoWithoutEvents()
        {
            if (Items is null)
            {
                return;
            }
            List<INode<ObjectTreeViewItemViewModel>> checkedItems = GetCheckedItems();

            Info = checkedItems.Count == m_allItemsCount ? string.Empty : (checkedItems.Count > 99 ? "99+" : checkedItems.Count.ToString());
            IsAllSelected = checkedItems.Count == m_allItemsCount;

            SelectedItems = string.Join(";", Items.AllChildren.Nodes.Where(el => el.IsChecked.HasValue && el.IsChecked.Value).Select(el => el.Data.Name).ToList().OrderBy(el => el).Select(el => el));
        }

        /// <summary>
        /// Needs Items to be non-null. With getAll the check state is ignored, which gives the
        /// baseline count for m_allItemsCount.
        /// </summary>
        private List<INode<ObjectTreeViewItemViewModel>> GetCheckedItems(bool getAll = false)
        {
           
            ITree<ObjectTreeViewItemViewModel> tree = Items;
            if (tree.Root.Data is null)
            {
                tree.Root.Data = new ObjectTreeViewItemViewModel("root", new RootObject());
            }

            Predicate<INode<ObjectTreeViewItemViewModel>> pred;
            if (getAll)
            {
                pred = x => x.DirectChildCount == 0 && Predicates.IsFiltrable(x.Data.Data);
                if (Model.AppType == ApplicationType.SystemAndPeerLevel)
                {
                    pred = x => Predicates.IsFiltrable(x.Data.Data);
                }
            }
            else
            {
                pred = x => x.IsChecked is not null and true && x.DirectChildCount == 0 && Predicates.IsFiltrable(x.Data.Data);
                if (Model.AppType == ApplicationType.SystemAndPeerLevel)
                {
                    pred = x => x.IsChecked is not null and true && Predicates.IsFiltrable(x.Data.Data);
                }
            }
           
            return tree.AllChildren.Nodes.Where(el => pred(el)).ToList();
        }

        #endregion
        
        #region override equals

        /// <summary>
        /// Compares only the first two levels below the root, by position, looking at check state,
        /// wrapped data and child count. Differences deeper down do not make the trees unequal.
        /// </summary>
        public override bool Equals(object o)
        {
            if (o is not StructureViewModel v)
            {
                return false;
            }

            
            if (Items is null)
            {
                if (v.Items is not null)
                {
                    return false;
                }
            }
            else
            {
                if (v.Items is null || Items.Children.Count != v.Items.Children.Count)
                {
                    return false;
                }

                for (int i = 0; i < Items.Children.Count; i++)
                {
                    INode<GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common.TreeItemVms.ObjectTreeViewItemViewModel> a = Items.Children[i];
                    INode<GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common.TreeItemVms.ObjectTreeViewItemViewModel> b = v.Items.Children[i];

                    GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common.TreeItemVms.ObjectTreeViewItemViewModel dataA = a.Data;
                    GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common.TreeItemVms.ObjectTreeViewItemViewModel dataB = b.Data;

                    // When both data are null, the check state and child count of this pair are
                    // not compared, but the loop below still walks their children.
                    if (dataA is null && dataB is null)
                    {
                        // OK
                    }
                    else if (a.IsChecked != b.IsChecked ||
                             dataB?.Data != dataA?.Data ||
                             a.Children.Count != b.Children.Count)
                    {
                        return false;
                    }
                    
                    for (int j = 0; j < a.Children.Count; j++)
                    {
                        INode<GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common.TreeItemVms.ObjectTreeViewItemViewModel> aa = a.Children[j];
                        INode<GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common.TreeItemVms.ObjectTreeViewItemViewModel> bb = b.Children[j];

                        GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common.TreeItemVms.ObjectTreeViewItemViewModel dataAaa = aa.Data;
                        GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common.TreeItemVms.ObjectTreeViewItemViewModel dataBbb = bb.Data;

                        if (dataAaa is null && dataBbb is null)
                        {
                            // OK
                        }
                        else if (aa.IsChecked != bb.IsChecked ||
                                 dataBbb?.Data != dataAaa?.Data ||
                                 aa.Children.Count != bb.Children.Count)
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }
        #endregion
    }
}
