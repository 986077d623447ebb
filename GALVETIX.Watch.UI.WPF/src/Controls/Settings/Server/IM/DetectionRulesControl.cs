/*
 * A WPF control that shows the detection rules of the server in its DataContext and offers
 * commands to add, edit, clone, delete, enable and disable them. Once the template is applied, a
 * load request is sent, and its callback merges the returned records into Items by Id on the UI
 * thread. Each change command builds a DetectionRuleAddOrUpdateRequest from one or more records
 * and sends it through Server.Client; replies from clone, apply and delete are then written back
 * into Items. Add and edit open a separate window around a view model, and m_windows maps each
 * view model to its host so the apply handler can close the right window.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Grid.WPF;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.IM.Detection;
using GALVETIX.Watch.Objects.IM;
using GALVETIX.Watch.Objects.IM.Detection;
using GALVETIX.Watch.Objects.NotificationNew;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Framework.Language;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Services;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.IM
{
    public class DetectionRulesControl : System.Windows.Controls.Control
    {
        /// <summary>
        /// Holds the rule list bound to the grid. The change callback fires only when the
        /// collection reference is replaced, not when records are added, inserted or removed inside
        /// it.
        /// </summary>
        public static readonly DependencyProperty ItemsProperty = DependencyProperty.Register("Items", typeof(ObservableCollection<DetectionRuleRecord>), typeof(DetectionRulesControl), new PropertyMetadata(null, OnItemChanged));

        /// <summary>
        /// Resets the selection to the first record of the new collection. For example, the
        /// constructor assigns an empty collection, so SelectedItem becomes null; later loads
        /// insert into that same collection and never trigger this callback.
        /// </summary>
        private static void OnItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is DetectionRulesControl control)
            {
                control.SelectedItem = control.Items?.FirstOrDefault();
            }
        }

        /// <summary>
        /// The record that edit, delete, clone and enable/disable act on. Their CanExecute handlers
        /// test it for null, which keeps those commands disabled while nothing is selected.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(DetectionRuleRecord), typeof(DetectionRulesControl), new PropertyMetadata(null, OnSelectedItemChanged));

        private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Maps each open add/edit view model to the ContentControl that hosts it. AddCmdExec and
        /// EditCmdExec add an entry, and the apply handler looks it up to close the window, then
        /// removes it. Every command run creates a new view model, so Dictionary.Add never meets a
        /// duplicate key.
        /// </summary>
        private readonly Dictionary<DetectionRuleAddOrUpdateVM, System.Windows.Controls.Control> m_windows =
            new Dictionary<DetectionRuleAddOrUpdateVM, System.Windows.Controls.Control>();

        public DetectionRulesControl() : base()
        {
            // Assigned before the commands exist, so OnItemChanged runs at once and sets
            // SelectedItem from the still-empty collection.
            Items = new ObservableCollection<DetectionRuleRecord>();
            ChangeEnabledCmd = CommandHelper.Instance.NewCmd(ChangeEnabledCmdExec, CanChangeEnabledCmd);
            OpenSlaCmd = CommandHelper.Instance.NewCmd(OpenSlaCmdExec, CanOpenSlaCmd);
            // Filter, group and restore-defaults commands take the grid as their command parameter
            // rather than using the Grid property.
            FilterCmd = CommandHelper.Instance.NewCmd(OnFilterCmd, CanFilterCmd, Properties.Resources.cmd_Filter);
            GroupCmd = CommandHelper.Instance.NewCmd(OnGroupCmd, CanGroupCmd, Properties.Resources.cmd_Group);
            RestoreDefaultsCmd = CommandHelper.Instance.NewCmd(OnRestoreDefaultsCmd, CanRestoreDefaultsCmd, Properties.Resources.cmd_Reset);
            EnableAllCmd = CommandHelper.Instance.NewCmd(EnableAllExec, CanEnableAll, Properties.Resources.cmd_Group);
            DisableAllCmd = CommandHelper.Instance.NewCmd(DisableAllCmdExec, CanDisableAll, Properties.Resources.cmd_Group);
            TestCmd = CommandHelper.Instance.NewCmd(TestCmdExec);
            EditCmd = CommandHelper.Instance.NewCmd(EditCmdExec, CanEditCmd);
            AddCmd = CommandHelper.Instance.NewCmd(AddCmdExec, CanAddCmd);
            DeleteCmd = CommandHelper.Instance.NewCmd(DeleteCmdExec, CanDeleteCmd);
            CloneCmd = CommandHelper.Instance.NewCmd(CloneCmdExec, CanCloneCmd);
        }

        /// <summary>
        /// Picks up the template part named "grid" when it is an XGridControl, then starts loading
        /// rules. A template applied again sends another load, but the callback matches records by
        /// Id, so repeats update rows instead of duplicating them.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if(Template?.FindName("grid", this) is XGridControl grid)
            {
                Grid = grid;
            }
            Unsubscribe();
            Subscribe();
        }

        /// <summary>
        /// Null whenever the DataContext is not a DeviceServerWatch. Subscribe, OpenSlaCmdExec and
        /// the apply handler return early in that case. The edit, add, clone, delete and enable
        /// commands use it without a check, so they need it set before they run.
        /// </summary>
        public DeviceServerWatch Server => DataContext as DeviceServerWatch;
        public XGridControl Grid { get; set; }

        public ObservableCollection<DetectionRuleRecord> Items
        {
            get { return (ObservableCollection<DetectionRuleRecord>)GetValue(ItemsProperty); }
            set { SetValue(ItemsProperty, value); }
        }

        public DetectionRuleRecord SelectedItem
        {
            get { return (DetectionRuleRecord)GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        /// <summary>
        /// Sends the rule-load request. The reply arrives in LoadDetectedRulesCallback, and nothing
        /// is sent while Server is null.
        /// </summary>
        private void Subscribe()
        {
            DetectionRulesRequest request = new DetectionRulesRequest();
            if (Server == null)
            {
                return;
            }

            Server.Client.ExecuteAsyncCommand<DetectionRulesRequest, DetectionRulesResponse>(request, LoadDetectedRulesCallback);
        }

        private void Unsubscribe()
        {

        }

        public ICommand GroupCmd
        {
            get { return (ICommand)GetValue(GroupCmdProperty); }
            set { SetValue(GroupCmdProperty, value); }
        }

        public static readonly DependencyProperty GroupCmdProperty =
            DependencyProperty.Register("GroupCmd", typeof(ICommand), typeof(DetectionRulesControl), new PropertyMetadata(null));

        private bool CanGroupCmd(object obj)
        {
            return true;
        }

        /// <summary>
        /// Only acts when the parameter is a DevExpress GridControl that is currently grouped; any
        /// other parameter is ignored.
        /// </summary>
        private void OnGroupCmd(object obj)
        {
            if (obj is GridControl grid && grid.IsGrouped)
            {
                grid.ClearGrouping();
            }
        }

        public ICommand FilterCmd
        {
            get { return (ICommand)GetValue(FilterCmdProperty); }
            set { SetValue(FilterCmdProperty, value); }
        }

        public static readonly DependencyProperty FilterCmdProperty =
            DependencyProperty.Register("FilterCmd", typeof(ICommand), typeof(DetectionRulesControl), new PropertyMetadata(null));

        private bool CanFilterCmd(object obj)
        {
            return true;
        }

        /// <summary>
        /// Clears the grid's filter by setting an empty filter string, and only when one is set.
        /// </summary>
        private void OnFilterCmd(object obj)
        {
            if (obj is GridControl grid && !string.IsNullOrEmpty(grid.FilterString))
            {
                grid.FilterString = "";
            }
        }

        /// <summary>
        /// Restore Defaults - restore grid to default settings
        /// </summary>
        public ICommand RestoreDefaultsCmd
        {
            get { return (ICommand)GetValue(RestoreDefaultsCmdProperty); }
            set { SetValue(RestoreDefaultsCmdProperty, value); }
        }

        public static readonly DependencyProperty RestoreDefaultsCmdProperty =
            DependencyProperty.Register("RestoreDefaultsCmd", typeof(ICommand), typeof(DetectionRulesControl), new PropertyMetadata(null));

        private bool CanRestoreDefaultsCmd(object obj)
        {
            return true;
        }

        /// <summary>
        /// The parameter must be the project's XGridControl, not just any GridControl, because the
        /// reset goes through that grid's own RestoreDefaultsCmd.
        /// </summary>
        private void OnRestoreDefaultsCmd(object obj)
        {
            if (!(obj is XGridControl grid))
            {
                return;
            }

            grid.RestoreDefaultsCmd.Execute(null);
        }

        public ICommand OpenSlaCmd
        {
            get { return (ICommand)GetValue(OpenSlaCmdProperty); }
            set { SetValue(OpenSlaCmdProperty, value); }
        }

        public static readonly DependencyProperty OpenSlaCmdProperty =
            DependencyProperty.Register("OpenSlaCmd", typeof(ICommand), typeof(DetectionRulesControl), new PropertyMetadata(null));

        /// <summary>
        /// Builds an SLA editor for the current server and shows it as the SLA window type, owned
        /// by the window that contains this control.
        /// </summary>
        private void OpenSlaCmdExec(object obj)
        {
            if (this.Server == null)
            {
                return;
            }
            var sla = new SLAControl(Server);
            
            Services.Windows.ShowWindow(sla, Services.Windows.WindowType.SLA, sla, Window.GetWindow(this), (o, e) => { });
        }

        private bool CanOpenSlaCmd(object obj)
        {
            return true;
        }

        public ICommand TestCmd
        {
            get { return (ICommand)GetValue(TestCmdProperty); }
            set { SetValue(TestCmdProperty, value); }
        }

        public static readonly DependencyProperty TestCmdProperty =
            DependencyProperty.Register("TestCmd", typeof(ICommand), typeof(DetectionRulesControl), new PropertyMetadata(null));

        private void TestCmdExec(object obj)
        {

        }

        public ICommand DeleteCmd
        {
            get { return (ICommand)GetValue(DeleteCmdProperty); }
            set { SetValue(DeleteCmdProperty, value); }
        }

        public static readonly DependencyProperty DeleteCmdProperty =
            DependencyProperty.Register("DeleteCmd", typeof(ICommand), typeof(DetectionRulesControl), new PropertyMetadata(null));

        /// <summary>
        /// After the user confirms, deletion is sent as an add-or-update request with the record's
        /// IsDeleted flag set, not as a separate delete request. The flag is set locally before the
        /// reply arrives.
        /// </summary>
        private void DeleteCmdExec(object obj)
        {
            MessageBoxCustomWindow.ShowCompositeConsoleDeleteQuestion(Window.GetWindow(this), Properties.Resources.txtRemoveRule, Properties.Resources.txtSureRemoveRule, () =>
            {
                SelectedItem.IsDeleted = true;
                var request = new DetectionRuleAddOrUpdateRequest(SelectedItem);
                Server.Client.ExecuteAsyncCommand<DetectionRuleAddOrUpdateRequest, DetectionRuleAddOrUpdateResponse>(request, (editRequest, response) =>
                {
                    if (response.Result == ServerResultCodes.SuccessCode)
                    {
                        // The row leaves Items only when the server returns SuccessCode.
                        // Dispatcher.Invoke moves the removal onto the UI thread because Items is
                        // bound to the grid.
                        Dispatcher.Invoke(() => Items.Remove(SelectedItem));
                    }
                });
                return System.Threading.Tasks.Task.CompletedTask;
            });
        }

        /// <summary>
        /// Only rules without a DefaultType can be deleted, so the built-in default rules stay in
        /// the list. It also needs a selection.
        /// </summary>
        private bool CanDeleteCmd(object obj)
        {
            return SelectedItem != null && SelectedItem.DefaultType == null;
        }

        public ICommand ChangeEnabledCmd
        {
            get { return (ICommand)GetValue(ChangeEnabledCmdProperty); }
            set { SetValue(ChangeEnabledCmdProperty, value); }
        }

        public static readonly DependencyProperty ChangeEnabledCmdProperty =
            DependencyProperty.Register("ChangeEnabledCmd", typeof(ICommand), typeof(DetectionRulesControl), new PropertyMetadata(null));

        /// <summary>
        /// Disabling a rule asks for confirmation first, while enabling is applied at once and sent
        /// straight to the server. Either way, the whole record goes out as an add-or-update
        /// request.
        /// </summary>
        private void ChangeEnabledCmdExec(object obj)
        {
            if (SelectedItem.IsEnabled)
            {
                MessageBoxCustomWindow.ShowCompositeConsoleQuestion(Window.GetWindow(this), Properties.Resources.txtDisableRule, Properties.Resources.txtSureDisableRule,
                    () =>
                    {
                        SelectedItem.IsEnabled = false;
                        var request = new DetectionRuleAddOrUpdateRequest(SelectedItem);
                        Server.Client.ExecuteAsyncCommand<DetectionRuleAddOrUpdateRequest, DetectionRuleAddOrUpdateResponse>(request, (editRequest, response) =>
                        {
                        });
                        return System.Threading.Tasks.Task.CompletedTask;
                    }
                    ,true);
                SelectedItem.IsEnabled = false;
                SelectedItem.IsEnabled = true;
            }
            else
            {
                SelectedItem.IsEnabled = true;
                var request = new DetectionRuleAddOrUpdateRequest(SelectedItem);
                Server.Client.ExecuteAsyncCommand<DetectionRuleAddOrUpdateRequest, DetectionRuleAddOrUpdateResponse>(request, (editRequest, response) =>
                {
                });
            }
        }

        private bool CanChangeEnabledCmd(object obj)
        {
            return SelectedItem != null;
        }

        public ICommand EditCmd
        {
            get { return (ICommand)GetValue(EditCmdProperty); }
            set { SetValue(EditCmdProperty, value); }
        }

        public static readonly DependencyProperty EditCmdProperty =
            DependencyProperty.Register("EditCmd", typeof(ICommand), typeof(DetectionRulesControl), new PropertyMetadata(null));

        /// <summary>
        /// Builds the editor view model for the server node, hooks the shared apply handler, and
        /// loads the preset and SLA lists before Edit receives the selected record. The view model
        /// is then wrapped in a host control, stored in m_windows and shown as an ADD_RULE window.
        /// </summary>
        private void EditCmdExec(object obj)
        {
            var vm = new DetectionRuleAddOrUpdateVM(Server.GetNode());
            vm.ApplyButtonClick += AddIncedentOnApplyButtonClick;
            vm.Init(Server.Client.LoadPresets().ToList());
            vm.Init(Server.Client.LoadSLA().ToList());
            vm.Edit(SelectedItem);
            var control = GetControlForVm(vm);
            vm.Control = control;
            m_windows.Add(vm, control);
            Services.Windows.ShowWindow(control, Services.Windows.WindowType.ADD_RULE, control, Window.GetWindow(this), (o, e) => { });
        }

        private bool CanEditCmd(object obj)
        {
            return SelectedItem != null;
        }

        public ICommand AddCmd
        {
            get { return (ICommand)GetValue(AddCmdProperty); }
            set { SetValue(AddCmdProperty, value); }
        }

        public static readonly DependencyProperty AddCmdProperty =
            DependencyProperty.Register("AddCmd", typeof(ICommand), typeof(DetectionRulesControl), new PropertyMetadata(null));

        /// <summary>
        /// Same sequence as EditCmdExec, but the editor starts from a new empty
        /// DetectionRuleRecord. Add and edit share the window type and the apply handler, so both
        /// replies are merged the same way.
        /// </summary>
        private void AddCmdExec(object obj)
        {
            var vm = new DetectionRuleAddOrUpdateVM(Server.GetNode());
            vm.ApplyButtonClick += AddIncedentOnApplyButtonClick;
            vm.Init(Server.Client.LoadPresets().ToList());
            vm.Init(Server.Client.LoadSLA().ToList());
            vm.Add(new DetectionRuleRecord());
            var control = GetControlForVm(vm);
            vm.Control = control;
            m_windows.Add(vm, control);
            Services.Windows.ShowWindow(control, Services.Windows.WindowType.ADD_RULE, control, Window.GetWindow(this), (o, e) => { });
        }

        private bool CanAddCmd(object obj)
        {
            return true;
        }

        public ICommand CloneCmd
        {
            get { return (ICommand)GetValue(CloneCmdProperty); }
            set { SetValue(CloneCmdProperty, value); }
        }

        public static readonly DependencyProperty CloneCmdProperty =
            DependencyProperty.Register("CloneCmd", typeof(ICommand), typeof(DetectionRulesControl), new PropertyMetadata(null));

        /// <summary>
        /// Sends a copy of the selected record with Id set to 0 and a derived name. Rules that come
        /// back on success are appended at the end of Items, not inserted at the top as load and
        /// apply do.
        /// </summary>
        private void CloneCmdExec(object obj)
        {
            DetectionRuleRecord newItem = SelectedItem.Copy();
            newItem.Id = 0;
            // Default rules take their localized display name, looked up by a lowercased key built
            // from the DefaultType. If that lookup fails, the copy keeps its copied name and
            // "Copy" is appended directly, with no separator.
            if (SelectedItem.DefaultType != null)
            {
                if (LanguageResourceLoader.Instance.TryGetValue(("Enum_DefaultDetectionRuleType_" + SelectedItem.DefaultType.ToString()).ToLower(), out var res))
                {
                    newItem.Name = res + " - ";
                }
            }
            else
            {
                // A custom rule named "Port scan" becomes "Port scan - Copy" once the next line
                // appends the suffix.
                newItem.Name = SelectedItem.Name + " - ";
            }
            newItem.Name += "Copy";
            DetectionRuleAddOrUpdateRequest request = new DetectionRuleAddOrUpdateRequest(newItem);
            Server.Client.ExecuteAsyncCommand<DetectionRuleAddOrUpdateRequest, DetectionRuleAddOrUpdateResponse>(request, (editRequest, response) =>
            {
                if(response.Result == ServerResultCodes.SuccessCode)
                {
                    Dispatcher.Invoke(() =>
                    {
                        foreach (var newRule in response.DetectionRules)
                        {
                            Items.Add(newRule);
                        }
                    });
                }
            });
        }
        
        private bool CanCloneCmd(object obj)
        {
            return SelectedItem != null;
        }

        public ICommand EnableAllCmd
        {
            get { return (ICommand)GetValue(EnableAllCmdProperty); }
            set { SetValue(EnableAllCmdProperty, value); }
        }

        public static readonly DependencyProperty EnableAllCmdProperty =
            DependencyProperty.Register("EnableAllCmd", typeof(ICommand), typeof(DetectionRulesControl), new PropertyMetadata(null));

        /// <summary>
        /// After confirmation, sets every record in Items to enabled locally and sends all of them
        /// in one request built from a snapshot list.
        /// </summary>
        private void EnableAllExec(object obj)
        {
            MessageBoxCustomWindow.ShowCompositeConsoleQuestion(Window.GetWindow(this), Properties.Resources.txtEnableAllRuleToolTip, Properties.Resources.txtSureEnableAllRule,
                () =>
                {
                    foreach (var item in Items)
                    {
                        item.IsEnabled = true;
                    }
                    var request = new DetectionRuleAddOrUpdateRequest(Items.ToList());
                    Server.Client.ExecuteAsyncCommand<DetectionRuleAddOrUpdateRequest, DetectionRuleAddOrUpdateResponse>(request, (editRequest, response) =>
                    {
                    });
                    return System.Threading.Tasks.Task.CompletedTask;
                }, true);
        }

        /// <summary>
        /// True only while at least one record is disabled; an empty or null Items gives false.
        /// </summary>
        private bool CanEnableAll(object obj)
        {
            return Items != null && Items.Any(el => !el.IsEnabled);
        }

        public ICommand DisableAllCmd
        {
            get { return (ICommand)GetValue(DisableAllCmdProperty); }
            set { SetValue(DisableAllCmdProperty, value); }
        }

        public static readonly DependencyProperty DisableAllCmdProperty =
            DependencyProperty.Register("DisableAllCmd", typeof(ICommand), typeof(DetectionRulesControl), new PropertyMetadata(null));

        /// <summary>
        /// Mirror of EnableAllExec: after confirmation, every record is disabled locally and the
        /// full list is sent in one request.
        /// </summary>
        private void DisableAllCmdExec(object obj)
        {
            MessageBoxCustomWindow.ShowCompositeConsoleQuestion(Window.GetWindow(this), Properties.Resources.txtDisableAllRuleToolTip, Properties.Resources.txtSureDisableAllRule,
                () =>
                {
                    foreach (var item in Items)
                    {
                        item.IsEnabled = false;
                    }
                    var request = new DetectionRuleAddOrUpdateRequest(Items.ToList());
                    Server.Client.ExecuteAsyncCommand<DetectionRuleAddOrUpdateRequest, DetectionRuleAddOrUpdateResponse>(request, (editRequest, response) =>
                    {
                    });
                    return System.Threading.Tasks.Task.CompletedTask;
                },true);
        }

        /// <summary>
        /// True only while at least one record is enabled; an empty or null Items gives false.
        /// </summary>
        private bool CanDisableAll(object obj)
        {
            return Items != null && Items.Any(el => el.IsEnabled);
        }

        /// <summary>
        /// Wraps the view model in a ContentControl whose lifetime locks the app. When it loads,
        /// the Owner of its hosting window is disabled, and when it unloads, that owner is enabled
        /// again. If the window has no owner, both handlers do nothing.
        /// </summary>
        private System.Windows.Controls.Control GetControlForVm(object vm)
        {
            var control = new System.Windows.Controls.ContentControl { Content = vm };
            control.Loaded += (sender, args) =>
            {
                Window rootWindow = Window.GetWindow(control)?.Owner;
                if (rootWindow != null)
                {
                    rootWindow.IsEnabled = false;
                }
            };
            control.Unloaded += (sender, args) =>
            {
                Window rootWindow = Window.GetWindow(control)?.Owner;
                if (rootWindow != null)
                {
                    rootWindow.IsEnabled = true;
                }
            };
            return control;
        }

        /// <summary>
        /// Handles Apply from an add or edit editor; sender must be its DetectionRuleAddOrUpdateVM.
        /// EndEdit commits the editor's changes before its Model is sent. Rules in the reply are
        /// merged on the UI thread. For example, if Id 7 is already listed, it is updated in place,
        /// while a new Id 12 is inserted at index 0 unless it is flagged deleted.
        /// </summary>
        private void AddIncedentOnApplyButtonClick(object sender, EventArgs e)
        {
            var addIncedent = sender as DetectionRuleAddOrUpdateVM;
            if (addIncedent == null)
            {
                return;
            }
            if(this.Server == null)
            {
                return;
            }
            addIncedent.EndEdit();
            DetectionRuleAddOrUpdateRequest request = new DetectionRuleAddOrUpdateRequest(addIncedent.Model);
            Server.Client.ExecuteAsyncCommand<DetectionRuleAddOrUpdateRequest, DetectionRuleAddOrUpdateResponse>(request, (editRequest, response) =>
            {
                Framework.UI.PostNormal(() =>
                {
                    foreach (var record in response.DetectionRules)
                    {
                        var existing = Items.FirstOrDefault(el => el.Id == record.Id);
                        if (existing != null)
                        {
                            existing.Update(record);
                        }
                        else if(!record.IsDeleted)
                        {
                            Items.Insert(0, record);
                        }
                    }
                });
            });
            // The editor window closes right away, without waiting for the reply. Closing it
            // unloads the host control, whose Unloaded handler re-enables the owner window, and
            // the map entry is then removed.
            Window.GetWindow(m_windows[(DetectionRuleAddOrUpdateVM)sender])?.Close();
            m_windows.Remove((DetectionRuleAddOrUpdateVM)sender);
        }

        /// <summary>
        /// Ignores replies that report failure. Otherwise it merges each record by Id: existing
        /// rows are updated in place and unknown ones are inserted at the top. Unlike the apply
        /// handler, it does not check IsDeleted.
        /// </summary>
        private void LoadDetectedRulesCallback(DetectionRulesRequest request, DetectionRulesResponse response)
        {
            if (!response.Success)
            {
                return;
            }
            Framework.UI.PostNormal(() =>
            {
                foreach (var rule in response.Records)
                {
                    var existing = Items.FirstOrDefault(el => el.Id == rule.Id);
                    if (existing != null)
                    {
                        existing.Update(rule);
                    }
                    else
                    {
                        Items.Insert(0, rule);
                    }
                }
            });
        }
    }
}
