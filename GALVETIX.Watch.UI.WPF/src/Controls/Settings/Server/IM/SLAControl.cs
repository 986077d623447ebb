/*
 * Edits the SLA records of a remote server in a dialog. Applying the template sends an
 * SLALoadRequest. Its callback, posted to the UI thread, keeps the returned list and wraps the
 * Critical, High, Moderate and Low records in the view models ModelP0 to ModelP3. Save commits
 * each view model into its record with EndEdit, sends the whole list in an SLAEditRequest and
 * closes the window. Cancel just closes the window, and Reset loads the built-in defaults into the
 * view models only. While the control is loaded, its window's owner is disabled.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.IM;
using GALVETIX.Watch.Objects.IM;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Properties;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.IM
{
    public class SLAControl : System.Windows.Controls.Control
    {
        /// <summary>
        /// Supplies the client for both requests; when it is null, no load is requested and the
        /// models stay empty.
        /// </summary>
        private DeviceServerWatch m_server;
        /// <summary>
        /// Records from the last successful load, null until then, which makes Save do nothing. The
        /// view models' records are picked from this list, and Save sends the list as a whole, so
        /// records of any other priority go back unchanged.
        /// </summary>
        public List<SlaRecord> m_items { get; set; }

        public SLAControl(DeviceServerWatch server)
        {
            m_server = server;

            // The commands are kept in dependency properties so the template can bind its buttons
            // to them.
            this.ResetCmd = GALVETIX.Common.WPF.Framework.Commands.CommandHelper.Instance.NewCmd(ResetCmdExec, CanResetCmd);
            this.SaveCmd = GALVETIX.Common.WPF.Framework.Commands.CommandHelper.Instance.NewCmd(SaveCmdExec, CanSaveCmd);
            this.CancelCmd = GALVETIX.Common.WPF.Framework.Commands.CommandHelper.Instance.NewCmd(CancelCmdExec, CanCancelCmd);

            // Disabling the owner here and re-enabling it on Unloaded makes the dialog act like a
            // modal one. A window without an owner is left alone.
            this.Loaded += (sender, args) =>
            {
                Window window = Window.GetWindow(this);
                if (window != null)
                {
                    var owner = window.Owner;
                    if (owner != null)
                        owner.IsEnabled = false;
                }
            };
            this.Unloaded += (sender, args) =>
            {
                Window window = Window.GetWindow(this);
                if (window != null)
                {
                    var owner = window.Owner;
                    if (owner != null)
                        owner.IsEnabled = true;
                }
            };
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Unsubscribe is empty, so each application of the template just sends one more load
            // request.
            Unsubscribe();
            Subscribe();
        }

        #region DependencyProperty

        /// <summary>
        /// One slot per priority, from P0 (Critical) to P3 (Low); each stays null until the load
        /// callback sets it.
        /// </summary>
        public static readonly DependencyProperty ModelP0Property =
            DependencyProperty.Register("ModelP0", typeof(SlaEditVM), typeof(SLAControl));
        public static readonly DependencyProperty ModelP1Property =
            DependencyProperty.Register("ModelP1", typeof(SlaEditVM), typeof(SLAControl));
        public static readonly DependencyProperty ModelP2Property =
            DependencyProperty.Register("ModelP2", typeof(SlaEditVM), typeof(SLAControl));
        public static readonly DependencyProperty ModelP3Property =
            DependencyProperty.Register("ModelP3", typeof(SlaEditVM), typeof(SLAControl));

        public SlaEditVM ModelP0
        {
            get { return (SlaEditVM) GetValue(ModelP0Property); }
            set { SetValue(ModelP0Property, value); }
        }
        public SlaEditVM ModelP1
        {
            get { return (SlaEditVM)GetValue(ModelP1Property); }
            set { SetValue(ModelP1Property, value); }
        }
        public SlaEditVM ModelP2
        {
            get { return (SlaEditVM)GetValue(ModelP2Property); }
            set { SetValue(ModelP2Property, value); }
        }
        public SlaEditVM ModelP3
        {
            get { return (SlaEditVM)GetValue(ModelP3Property); }
            set { SetValue(ModelP3Property, value); }
        }

        #endregion

        // запросить записи SLA у удаленного сервера
        private void Subscribe()
        {
            if (m_server == null)
                return;

            var command = new SLALoadRequest();
            // The callback may run off the UI thread, which is why LoadSlaCallback posts its work.
            this.m_server.Client.ExecuteAsyncCommand<SLALoadRequest, SLALoadResponse>(
                command,
                LoadSlaCallback);
        }

        private void Unsubscribe()
        {
        }

        #region Reset

        public static readonly DependencyProperty ResetCmdProperty = DependencyProperty.Register("ResetCmd",
            typeof(System.Windows.Input.ICommand), typeof(SLAControl), new UIPropertyMetadata(null));

        public ICommand ResetCmd
        {
            get { return (ICommand) GetValue(ResetCmdProperty); }

            set { SetValue(ResetCmdProperty, value); }
        }

        // Выполнение команды "ResetCmd"
        private void ResetCmdExec(object obj)
        {
            // Reset touches only the view models: the records change only if Save follows, and
            // Cancel drops the reset. Because FromUiToModel skips Id, the records keep their own
            // Id even though the defaults' Id is shown.
            if (ModelP0 == null || ModelP1 == null || ModelP2 == null || ModelP3 == null)
                return;

            ModelP0.FromModelToUi(SlaRecord.DefaultP0);
            ModelP1.FromModelToUi(SlaRecord.DefaultP1);
            ModelP2.FromModelToUi(SlaRecord.DefaultP2);
            ModelP3.FromModelToUi(SlaRecord.DefaultP3);
        }

        // Проверка возможности выполнения команды "ResetCmd"
        private bool CanResetCmd(object obj)
        {
            // Always true, as are the Save and Cancel checks, so none of the three commands is
            // ever disabled by its own check.
            return true;
        }

        #endregion

        #region Save

        public static readonly DependencyProperty SaveCmdProperty = DependencyProperty.Register("SaveCmd",
            typeof(System.Windows.Input.ICommand), typeof(SLAControl), new UIPropertyMetadata(null));

        public ICommand SaveCmd
        {
            get { return (ICommand) GetValue(SaveCmdProperty); }

            set { SetValue(SaveCmdProperty, value); }
        }

        // Выполнение команды "SaveCmd"
        private void SaveCmdExec(object obj)
        {
            // Save is a no-op until the load has filled both the list and all four models.
            if (m_items == null || ModelP0 == null || ModelP1 == null || ModelP2 == null || ModelP3 == null)
                return;

            // EndEdit copies each model's Priority, Caption, ReactionTime and CloseTime into its
            // record before the list is sent.
            ModelP0.EndEdit();
            ModelP1.EndEdit();
            ModelP2.EndEdit();
            ModelP3.EndEdit();

            var command = new SLAEditRequest();
            command.SlaRecords = m_items;
            // The reply is ignored, and the window closes right after sending without waiting for
            // it.
            m_server.Client.ExecuteAsyncCommand<SLAEditRequest, SLAEditResponse>(
                command,
                (editRequest, response) => { });

            Window window = Window.GetWindow(this);
            if (window != null) 
                window.Close();

        }

        // Проверка возможности выполнения команды "SaveCmd"
        private bool CanSaveCmd(object obj)
        {
            return true;
        }

        #endregion

        #region Cancel

        public static readonly DependencyProperty CancelCmdProperty = DependencyProperty.Register("CancelCmd",
            typeof(System.Windows.Input.ICommand), typeof(SLAControl), new UIPropertyMetadata(null));

        public ICommand CancelCmd
        {
            get { return (ICommand) GetValue(CancelCmdProperty); }

            set { SetValue(CancelCmdProperty, value); }
        }

        // Выполнение команды "CancelCmd"
        private void CancelCmdExec(object obj)
        {
            // Closing without EndEdit leaves the records untouched, so unsaved edits are
            // discarded.
            Window window = Window.GetWindow(this);
            if (window != null) window.Close();
        }

        // Проверка возможности выполнения команды "CancelCmd"
        private bool CanCancelCmd(object obj)
        {
            return true;
        }

        #endregion

        private void LoadSlaCallback(SLALoadRequest request, SLALoadResponse response)
        {
            // On failure nothing is set, so Save and Reset stay no-ops.
            if (!response.Success) return;

            // Dependency properties have to be set on the control's thread, hence the posted
            // delegate.
            Framework.UI.PostNormal(() =>
            {
                m_items = response.Records;
                // Each FirstOrDefault picks the first record with that priority. Save later calls
                // EndEdit on these models and then sends m_items.
                ModelP0 = new SlaEditVM(m_items.FirstOrDefault(el => el.Priority == IncidentPriority.Critical));
                // P0..P3 run from Critical to Low, as SlaRecord.DefaultP0..DefaultP3 that ResetCmd loads.
                ModelP1 = new SlaEditVM(m_items.FirstOrDefault(el => el.Priority == IncidentPriority.High));
                ModelP2 = new SlaEditVM(m_items.FirstOrDefault(el => el.Priority == IncidentPriority.Moderate));
                ModelP3 = new SlaEditVM(m_items.FirstOrDefault(el => el.Priority == IncidentPriority.Low));

            });
        }
    }
}
