using System.Windows;

namespace GALVETIX.AppFramework.UICore
{
    /// <summary>
    /// An entry of the widget toolbox: how a widget is added to a container.
    /// </summary>
    public abstract class AddWidgetRule : DependencyObject
    {
        public static readonly DependencyProperty RuleNameProperty =
            DependencyProperty.Register("RuleName", typeof(string), typeof(AddWidgetRule), new PropertyMetadata(null));

        /// <summary>
        /// Name of the entry in the toolbox.
        /// </summary>
        public string RuleName
        {
            get { return (string)GetValue(RuleNameProperty); }
            set { SetValue(RuleNameProperty, value); }
        }

        public abstract bool CanAddToContainer(WidgetContainer container);

        public abstract void AddToContainer(WidgetContainer container);

        /// <summary>
        /// Starts dragging the rule from the element; the container it is dropped on adds the
        /// widget (see WidgetContainer).
        /// </summary>
        public void BeginDragWidgetRule(UIElement source)
        {
            DragDrop.DoDragDrop(source, new DataObject(typeof(AddWidgetRule), this), DragDropEffects.Copy);
        }
    }
}
