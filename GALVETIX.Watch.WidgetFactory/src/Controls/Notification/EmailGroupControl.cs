/*
 * Lists the email groups held on a server and edits them through one shared EmailGroupEditVM. When
 * the template is applied, the control finds its grid and its "data" content host, then sends a
 * load request whose callback merges the returned records into Items. Selecting a group copies its
 * fields into the edit view model and shows that view model in the data host. The view model's
 * Apply event sends an edit request, and the server's reply is merged back into Items by Guid. Add
 * starts a blank group, Delete flags the selection as deleted, sends it and drops it from Items,
 * and the grid commands clear filtering or grouping or restore grid defaults.
 */
using DevExpress.Xpf.Grid;
using GALVETIX.Grid.WPF;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.Notifications;
using GALVETIX.Watch.Objects.NotificationNew;
using GALVETIX.Watch.UI.WPF;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.WidgetFactory.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GALVETIX.Common.WPF.Framework.Commands;

namespace GALVETIX.Watch.WidgetFactory.Controls.Notification
{
    public class EmailGroupControl : Control
    {
        /// <summary>
        /// Subscribe and EmailGroupOnApply return without sending anything when this is null.
        /// </summary>
        DeviceServerWatch m_server;
        /// <summary>
        /// Set only in OnApplyTemplate from the template part named "data". EditCmdExec and
        /// AddCmdExec put the edit view model into its Content.
        /// </summary>
        ContentControl m_dataControl;

        #region ctor
        public EmailGroupControl(DeviceServerWatch server)
        {
            m_server = server;
            // Assigning Items through the dependency property runs OnItemChanged. An empty
            // collection gives a null first item, so SelectedItem stays null.
            Items = new System.Collections.ObjectModel.ObservableCollection<Objects.NotificationNew.EmailGroup>();

            // A single view model instance serves every group for the control's lifetime. Its
            // Apply event is wired to EmailGroupOnApply, so each Apply sends an edit request for
            // whatever Model it currently holds.
            EmailGroupEditVM = new EmailGroupEditVM();
            EmailGroupEditVM.Apply += EmailGroupOnApply;
            
            // Filter, Group and RestoreDefaults act on the grid passed as the command parameter.
            // Edit, Add and Delete ignore their parameter and work on SelectedItem.
            FilterCmd = CommandHelper.Instance.NewCmd(OnFilterCmd, CanFilterCmd, Properties.Resources.LiveGrid_Filter);
            GroupCmd = CommandHelper.Instance.NewCmd(OnGroupCmd, CanGroupCmd, Properties.Resources.LiveGrid_Group);
            RestoreDefaultsCmd = CommandHelper.Instance.NewCmd(OnRestoreDefaultsCmd, CanRestoreDefaultsCmd, Properties.Resources.LiveGrid_Reset);
            EditCmd = CommandHelper.Instance.NewCmd(EditCmdExec, CanEditCmd);
            AddCmd = CommandHelper.Instance.NewCmd(AddCmdExec, CanAddCmd);
            DeleteCmd = CommandHelper.Instance.NewCmd(DeleteCmdExec, CanDeleteCmd);
        }
        #endregion

        #region public
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Grid is replaced only when the template has a matching "grid" part, so a template
            // without one keeps the earlier value.
            var grid = Template?.FindName("grid", this) as XGridControl;
            if (grid != null)
            {
                Grid = grid;
            }
            m_dataControl = Template?.FindName("data", this) as ContentControl;
            
            // Each application of the template sends another load request. LoadEmailGroupsCallback
            // matches records by Guid, so a repeated load updates existing entries instead of
            // duplicating them.
            Unsubscribe();
            Subscribe();
        }

        public XGridControl Grid 
        {
            get; set; 
        }

        public System.Collections.ObjectModel.ObservableCollection<Objects.NotificationNew.EmailGroup> Items
        {
            get { return (System.Collections.ObjectModel.ObservableCollection<Objects.NotificationNew.EmailGroup>)GetValue(ItemsProperty); }
            set { SetValue(ItemsProperty, value); }
        }

        public static readonly DependencyProperty ItemsProperty = DependencyProperty.Register(nameof(Items),
            typeof(System.Collections.ObjectModel.ObservableCollection<Objects.NotificationNew.EmailGroup>), typeof(EmailGroupControl),
            new PropertyMetadata(null, OnItemChanged));

