/*
 * Hamburger menu used as a settings root. Its items are SettingMenuSelectorItem objects, its
 * content area is a fading NavigationFrame, and a class-wide CloseCommand closes the window that
 * hosts the menu. Selection is kept non-empty: loading picks the first item when the current
 * selection is missing or not among the items, and an attempt to clear the selection restores the
 * previous item. The selection helpers only act when ItemsSource is an ObservableCollection of
 * SettingMenuSelectorItem; any other source is ignored.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using GALVETIX.Common.WPF.Helpers;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.WindowsUI;

namespace GALVETIX.Controls.DevExpress.CustomControls.HamburgerMenuControl
{
    public class HamburgerMenuControl : global::DevExpress.Xpf.WindowsUI.HamburgerMenu, IDialogContent, ISavedParametersContent 
    {

        public static DependencyProperty SelectedContentTemplateProperty;
        public static readonly DependencyProperty ItemIconProperty;
        public static DependencyProperty SelectedSettingProperty;

        static HamburgerMenuControl()
        {
            SelectedContentTemplateProperty = DependencyProperty.Register("SelectedContentTemplate", typeof(HamburgerMenuTemplate), typeof(HamburgerMenuControl));
            // Attached, so any item element can carry its own Geometry icon, read and written
            // through GetItemIcon and SetItemIcon.
            ItemIconProperty = DependencyProperty.RegisterAttached("ItemIcon", typeof(Geometry), typeof(HamburgerMenuControl));
            SelectedSettingProperty = DependencyProperty.Register("SelectedSetting", typeof(SettingMenuSelectorItem), typeof(HamburgerMenuControl));
            // Runs after the properties are registered, so CloseCommand exists before any instance
            // is created.
            InitializeCommands();
        }
        public HamburgerMenuControl()
        {
            // Each instance gets its own NavigationFrame that fades between pages.
            Content = new NavigationFrame { AnimationType = AnimationType.Fade };
        }

        public HamburgerMenuTemplate SelectedContentTemplate
        {
            get { return (HamburgerMenuTemplate)GetValue(SelectedContentTemplateProperty); }
            set { SetValue(SelectedContentTemplateProperty, value); }
        }

        public static Geometry GetItemIcon(DependencyObject obj)
        {
            return (Geometry)obj.GetValue(ItemIconProperty);
        }

        public static void SetItemIcon(DependencyObject obj, Geometry value)
        {
            obj.SetValue(ItemIconProperty, value);
        }

        public SettingMenuSelectorItem SelectedSetting
        {
            get { return (SettingMenuSelectorItem)GetValue(SelectedSettingProperty); }
            set { SetValue(SelectedSettingProperty, value); }
        }

        /// <summary>
        /// 退出命令
        /// </summary>
        public static RoutedCommand CloseCommand { get; set; }
        public static void OnCloseCommand(object sender, ExecutedRoutedEventArgs e)
        {
            var menu = sender as HamburgerMenuControl;
            if (menu != null)
            {
                // Closes the nearest Window among the menu's ancestors. Nothing happens if the
                // sender is not a HamburgerMenuControl or no Window is found.
                var window = menu.EnumerateParents().OfType<Window>().FirstOrDefault();
                window?.Close();
            }
        }

        private static void InitializeCommands()
        {
            CloseCommand = new RoutedCommand("CloseCommand", typeof(HamburgerMenuControl));

            // The class binding makes every HamburgerMenuControl handle CloseCommand, whether
            // raised on the menu itself or routed up from its content, without wiring each
            // instance.
            CommandManager.RegisterClassCommandBinding(typeof(HamburgerMenuControl),
               new CommandBinding(CloseCommand, OnCloseCommand));
        }

        #region ISavedParametersContent实现
        public void OnApply()
        {
        }

        public void OnCancel()
        {
            // Cancelling closes the hosting window through the same path as CloseCommand; that
            // handler does not read its event args, so null is passed.
            OnCloseCommand(this, null);
        }

        public ControlType ControlType => ControlType.SettingRoot;
        #endregion


        public void SelectMenuItem(SettingMenuSelectorItem item)
        {
            var model = ItemsSource as ObservableCollection<SettingMenuSelectorItem>;
            if(model == null)
            {
                return;
            }

            // Items are matched by reference; an item not in the collection falls back to the
            // first item.
            SelectedItem = model.FirstOrDefault(i => i == item) ?? model.First();
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
            var model = ItemsSource as ObservableCollection<SettingMenuSelectorItem>;
            if (model == null)
            {
                return;
            }

            // Covers both a first load with no selection and a selection left over from a replaced
            // ItemsSource; an empty collection yields null.
            if (SelectedItem == null ||  !model.Contains(SelectedItem))
            {
                SelectedItem = model.FirstOrDefault();
            }
        }

        protected override void OnSelectedItemChanged(object oldValue)
        {
            if (SelectedItem == null)
            {
                // Restoring the old value before the base handler runs keeps the menu from ending
                // up with no selection.
                SelectedItem = oldValue;
            }
            base.OnSelectedItemChanged(oldValue);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            var eh = PropertyChanged;
            eh?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
