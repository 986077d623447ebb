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

    /// <summary>A side menu of items beside a content area. Each item gets a HamburgerMenuNavigationButton; selecting
    /// an item, by a click on its button or by SelectedItem, shows its button's page in the content frame.</summary>
    public class HamburgerMenu : ItemsControl
    {
        public static readonly DependencyProperty ContentProperty =
            DependencyProperty.Register("Content", typeof(object), typeof(HamburgerMenu), new PropertyMetadata(null));

        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register("SelectedItem", typeof(object), typeof(HamburgerMenu),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (d, e) => ((HamburgerMenu)d).OnSelectedItemChanged(e.OldValue)));

        private ISupportNavigationTarget m_shown;

        public HamburgerMenu()
        {
            // a selection made before the buttons existed is shown once they do
            Loaded += (s, e) =>
            {
                OnLoaded();
                ShowSelectedItem();
            };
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

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new HamburgerMenuNavigationButton();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is HamburgerMenuNavigationButton;
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            ((ISelectable)element).IsSelected = Equals(item, SelectedItem);
        }

        protected virtual void OnLoaded()
        {
        }

        protected virtual void OnSelectedItemChanged(object oldValue)
        {
            if (oldValue != null && ItemContainerGenerator.ContainerFromItem(oldValue) is ISelectable old)
                old.IsSelected = false;
            ShowSelectedItem();
        }

        private void ShowSelectedItem()
        {
            if (SelectedItem == null || !(ItemContainerGenerator.ContainerFromItem(SelectedItem) is HamburgerMenuNavigationButton button))
                return;
            button.IsSelected = true;
            if (m_shown != button)
                NavigateToItemCore(button);
        }

        internal void OnItemClick(HamburgerMenuNavigationButton button)
        {
            ItemClickCore(button);
            if (m_shown != button)
                NavigateToItemCore(button);
        }

        /// <summary>A click on an item's button selects the item.</summary>
        protected virtual void ItemClickCore(ISelectable item)
        {
            item.IsSelected = true;
            SelectedItem = ItemContainerGenerator.ItemFromContainer((DependencyObject)item);
        }

        /// <summary>Shows the button's target in the content frame and selects its item.</summary>
        protected virtual void NavigateToItemCore(ISupportNavigationTarget item)
        {
            m_shown = item;
            if (Content is NavigationFrame frame)
                frame.Content = item.NavigationTarget;
            SelectedItem = ItemContainerGenerator.ItemFromContainer((DependencyObject)item);
        }
    }

    /// <summary>The button of a menu item: a click selects the item; its target is a new page of NavigationTargetType.</summary>
    public class HamburgerMenuNavigationButton : Button, ISelectable, ISupportNavigationTarget
    {
        public static readonly DependencyProperty NavigationTargetTypeProperty =
            DependencyProperty.Register("NavigationTargetType", typeof(System.Type), typeof(HamburgerMenuNavigationButton), new PropertyMetadata(null));

        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected", typeof(bool), typeof(HamburgerMenuNavigationButton), new PropertyMetadata(false));

        public System.Type NavigationTargetType
        {
            get { return (System.Type)GetValue(NavigationTargetTypeProperty); }
            set { SetValue(NavigationTargetTypeProperty, value); }
        }

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        public object NavigationTarget => NavigationTargetType == null ? null : System.Activator.CreateInstance(NavigationTargetType);

        protected override void OnClick()
        {
            base.OnClick();
            (ItemsControl.ItemsControlFromItemContainer(this) as HamburgerMenu)?.OnItemClick(this);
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
