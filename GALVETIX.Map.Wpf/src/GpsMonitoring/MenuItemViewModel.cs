/*
 * Defines entries for data-bound menus: a separator, a menu item whose header, parent widget and
 * image path are dependency properties while its command, image and children are plain properties,
 * and a template selector that looks up each item's DataTemplate by its runtime type. Nested menus
 * come from each item's Children collection.
 */
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    /// <summary>
    /// The debugger shows separators as "---"; HierarchyType always reads Item, and assigning it
    /// has no effect.
    /// </summary>
    [DebuggerDisplay("---")]
    public class SeparatorViewModel : IMenuItemViewModel
    {
        public MenuItemViewModel.HierarchyTypeEnum HierarchyType
        {
            get => MenuItemViewModel.HierarchyTypeEnum.Item;
            set { }
        }
    }
    
    public class MenuItemViewModel : DependencyObject, IMenuItemViewModel
    {
        /// <summary>
        /// Header defaults to an empty string; ParentWidget and ImagePath default to null.
        /// </summary>
        public static DependencyProperty HeaderProperty = DependencyProperty.Register(nameof(Header), typeof(string), typeof(MenuItemViewModel), new PropertyMetadata(string.Empty));
        public static DependencyProperty ParentWidgetProperty = DependencyProperty.Register(nameof(ParentWidget), typeof(object), typeof(MenuItemViewModel));
        public static DependencyProperty ImagePathProperty = DependencyProperty.Register(nameof(ImagePath), typeof(object), typeof(MenuItemViewModel));

        public enum HierarchyTypeEnum
        {
            Header = 0,
            Item = 1,
        }

        
        public MenuItemViewModel(string header, ICommand command, ImageSource imageSource, params IMenuItemViewModel[] children)
        {
            HierarchyType = HierarchyTypeEnum.Item;
            Header = header;
            Command = command;
            ImageSource = imageSource;
            Children = new ObservableCollection<IMenuItemViewModel>(children);
        }
        /// <summary>
        /// This overload sets neither Header nor HierarchyType, so Header stays an empty string and
        /// HierarchyType keeps its default value 0, which is Header.
        /// </summary>
        public MenuItemViewModel(ICommand command, ImageSource imageSource, params IMenuItemViewModel[] children)
        {
           
            Command = command;
            ImageSource = imageSource;
            Children = new ObservableCollection<IMenuItemViewModel>(children);
        }

        /// <summary>
        /// Forwards a null image and an empty children array to the header overload, so
        /// HierarchyType becomes Item and Children starts empty.
        /// </summary>
        public MenuItemViewModel(string header, ICommand command) : this(header, command, null)
        {
        }

        /// <summary>
        /// Resolves to the header overload with a null header, replacing the empty-string default
        /// with null.
        /// </summary>
        public MenuItemViewModel(ICommand command) : this(null, command, null)
        {
        }

        public MenuItemViewModel(string header) : this(header, null, null)
        {
        }
        
        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public object ParentWidget
        {
            get { return GetValue(ParentWidgetProperty); }
            set { SetValue(ParentWidgetProperty, value); }
        }
        
        /// <summary>
        /// Not a dependency property: changing it through SetCommand raises no change notification
        /// to bindings.
        /// </summary>
        public ICommand Command { get; private set; }

        public ImageSource ImageSource { get; set; }

        public object ImagePath
        {
            get { return GetValue(ImagePathProperty); }
            set { SetValue(ImagePathProperty, value); }
        }

        /// <summary>
        /// Created once in the constructor and never replaced; AddChild, RemoveChild and Clear
        /// change its contents and raise collection-change events.
        /// </summary>
        public ObservableCollection<IMenuItemViewModel> Children { get; private set; }

        public void SetCommand(ICommand command)
        {
            Command = command;
        }

        public void AddChild(IMenuItemViewModel child)
        {
            this.Children.Add(child);
        }

        public void RemoveChild(IMenuItemViewModel child)
        {
            this.Children.Remove(child);
        }

        public void Clear()
        {
            this.Children.Clear();
        }

        public HierarchyTypeEnum HierarchyType { get; set; }
    }

    public class BookmarkMenuItemContainerTemplateSelector : ItemContainerTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, ItemsControl parentItemsControl)
        {
            // item must not be null; FindResource searches upward from the parent control and
            // throws when no template is keyed to that type.
            var itemContainerTemplateKey = new DataTemplateKey(item.GetType());
            return (DataTemplate)parentItemsControl.FindResource(itemContainerTemplateKey);
        }
    }
}
