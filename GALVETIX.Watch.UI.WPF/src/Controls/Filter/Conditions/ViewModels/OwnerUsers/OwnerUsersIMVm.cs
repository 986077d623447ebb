/*
 * Backs a filter condition that picks owner users from a checkable tree: a server root node
 * holding an unassigned entry (blank login) followed by one entry per user. UpdateValues builds
 * the tree and applies the model. LoadedCommand receives the NamedTreeControl, subscribes to its
 * check events and hands it the tree. Each check change then flows through TreeOnIsCheckedChanged
 * into the ShowCurrent and ShowNotAssigned flags and the summary built in UpdateInfo.
 * FromModelToUi and FromUiToModel translate between the tree's check marks and OwnerUsersParams,
 * where a fully checked root means the filter is off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Tree.Model.TreeCollection;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.IM.Filter.OwnerUsers;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common.TreeItemVms;
using GALVETIX.Watch.UI.WPF.Properties;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.OwnerUsers
{
    /// <summary>
    /// m_tree stays null until LoadedCommand runs, and several members skip work or depend on it
    /// being set.
    /// </summary>
    public class OwnerUsersIMVm : ModelItemVm<OwnerUsersParams>
    {
        private readonly bool m_expandRootLevel;

        /// <summary>
        /// UpdateValues runs last; m_tree is still null at this point, so it only builds Items and
        /// applies the model without touching a control.
        /// </summary>
        public OwnerUsersIMVm(OwnerUsersParams model, string currentUser, List<string> users, string serverName = null, bool expandRootLevel = false) : base(model, () => Resources.Instance.txt_im_Assignee)
        {
            m_expandRootLevel = expandRootLevel;
            LoadedCommand = CommandHelper.Instance.NewCmd(OnLoadedCommand, CanLoadedCommand);

            UpdateValues(currentUser, users, serverName);
        }

        /// <summary>
        /// Total of entries one level below the top nodes, compared in UpdateInfo to set
        /// IsAllSelected; with 3 users it is 4, counting the unassigned entry.
        /// </summary>
        private int                                               m_allItemsCount;
        private NamedTreeControl                                  m_tree;
        private List<string>                                      m_users;
        public  string                                            m_currentUser;
        private ITree<NamedTreeViewItemViewModel>                 m_items;

        /// <summary>
        /// Replaces the whole tree each call. Without a server name Items stays empty, so
        /// m_allItemsCount is 0 and the model has no entries to mark.
        /// </summary>
        public void UpdateValues(string currentUser, List<string> users, string serverName = null)
        {
            m_currentUser = currentUser;
            m_users       = users;
            var items = NodeTree<NamedTreeViewItemViewModel>.NewTree();
            if (serverName != null)
            {
                // Every node starts checked silently, the no-filter state; FromModelToUi below
                // narrows this when the model is enabled.
                var root = items.AddChild(new UsersTreeViewItemVm(serverName, false,true));
                root.SetIsCheckedSilently(true);
                root.IsExpanded = true;
                // The blank-login entry stands for unassigned items; the rest of this class
                // recognises it only by a blank UserLogin.
                root.AddChild(new UsersTreeViewItemVm(String.Empty, false)).SetIsCheckedSilently(true);
                if (users != null)
                {
                    // The second argument flags the entry whose login equals the current user.
                    foreach (var _ in users.Select(user => root.AddChild(new UsersTreeViewItemVm(user, m_currentUser == user))))
                    {
                        _.SetIsCheckedSilently(true);
                    }
                }
            }

            Items = items;
            m_allItemsCount = Items.Children.Select(el => el.Children.Count).Sum();
            // Reset here; UpdateInfo recomputes it from the actual check marks.
            IsAllSelected = true;
            if (Model != null)
            {
                FromModelToUi(Model);
            }
            // When the control is already loaded, the new tree is pushed to it and the flags and
            // summary are resynced.
            if (m_tree != null)
            {
                SetTree(m_tree,Items);
                TreeOnIsCheckedChanged(null, null);
            }
        }

        public ITree<NamedTreeViewItemViewModel> Items
        {
            get => m_items;
            set => m_items = value;
        }

        private bool m_showCurrent = true;
        public bool ShowCurrent
        {
            get => m_showCurrent;
            set
            {
                if(value == m_showCurrent) return;
                m_showCurrent = value;
                if (Items != null && Items.Children.Any())
                {
                    // Only the children of the first top-level node, the server root, are scanned;
                    // Children is cast to List so it can be indexed.
                    foreach (var item in ((List<INode<NamedTreeViewItemViewModel>>)Items.Children)[0].Children)
                    {
                        var treeItemVm =  item.Data as UsersTreeViewItemVm;
                        if (treeItemVm != null && treeItemVm.UserLogin == m_currentUser)
                        {
                            // This three-call sequence (silent set, SetIsCheckedUp,
                            // IsCheckedPropertyRefresh) is the same one used wherever this class
                            // changes a mark.
                            item.SetIsCheckedSilently(value);
                            item.SetIsCheckedUp(value);
                            item.IsCheckedPropertyRefresh();
                        }
                    }
                    UpdateInfo();
                }
                m_tree?.UpdateLayout();
                OnPropertyChanged(nameof(ShowCurrent));
            }
        }

        private bool m_showNotAssigned = true;
        public bool ShowNotAssigned
        {
            get => m_showNotAssigned;
            set
            {
                if(value == m_showNotAssigned) return;
                m_showNotAssigned = value;
                // Unlike ShowCurrent, this also requires the control to be loaded; before that
                // only the flag changes.
                if (m_tree != null && Items != null && Items.Children.Any())
                {
                    foreach (var item in ((List<INode<NamedTreeViewItemViewModel>>)Items.Children)[0].Children)
                    {
                        var treeItemVm =  item.Data as UsersTreeViewItemVm;
                        if (treeItemVm != null && string.IsNullOrWhiteSpace(treeItemVm.UserLogin))
                        {
                            item.SetIsCheckedSilently(value);
                            item.SetIsCheckedUp(value);
                            item.IsCheckedPropertyRefresh();
                        }
                    }
                    UpdateInfo();
                }
                m_tree?.UpdateLayout();
                OnPropertyChanged(nameof(ShowNotAssigned));
            }
        }

        private string m_selectedItems;

        public string SelectedItems
        {
            get => m_selectedItems;
            set
            {
                // value is dereferenced, so assigning null throws; UpdateInfo always passes a
                // joined string, never null.
                if (!value.Equals(m_selectedItems))
                {
                    m_selectedItems = value;
                    OnPropertyChanged(nameof(SelectedItems));
                }
            }
        }

        /// <summary>
        /// A disabled model means no filtering, so every entry is checked; an enabled one checks
        /// the blank entry from IncludeNotAssigned and each user entry whose login is in
        /// UserLoginList. With UserLoginList [a] and IncludeNotAssigned false, only user a stays
        /// checked.
        /// </summary>
        protected override void FromModelToUi(OwnerUsersParams source)
        {
            base.FromModelToUi(source);
            // With an empty tree no marks change, but UpdateInfo below still runs.
            if (Items.Children.Any())
            {
                if (!source.IsEnabled)
                {
                    foreach (var item in ((List<INode<NamedTreeViewItemViewModel>>)Items.Children)[0].Children)
                    {
                            item.SetIsCheckedSilently(true);
                            item.SetIsCheckedUp(true);
                            item.IsCheckedPropertyRefresh();
                    }
                }
                else
                {
                    foreach (var item in ((List<INode<NamedTreeViewItemViewModel>>)Items.Children)[0].Children)
                    {
                        UsersTreeViewItemVm treeItem = item.Data as UsersTreeViewItemVm;
                        if (treeItem != null)
                        {
                            var check = String.IsNullOrWhiteSpace(treeItem.UserLogin)
                                ? source.IncludeNotAssigned
                                : source.UserLoginList.Contains(treeItem.UserLogin);
                            item.SetIsCheckedSilently(check);
                            item.SetIsCheckedUp(check);
                            item.IsCheckedPropertyRefresh();
                        }
                    }
                }
            }

            UpdateInfo();
        }

        /// <summary>
        /// Returns right after the base call when no control is loaded, leaving IsEnabled,
        /// IncludeNotAssigned and UserLoginList on the target unchanged.
        /// </summary>
        protected override void FromUiToModel(OwnerUsersParams target)
        {
            base.FromUiToModel(target);
            if (m_tree == null) return;
            target.IsEnabled            = IsEnabled();
            // Cleared first, then set again only if the blank entry is among the checked ones.
            target.IncludeNotAssigned   = false;
            if (Items != null && Items.Children.Any())
            {
                // The login list is rebuilt from entries whose IsChecked is exactly true;
                // unchecked or null marks are left out.
                target.UserLoginList.Clear();
                foreach (var item in ((List<INode<NamedTreeViewItemViewModel>>)Items.Children)[0].Children
                    .Where(el => el.IsChecked == true))
                {
                    var treeItemVm = item.Data as UsersTreeViewItemVm;
                    if (treeItemVm != null)
                    {
                        var userLogin = treeItemVm.UserLogin;
                        if (String.IsNullOrWhiteSpace(userLogin))
                        {
                            target.IncludeNotAssigned = true;
                        }
                        else
                        {
                            target.UserLoginList.Add(userLogin);
                        }
                    }
                }
            }
        }

        public ICommand LoadedCommand { get; private set; }

        private bool CanLoadedCommand(object obj) => true;

        private ICommand c_expandAll;
        /// <summary>
        /// Created on first access and cached in the field.
        /// </summary>
        public ICommand ExpandAllCmd => c_expandAll ?? (c_expandAll = CommandHelper.Instance.NewCmd(OnExpandAllCmd, CanExpandAllCmd));

        private bool CanExpandAllCmd(object arg) => true;

        /// <summary>
        /// Needs LoadedCommand to have set m_tree first; the collapse, check-all and uncheck-all
        /// handlers rely on it the same way.
        /// </summary>
        private void OnExpandAllCmd(object obj)
        {
            m_tree.Expand();
        }

        private ICommand c_collapseAll;
        public ICommand CollapseAllCmd => c_collapseAll ?? (c_collapseAll = CommandHelper.Instance.NewCmd(OnCollapseAllCmd, CanCollapseAllCmd));

        private bool CanCollapseAllCmd(object arg) => true;

        private void OnCollapseAllCmd(object obj)
        {
            m_tree.Collapse();
        }

        private ICommand c_checkAll;
        public ICommand CheckAllCmd => c_checkAll ?? (c_checkAll = CommandHelper.Instance.NewCmd(OnCheckAllCmd, CanCheckAllCmd));

        private bool CanCheckAllCmd(object arg) => true;

        private void OnCheckAllCmd(object obj)
        {
            // Bulk checks are followed by a manual resync; the null arguments are fine because the
            // handler reads neither.
            m_tree.CheckAllNodes();
            TreeOnIsCheckedChanged(null, null);
        }

        private ICommand c_uncheckAll;
        public ICommand UncheckAllCmd => c_uncheckAll ?? (c_uncheckAll = CommandHelper.Instance.NewCmd(OnUncheckAllCmd, CanUncheckAllCmd));

        private bool CanUncheckAllCmd(object arg) => true;

        private void OnUncheckAllCmd(object obj)
        {
            m_tree.UncheckAllNodes();
            TreeOnIsCheckedChanged(null, null);
        }

        private ICommand c_itemDoubleClickCmd;
        public ICommand ItemDoubleClickCmd => c_itemDoubleClickCmd ?? (c_itemDoubleClickCmd = CommandHelper.Instance.NewCmd(OnItemDoubleClickCmd));

        /// <summary>
        /// Toggles expansion of the TreeViewItem given as the command parameter; any other
        /// parameter is ignored.
        /// </summary>
        private void OnItemDoubleClickCmd(object o)
        {
            var treeViewItem = o as TreeViewItem;
            if (treeViewItem == null) return;
            treeViewItem.IsExpanded = !treeViewItem.IsExpanded;
        }

        /// <summary>
        /// Counts checked entries one level below the top nodes, so the root itself is not counted.
        /// With 150 checked users Info reads 99+, with 4 it reads 4; IsAllSelected holds only when
        /// the count equals m_allItemsCount.
        /// </summary>
        public override void UpdateInfo()
        {
            var i = Items.Children.Select(el => el.Children.Count(e => e.IsChecked == true)).Sum();
            Info = i > 99 ? "99+" : i.ToString();
            IsAllSelected = i == m_allItemsCount;
            // The summary joins the names of every checked node in AllChildren with semicolons.
            var temp = string.Join(";",Items.AllChildren.Nodes.Where(el => el.IsChecked == true).Select(el => el.Data.Name).ToList());
            // OnValueChanged fires before the new text is stored, and only when it differs from
            // the current one.
            if (SelectedItems != temp)
            {
                OnValueChanged(nameof(SelectedItems));
            }
            SelectedItems = temp;
        }

        /// <summary>
        /// The parameter must be the NamedTreeControl; anything else leaves m_tree null and stops.
        /// The handler is attached before the tree is set so later check changes reach
        /// TreeOnIsCheckedChanged.
        /// </summary>
        private void OnLoadedCommand(object obj)
        {
            var tree = obj as NamedTreeControl;
            m_tree = tree;
            if (m_tree == null) return;
            m_tree.IsCheckedChanged += TreeOnIsCheckedChanged;
            if (Items == null) return;
            SetTree(m_tree,Items);
            TreeOnIsCheckedChanged(null, null);
        }

        /// <summary>
        /// Being async void, this returns to the caller at the await, so the resync that callers
        /// run next may happen before the control has finished taking the tree.
        /// </summary>
        private static async void SetTree(NamedTreeControl tree, ITree<NamedTreeViewItemViewModel> value)
        {
            await tree.SetTree(value);
        }

        /// <summary>
        /// Pulls ShowCurrent and ShowNotAssigned from the tree by writing their fields directly, so
        /// their setters do not push marks back into the tree. A missing entry turns its flag off.
        /// </summary>
        private void TreeOnIsCheckedChanged(object sender, NodeTreeCheckEventArgs<NamedTreeViewItemViewModel> e)
        {
            if (Items == null || !Items.Children.Any()) return;
            var item    = ((List<INode<NamedTreeViewItemViewModel>>)Items.Children)[0].Children.FirstOrDefault(el => (el.Data as UsersTreeViewItemVm)?.UserLogin == m_currentUser);
            if (item != null)
            {
                // Comparing bool with bool? is unequal when IsChecked is null, so a null mark
                // rewrites the field to false.
                if (ShowCurrent != item.IsChecked)
                {
                    m_showCurrent = item.IsChecked ?? false;
                    OnPropertyChanged(nameof(ShowCurrent));
                }
            }
            else
            {
                m_showCurrent = false;
                OnPropertyChanged(nameof(ShowCurrent));
            }

            var itemNA    = ((List<INode<NamedTreeViewItemViewModel>>)Items.Children)[0].Children.FirstOrDefault(el => el.Data is UsersTreeViewItemVm usersItem && string.IsNullOrWhiteSpace(usersItem.UserLogin));
            if (itemNA != null)
            {
                if (ShowNotAssigned != itemNA.IsChecked)
                {
                    m_showNotAssigned = itemNA.IsChecked ?? false;
                    OnPropertyChanged(nameof(ShowNotAssigned));
                }
            }
            else
            {
                m_showNotAssigned = false;
                OnPropertyChanged(nameof(ShowNotAssigned));
            }
            UpdateInfo();
        }

        /// <summary>
        /// The filter counts as active only when the first top-level node's mark is anything but
        /// true; with that root fully checked IsEnabled is false, and an empty tree is also not
        /// enabled.
        /// </summary>
        protected override bool IsEnabled() => Items != null && Items.Children.Any() && Items.Children.First().IsChecked != true;
    }
}
