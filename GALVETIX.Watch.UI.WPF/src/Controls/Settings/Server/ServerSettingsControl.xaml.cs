/*
 * Builds the server settings view as a hamburger menu of seven entries. Each entry pairs a
 * localized title binding, the control type shown for it, and an icon. The entries are exposed
 * through SettingsCollection and through one read-only property each, and SelectItem switches the
 * selected one. When the template is applied, the control looks up the PART_hamburger part and
 * raises HamburgerLoaded. It also subscribes to the server's State.PropertyChanged so that any
 * IsActive change closes the window; the Unloaded handler removes that subscription.
 * HamburgerOnLoaded re-arms itself until the hamburger's content is a NavigationFrame, then hooks
 * that frame's ContentRendered.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.WindowsUI;
using GALVETIX.Controls.DevExpress.CustomControls.HamburgerMenuControl;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Aliases;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.IM;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Notification;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Ranges;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using static GALVETIX.Watch.UI.WPF.Services.Windows;
using Icons = GALVETIX.Watch.UI.WPF.Icons;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server
{
    public partial class ServerSettingsControl : Control
    {
        private SettingMenuSelectorItem m_accounts;
        private SettingMenuSelectorItem m_users;
        private SettingMenuSelectorItem m_im;
        private SettingMenuSelectorItem m_aliases;
        private SettingMenuSelectorItem m_emailSettings;
        private SettingMenuSelectorItem m_presets;
        private SettingMenuSelectorItem m_ranges;
        /// <summary>
        /// Assigned only in OnApplyTemplate. It stays null until then, or if the template has no
        /// matching part.
        /// </summary>
        private WatchHamburgerMenuControl m_hamburger;

        public event RoutedEventHandler HamburgerLoaded;
        public WatchHamburgerMenuControl Hamburger
        {
            get { return m_hamburger; }
        }

        public SettingMenuSelectorItem AccountsItem
        {
            get { return m_accounts; }
        }

        public SettingMenuSelectorItem UsersItem
        {
            get { return m_users; }
        }

        public SettingMenuSelectorItem ImItem
        {
            get { return m_im; }
        }

        public SettingMenuSelectorItem EmailSettingsItem
        {
            get { return m_emailSettings; }
        }

        public SettingMenuSelectorItem PresetsItem
        {
            get { return m_presets; }
        }

        public SettingMenuSelectorItem RangesItem
        {
            get { return m_ranges; }
        }

        public SettingMenuSelectorItem AliasesItem
        {
            get { return m_aliases; }
        }

        public ServerSettingsControl()
        {
            m_accounts = new SettingMenuSelectorItem(new txtAccounts().ProvideBinding(), typeof(AccountsControl), Icons.Icon_Watch_ServeSettings_Accounts);
            m_users = new SettingMenuSelectorItem(new txtSessions().ProvideBinding(), typeof(UsersControl), Icons.Icon_Watch_ServeSettings_AccountSessions);
            m_im = new SettingMenuSelectorItem(new txtIncidentDetectionRules().ProvideBinding(), typeof(DetectionRulesControl), Icons.Icon_Watch_ServeSettings_Incedent_Detection_Rules);
            m_emailSettings = new SettingMenuSelectorItem(new txtEmail().ProvideBinding(), typeof(EmailSettingsControl), Icons.Icon_Watch_ServeSettings_Email);
            m_presets = new SettingMenuSelectorItem(new txtNotificationProfiles().ProvideBinding(), typeof(PresetsControl), Icons.Icon_Watch_ServeSettings_Notification);
            m_ranges = new SettingMenuSelectorItem(new txtRangesSettings().ProvideBinding(), typeof(RangesControl), Icons.Icon_Watch_ServerSettings_Ranges);
            m_aliases = new SettingMenuSelectorItem(new txtAliasesSettings().ProvideBinding(), typeof(AliasesControl), Icons.Icon_Watch_ServerSettings_Aliases);
            
            // The menu shows entries in this order, which differs from the field declaration
            // order: email comes before presets, and aliases comes last.
            SettingsCollection = new ObservableCollection<SettingMenuSelectorItem>
            {
                m_accounts,
                m_users,
                m_im,
                m_emailSettings,
                m_presets,
                m_ranges,
                m_aliases
            };
            // Unsubscribes using whatever DataContext holds at unload time. OnApplyTemplate
            // subscribes again if the template is applied anew.
            Unloaded+=(sender,args)=>
            {
                if (this.DataContext is DeviceServerWatch server)
                    server.State.PropertyChanged -= StateOnPropertyChanged;
            };
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // A missing part, or one of another type, leaves m_hamburger null. In that case
            // HamburgerLoaded is not raised and no Loaded hook is added.
            m_hamburger = this.GetTemplateChild("PART_hamburger") as WatchHamburgerMenuControl;
            if (m_hamburger != null)
            {
                // Raised before the Loaded hook is attached, with null event args. Handlers can
                // read Hamburger but get no RoutedEventArgs.
                HamburgerLoaded?.Invoke(this, null);
                m_hamburger.Loaded += HamburgerOnLoaded;
            }

            // Without a DeviceServerWatch DataContext, no state subscription is made, so the
            // window will not auto-close.
            if (!(this.DataContext is DeviceServerWatch server))
                return;

            // Removing before adding keeps exactly one subscription when the template is applied
            // more than once.
            server.State.PropertyChanged -= StateOnPropertyChanged;
            server.State.PropertyChanged += StateOnPropertyChanged;
        }

        private void StateOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Dispatcher.Invoke runs the check on the control's thread and blocks the raising
            // thread until it finishes. The window is closed from there.
            Dispatcher.Invoke(()=>
            {
                // Any change of IsActive closes the window, whether it turns true or false. Other
                // property names are ignored.
                if (e.PropertyName.Equals("IsActive"))
                    this.TryCloseWindow();
            });
        }

        #region PublicMethods

        public void SelectItem(SettingMenuSelectorItem item)
        {
            // Writes the dependency property directly, so a binding on SelectedSetting sees the
            // change just as it would a user selection.
            SetValue(SelectedSettingProperty, item);
        }

        #endregion
        /// <summary>
        /// Detaches itself from Hamburger.Loaded first. If the content is not yet a
        /// NavigationFrame, it re-attaches to wait for the next Loaded.
        /// </summary>
        void HamburgerOnLoaded(object sender, RoutedEventArgs e)
        {
            void FrameOnContentRendered(object o, EventArgs eventArgs)
            {
                // Re-enters HamburgerOnLoaded with null arguments. Neither argument is read there,
                // so this is harmless.
                HamburgerOnLoaded(null, null);
            }

            if (Hamburger != null)
                Hamburger.Loaded -= HamburgerOnLoaded;
            if (Hamburger?.Content is NavigationFrame frame)
            {
                frame.Loaded -= HamburgerOnLoaded;
                // Delegates to the same local function on the same instance compare equal. The
                // remove-then-add therefore keeps at most one ContentRendered subscription across
                // repeated calls.
                frame.ContentRendered -= FrameOnContentRendered;
                frame.ContentRendered += FrameOnContentRendered;
            }
            else
            {
                if (Hamburger != null)
                    Hamburger.Loaded += HamburgerOnLoaded;
            }
        }
    }
}
