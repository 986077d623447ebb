/*
 * Fills a templated tree control with generated sample items and offers helpers that reshape,
 * re-sort and animate that tree. MyObject is the item type: a named tree element with an integer
 * ID. DummyWidget adds itself to WidgetRepository.Default when it is built. OnApplyTemplate looks
 * up the "xtree" control, and the Loaded handler then loads a tree built by CreateTree and sorted
 * by TEComparer. Every helper goes through m_treeView, so the template must be applied before any
 * of them runs. TEComparer and TEComparerInv order elements by Name, ascending and descending.
 */
using GALVETIX.AppFramework.UICore;
using GALVETIX.Common.WPF.ViewModel;
using GALVETIX.Shared.Helpers;
using GALVETIX.Tree.Model.Collections;
using GALVETIX.Tree.Model.TreeCollection;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Tree.WPF.ViewModel;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common.TreeItemVms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Dummy
{
    /// <summary>
    /// Tree item that adds an integer ID to the name kept by its base class. ToString returns that
    /// name, so a plain text display shows it.
    /// </summary>
    public class MyObject : NamedTreeViewItemViewModel
    {
        #region fields

        /// <summary>
        /// Backing store for QuickActions. It is readonly, so every read returns the same list and
        /// bindings to it stay attached.
        /// </summary>
        private readonly ObservableList<ActionInfo> m_quickActions = new ObservableList<ActionInfo>();

        #endregion

        #region ctor

        public MyObject(int id, string name) : base(name)
        {
            ID = id;
        }

        #endregion

        #region methods


        public ObservableList<ActionInfo> QuickActions => m_quickActions;

        public override string ToString()
        {
            return Name;
        }

        public string SerializeXml(string title)
        {
            throw new NotImplementedException();
        }

        public void DeserializeXml(string xml)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region public properties

        public int ID { get; set; }

        public ObservableList<ActionInfo> Actions { get; } = new ObservableList<ActionInfo>();

        #endregion
    }

    public class DummyWidget : WatchWidget
    {
        #region fields

        /// <summary>
        /// Set only in OnApplyTemplate and null before then. Each helper below dereferences it
        /// without a check.
        /// </summary>
        private NamedTreeControl m_treeView;
        /// <summary>
        /// Static, so every widget instance shares one generator.
        /// </summary>
        private static Random s_rnd = new Random();
        /// <summary>
        /// Static, so it is shared across instances. TestTree looks up the node that holds this
        /// value, and First() throws if no node does.
        /// </summary>
        private static MyObject m_value;

        #endregion

        #region ctor

        public DummyWidget()
        {
            // Each instance built here is added to the shared default repository.
            WidgetRepository.Default.Items.Add(this);
            this.Loaded += DummyWidget_Loaded;
        }

        #endregion

        #region methods

        /// <summary>
        /// Uses async void because it is an event handler. GenerateContextMenuItems runs only after
        /// SetTree finishes, so the tree is in place first.
        /// </summary>
        private async void DummyWidget_Loaded(object sender, RoutedEventArgs e)
        {
            await m_treeView.SetTree(CreateTree(), new TEComparer());
            GenerateContextMenuItems();
        }

        private void GenerateContextMenuItems()
        {
        }

        private void ShowActions()
        {
            m_treeView.IsSecondColumnVisible = true;
        }

        private void HideActions()
        {
            m_treeView.IsSecondColumnVisible = false;
            // Empties each element's Actions list and then calls Refresh on it.
            foreach (var child in m_treeView.Tree.AllChildren.Values)
            {
                child.Actions.Clear();
                child.Actions.Refresh();
            }
        }

        private void SortDesc()
        {
            // TEComparerInv swaps its arguments, so the tree is sorted by name in descending
            // order.
            m_treeView.SetSorter(new TEComparerInv());
        }

        private void SortAsc()
        {
            m_treeView.SetSorter(new TEComparer());
        }

        private void DeleteElementsInOriginalTree()
        {
            // Expects the root to have at least one direct child. FirstOrDefault gives null on an
            // empty list, and the Remove call would then fail.
            m_treeView.Tree.Root.DirectChildren.Nodes.FirstOrDefault().Remove();
        }

        private static bool CanExec()
        {
            // Next(2) returns 0 or 1, so this is true about half the time.
            return s_rnd.Next(2) == 1;
        }

        private static void AttachCommands(ITreeElement obj)
        {
           
        }

        private void AddElementsInOriginalTree()
        {
            var tree = m_treeView.Tree;

            // Runs for i = 4 and i = 5. Each adds a top-level node with two children, "name 0" and
            // "name 1", so six nodes are added in all.
            for (var i = 4; i < 6; i++)
            {
                var node = tree.AddChild(
                    new MyObject(i, $"name {i}"));
                for (var j = 0; j < 2; j++)
                {
                    var n = node.AddChild(
                        new MyObject(j, $"name {j}"));
                    if (j == 5)
                    {
                        m_value = (MyObject) n.Data;
                    }
                }
            }
        }

        private void AddDeepElementsInOriginalTree()
        {
            var tree = m_treeView.Tree;

            // Follows the Child links down from the root to the deepest node on that chain. The
            // root must have a Child.
            var node = tree.Root.Child;
            while (node.Child != null)
            {
                node = node.Child;
            }

            // Adds the same block of two nodes, each with two children, under that deepest node.
            for (var i = 4; i < 6; i++)
            {
                var node2 = node.AddChild(
                    new MyObject(i, $"name {i}"));
                for (var j = 0; j < 2; j++)
                {
                    var n = node2.AddChild(
                        new MyObject(j, $"name {j}"));
                    if (j == 5)
                    {
                        m_value = (MyObject) n.Data;
                    }
                }
            }
        }

        private void AddNextElementInOriginalTree()
        {
            var node = m_treeView.Tree.Root.Child;
            while (node.Child != null)
            {
                node = node.Child;
            }

            // Calls InsertNext on the deepest node of the first-child chain.
            node.InsertNext(new MyObject(3, $"name NEXT {3}"));
        }
        
        private async Task TestTree()
        {
            // Waits one second and then adds item 34. Next come ten rounds, 200 ms apart, that
            // each add a child under the node holding m_value and remove it again. Finally the
            // tree is cleared and rebuilt.
            await Task.Delay(1000);
            m_treeView.Tree.AddChild(
                new MyObject(34, $"name 34"));
            for (var i = 0; i < 10; i++)
            {
                await Task.Delay(200);
                var x5 = m_treeView.Tree.FindNodesWith(m_value).First();
                var node = x5.AddChild(
                    new MyObject(555, $"Added to 5"));

                await Task.Delay(200);
                x5.RemoveFast(node.Data);
            }

            m_treeView.Tree.Clear();
            await Task.Delay(1000);
            // Passes a null comparer, unlike the Loaded handler, which passes TEComparer.
            await m_treeView.SetTree(CreateTree(), null);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The as cast yields null if "xtree" is missing or is not a NamedTreeControl.
            m_treeView = Template.FindName("xtree", this) as NamedTreeControl;
        }

        private static ITree<NamedTreeViewItemViewModel> CreateTree()
        {
            // The root holds MyObject(-1, "Root"). Below it are 4000 top-level items with 2
            // children each, which gives 12000 items plus the root.
            var tree = NodeTree<NamedTreeViewItemViewModel>.NewTree();
            
            tree.Root.Data = new MyObject(-1, "Root");

            const int max = 4000;
            for (var i = 0; i < max; i++)
            {
                var node = tree.InsertChild(
                    new MyObject(i, $"name {i}"));
                AttachCommands(node.Data);
                for (var j = 0; j < 2; j++)
                {
                    var n = node.InsertChild(
                        new MyObject(j, $"name {j}"));
                    if (j == 5)
                    {
                        m_value = (MyObject) n.Data;
                    }
                }
            }

            return tree;
        }

        #endregion
    }

    public class TEComparer : IComparer<ITreeElement>
    {
        #region methods

        public int Compare(ITreeElement x, ITreeElement y)
        {
            // Casts both elements to MyObject, so an element of any other type throws
            // InvalidCastException. Names are compared with StringLogicalComparer.
            return StringLogicalComparer.Compare(((MyObject)x).Name, ((MyObject)y).Name);
        }

        #endregion
    }

    public class TEComparerInv : IComparer<ITreeElement>
    {
        #region methods

        public int Compare(ITreeElement x, ITreeElement y)
        {
            // Arguments are passed in reverse order, so this sorts descending: for any pair, the
            // result is the opposite of TEComparer's.
            return StringLogicalComparer.Compare(((MyObject)y).Name, ((MyObject)x).Name);
        }

        #endregion
    }
}
