// Stand-in for DevExpress WPF (not served by a registry): the members this project calls.
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.WindowsUI.Internal;

namespace DevExpress.Xpf.WindowsUI
{
    public enum AnimationType
    {
        None,
        Fade,
        SlideHorizontal,
        SlideVertical
    }

    /// <summary>Shows one page at a time as its Content.</summary>
    public class NavigationFrame : ContentControl
    {
        public static readonly DependencyProperty AnimationTypeProperty =
            DependencyProperty.Register("AnimationType", typeof(AnimationType), typeof(NavigationFrame), new PropertyMetadata(AnimationType.None));

        public AnimationType AnimationType
        {
            get { return (AnimationType)GetValue(AnimationTypeProperty); }
            set { SetValue(AnimationTypeProperty, value); }
        }

        /// <summary>Raised after a new page (Content) is shown.</summary>
        public event System.EventHandler ContentRendered;

        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);
            ContentRendered?.Invoke(this, System.EventArgs.Empty);
        }
    }

    /// <summary>A side menu of items beside a content area; selecting an item navigates to it.</summary>
    public class HamburgerMenu : ItemsControl
    {
        public static readonly DependencyProperty ContentProperty =
            DependencyProperty.Register("Content", typeof(object), typeof(HamburgerMenu), new PropertyMetadata(null));

        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register("SelectedItem", typeof(object), typeof(HamburgerMenu),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (d, e) => ((HamburgerMenu)d).OnSelectedItemChanged(e.OldValue)));

        public HamburgerMenu()
        {
            Loaded += (s, e) => OnLoaded();
        }

        public object Content
        {
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        protected virtual void OnLoaded()
        {
        }

        protected virtual void OnSelectedItemChanged(object oldValue)
        {
            if (SelectedItem is ISupportNavigationTarget target)
                NavigateToItemCore(target);
        }

        /// <summary>A click on an item selects it.</summary>
        protected virtual void ItemClickCore(ISelectable item)
        {
            item.IsSelected = true;
            SelectedItem = item;
        }

        /// <summary>Shows the item's target in the content frame.</summary>
        protected virtual void NavigateToItemCore(ISupportNavigationTarget item)
        {
            if (Content is NavigationFrame frame)
                frame.Content = item.NavigationTarget;
        }
    }
}

namespace DevExpress.Xpf.WindowsUI.Internal
{
    /// <summary>An item that names the page to navigate to.</summary>
    public interface ISupportNavigationTarget
    {
        object NavigationTarget { get; }
    }

    public interface ISelectable
    {
        bool IsSelected { get; set; }
    }
}
