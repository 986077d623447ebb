using System.Collections.ObjectModel;
using System.Windows;
using DevExpress.Xpf.WindowsUI;
using GALVETIX.Controls.DevExpress.CustomControls.HamburgerMenuControl;
using GALVETIX.Watch.UI.WPF.Controls.Settings;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using Icons = GALVETIX.Watch.UI.WPF.Icons;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server
{
    partial class ServerSettingsControl
    {
        private static ServerSettingsControl s_instance;

        public static ServerSettingsControl Instance
        {
            get { return s_instance ?? (s_instance = new ServerSettingsControl()); }
        }

        #region Dependencies

        public static readonly DependencyProperty SelectedSettingProperty = DependencyProperty.Register(nameof(SelectedSetting),
            typeof(SettingMenuSelectorItem),
            typeof(ServerSettingsControl),
            new PropertyMetadata(null));

        /// <summary>
        /// Selected setting item
        /// </summary>
        public SettingMenuSelectorItem SelectedSetting
        {
            get { return (SettingMenuSelectorItem)GetValue(SelectedSettingProperty); }
            set { SetValue(SelectedSettingProperty, value); }
        }


        public static readonly DependencyProperty SettingsCollectionProperty = DependencyProperty.Register(nameof(SettingsCollection),
            typeof(ObservableCollection<SettingMenuSelectorItem>),
            typeof(ServerSettingsControl),
            new PropertyMetadata(null));

        /// <summary>
        /// Visible settings items
        /// </summary>
        public ObservableCollection<SettingMenuSelectorItem> SettingsCollection
        {
            get { return (ObservableCollection<SettingMenuSelectorItem>)GetValue(SettingsCollectionProperty); }
            set { SetValue(SettingsCollectionProperty, value); }
        }

        #endregion
    }
}
