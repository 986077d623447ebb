/*
 * Lists notification presets from the server, edits them in a PresetEditVM shown in the template
 * part "data", and sends save, delete and test requests through the server client. The constructor
 * creates an empty Items collection, the editor and the commands. OnApplyTemplate starts a blank
 * preset, places the editor, then asks the server for the saved presets. The load and apply
 * callbacks post back to the UI thread and merge presets into Items by Guid. Each non-null
 * selection resets the editor and rebuilds Caption and MessageText from the preset's Name, and
 * TestCmd sends those texts.
 */
using DevExpress.Xpf.Grid;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Controls;
using GALVETIX.Grid.WPF;
using GALVETIX.Watch.Objects.Auth.Accounts;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.Notifications;
using GALVETIX.Watch.Objects.NotificationNew;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GALVETIX.Watch.WidgetFactory.Controls.Notification
{
    public class PresetsControl : System.Windows.Controls.Control
    {
        /// <summary>
        /// Server connection whose Client carries every preset request and supplies the account and
        /// email group lists for the editor; Subscribe and PresetOnApply return early when it is
        /// null.
        /// </summary>
        private readonly DeviceServerWatch m_server;
        /// <summary>
        /// Template part "data"; its Content is set to PresetEditVM so the editor shows inside the
        /// control.
        /// </summary>
        private ContentControl m_dataControl;

        /// <summary>
        /// Setting Items here runs OnItemChanged, but an empty collection yields a null selection,
        /// so no editor reset happens during construction.
        /// </summary>
        public PresetsControl(DeviceServerWatch server)
        {
            m_server = server;
            Items = new ObservableCollection<Preset>();
            PresetEditVM = new PresetEditVM();
            // The editor raises Apply when the user confirms; PresetOnApply then sends the edited
            // model to the server.
            PresetEditVM.Apply += PresetOnApply;
            FilterCmd = CommandHelper.Instance.NewCmd(OnFilterCmd, CanFilterCmd,
                Properties.Resources.LiveGrid_Filter);
            GroupCmd = CommandHelper.Instance.NewCmd(OnGroupCmd, CanGroupCmd, Properties.Resources.LiveGrid_Group);
            RestoreDefaultsCmd = CommandHelper.Instance.NewCmd(OnRestoreDefaultsCmd, CanRestoreDefaultsCmd,
                Properties.Resources.LiveGrid_Reset);
            EditCmd = CommandHelper.Instance.NewCmd(EditCmdExec, CanEditCmd);
            AddCmd = CommandHelper.Instance.NewCmd(AddCmdExec, CanAddCmd);
            DeleteCmd = CommandHelper.Instance.NewCmd(DeleteCmdExec, CanDeleteCmd);
            // TestCmd shares CanEditCmd, so a test can be sent only while a preset is selected.
            TestCmd = CommandHelper.Instance.NewCmd(TestCmdExec, CanEditCmd);
        }

        /// <summary>
        /// The order matters: grid first, then a blank preset through AddCmdExec, then the editor
        /// placed in the "data" part, then the preset load. Applying the template again repeats
        /// every step, including a new blank preset.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            XGridControl control = Template?.FindName("grid", this) as XGridControl;
            if (control != null)
            {
                Grid = control;
            }

            // Runs before Subscribe so that SelectedItem is already set. LoadPresetsCallback picks
            // the first loaded record only when nothing is selected, so the editor stays on the
            // new blank preset.
            AddCmdExec(null);

            m_dataControl = Template?.FindName("data", this) as ContentControl;
            if (m_dataControl != null)
            {
                m_dataControl.Content = PresetEditVM;
            }

            Unsubscribe();
            // Each call sends one load request. Results are merged by Guid, so a repeated load
            // updates presets that are already listed instead of adding them twice.
            Subscribe();
        }

        public XGridControl Grid { get; set; }

        #region Items

        public ObservableCollection<Preset> Items
        {
            get { return (ObservableCollection<Preset>)GetValue(ItemsProperty); }
            set { SetValue(ItemsProperty, value); }
        }

        public static readonly DependencyProperty ItemsProperty =
            DependencyProperty.Register(nameof(Items), typeof(ObservableCollection<Preset>), typeof(PresetsControl), new PropertyMetadata(null, OnItemChanged));


        /// <summary>
        /// Replacing the collection selects its first element. An empty collection gives null,
        /// which OnSelectedItemChanged ignores.
        /// </summary>
        private static void OnItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PresetsControl control = d as PresetsControl;
            if (control != null)
            {
                control.SelectedItem = control.Items.FirstOrDefault();
            }
        }

        #endregion



        #region SelectedItem

        public Preset SelectedItem
        {
            get { return (Preset)GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register(nameof(SelectedItem), typeof(Preset), typeof(PresetsControl), new PropertyMetadata(null, OnSelectedItemChanged));


        private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PresetsControl control = d as PresetsControl;
            if (control != null)
            {
                // A null selection leaves the editor, Caption and MessageText as they were.
                if (e.NewValue == null)
                {
                    return;
                }

                // Сбрасываем редактор
                control.EditCmdExec(null);

                // Caption and MessageText are filled from resource formats using the selected
                // preset's Name. They are dependency properties, so the user can change them
                // before TestCmd sends them.
                control.Caption = string.Format(Properties.Resources.PresetsControl_Test, control.SelectedItem.Name);
                control.MessageText = string.Format(Properties.Resources.PresetsControl_TextFor, control.SelectedItem.Name);

            }
        }

        #endregion

        #region Caption

        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }

        public static readonly DependencyProperty CaptionProperty =
            DependencyProperty.Register(nameof(Caption), typeof(string), typeof(PresetsControl), new PropertyMetadata(null));

        #endregion

        #region MessageText

        public string MessageText
        {
            get { return (string)GetValue(MessageTextProperty); }
            set { SetValue(MessageTextProperty, value); }
        }

        public static readonly DependencyProperty MessageTextProperty =
            DependencyProperty.Register(nameof(MessageText), typeof(string), typeof(PresetsControl), new PropertyMetadata(null));

        #endregion

        #region PresetEditVM

        public PresetEditVM PresetEditVM { get; set; }

        #endregion

        #region Subscribe / Unsubscribe

        private void Subscribe()
        {
            // The request is built first, but nothing is sent without a server. The response
            // arrives in LoadPresetsCallback.
            PresetLoadRequest request = new PresetLoadRequest();
            if (m_server == null)
            {
                return;
            }

            m_server.Client.ExecuteAsyncCommand<PresetLoadRequest, PresetLoadResponse>(request, LoadPresetsCallback);
        }

        private void Unsubscribe()
        {
        }

        #endregion



        #region GroupCmd

        // Команда
        public ICommand GroupCmd
        {
            get { return (ICommand)GetValue(GroupCmdProperty); }
            set { SetValue(GroupCmdProperty, value); }
        }
        public static readonly DependencyProperty GroupCmdProperty = DependencyProperty.Register(
            "GroupCmd", typeof(ICommand), typeof(PresetsControl),
            new PropertyMetadata(null));

        // Проверка
        private bool CanGroupCmd(object obj)
        {
            return true;
        }

        // Выполнение
        private void OnGroupCmd(object obj)
        {
            // The command parameter is expected to be the grid. Any other object, or a grid
            // without grouping, leaves everything unchanged.
            GridControl control = obj as GridControl;
            if (control != null && control.IsGrouped)
            {
                control.ClearGrouping();
            }
        }

        #endregion

        #region FilterCmd

        // Команда
        public ICommand FilterCmd
        {
            get { return (ICommand)GetValue(FilterCmdProperty); }
            set { SetValue(FilterCmdProperty, value); }
        }
        public static readonly DependencyProperty FilterCmdProperty = DependencyProperty.Register(
            "FilterCmd", typeof(ICommand), typeof(PresetsControl),
            new PropertyMetadata(null));

        // Проверка
        private bool CanFilterCmd(object obj)
        {
            return true;
        }

        // Выполнение
        private void OnFilterCmd(object obj)
        {
            GridControl control = obj as GridControl;
            // Only a non-empty filter is cleared; a null or non-grid parameter does nothing.
            if (control != null && !string.IsNullOrEmpty(control.FilterString))
            {
                control.FilterString = "";
            }
        }

        #endregion

        #region RestoreDefaultsCmd

        // Команда
        public ICommand RestoreDefaultsCmd
        {
            get { return (ICommand)GetValue(RestoreDefaultsCmdProperty); }
            set { SetValue(RestoreDefaultsCmdProperty, value); }
        }
        public static readonly DependencyProperty RestoreDefaultsCmdProperty = DependencyProperty.Register(
            "RestoreDefaultsCmd", typeof(ICommand), typeof(PresetsControl),
            new PropertyMetadata(null));

        // Проверка
        private bool CanRestoreDefaultsCmd(object obj)
        {
            return true;
        }

        // Выполнение
        private void OnRestoreDefaultsCmd(object obj)
        {
            // Only an XGridControl parameter works here, because the reset is handed to that
            // grid's own RestoreDefaultsCmd.
            XGridControl grid = obj as XGridControl;
            if (grid == null)
            {
                return;
            }
            grid.RestoreDefaultsCmd.Execute(null);
        }

        #endregion

        #region TestCmd

        /// <summary> Команда </summary>
        public ICommand TestCmd
        {
            get { return (ICommand)GetValue(TestCmdProperty); }
            set { SetValue(TestCmdProperty, value); }
        }
        public static readonly DependencyProperty TestCmdProperty = DependencyProperty.Register(
            "TestCmd", typeof(ICommand), typeof(PresetsControl),
            new PropertyMetadata(null));

        /// <summary> Выполнение </summary>
        private void TestCmdExec(object obj)
        {
            // Sends the selected preset together with the current Caption and MessageText. The
            // response callback ignores the result.
            SendTestNotificationRequest request = new SendTestNotificationRequest
            {
                Preset = SelectedItem,
                Caption = Caption,
                MessageText = MessageText,
            };

            m_server.Client.ExecuteAsyncCommand<SendTestNotificationRequest, SendTestNotificationResponse>(request,
                (editRequest, response) =>
                {
                });
        }

        #endregion

        #region DeleteCmd

        /// <summary> Команда </summary>
        public ICommand DeleteCmd
        {
            get { return (ICommand)GetValue(DeleteCmdProperty); }
            set { SetValue(DeleteCmdProperty, value); }
        }
        public static readonly DependencyProperty DeleteCmdProperty = DependencyProperty.Register(
            "DeleteCmd", typeof(ICommand), typeof(PresetsControl),
            new PropertyMetadata(null));

        /// <summary> Выполнение </summary>
        private void DeleteCmdExec(object obj)
        {
            // A delete goes through the same PresetEditRequest used for saving, with IsDeleted set
            // on the preset. The preset is removed from Items right away, without waiting for the
            // server's response.
            SelectedItem.IsDeleted = true;
            PresetEditRequest request = new PresetEditRequest
            {
                Preset = SelectedItem
            };

            m_server.Client.ExecuteAsyncCommand<PresetEditRequest, PresetEditResponse>(request, (editRequest, response) =>
            {
            });

            Items.Remove(SelectedItem);
        }

        /// <summary> Проверка </summary>
        private bool CanDeleteCmd(object obj)
        {
            // A selected preset whose Guid is Guid.Empty cannot be deleted, so only presets
            // carrying a Guid are sent with IsDeleted.
            return SelectedItem != null && SelectedItem.Guid != Guid.Empty;
        }

        #endregion

        #region EditCmd

        /// <summary> Команда </summary>
        public ICommand EditCmd
        {
            get { return (ICommand)GetValue(EditCmdProperty); }
            set { SetValue(EditCmdProperty, value); }
        }
        public static readonly DependencyProperty EditCmdProperty = DependencyProperty.Register(
            nameof(EditCmd), typeof(ICommand), typeof(PresetsControl),
            new PropertyMetadata(null));

        /// <summary> Выполнение </summary>
        private void EditCmdExec(object obj)
        {
            // The model is assigned before Init and BeginEdit, so the editor starts its edit on
            // the current selection with fresh account and email group lists.
            PresetEditVM.Model = SelectedItem;


            List<Account> accounts = m_server.Client.LoadAccounts().ToList();
            List<EmailGroup> emailGroups = m_server.Client.LoadEmailGroups().ToList();

            PresetEditVM.Init(accounts, emailGroups);

            PresetEditVM.BeginEdit();
        }

        /// <summary> Проверка </summary>
        private bool CanEditCmd(object obj)
        {
            return SelectedItem != null;
        }

        #endregion

        #region AddCmd

        /// <summary> Команда </summary>
        public ICommand AddCmd
        {
            get { return (ICommand)GetValue(AddCmdProperty); }
            set { SetValue(AddCmdProperty, value); }
        }
        public static readonly DependencyProperty AddCmdProperty = DependencyProperty.Register(
            nameof(AddCmd), typeof(ICommand), typeof(PresetsControl),
            new PropertyMetadata(null));

        /// <summary> Выполнение </summary>
        private void AddCmdExec(object obj)
        {
            // Assigning a new preset runs OnSelectedItemChanged, which already calls EditCmdExec.
            // The Init and BeginEdit below then run a second time on the same new model.
            SelectedItem = new Preset();

            List<Account> accounts = m_server.Client.LoadAccounts().ToList();
            List<EmailGroup> emailGroups = m_server.Client.LoadEmailGroups().ToList();

            PresetEditVM.Init(accounts, emailGroups);

            PresetEditVM.BeginEdit();
        }

        /// <summary> Проверка </summary>
        private bool CanAddCmd(object obj)
        {
            return true;
        }

        #endregion

        #region Events

        private void PresetOnApply(object sender, EventArgs e)
        {
            if (m_server == null)
            {
                return;
            }

            PresetEditVM editor = sender as PresetEditVM;
            if (editor == null)
            {
                return;
            }

            // EndEdit commits the editor's changes before editor.Model is placed in the request.
            editor.EndEdit();

            PresetEditRequest request = new PresetEditRequest
            {
                Preset = editor.Model
            };

            m_server.Client.ExecuteAsyncCommand<PresetEditRequest, PresetEditResponse>(request, (editRequest, response) =>
            {
                // The response is handled on the UI thread because Items and SelectedItem are
                // bound to the view. An unsuccessful response changes nothing.
                GALVETIX.Watch.UI.WPF.Framework.UI.PostNormal(() =>
                {
                    if (!response.Success)
                    {
                        return;
                    }

                    // A preset returned with a known Guid is updated in place. An unknown preset
                    // that is not deleted is inserted at the top and selected. For example, a
                    // newly saved preset comes back with a Guid not yet in Items, so it appears at
                    // index 0 and the editor is reset to it. A deleted preset was already removed
                    // locally, so it is not added back.
                    Preset editing = Items.FirstOrDefault(el => el.Guid == response.Preset.Guid);
                    if (editing != null)
                    {
                        editing.Update(response.Preset);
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
        }

        private void LoadPresetsCallback(PresetLoadRequest request, PresetLoadResponse response)
        {
            // Success is checked on the callback thread, before anything is posted to the UI.
            if (!response.Success)
            {
                return;
            }

            GALVETIX.Watch.UI.WPF.Framework.UI.PostNormal(() =>
            {
                // The first record is selected before the merge loop, and only when nothing is
                // selected yet.
                if (SelectedItem == null)
                {
                    SelectedItem = response.Records.FirstOrDefault();
                }

                foreach (Preset rule in response.Records)
                {
                    Preset exists = Items.FirstOrDefault(el => el.Guid == rule.Guid);
                    if (exists != null)
                    {
                        exists.Update(rule);
                    }
                    else
                    {
                        // New records are inserted at index 0 one by one, so they end up in
                        // reverse response order: records A, B, C loaded into an empty list show
                        // as C, B, A.
                        Items.Insert(0, rule);
                    }
                }
            });
        }

        #endregion
    }
}
