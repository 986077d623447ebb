/*
 * A variant that turns off spreading altogether. A check change sets only the toggled node,
 * silently, and then raises NodeChanged; Predicate is not consulted. Its IsEnabled attached
 * property attaches or detaches this type and has no Get/Set accessors, so it is set through the
 * DependencyProperty itself.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using GALVETIX.Common.WPF.AttachedBehaviours;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Tree.WPF.ViewModel;

namespace GALVETIX.Tree.WPF.Utils
{
    public class RecursiveNodeCheckingBehaviourType1<T> : RecursiveNodeCheckingBehaviour<T> where T : ITreeElement
    {
        public RecursiveNodeCheckingBehaviourType1(FrameworkElement element) : base(element)
        {

        }

        /// <summary>
        /// ExecutedIsCheckedChangedCommand only calls this with a non-null node and a ToggleButton
        /// source, so no checks are repeated here.
        /// </summary>
        protected override void OnIsCheckedChanged(INode<T> node, bool? targetValue)
        {
            node.SetIsCheckedSilently(targetValue);
            OnNodeChanged(node);
        }

        public static readonly DependencyProperty IsEnabledProperty
            = DependencyProperty.RegisterAttached("IsEnabled",
            typeof(bool), typeof(RecursiveNodeCheckingBehaviourType1<T>), new PropertyMetadata(false, OnIsEnabledChanged));

        private static void OnIsEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
                FrameworkElementAttachedBehaviourBaseWr<FrameworkElement>.Attach<RecursiveNodeCheckingBehaviourType1<T>>((FrameworkElement)d);
            else
                FrameworkElementAttachedBehaviourBaseWr<FrameworkElement>.Detach<RecursiveNodeCheckingBehaviourType1<T>>((FrameworkElement)d);
        }
    }
}
