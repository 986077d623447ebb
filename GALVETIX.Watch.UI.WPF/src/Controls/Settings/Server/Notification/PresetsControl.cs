/*
 * Shows the notification presets of a server and lets the user add, edit, delete and send a test
 * of them. When the template is applied, the control asks the server for its presets through the
 * client of the DeviceServerWatch DataContext, and merges the result into Items by Guid. Add and
 * Edit wrap a PresetEditVM in a separate window, tracked in m_windows. That window's Apply event
 * sends the edited preset back, merges the server's answer and closes the window. Delete marks the
 * selected preset as deleted, sends it, and drops it from Items.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Grid.WPF;
using GALVETIX.Watch.Objects.Auth.Accounts;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.Notifications;
using GALVETIX.Watch.Objects.NotificationNew;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using GALVETIX.Watch.UI.WPF.Services;

#endregion

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Notification
{
    public class PresetsControl : System.Windows.Controls.Control
    {
        #region Fields

        /// <summary>
        /// Replacing the collection runs OnItemChanged, which moves the selection to the new
        /// collection's first element.
        /// </summary>
        public static readonly DependencyProperty ItemsProperty = DependencyProperty.Register(
            nameof(Items), typeof(ObservableCollection<Preset>), typeof(PresetsControl), new PropertyMetadata(default(ObservableCollection<Preset>), OnItemChanged));

        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
            nameof(SelectedItem), typeof(Preset), typeof(PresetsControl), new PropertyMetadata(default(Preset)));

        public static readonly DependencyProperty CaptionProperty = DependencyProperty.Register(
            nameof(Caption), typeof(string), typeof(PresetsControl), new PropertyMetadata(default(string)));

        public static readonly DependencyProperty MessageTextProperty = DependencyProperty.Register(
            nameof(MessageText), typeof(string), typeof(PresetsControl), new PropertyMetadata(default(string)));

        public static readonly DependencyProperty GroupCmdProperty = DependencyProperty.Register(
            nameof(GroupCmd), typeof(ICommand), typeof(PresetsControl), new PropertyMetadata(default(ICommand)));

        public static readonly DependencyProperty FilterCmdProperty = DependencyProperty.Register(
            nameof(FilterCmd), typeof(ICommand), typeof(PresetsControl), new PropertyMetadata(default(ICommand)));

        public static readonly DependencyProperty RestoreDefaultsCmdProperty = DependencyProperty.Register(
            nameof(RestoreDefaultsCmd), typeof(ICommand), typeof(PresetsControl), new PropertyMetadata(default(ICommand)));

        public static readonly DependencyProperty TestCmdProperty = DependencyProperty.Register(
            nameof(TestCmd), typeof(ICommand), typeof(PresetsControl), new PropertyMetadata(default(ICommand)));

        public static readonly DependencyProperty DeleteCmdProperty = DependencyProperty.Register(
            nameof(DeleteCmd), typeof(ICommand), typeof(PresetsControl), new PropertyMetadata(default(ICommand)));

        public static readonly DependencyProperty EditCmdProperty = DependencyProperty.Register(
            nameof(EditCmd), typeof(ICommand), typeof(PresetsControl), new PropertyMetadata(default(ICommand)));

        public static readonly DependencyProperty AddCmdProperty = DependencyProperty.Register(
            nameof(AddCmd), typeof(ICommand), typeof(PresetsControl), new PropertyMetadata(default(ICommand)));

        /// <summary>
        /// Maps each open editor view model to the control hosting it, so PresetOnApply can find
        /// and close the right window; entries are added by AddCmdExec and EditCmdExec and removed
        /// on Apply.
        /// </summary>
        private Dictionary<PresetEditVM, System.Windows.Controls.Control> m_windows = new Dictionary<PresetEditVM, System.Windows.Controls.Control>();

        #endregion

        #region Ctors

        public PresetsControl()
        {
            // Setting Items here fires OnItemChanged; the new collection is empty, so SelectedItem
            // becomes null.
            Items = new ObservableCollection<Preset>();

            // Only the three grid commands get a resource caption; the preset commands are built
            // without one.
            FilterCmd = CommandHelper.Instance.NewCmd(OnFilterCmd, CanFilterCmd, Properties.Resources.cmd_Filter);
            GroupCmd = CommandHelper.Instance.NewCmd(OnGroupCmd, CanGroupCmd, Properties.Resources.cmd_Group);
            RestoreDefaultsCmd = CommandHelper.Instance.NewCmd(OnRestoreDefaultsCmd, CanRestoreDefaultsCmd, Properties.Resources.cmd_Reset);

            EditCmd = CommandHelper.Instance.NewCmd(EditCmdExec, CanEditCmd);
            AddCmd = CommandHelper.Instance.NewCmd(AddCmdExec, CanAddCmd);
            DeleteCmd = CommandHelper.Instance.NewCmd(DeleteCmdExec, CanDeleteCmd);
            // Test shares CanEditCmd, so it is enabled exactly when a preset is selected.
            TestCmd = CommandHelper.Instance.NewCmd(TestCmdExec, CanEditCmd);
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Filled from the template part named "grid" in OnApplyTemplate; it keeps its previous
        /// value if that part is missing or of another type.
        /// </summary>
        public XGridControl Grid { get; set; }

        /// <summary>
        /// Null whenever the DataContext is not a DeviceServerWatch; Subscribe and PresetOnApply
        /// then do nothing.
        /// </summary>
        public DeviceServerWatch Server => DataContext as DeviceServerWatch;

        public ObservableCollection<Preset> Items
        {
            get => (ObservableCollection<Preset>)GetValue(ItemsProperty);
            set => SetValue(ItemsProperty, value);
        }

        /// <summary>
        /// Runs on every assignment of Items, including the one in the constructor, and selects the
        /// first preset or null for an empty collection.
        /// </summary>
        private static void OnItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is PresetsControl control)
            {
                control.SelectedItem = control.Items.FirstOrDefault();
            }
        }

        public Preset SelectedItem
        {
            get => (Preset)GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public string Caption
        {
            get => (string)GetValue(CaptionProperty);
            set => SetValue(CaptionProperty, value);
        }

        public string MessageText
        {
            get => (string)GetValue(MessageTextProperty);
            set => SetValue(MessageTextProperty, value);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Each template application sends a fresh load request; because LoadPresetsCallback merges
        /// by Guid, repeated loads update existing presets instead of duplicating them.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            if (Template?.FindName("grid", this) is XGridControl grid)
            {
                Grid = grid;
            }

            Unsubscribe();
            Subscribe();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Fires the load request; the result arrives later in LoadPresetsCallback, so Items is
        /// still empty right after this returns.
        /// </summary>
        private void Subscribe()
        {
            var command = new PresetLoadRequest();

            if (Server == null)
            {
                return;
            }

            Server.Client.ExecuteAsyncCommand<PresetLoadRequest, PresetLoadResponse>(command, LoadPresetsCallback);
        }

        private void Unsubscribe()
        {

        }
        #endregion

        #region Commands
        public ICommand GroupCmd
        {
            get => (ICommand)GetValue(GroupCmdProperty);
            set => SetValue(GroupCmdProperty, value);
        }

        private bool CanGroupCmd(object obj)
        {
            return true;
        }

        /// <summary>
        /// The command parameter is expected to be the grid; the command only removes existing
        /// grouping and never creates any.
        /// </summary>
        private void OnGroupCmd(object obj)
        {
            if (obj is GridControl grid)
            {
                if (grid.IsGrouped)
                {
                    grid.ClearGrouping();
                }
            }
        }

        public ICommand FilterCmd
        {
            get => (ICommand)GetValue(FilterCmdProperty);
            set => SetValue(FilterCmdProperty, value);
        }

        private bool CanFilterCmd(object obj)
        {
            return true;
        }

        /// <summary>
        /// Clears an active filter by resetting FilterString; an empty or null filter is left
        /// untouched, and parameters that are not a GridControl are ignored.
        /// </summary>
        private void OnFilterCmd(object obj)
        {
            if (obj is GridControl grid)
            {
                if (!string.IsNullOrEmpty(grid.FilterString))
                {
                    grid.FilterString = "";
                }
            }
        }

        public ICommand RestoreDefaultsCmd
        {
            get => (ICommand)GetValue(RestoreDefaultsCmdProperty);
            set => SetValue(RestoreDefaultsCmdProperty, value);
        }

        private bool CanRestoreDefaultsCmd(object obj)
        {
            return true;
        }

        /// <summary>
        /// Delegates to the XGridControl's own restore command, so the parameter must be that
        /// subclass, not just any DevExpress GridControl.
        /// </summary>
        private void OnRestoreDefaultsCmd(object obj)
        {
            if (!(obj is XGridControl grid))
                return;

            grid.RestoreDefaultsCmd.Execute(null);
        }

        public ICommand TestCmd    // отправить тест
        {
            get => (ICommand)GetValue(TestCmdProperty);
            set => SetValue(TestCmdProperty, value);
        }

        /// <summary>
        /// The request carries the selected preset together with the current Caption and
        /// MessageText; the response callback is empty, so the outcome is not shown.
        /// </summary>
        private void TestCmdExec(object obj)
        {
            var request = new SendTestNotificationRequest()
            {
                Preset = SelectedItem,
                Caption = Caption,
                MessageText = MessageText
            };

            Server.Client.ExecuteAsyncCommand<SendTestNotificationRequest, SendTestNotificationResponse>(request, (editRequest, response) =>
            {

            });
        }

        public ICommand DeleteCmd
        {
            get => (ICommand)GetValue(DeleteCmdProperty);
            set => SetValue(DeleteCmdProperty, value);
        }

        /// <summary>
        /// All work happens in the confirmation callback; declining the question leaves the preset
        /// and the server untouched.
        /// </summary>
        private void DeleteCmdExec(object obj)
        {
            MessageBoxCustomWindow.ShowCompositeConsoleDeleteQuestion(Window.GetWindow(this), Properties.Resources.txtRemovePreset, Properties.Resources.txtSureRemovePreset, async () =>
            {
                // Deletion is sent as an edit of the same preset object with IsDeleted set, not as
                // a separate delete request.
                SelectedItem.IsDeleted = true;

                var request = new PresetEditRequest()
                {
                    Preset = SelectedItem
                };

                  Server.Client.ExecuteAsyncCommand<PresetEditRequest, PresetEditResponse>(request, (editRequest, response) =>
                  {

                  });
                  // Removal is done locally right after sending, without waiting for the server's
                  // response.
                  Items.Remove(this.SelectedItem);
            });
        }

        private bool CanDeleteCmd(object obj)
        {
            // General presets can never be deleted, and nothing can be deleted without a
            // selection.
            return SelectedItem != null && !SelectedItem.IsGeneral;
        }

        public ICommand EditCmd
        {
            get => (ICommand)GetValue(EditCmdProperty);
            set => SetValue(EditCmdProperty, value);
        }

        /// <summary>
        /// The view model is created around the selected preset and put into edit mode before the
        /// window opens; PresetOnApply later calls EndEdit on it.
        /// </summary>
        private void EditCmdExec(object obj)
        {
            var presetVm = new PresetEditVM(SelectedItem);
            presetVm.Apply += PresetOnApply;

            // Accounts and email groups are fetched through the client and materialized with
            // ToList before Init, so the editor gets fixed lists.
            var accounts = Server.Client.LoadAccounts().ToList();
            var emailGroups = Server.Client.LoadEmailGroups().ToList();

            presetVm.Init(accounts, emailGroups);

            presetVm.BeginEdit();

            var control = GetControlForVm(presetVm);
            presetVm.Control = control;
            // A new view model is created on every call, so the dictionary key is always fresh.
            m_windows.Add(presetVm, control);

            Services.Windows.ShowWindow(control, Services.Windows.WindowType.PRESETS, control, Window.GetWindow(this),
                        title: new txtEditNotificationPreset().ProvideBinding());
        }

        private bool CanEditCmd(object arg)
        {
            return SelectedItem != null;
        }

        public ICommand AddCmd
        {
            get => (ICommand)GetValue(AddCmdProperty);
            set => SetValue(AddCmdProperty, value);
        }

        /// <summary>
        /// A fresh Guid marks the preset as unknown to Items; when the server echoes it back,
        /// PresetOnApply finds no match and inserts it at the top.
        /// </summary>
        private void AddCmdExec(object obj)
        {
            var preset = new Preset
            {
                Guid = Guid.NewGuid()
            };
            var presetVm = new PresetEditVM(preset);
            presetVm.Apply += PresetOnApply;

            var accounts = Server.Client.LoadAccounts().ToList();
            var emailGroups = Server.Client.LoadEmailGroups().ToList();

            presetVm.Init(accounts, emailGroups);

            presetVm.BeginEdit();
            var control = GetControlForVm(presetVm);
            presetVm.Control = control;
            m_windows.Add(presetVm, control);

            Services.Windows.ShowWindow(control, Services.Windows.WindowType.PRESETS, control, Window.GetWindow(this), 
                        title: new txtAddNotificationPreset().ProvideBinding());
        }

        private bool CanAddCmd(object obj)
        {
            return true;
        }

        /// <summary>
        /// Wraps the view model in a ContentControl so its data template renders the editor, and
        /// makes the editor behave modally. While the control is loaded, the owner of its hosting
        /// window is disabled, and it is re-enabled on Unloaded; with no owner, nothing is toggled.
        /// </summary>
        private System.Windows.Controls.Control GetControlForVm(object vm)
        {
            var control = new System.Windows.Controls.ContentControl { Content = vm };

            control.Loaded += (sender, args) =>
            {
                var window = Window.GetWindow(control)?.Owner;
                if (window != null)
                {
                    window.IsEnabled = false;
                }
            };

            control.Unloaded += (sender, args) =>
            {
                var window = Window.GetWindow(control)?.Owner;
                if (window != null)
                {
                    window.IsEnabled = true;
                }
            };

            return control;
        }
        #endregion

        #region

        /// <summary>
        /// Handles Apply from either editor; non-PresetEditVM senders and a missing Server are
        /// ignored, and in both cases the editor window stays open.
        /// </summary>
        private void PresetOnApply(object sender, EventArgs e)
        {
            if (!(sender is PresetEditVM vm))
                return;

            if (Server == null)
            {
                return;
            }

            // Commits the editor's changes into vm.Model before it is sent.
            vm.EndEdit();


            var request = new PresetEditRequest()
            {
                Preset = vm.Model
            };

            Server.Client.ExecuteAsyncCommand<PresetEditRequest, PresetEditResponse>(request, (editRequest, response) =>
            {
                // The merge is posted through Framework.UI.PostNormal before Items or SelectedItem
                // is touched.
                Framework.UI.PostNormal(() =>
                {
                    if (!response.Success)
                        return;

                    // A preset already in Items (an edit) is updated in place. An unknown Guid (an
                    // add) is inserted at index 0 and selected, unless the server returned it as
                    // deleted.
                    var preset = Items.FirstOrDefault(el => el.Guid == response.Preset.Guid);

                    if (preset != null)
                    {
                        preset.Update(response.Preset);
                    }
                    else
                    {
                        if (!response.Preset.IsDeleted)
                        {
                            Items.Insert(0, response.Preset);
                            SelectedItem = response.Preset;
                        }
                    }
                });
            });
            // The window is closed right after the request is sent, before the response arrives;
            // the lookup throws if the view model was never registered in m_windows.
            Window.GetWindow(m_windows[vm])?.Close();
            m_windows.Remove(vm);
        }

        /// <summary>
        /// A failed response changes nothing; otherwise the merge is posted through
        /// Framework.UI.PostNormal.
        /// </summary>
        private void LoadPresetsCallback(PresetLoadRequest request, PresetLoadResponse response)
        {
            if (!response.Success)
                return;

            Framework.UI.PostNormal(() =>
            {
                // The selection is taken from the response only when nothing is selected yet, so
                // an existing selection survives a reload.
                if (SelectedItem == null)
                {
                    SelectedItem = response.Records.FirstOrDefault();
                }
                foreach (var rule in response.Records)
                {
                    var el = Items.FirstOrDefault(tel => tel.Guid == rule.Guid);

                    if (el != null)
                    {
                        el.Update(rule);
                    }
                    else
                    {
                        // Each new record goes to index 0, so new records end up in reverse order.
                        // For records A, B, C, Items starts C, B, A ahead of any older entries,
                        // while the selection chosen above is A.
                        Items.Insert(0, rule);
                    }
                }
            });
        }
        #endregion
    }
}
