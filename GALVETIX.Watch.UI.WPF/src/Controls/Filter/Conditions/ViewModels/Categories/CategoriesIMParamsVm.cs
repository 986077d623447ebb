/*
 * Bridges a CategoryIMParams model and a two-level check-box tree of incident categories and their
 * subcategories for a filter condition. FromModelToUi builds the tree from the model, and
 * FromUiToModel writes subcategory check states back from the loaded tree control. The control
 * itself arrives through LoadedCommand, and whichever of model loading and control loading happens
 * second binds the tree to it. UpdateInfo recounts checked subcategories to produce the short
 * count text, the all-selected flag and a semicolon-joined list of checked names. Expand,
 * collapse, check-all and uncheck-all commands act directly on the stored control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

using DevExpress.Xpf.TreeMap;

using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Tree.Model.TreeCollection;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.IM;
using GALVETIX.Watch.Objects.IM.Filter.Categories;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common.TreeItemVms;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Messages;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Categories
{
    /// <summary>
    /// Проброс классов инцидентов
    /// </summary>
    public class CategoriesIMParamsVm : ModelItemVm<CategoryIMParams>
    {
        /// <summary>
        /// Предикат для отображения классов
        /// </summary>
        public Predicate<CategoryIMNode> ShowClassPredicate { get; set; }

        /// <summary>
        /// When true, every top-level category node is built already expanded.
        /// </summary>
        readonly bool m_expandRootLevel;

        /// <summary>
        /// Общее количество
        ///  <remarks>
        /// Для расчета информейшта, кроме того "Выбранные элементы"
        ///  </remarks>
        /// </summary>
        int m_allItemsCount;

        #region UI 
        /// <summary>
        /// Null until LoadedCommand delivers the control, so the expand, collapse and check
        /// commands rely on that call having happened first.
        /// </summary>
        NamedTreeControl m_tree;
        /// <summary>
        /// Дерево
        /// </summary>
        ITree<NamedTreeViewItemViewModel> m_items;
        /// <summary>
        /// Plain property with no change notification; FromModelToUi replaces it and then pushes it
        /// to the control itself.
        /// </summary>
        public ITree<NamedTreeViewItemViewModel> Items
        {
            get { return m_items; }
            set { m_items = value; }
        }

        string m_selectedItems;
        public string SelectedItems
        {
            get { return m_selectedItems; }
            set
            {
                // A null value never short-circuits here, because the null-conditional Equals
                // yields null rather than true, so assigning null always stores it and raises the
                // notification.
                if (value?.Equals(m_selectedItems) == true) return;
                m_selectedItems = value;
                OnPropertyChanged("SelectedItems");
            }
        }
        #endregion
        public CategoriesIMParamsVm(Func<string> nameFactory, CategoryIMParams model, bool expandRootLevel = false)
            : base(model, nameFactory)
        {
            m_expandRootLevel = expandRootLevel;
            // The control passes itself as the command parameter once it is loaded.
            LoadedCommand = CommandHelper.Instance.NewCmd(OnLoadedCommand, CanLoadedCommand);
        }
        protected override void FromModelToUi(CategoryIMParams source)
        {
            base.FromModelToUi(source);
            var items = NodeTree<NamedTreeViewItemViewModel>.NewTree();
            foreach (var item in source.Categories)
            {
                // Categories the predicate rejects get no node, so later lookups by category only
                // ever see categories that passed the filter.
                if(ShowClassPredicate != null)
                    if (!ShowClassPredicate(item)) continue;

                var child = items.AddChild(new CategoryTreeViewItemVm(item.Category));
                // Subcategory nodes start checked only provisionally; the second pass below
                // replaces their states with the model's values.
                child.SetIsCheckedSilently(item.AnySubCategoriesIncluded);
                child.IsExpanded = m_expandRootLevel;
                foreach (var subCategory in item.SubCategories)
                {
                    var subChild = child.AddChild(new CategoryTreeViewItemVm(item.Category, subCategory.Key));
                    subChild.SetIsCheckedSilently(true);
                }
            }

            // A second pass over the finished tree sets each subcategory from its stored flag and
            // propagates that state up to the parent, so a category with two subcategories, one
            // true and one false, shows a mixed parent state.
            var allItems = items.Children.ToList();
            foreach (var it in allItems)
            {
                var item = it.Data as CategoryTreeViewItemVm;
                var origItem = source.Categories.FirstOrDefault(x => x.Category == item.Category);
                var subAllItems = it.Children.ToList();
                foreach (var subIt in subAllItems)
                {
                    var subItem = subIt.Data as CategoryTreeViewItemVm;
                    // Matches the node to the model entry by its subcategory key; the dictionary
                    // value is the included flag.
                    var match = origItem.SubCategories.FirstOrDefault(
                        x => x.Key == subItem.SubCategory);
                    subIt.SetIsCheckedSilently(match.Value);
                    subIt.SetIsCheckedUp(match.Value, true);
                    subIt.IsCheckedPropertyRefresh();
                }
            }

            Items = items;

            // Only second-level nodes are counted, for example two categories with 3 and 1
            // subcategories give 4; UpdateInfo compares its checked count against this number.
            m_allItemsCount = items.Children.Select(el => el.Children.Count).Sum();
            // Set unconditionally after a rebuild; UpdateInfo recomputes it from the real check
            // states.
            IsAllSelected = true;

            // If the control loaded earlier, the new tree is pushed now; otherwise OnLoadedCommand
            // pushes it later.
            if (m_tree != null)
            {
                SetTree(m_tree, Items);
                Invalidate();
            }
        }
        protected override void FromUiToModel(CategoryIMParams target)
        {
            base.FromUiToModel(target);
            // Without a loaded control only the base mapping runs and subcategory states in the
            // model stay unchanged.
            if (m_tree == null) return;
            foreach (var it in m_tree.Tree.Children)
            {
                var item = it.Data as CategoryTreeViewItemVm;
                var origItem = target.Categories.FirstOrDefault(x => x.Category == item.Category);
                // Tree categories with no entry in the target model are skipped, and no new
                // entries are created.
                if (origItem != null)
                {
                    // Each matching category's subcategories are rebuilt from scratch in tree
                    // order, keyed by subcategory with its current check state.
                    origItem.SubCategories.Clear();
                    foreach (var subIt in it.Children)
                    {
                        var subItem = subIt.Data as CategoryTreeViewItemVm;
                        origItem.SubCategories.Add(subItem.SubCategory, subIt.IsChecked.Value);
                    }
                }
            }
        }
        protected override bool IsEnabled()
        {
            // CanCheckAllCmd always returns true, so this returns false.
            return !CanCheckAllCmd(null);
        }
        #region Commands
        public ICommand LoadedCommand { get; private set; }
        private bool CanLoadedCommand(object obj)
        {
            return true;
        }
        private void OnLoadedCommand(object obj)
        {
            // A parameter that is not a NamedTreeControl leaves the stored control null.
            var tree = obj as NamedTreeControl;
            m_tree = tree;
            if (Items != null)
            {
                SetTree(m_tree, Items);
                Invalidate();
            }
        }

        ICommand c_expandAll;
        public ICommand ExpandAllCmd
        {
            get
            {
                return c_expandAll
                        ?? (c_expandAll = CommandHelper.Instance.NewCmd(OnExpandAllCmd, CanExpandAllCmd));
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


        ICommand c_collapseAll;
        public ICommand CollapseAllCmd
        {
            get
            {
                return c_collapseAll
                        ?? (c_collapseAll = CommandHelper.Instance.NewCmd(OnCollapseAllCmd, CanCollapseAllCmd));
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


        ICommand c_checkAll;
        public ICommand CheckAllCmd
        {
            get
            {
                return c_checkAll
                        ?? (c_checkAll = CommandHelper.Instance.NewCmd(OnCheckAllCmd, CanCheckAllCmd));
            }
        }

        private bool CanCheckAllCmd(object arg)
        {
            return true;
        }

        private void OnCheckAllCmd(object obj)
        {
            m_tree.CheckAllNodes();
            Invalidate();
        }


        ICommand c_uncheckAll;
        public ICommand UncheckAllCmd
        {
            get
            {
                return c_uncheckAll
                        ?? (c_uncheckAll = CommandHelper.Instance.NewCmd(OnUncheckAllCmd, CanUncheckAllCmd));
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



        ICommand c_itemDoubleClickCmd;
        public ICommand ItemDoubleClickCmd
        {
            get
            {
                return c_itemDoubleClickCmd
                    ?? (c_itemDoubleClickCmd = CommandHelper.Instance.NewCmd(OnItemDoubleClickCmd));
            }
        }

        /// <summary>
        /// Toggles the expansion of the WPF tree item that was double-clicked; any other parameter
        /// is ignored.
        /// </summary>
        private void OnItemDoubleClickCmd(object o)
        {
            var item = o as TreeViewItem;
            if (item == null) return;
            item.IsExpanded = !item.IsExpanded;
        }

        #endregion

        /// <summary>
        /// async void lets callers start the bind without awaiting it, so code after SetTree runs
        /// before the control has necessarily finished.
        /// </summary>
        static async void SetTree(NamedTreeControl tree, ITree<NamedTreeViewItemViewModel> value)
        {
            await tree.SetTree(value);
        }

        void Invalidate()
        {
        }

        private IEnumerable<NamedTreeViewItemViewModel> GetCheckedItems(NamedTreeControl node)
        {
            return new List<NamedTreeViewItemViewModel>();
        }

        private IEnumerable<NamedTreeViewItemViewModel> GetExpandedItems(NamedTreeControl node)
        {
            return new List<NamedTreeViewItemViewModel>();
        }

        /// <summary>
        /// Reads Items directly, so it expects FromModelToUi to have built the tree.
        /// </summary>
        public override void UpdateInfo()
        {
            // Counts checked subcategory nodes only; a null, indeterminate state counts as
            // unchecked.
            var selectedCount = Items.Children.Select(
                el=>el.Children.Count(e=> e.IsChecked != null && e.IsChecked.Value))
                .Sum();
            // More than 99, for example 120, shows as "99+"; 7 shows as "7".
            Info = selectedCount > 99 ? "99+" : selectedCount.ToString();
            IsAllSelected = selectedCount == m_allItemsCount;
            // Value-changed is raised before the property is updated, and only when the newly
            // joined names differ from the stored string.
            if (SelectedItems != string.Join(";", 
                Items.AllChildren.Nodes.Where(el => el.IsChecked != null && el.IsChecked.Value)
                    .Select(el => el.Data.Name).ToList()))
                OnValueChanged("SelectedItems");

            // Names of checked nodes across all levels are joined with ";", so checked nodes named
            // A and B give "A;B".
            SelectedItems = string.Join(";", 
                Items.AllChildren.Nodes.Where(el=>el.IsChecked != null && el.IsChecked.Value)
                    .Select(el=>el.Data.Name).ToList());
        }

        /// <summary>
        /// Compares two instances structurally by position: matching top-level counts, then for
        /// each category its check state, category and child count, then each child's check state
        /// and its own child count.
        /// </summary>
        public override bool Equals(object o)
        {
            if (!(o is CategoriesIMParamsVm item))
                return false;
            // Two instances without trees are equal; one with a tree never equals one without.
            if (Items == null)
                return item.Items == null;
            if (item.Items == null || Items.Children.Count != item.Items.Children.Count)
                return false;
            for (var i = 0; i < Items.Children.Count; i++)
            {
                var children = Items.Children[i];
                var itemChildren = item.Items.Children[i];
                var childData = children.Data as CategoryTreeViewItemVm;
                var itemChildData = itemChildren.Data as CategoryTreeViewItemVm;
                if (children.IsChecked != itemChildren.IsChecked)
                    return false;
                if (itemChildData.Category != childData.Category)
                    return false;
                if (children.Children.Count != itemChildren.Children.Count)
                    return false;
                for (var e = 0; e < children.Children.Count; e++)
                {
                    var subChildren = children.Children[e];
                    var itemSubChildren = itemChildren.Children[e];
                    var subChildData = children.Data as CategoryTreeViewItemVm;
                    var itemSubChildData = itemChildren.Data as CategoryTreeViewItemVm;
                    if (subChildren.IsChecked != itemSubChildren.IsChecked)
                        return false;
                    if (itemSubChildData.Category != subChildData.Category) 
                        return false;
                    if (subChildren.Children.Count != itemSubChildren.Children.Count) 
                        return false;
                }
            }
            return true;
        }
    }
}
