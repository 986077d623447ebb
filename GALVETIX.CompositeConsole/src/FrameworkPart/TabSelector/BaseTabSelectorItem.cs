/*
 * Tab selector items that take their data context in the constructor and expose a bindable
 * IsSelected flag; ContextMenuTabSelectorItem is a sealed subclass that adds nothing beyond
 * passing the context on.
 */
using System.Windows;
using System.Windows.Controls;

namespace GALVETIX.CompositeConsole.FrameworkPart.TabSelector
{
    public abstract class BaseTabSelectorItem : ContentControl
    {                
        /// <summary>
        /// Defaults to false; UIPropertyMetadata allows styles and templates to react to selection.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool), typeof(BaseTabSelectorItem), new UIPropertyMetadata(false));
        
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        public BaseTabSelectorItem(object dataContext)
        {
            DataContext = dataContext;
        }
    }

    public sealed class ContextMenuTabSelectorItem : BaseTabSelectorItem
    {
        public ContextMenuTabSelectorItem(object dataContext):base(dataContext) {}
    } 
}
