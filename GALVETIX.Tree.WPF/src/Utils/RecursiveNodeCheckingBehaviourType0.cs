/*
 * A variant of the recursive check behaviour that keeps unchecking a lone node local. A node with
 * no siblings and no child, when set to false, only changes itself silently: nothing spreads and
 * NodeChanged is not raised. Every other change, including checking such a node, goes through the
 * base handling. It registers its own IsEnabled attached property, which attaches or detaches this
 * type; without an explicit default, the bool property starts as false.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using GALVETIX.Common.WPF.AttachedBehaviours;
using GALVETIX.Tree.Model.TreeCollection;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Tree.WPF.ViewModel;

namespace GALVETIX.Tree.WPF.Utils
{
    public class RecursiveNodeCheckingBehaviourType0<T> : RecursiveNodeCheckingBehaviour<T> where T : ITreeElement
    {
        public RecursiveNodeCheckingBehaviourType0(FrameworkElement element) : base(element) 
        {
        
        }

        protected override void OnIsCheckedChanged(INode<T> node, bool? targetValue)
        {
            // Example: a lone leaf toggled to false leaves its parent's state as it was; toggled
            // to true or null, it still spreads through the base.
            if (node != null && node.Next == null && node.Previous == null && node.Child == null && targetValue.HasValue && targetValue.Value == false)
            {
                node.SetIsCheckedSilently(targetValue);
                return;
            }

            base.OnIsCheckedChanged(node, targetValue);
        }

        /// <summary>
        /// Registered on this type, so XAML enables this variant separately from the base IsEnabled
        /// property.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty
            = DependencyProperty.RegisterAttached("IsEnabled",
            typeof(bool), typeof(RecursiveNodeCheckingBehaviourType0<T>), new PropertyMetadata(OnIsEnabledChanged));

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
                FrameworkElementAttachedBehaviourBaseWr<FrameworkElement>.Attach<RecursiveNodeCheckingBehaviourType0<T>>((FrameworkElement)d);
            else
                FrameworkElementAttachedBehaviourBaseWr<FrameworkElement>.Detach<RecursiveNodeCheckingBehaviourType0<T>>((FrameworkElement)d);
        }
    }
}
