/*
 * Keeps the check states of parents and children consistent while attached to an
 * XTreeControlGen<T> element. Attaching binds IsCheckedChangedCommand on the element and follows
 * the control's TreeChanged event, so the current tree's Inserted and CutDone events are always
 * the ones handled; detaching undoes both. A command from a ToggleButton under the mouse, with an
 * INode<T> as parameter, sets that node silently, spreads the value up and down (filtered by
 * Predicate when set) and raises NodeChanged. Insertions and cuts recompute ancestor states inside
 * the tree's ExecuteAction.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using GALVETIX.Common.WPF.AttachedBehaviours;
using GALVETIX.Tree.Model.TreeCollection;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Tree.WPF.ViewModel;

namespace GALVETIX.Tree.WPF.Utils
{
    public class RecursiveNodeCheckingBehaviour<T> : FrameworkElementAttachedBehaviourBaseWr<FrameworkElement> where T : ITreeElement
    {
        #region Override

        /// <summary>
        /// Kept so OnDetach can remove exactly this binding from the element.
        /// </summary>
        protected CommandBinding m_binding;
        /// <summary>
        /// The tree whose events are currently subscribed; replaced on every TreeChanged so
        /// handlers never stay on an old tree.
        /// </summary>
        private ITree<T> m_tree;

        /// <summary>
        /// Direct cast, so the behaviour only works on XTreeControlGen elements and throws
        /// InvalidCastException on any other element.
        /// </summary>
        public XTreeControlGen<T0> GetTreeControl<T0>() where T0 : ITreeElement
        {
            return (XTreeControlGen<T0>)Element;
        }
        public ITree<T0> GetTree<T0>() where T0 : ITreeElement
        {
            return ((XTreeControlGen<T0>)Element).Tree;
        }

        /// <summary>
        /// When set, a toggled node that fails the test is left unchanged, and the same test limits
        /// how far the value spreads.
        /// </summary>
        public Predicate<INode<T>> Predicate { get; set; }

        public RecursiveNodeCheckingBehaviour(FrameworkElement element) : base(element)
        {

        }

        protected override void OnAttach()
        {
            m_binding = new CommandBinding(Commands.IsCheckedChangedCommand, ExecutedIsCheckedChangedCommand);
            Element.CommandBindings.Add(m_binding);
            // Removing before adding keeps one subscription even if OnAttach runs twice.
            this.GetTreeControl<T>().TreeChanged -= TreeChanged;
            this.GetTreeControl<T>().TreeChanged += TreeChanged;
        }

        private void TreeChanged(object sender, EventArgs e)
        {
            if (m_tree != null)
            {
                m_tree.CutDone -= tree_CutDone;
                m_tree.Inserted -= tree_Inserted;
            }
            // Read after unsubscribing from the previous tree; a null tree simply leaves no
            // subscriptions.
            m_tree = this.GetTree<T>();
            if (m_tree != null)
            {
                m_tree.CutDone += tree_CutDone;
                m_tree.Inserted += tree_Inserted;
            }
        }

        private void tree_Inserted(object sender, NodeTreeInsertEventArgs<T> e)
        {
            m_tree?.ExecuteAction((x) =>
            {
                try
                {
                    // Pushes the inserted node's check state to its ancestors; any exception is
                    // discarded so insertion proceeds.
                    e.Node.SetIsCheckedUp(e.Node.IsChecked, true);
                }
                catch
                {
                }
            });
        }

        private void tree_CutDone(object sender, NodeTreeNodeEventArgs<T> e)
        {
            m_tree?.ExecuteAction((x) =>
            {
                try
                {
                    var node = e.Node;
                    if (node.HasChild)
                    {
                        // After a cut the node's state is rebuilt from its remaining children, its
                        // IsChecked change is announced, and then its ancestors are updated from
                        // it. A node without children keeps its own state.
                        node.SetIsCheckedSilently(node.IsCheckedByChildren());
                        node.IsCheckedPropertyRefresh();
                        node.SetIsCheckedUp(node.IsChecked, true);
                    }
                }
                catch
                {
                }
            });
        }

        protected override void OnDetach()
        {
            this.GetTreeControl<T>().TreeChanged -= TreeChanged;
            if (m_tree != null)
            {
                m_tree.CutDone -= tree_CutDone;
                m_tree.Inserted -= tree_Inserted;
            }
            m_tree = null;
            if (m_binding != null)
                Element.CommandBindings.Remove(m_binding);
            m_binding = null;
        }

        private void ExecutedIsCheckedChangedCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Only pointer-driven toggles are handled; the original source is cast to
            // FrameworkElement before checking IsMouseOver.
            if (!((FrameworkElement)e.OriginalSource).IsMouseOver)
                return;

            var toggle = GetToggleButton(e);
            var node = GetNode(e);

            if (toggle == null || node == null)
                return;

            OnIsCheckedChanged(node, GetTargetValue(e));
        }

        protected virtual void OnIsCheckedChanged(INode<T> node, bool? targetValue)
        {
            // Without a predicate every toggle applies and spreads; with one, a rejected node
            // neither changes nor raises NodeChanged.
            if (Predicate == null)
            {
                node.SetIsCheckedSilently(targetValue);
                node.SetIsCheckedUpAndDown(node.IsChecked);
                OnNodeChanged(node);
                return;
            }
            if (Predicate(node))
            {
                node.SetIsCheckedSilently(targetValue);
                node.SetIsCheckedUpAndDown(node.IsChecked, Predicate);
                OnNodeChanged(node);
                return;
            }
        }

        public event EventHandler<NodeTreeNodeEventArgs<T>> NodeChanged;

        protected virtual void OnNodeChanged(INode<T> node)
        {
            NodeChanged?.Invoke(this, new NodeTreeNodeEventArgs<T>(node));
        }
        #endregion

        #region AttachedBehaviour

        /// <summary>
        /// Defaults to false; setting it true on an element attaches the behaviour and setting it
        /// false detaches it.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty
            = DependencyProperty.RegisterAttached("IsEnabled",
            typeof(bool), typeof(RecursiveNodeCheckingBehaviour<T>), new PropertyMetadata(false, OnIsEnabledChanged));

        public static bool GetIsEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsEnabledProperty);
        }

        public static void SetIsEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsEnabledProperty, value);
        }

        private static void OnIsEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
                FrameworkElementAttachedBehaviourBaseWr<FrameworkElement>.Attach<RecursiveNodeCheckingBehaviour<T>>((FrameworkElement)d);
            else
                FrameworkElementAttachedBehaviourBaseWr<FrameworkElement>.Detach<RecursiveNodeCheckingBehaviour<T>>((FrameworkElement)d);
        }

        private static INode<T> GetNode(ExecutedRoutedEventArgs e)
        {
            return e.Parameter as INode<T>;
        }

        private static ToggleButton GetToggleButton(ExecutedRoutedEventArgs e)
        {
            return e.OriginalSource as ToggleButton;
        }
        private static bool? GetTargetValue(ExecutedRoutedEventArgs e)
        {
            var btn = GetToggleButton(e);
            if (btn != null)
                return btn.IsChecked;
            // A three-state toggle can yield null, which is passed on as the target value.
            return null;
        }
        #endregion
    }
}