        /// <summary>
        /// Runs only when the Items collection itself is replaced, not when items are added to it.
        /// It then selects the first group, or null when the collection is empty.
        /// </summary>
        private static void OnItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is EmailGroupControl control)
            {
                control.SelectedItem = control.Items.FirstOrDefault();
            }
        }

        public EmailGroup SelectedItem
        {
            get { return (EmailGroup)GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(nameof(SelectedItem), typeof(EmailGroup), typeof(EmailGroupControl), new PropertyMetadata(null,
            OnSelectedItemChanged));

        private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is EmailGroupControl control && e.NewValue != null)
            {
                // Every change of selection refreshes the editor fields from the new model and
                // shows the editor. A null selection leaves the editor as it is.
                control.EmailGroupEditVM.Model = (EmailGroup)e.NewValue;
                control.EmailGroupEditVM.BeginEdit();
                // EditCmdExec assigns SelectedItem as Model again, reloads the fields, and places
                // the view model in the data host.
                control.EditCmdExec(null);
            }
        }

        public EmailGroupEditVM EmailGroupEditVM { get; set; }

        #endregion

        #region private
        private void Subscribe()
        {
            // The request is created before the null check, but it is sent only when a server is
            // present.
            var cmd = new EmailGroupLoadRequest();
            if (m_server == null)
            {
                return;
            }
            // The reply is handled by LoadEmailGroupsCallback.
            m_server.Client.ExecuteAsyncCommand<EmailGroupLoadRequest, EmailGroupLoadResponse>(cmd, LoadEmailGroupsCallback);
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
            DependencyProperty.Register("GroupCmd", typeof(ICommand), typeof(EmailGroupControl), new PropertyMetadata(null));
        private bool CanGroupCmd(object obj)
        {
            return true;
        }
        /// <summary>
        /// Only clears grouping that is already present. An ungrouped grid, or a parameter that is
        /// not a GridControl, is left unchanged.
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
            get { return (ICommand)GetValue(FilterCmdProperty); }
            set { SetValue(FilterCmdProperty, value); }
        }
        public static readonly DependencyProperty FilterCmdProperty = DependencyProperty.Register("FilterCmd", typeof(ICommand), typeof(EmailGroupControl), new PropertyMetadata(null));
        private bool CanFilterCmd(object obj)
        {
            return true;
        }
        /// <summary>
        /// Clears the filter only when one is set, so an unfiltered grid is not touched.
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
            get { return (ICommand)GetValue(RestoreDefaultsCmdProperty); }
            set { SetValue(RestoreDefaultsCmdProperty, value); }
        }
        public static readonly DependencyProperty RestoreDefaultsCmdProperty = DependencyProperty.Register("RestoreDefaultsCmd", typeof(ICommand), typeof(EmailGroupControl), new PropertyMetadata(null));
        private bool CanRestoreDefaultsCmd(object obj)
        {
            return true;
        }
        /// <summary>
        /// Delegates to the grid's own RestoreDefaultsCmd. A parameter that is not an XGridControl
        /// does nothing.
        /// </summary>
        private void OnRestoreDefaultsCmd(object obj)
        {
            var grid = obj as XGridControl;
            if (grid == null)
            {
                return;
            }

            grid.RestoreDefaultsCmd.Execute(null);
        }

        public ICommand TestCmd
        {
            get { return (ICommand)GetValue(TestCmdProperty); }
            set { SetValue(TestCmdProperty, value); }
        }
        public static readonly DependencyProperty TestCmdProperty = DependencyProperty.Register("TestCmd", typeof(ICommand), typeof(EmailGroupControl), new PropertyMetadata(null));
        private void TestCmdExec(object obj)
        {
        }

        public ICommand DeleteCmd
        {
            get { return (ICommand)GetValue(DeleteCmdProperty); }
            set { SetValue(DeleteCmdProperty, value); }
        }
        public static readonly DependencyProperty DeleteCmdProperty = DependencyProperty.Register("DeleteCmd", typeof(ICommand), typeof(EmailGroupControl), new PropertyMetadata(null));
        /// <summary>
        /// The IsDeleted flag is set on the model object itself, so the edit request carries it.
        /// The reply callback is empty, and the group is removed from Items straight away without
        /// waiting for the server.
        /// </summary>
        private void DeleteCmdExec(object obj)
        {
            SelectedItem.IsDeleted = true;
            var cmd = new EmailGroupEditRequest
            {
                EmailGroup = SelectedItem
            };
            m_server.Client.ExecuteAsyncCommand<EmailGroupEditRequest, EmailGroupEditResponse>(cmd, (EmailGroupEditRequest editRequest, EmailGroupEditResponse response) =>
            {
            });
            Items.Remove(SelectedItem);
        }
        private bool CanDeleteCmd(object obj)
        {
            // A group can be deleted only when one is selected and its Guid is not Guid.Empty.
            return SelectedItem != null && SelectedItem.Guid != Guid.Empty;
        }

        public ICommand EditCmd
        {
            get { return (ICommand)GetValue(EditCmdProperty); }
            set { SetValue(EditCmdProperty, value); }
        }
        public static readonly DependencyProperty EditCmdProperty = DependencyProperty.Register("EditCmd", typeof(ICommand), typeof(EmailGroupControl), new PropertyMetadata(null));
        /// <summary>
        /// Re-reads every field from SelectedItem, so text typed into the editor but not applied is
        /// replaced.
        /// </summary>
        private void EditCmdExec(object obj)
        {
            EmailGroupEditVM.Model = SelectedItem;
            EmailGroupEditVM.BeginEdit();
            m_dataControl.Content = EmailGroupEditVM;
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
        public static readonly DependencyProperty AddCmdProperty = DependencyProperty.Register("AddCmd", typeof(ICommand), typeof(EmailGroupControl), new PropertyMetadata(null));
        private void AddCmdExec(object obj)
        {
            // Setting SelectedItem runs OnSelectedItemChanged, which loads the blank group into
            // the view model. The new group is not added to Items here; EmailGroupOnApply inserts
            // it once the server replies.
            SelectedItem = new EmailGroup();
            m_dataControl.Content = EmailGroupEditVM;
        }
        private bool CanAddCmd(object obj)
        {
            return true;
        }

        /// <summary>
        /// vm.Model is the same object as the selected group. EndEdit therefore changes the local
        /// item before the request is sent.
        /// </summary>
        private void EmailGroupOnApply(object sender, EventArgs e)
        {
            if (m_server == null)
            {
                return;
            }

            var vm = sender as EmailGroupEditVM;
            if (vm == null)
            {
                return;
            }

            // Writes the edited fields into Model. Only address entries that match the email
            // pattern are kept.
            vm.EndEdit();

            var cmd = new EmailGroupEditRequest
            {
                EmailGroup = vm.Model
            };

            // The reply is matched to Items by the Guid of the returned group, not by the object
            // that was sent.
            m_server.Client.ExecuteAsyncCommand<EmailGroupEditRequest, EmailGroupEditResponse>(cmd, (editRequest, response) =>
            {
                // Items and SelectedItem are changed inside the action given to PostNormal, not
                // directly in the network callback.
                GALVETIX.Watch.UI.WPF.Framework.UI.PostNormal(() =>
                {
                    // A known Guid updates the existing entry in place. An unknown Guid that is
                    // not deleted, such as a group just created with Add, is inserted at the top
                    // and selected.
                    var rule = Items.FirstOrDefault(el => el.Guid == response.EmailGroup.Guid);
                    if (rule != null)
                    {
                        rule.Update(response.EmailGroup);
                    }
                    else
                    {
                        if (!response.EmailGroup.IsDeleted)
                        {
                            Items.Insert(0, response.EmailGroup);
                            SelectedItem = response.EmailGroup;
                        }
                    }
                });
            });
        }

        /// <summary>
        /// When the reply reports failure, Items is left unchanged.
        /// </summary>
        private void LoadEmailGroupsCallback(EmailGroupLoadRequest request, EmailGroupLoadResponse response)
        {
            if (!response.Success)
            {
                return;
            }

            GALVETIX.Watch.UI.WPF.Framework.UI.PostNormal(() =>
            {
                // Each new record is inserted at index 0, so new records appear in reverse order;
                // records A, B, C loaded into an empty list end up as C, B, A. Groups already in
                // Items but missing from the response stay in the list.
                foreach (var rule in response.Records)
                {
                    var oldRule = Items.FirstOrDefault(el => el.Guid == rule.Guid);
                    if (oldRule != null)
                    {
                        oldRule.Update(rule);
                    }
                    else
                    {
                        Items.Insert(0, rule);
                    }
                }
            });
        }
        #endregion

        
    }
}
