/*
 * Provides a report filter bar as a WPF control that turns five bound commands (back, forward,
 * start, settings, help) into plain events for its owner, and keeps a list of alerts. The commands
 * are built once in the constructor. Each execute handler only raises its event. Each can-execute
 * check reads an enabled flag, and back and start also consult the owner through OnCanExecuteStart
 * and CanExecuteStart. Enabled flags, the filter view model and the alert list are dependency
 * properties, so templates can bind to them. Error and server alerts are single reused instances
 * that are added and removed by reference.
 */
using GALVETIX.Watch.UI.WPF.Framework.Collections;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.UI.WPF.Properties;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter
{
    /// <summary>
    /// Filter bar for reports exposing navigation, settings and help commands as events, plus a
    /// list of alerts shown to the user.
    /// </summary>
    public class ReportFilterControl : System.Windows.Controls.Control
    {
        /// <summary>
        /// Created once in the constructor with no text; AddErrAlert fills in its text, so this
        /// same instance is what RemoveErrAlert looks for.
        /// </summary>
        private readonly Alert m_erAlert;
        /// <summary>
        /// A single shared instance, so Contains and Remove find the same alert that was added.
        /// </summary>
        private readonly Alert m_serverAlert = new Alert(Properties.Resources.txtNoServerConnection);

        public ReportFilterControl()
        {
            // Assigning the collection per instance gives each control its own list instead of the
            // registered default of null, which the alert methods would fail on.
            Alerts = new AddRangeObservableCollection<Alert>();
            m_erAlert = new Alert();
            // The commands must exist before any template binding reads the command getters, which
            // simply return these fields.
            InitCommands();
        }

        #region Events
        #region SettingButtonEvent
        private EventHandler m_settingsButtonEventHandler;
        public event EventHandler SettingButtonClick
        {
            add { m_settingsButtonEventHandler += value; }
            remove { m_settingsButtonEventHandler -= value; }
        }

        /// <summary>
        /// Raising with no subscribers does nothing; the local copy means the null check and the
        /// call use the same delegate even if a handler unsubscribes in between.
        /// </summary>
        protected void OnSettingButtonClick()
        {
            EventHandler eh = m_settingsButtonEventHandler;
            if (eh != null) eh(this, EventArgs.Empty);
        }
        #endregion

        #region HelpButtonEvent
        private EventHandler m_helpButtonEventHandler;
        public event EventHandler HelpButtonClick
        {
            add { m_helpButtonEventHandler += value; }
            remove { m_helpButtonEventHandler -= value; }
        }

        protected void OnHelpButtonClick()
        {
            EventHandler eh = m_helpButtonEventHandler;
            if (eh != null) eh(this, EventArgs.Empty);
        }
        #endregion

        #region StartButtonEvent

        private EventHandler m_startButtonEventHandler;

        public event EventHandler StartButtonClick
        {
            add { m_startButtonEventHandler += value; }
            remove { m_startButtonEventHandler -= value; }
        }
        protected void OnStartButtonClick()
        {
            EventHandler eh = m_startButtonEventHandler;
            if (eh != null) eh(this, EventArgs.Empty);
        }
        #endregion

        #region ForwardButtonEvent

        private EventHandler m_frwdButtonEventHandler;

        public event EventHandler ForwardButtonClick
        {
            add { m_frwdButtonEventHandler += value; }
            remove { m_frwdButtonEventHandler -= value; }
        }
        protected void OnForwardButtonClick()
        {
            EventHandler eh = m_frwdButtonEventHandler;
            if (eh != null) eh(this, EventArgs.Empty);
        }

        #endregion

        #region BackButtonEvent

        private EventHandler m_backButtonEventHandler;

        public event EventHandler BackButtonClick
        {
            add { m_backButtonEventHandler += value; }
            remove { m_backButtonEventHandler -= value; }
        }
        protected void OnBackButtonClick()
        {
            EventHandler eh = m_backButtonEventHandler;
            if (eh != null) eh(this, EventArgs.Empty);
        }

        #endregion
        #endregion

        #region Delegate and Predicate

        /// <summary>
        /// Invoked before each start check so the owner can refresh state that CanExecuteStart then
        /// reads.
        /// </summary>
        public Action<ReportFilterControl> OnCanExecuteStart { get; set; }
        public Predicate<ReportFilterControl> CanExecuteStart { get; set; }

        #endregion

        private void InitCommands()
        {
            m_backCmd = CommandHelper.Instance.NewCmd(ExecuteBackCmd, CanBackCmd);
            m_forwardCmd = CommandHelper.Instance.NewCmd(ExecuteForwardCmd, CanForwardCmd);
            m_startCmd = CommandHelper.Instance.NewCmd(ExecuteStartCmd, CanStartCmd);
            m_openSettingsCmd = CommandHelper.Instance.NewCmd(ExecuteOpenSettingsCmd, CanOpenSettingsCmd);
            m_openHelpCmd = CommandHelper.Instance.NewCmd(ExecuteOpenHelpCmd, CanOpenHelpCmd);
        }

        #region Команды

        #region command BackCmd

        private ICommand m_backCmd;

        public ICommand BackCmd
        {
            get { return m_backCmd; }
        }

        private void ExecuteBackCmd(object arg)
        {
            // Only raises BackButtonClick; moving through the report is left to the subscriber.
            OnBackButtonClick();
        }

        /// <summary>
        /// Back follows the same start predicate as Start and also requires BackwardEnabled.
        /// </summary>
        private bool CanBackCmd(object arg)
        {
            // With no predicate set, the result depends only on BackwardEnabled; unlike
            // CanStartCmd, this check leaves StartEnabled as it is and does not catch exceptions
            // from the callbacks.
            var canExecute = true;
            OnCanExecuteStart?.Invoke(this);
            if (CanExecuteStart != null && !CanExecuteStart(this)) canExecute = false;
            return canExecute && BackwardEnabled;
        }

        #endregion

        #region command StartCmd

        private ICommand m_startCmd;

        public ICommand StartCmd
        {
            get { return m_startCmd; }
        }

        private void ExecuteStartCmd(object arg)
        {
            // Only raises StartButtonClick; the work of starting is done by the subscriber.
            OnStartButtonClick();
        }

        /// <summary>
        /// Also mirrors the result into StartEnabled; any exception from the owner's callbacks
        /// disables start instead of propagating.
        /// </summary>
        private bool CanStartCmd(object arg)
        {
            try
            {
                // Example: with no predicate the result is true, and a predicate returning false
                // gives false; StartEnabled follows either result, so bindings to it match the
                // command state.
                bool canExecute = true;
                OnCanExecuteStart?.Invoke(this);

                if (CanExecuteStart != null && !CanExecuteStart(this)) canExecute = false;
                StartEnabled = canExecute;
                return canExecute;
            }
            catch
            {
                // StartEnabled is not updated on this path, so it keeps whatever the last
                // successful check stored.
                return false;
            }
        }
        #endregion

        #region command ForwardCmd

        private ICommand m_forwardCmd;

        public ICommand ForwardCmd
        {
            get { return m_forwardCmd; }
        }
        private void ExecuteForwardCmd(object arg)
        {
            OnForwardButtonClick();
        }

        private bool CanForwardCmd(object arg)
        {
            // Forward ignores the start predicate and depends only on ForwardEnabled.
            return ForwardEnabled;
        }
        #endregion

        #region command OpenSettingsCmd

        private ICommand m_openSettingsCmd;

        public ICommand OpenSettingsCmd
        {
            get { return m_openSettingsCmd; }
        }

        private void ExecuteOpenSettingsCmd(object arg)
        {
            OnSettingButtonClick();
        }

        private bool CanOpenSettingsCmd(object arg)
        {
            // Settings and help depend only on their own flags, with no owner callback.
            return SettingsEnabled;
        }

        #endregion

        #region command OpenHelpCmd

        private ICommand m_openHelpCmd;

        public ICommand OpenHelpCmd
        {
            get { return m_openHelpCmd; }
        }

        private void ExecuteOpenHelpCmd(object arg)
        {
            OnHelpButtonClick();
        }

        private bool CanOpenHelpCmd(object arg)
        {
            return HelpEnabled;
        }

        #endregion

        #endregion

        /// <summary>
        /// A plain CLR property, not a dependency property, so bindings are not told when it
        /// changes.
        /// </summary>
        public FilterModel FilterModel { get; set; }

        /// <summary>
        /// Typed as FilterRealTimeViewModel, so only that view model or a subclass can be assigned
        /// through binding or SetValue.
        /// </summary>
        public static readonly DependencyProperty FilterVmProperty = DependencyProperty.Register(
            "FilterVm", typeof(FilterRealTimeViewModel), typeof(ReportFilterControl),
            new PropertyMetadata(null));

        public FilterRealTimeViewModel FilterVm
        {
            // The getter casts the stored value, which the registration restricts to
            // FilterRealTimeViewModel or null.
            get => (FilterRealTimeViewModel) GetValue(FilterVmProperty);
            set => SetValue(FilterVmProperty, value);
        }

        /// <summary>
        /// Any ObservableCollection of Alert may be bound in, replacing the constructor's
        /// collection; the alert methods then act on the new one.
        /// </summary>
        public static readonly DependencyProperty AlertsProperty = DependencyProperty.Register(
            "Alerts", typeof(ObservableCollection<Alert>), typeof(ReportFilterControl),
            new PropertyMetadata(null));

        public ObservableCollection<Alert> Alerts
        {
            get => (ObservableCollection<Alert>) GetValue(AlertsProperty);
            set => SetValue(AlertsProperty, value);
        }

        public static readonly DependencyProperty StartEnabledProperty = DependencyProperty.Register(
            "StartEnabled", typeof(bool), typeof(ReportFilterControl),
            new PropertyMetadata(null));

        public bool StartEnabled
        {
            // Bindings and XAML set dependency properties through SetValue directly, so logic
            // added to these wrappers would not run for bound changes.
            get => (bool) GetValue(StartEnabledProperty);
            set => SetValue(StartEnabledProperty, value);
        }
        public static readonly DependencyProperty BackwardEnabledProperty = DependencyProperty.Register(
            "BackwardEnabled", typeof(bool), typeof(ReportFilterControl),
            new PropertyMetadata(null));

        public bool BackwardEnabled
        {
            get => (bool) GetValue(BackwardEnabledProperty);
            set => SetValue(BackwardEnabledProperty, value);
        }
        public static readonly DependencyProperty ForwardEnabledProperty = DependencyProperty.Register(
            "ForwardEnabled", typeof(bool), typeof(ReportFilterControl),
            new PropertyMetadata(null));

        public bool ForwardEnabled
        {
            get => (bool) GetValue(ForwardEnabledProperty);
            set => SetValue(ForwardEnabledProperty, value);
        }
        public static readonly DependencyProperty SettingsEnabledProperty = DependencyProperty.Register(
            "SettingsEnabled", typeof(bool), typeof(ReportFilterControl),
            new PropertyMetadata(null));

        public bool SettingsEnabled
        {
            get => (bool) GetValue(SettingsEnabledProperty);
            set => SetValue(SettingsEnabledProperty, value);
        }
        public static readonly DependencyProperty HelpEnabledProperty = DependencyProperty.Register(
            "HelpEnabled", typeof(bool), typeof(ReportFilterControl),
            new PropertyMetadata(null));

        public bool HelpEnabled
        {
            get => (bool) GetValue(HelpEnabledProperty);
            set => SetValue(HelpEnabledProperty, value);
        }

        /// <summary>
        /// One error alert is reused: a new message replaces the text and the alert is added at
        /// most once.
        /// </summary>
        public void AddErrAlert(string alert)
        {
            // Example: AddErrAlert("a") followed by AddErrAlert("b") leaves one entry in Alerts
            // whose Text is "b".
            m_erAlert.Text = alert;
            if (!Alerts.Contains(m_erAlert))
            {
                Alerts.Add(m_erAlert);
            }
        }

        public void RemoveErrAlert()
        {
            // Removing when the alert is absent leaves Alerts unchanged, so repeated calls have no
            // further effect.
            if (Alerts.Contains(m_erAlert))
            {
                Alerts.Remove(m_erAlert);
            }
        }

        public void AddServerAlert()
        {
            // Its text comes from resources when the control is constructed, and this class does
            // not change it afterwards.
            if (!Alerts.Contains(m_serverAlert))
            {
                Alerts.Add(m_serverAlert);
            }
        }

        public void RemoveServerAlert()
        {
            if (Alerts.Contains(m_serverAlert))
            {
                Alerts.Remove(m_serverAlert);
            }
        }

        /// <summary>
        /// Alerts are compared by reference, so two alerts with the same text are still distinct
        /// entries.
        /// </summary>
        public class Alert
        {
            /// <summary>
            /// The public setter lets AddErrAlert reuse one instance with a new message.
            /// </summary>
            public string Text { get; set; }

            /// <summary>
            /// Leaves Text null; the error alert starts this way until AddErrAlert sets its text.
            /// </summary>
            public Alert()
            {
               
            }

            public Alert(string text)
            {
                Text = text;
            }
        }
    }
}
