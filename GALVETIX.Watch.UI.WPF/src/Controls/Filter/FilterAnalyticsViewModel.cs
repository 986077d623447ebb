/*
 * Drives an analytics filter panel. It builds one view model per filter condition over a shared
 * FilterModel and exposes Show flags that the view uses to decide which conditions appear. It also
 * reacts to measured control widths to choose between a long and a short date-time layout.
 * GetConditions creates the conditions from the model, and SetUsersFilter adds the owner-users
 * condition later, once account data is loaded. Applying ends the edit on every condition, closes
 * the drop-down and may raise StartButtonClick, while reset rolls back everything except the date
 * range. SetCanReset and GetActualFilterChanged look only at the conditions whose Show flag is on,
 * except that GetActualFilterChanged always compares the date range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using DevExpress.Mvvm;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Commands.Aliasing;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.StructureV2;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.UI.WPF.Controls.ExpandableCurvedComboBox;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Categories;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.DesiredFrames;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.EventTypes;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Messages;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.OptionsCallSource;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.OwnerUsers;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Priorities;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Quantity;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.RssiLevel;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.StatusesIM;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.StructureV2;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Subscribers;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Time;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.TimeSpan;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.WorkHours;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter
{
    public class FilterAnalyticsViewModel : FilterViewModel
    {
        private string m_currentUser = null; //Текущий пользователь
        /// <summary>
        /// Account logins from the last SetUsersFilter call that had a server. It and m_currentUser
        /// are kept unchanged when a later call passes null, and this list becomes null when that
        /// server has no Client.
        /// </summary>
        private List<string> m_users = null;

        #region Reports view 

        /// <summary>
        /// Starts with the long date-time condition shown, so the wide layout is used until the
        /// widths are measured; RefreshVisibility may switch it off after that.
        /// </summary>
        public FilterAnalyticsViewModel(FilterModel model, ITree<IData> tree = null) : base(model, tree)
        {
            ShowLongDateTimeCondition = true;
        }

        /// <summary>
        /// Установка параметров списка радиотегов в структуру фильтра
        /// </summary>
        /// <param name="server">Сервер, с которого ведётся загрузка тегов</param>
        public async void SetTagsFilter(DeviceServerWatch server)
        {
            // A null server still leads to the list-based overload, so both subscriber conditions
            // receive an empty tag list rather than keeping whatever they had.
            List<RadioTag> tags = new List<RadioTag>();
            if (server != null)
            {
                // The load runs with CancellationToken.None, so it cannot be cancelled from here.
                // The subscriber conditions are updated only after it completes, and because the
                // method is async void a caller cannot await that moment.
                tags = await server.ServerApi.LoadRadioTags(System.Threading.CancellationToken.None);
            }
            SetTagsFilter(tags);
        }

        /// <summary>
        /// Установка параметров списка радиотегов в структуру фильтра
        /// </summary>
        /// <param name="tags">Список тегов</param>
        public void SetTagsFilter(List<RadioTag> tags)
        {
            // Source and target get the same tag list; the null-conditional skips either condition
            // if GetConditions has not created it yet.
            SubscribersSourceVm?.UpdateValues(tags);
            SubscribersTargetVm?.UpdateValues(tags);
        }

        /// <summary>
        /// Установка параметров списка пользователей в структуру фильтра
        /// </summary>
        /// <param name="server">Сервер, с которого ведётся загрузка пользователей</param>
        public void SetUsersFilter(DeviceServerWatch server)
        {
            if (server != null)
            {
                // The login is taken from the account before the accounts are loaded, so if Client
                // is null the current user still changes while m_users becomes null.
                m_currentUser = server.Account.Login;
                m_users = server.Client?.LoadAccounts()
                    ?.ToList()
                    .Select(el => el.Login)
                    .ToList();
            }

            // GetConditions does not build the owner-users condition. The first call creates and
            // registers it, and later calls only refresh its values with the stored user, logins
            // and server name, which is null for a null server.
            if (OwnerUsersIMVm != null)
            {
                OwnerUsersIMVm.UpdateValues(m_currentUser, m_users, server?.Name);
            }
            else
            {
                OwnerUsersIMVm = new OwnerUsersIMVm(m_model.OwnerUsersParams, m_currentUser, m_users, server?.Name);
                // The new condition opens an edit, gets the shared change listener and joins
                // m_conditions. That way ExecuteApplyCmd, OnResetCmd and change tracking reach it
                // the same way they reach the conditions from GetConditions.
                OwnerUsersIMVm.BeginEdit();
                OwnerUsersIMVm.ValueChanged += ModelChangedListener;
                m_conditions.Add(OwnerUsersIMVm);
            }
        }

        #endregion

        #region Commands

        private ICommand m_applyCmd;
        public ICommand ApplyCmd
        {
            get
            {
                // Created once on first read and cached; CanApplyCmd serves as its can-execute
                // check.
                return m_applyCmd ?? (m_applyCmd = CommandHelper.Instance.NewCmd(ExecuteApplyCmd, CanApplyCmd));
            }
        }

        /// <summary>
        /// Commits every condition's edit and then closes the drop-down. A command argument whose
        /// text is "1" stops there, and any other argument also raises StartButtonClick.
        /// </summary>
        private void ExecuteApplyCmd(object arg)
        {
            foreach (var condition in Conditions)
            {
                condition.EndEdit();
            }

            IsDropDownOpen = false;
            if (arg.ToString() != "1")
                OnStartButtonClick();
        }

        /// <summary>
        /// Returns true when no CanExecuteStart predicate is set. If the predicate throws, the
        /// exception is swallowed and the command is reported as not executable.
        /// </summary>
        public bool CanApplyCmd(object arg)
        {
            try
            {
                bool result = true;
                if (CanExecuteStart != null &&
                 CanExecuteStart(this) == false)
                {
                    result = false;
                }
                return result;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Rolls back every condition except the date range, so the chosen period survives a reset.
        /// CanReset is then cleared directly instead of being recomputed by SetCanReset.
        /// </summary>
        protected override void OnResetCmd(object arg)
        {
            foreach (var condition in m_conditions)
            {
                if (condition is DateTimeRangeVm)
                {
                    continue;
                }

                condition.RollBackEdit();
            }

            CanReset = false;
        }

        public Action<FilterAnalyticsViewModel> OnCanExecuteStart { get; set; }
        /// <summary>
        /// Consulted by CanApplyCmd on each can-execute check, with this view model as its
        /// argument; returning false disables the apply command.
        /// </summary>
        public Predicate<FilterAnalyticsViewModel> CanExecuteStart { get; set; }

        private EventHandler m_startButtonEventHandler;

        public event EventHandler StartButtonClick
        {
            add { m_startButtonEventHandler += value; }
            remove { m_startButtonEventHandler -= value; }
        }

        protected void OnStartButtonClick()
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot lead to invoking null.
            EventHandler handler = m_startButtonEventHandler;
            handler?.Invoke(this, EventArgs.Empty);
        }

        private EventHandler m_backButtonEventHandler;

        public event EventHandler BackButtonClick
        {
            add { m_backButtonEventHandler += value; }
            remove { m_backButtonEventHandler -= value; }
        }

        protected void OnBackButtonClick()
        {
            // Uses the same copy-then-invoke pattern as OnStartButtonClick.
            EventHandler handler = m_backButtonEventHandler;
            handler?.Invoke(this, EventArgs.Empty);
        }

        #endregion Commands

        #region Reports properties

        private bool m_IsDropDownOpen = false;

        /// <summary>
        /// This raises PropertyChanged, so a bound view is told when ExecuteApplyCmd closes the
        /// drop-down.
        /// </summary>
        public bool IsDropDownOpen
        {
            get { return m_IsDropDownOpen; }
            set
            {
                if (value == m_IsDropDownOpen)
                    return;
                m_IsDropDownOpen = value;
                this.OnPropertyChanged("IsDropDownOpen");
            }
        }

        public StructureViewModel ChannelsVm { get; set; }
        public StructureViewModel PeersVm { get; set; }
        public StructureViewModel SystemVm { get; set; }
        public StructureViewModel SystemAndPeersVm { get; set; }
        public StructureViewModel CapacityMaxVm { get; set; }
        public EventTypesParamsVm EventTypesParamsVm { get; set; }
        public DateTimeRangeVm DateTimeRangeVm { get; set; }
        public MessagesParamsVm MessagesVm { get; set; }
        public MessagesParamsVm MessagesRcmVm { get; set; }
        public SubscribersParamsVm SubscribersSourceVm { get; set; }
        public SubscribersParamsVm SubscribersTargetVm { get; set; }
        public TimeSpanParamsVm TimeSpanVm { get; set; }
        public WorkHoursParamsVm WorkHoursVm { get; set; }
        public QuantityParamsVm QuantityVm { get; set; }
        public DesiredFramesParamsVm DesiredScreenFramesVm { get; set; }
        public OptionsCallSourceVm OptionsCallSourceVm { get; set; }
        public MiscOptionsGroupVm MiscOptionsGroupVm { get; set; }
        public ThresholdVm ThresholdVm { get; set; }
        public RssiLevelParamsVm RssiLevelParamsVm { get; set; }
        public AcVoltageVm AcVoltageVm { get; set; }

        private int m_analysticsWidthFull = 0;
        /// <summary>
        /// Becomes true the first time the long date-time, conditions and button widths are all
        /// positive, and nothing here sets it back to false. From then on RefreshVisibility acts on
        /// every width change.
        /// </summary>
        private bool m_filterMeasured = false;
        private int m_filterConditionsWidth = 0;
        public int FilterConditionsWidth
        {
            get { return m_filterConditionsWidth; }
            set
            {
                // Values below 2 are ignored, so a reported 0 or 1 never overwrites a measured
                // width. Any accepted change recomputes the layout.
                if (value != m_filterConditionsWidth && value >=2)
                {
                    m_filterConditionsWidth = value;
                    RefreshFilterWidth();
                }
            }
        }

        private int m_filterDateTimeShortWidth = 0;
        public int FilterDateTimeShortWidth
        {
            get { return m_filterDateTimeShortWidth; }
            set
            {
                // The short date-time width has the same lower bound of 2 and triggers the same
                // refresh. RefreshFilterWidth and RefreshVisibility, however, compute only with
                // the long width.
                if (value != m_filterDateTimeShortWidth && value >= 2)
                {
                    m_filterDateTimeShortWidth = value;
                    RefreshFilterWidth();
                }
            }
        }

        private int m_filterDateTimeLongWidth = 0;
        public int FilterDateTimeLongWidth
        {
            get { return m_filterDateTimeLongWidth; }
            set
            {
                if (value != m_filterDateTimeLongWidth && value >= 2)
                {
                    m_filterDateTimeLongWidth = value;
                    RefreshFilterWidth();
                }
            }
        }

        private int m_filterWidth = 0;
        public int FilterWidth
        {
            get { return m_filterWidth; }
            set
            {
                // Unlike the measured widths, this accepts any value, including 0 or negatives;
                // RefreshVisibility simply does nothing while the value is not positive.
                if (value == m_filterWidth)
                    return;

                m_filterWidth = value;
                RefreshVisibility();
            }
        }

        /// <summary>
        /// Example: long 300 and conditions 500 with button still 0 stores 800 as the full width
        /// but leaves the panel unmeasured. Once FilterButtonWidth becomes 150, all three are
        /// positive and visibility is evaluated.
        /// </summary>
        protected override void RefreshFilterWidth()
        {
            m_analysticsWidthFull = FilterDateTimeLongWidth + FilterConditionsWidth;
            if (FilterDateTimeLongWidth > 0 && FilterConditionsWidth > 0 && FilterButtonWidth>0)
            {
                m_filterMeasured = true;
                RefreshVisibility();
            }
        }

        private int m_filterButtonWidth = 0;
        public int FilterButtonWidth
        {
            get { return m_filterButtonWidth; }
            set
            {
                if (value == m_filterButtonWidth)
                    return;

                // This setter stores the value and refreshes the measured widths, so a changed
                // button width takes effect at once.
                m_filterButtonWidth = value;
                RefreshFilterWidth();
            }
        }

        /// <summary>
        /// Does nothing until the panel is measured and the available width is positive, so early
        /// layout passes keep the constructor's choice of the long layout.
        /// </summary>
        protected override void RefreshVisibility()
        {
            if (FilterWidth <= 0 || !m_filterMeasured)
                return;
            // Example: long 300 plus conditions 500 gives 800, and a filter of 1000 minus a button
            // of 150 leaves 850, so the long form is shown. At a filter width of 900 only 750
            // remains and the short form is used. Equal values also choose the short form.
            ShowLongDateTimeCondition = FilterDateTimeLongWidth + FilterConditionsWidth <
                                        FilterWidth - FilterButtonWidth;
        }

        private bool m_showCheckBtn = false;
        public bool ShowCheckBtn
        {
            get { return m_showCheckBtn; }
            set
            {
                if (value != m_showCheckBtn)
                {
                    m_showCheckBtn = value;
                    this.OnPropertyChanged("ShowCheckBtn");
                }
            }
        }

        private bool m_showObjects = false;
        public bool ShowObjects
        {
            get { return m_showObjects; }
            set
            {
                if (value == m_showObjects)
                    return;

                m_showObjects = value;
                // Turning this on sets the model's structure type to Objects. Turning it off sets
                // Unset even if another structure flag (peers, system, system-and-peers, capacity)
                // is still on, because all five share this one model field.
                this.Model.StructureModelType = value ? ApplicationType.Objects : ApplicationType.Unset;
                this.OnPropertyChanged("ShowObjects");
            }
        }

        private bool m_showSystem = false;
        public bool ShowSystem
        {
            get { return m_showSystem; }
            set
            {
                if (value == m_showSystem)
                    return;

                m_showSystem = value;
                this.Model.StructureModelType = value ? ApplicationType.SystemLevel : ApplicationType.Unset;
                this.OnPropertyChanged("ShowSystem");
            }
        }

        private bool m_showSystemAndPeers = false;
        public bool ShowSystemAndPeers
        {
            get { return m_showSystemAndPeers; }
            set
            {
                if (value == m_showSystemAndPeers)
                    return;

                m_showSystemAndPeers = value;
                this.Model.StructureModelType = value ? ApplicationType.SystemAndPeerLevel : ApplicationType.Unset;
                this.OnPropertyChanged("ShowSystemAndPeers");
            }
        }

        private bool m_showPeers = false;
        public bool ShowPeers
        {
            get { return m_showPeers; }
            set
            {
                if (value == m_showPeers)
                    return;

                m_showPeers = value;
                this.Model.StructureModelType = value ? ApplicationType.PeerLevel : ApplicationType.Unset;
                this.OnPropertyChanged("ShowPeers");
            }
        }

        private bool m_showCapacityMax = false;
        public bool ShowCapacityMax
        {
            get { return m_showCapacityMax; }
            set
            {
                if (value == m_showCapacityMax)
                    return;

                m_showCapacityMax = value;
                this.Model.StructureModelType = value ? ApplicationType.CapacityMax : ApplicationType.Unset;
                this.OnPropertyChanged("ShowCapacityMax");
            }
        }

        private bool m_showSubscribersSource = false;
        public bool ShowSubscribersSource
        {
            get { return m_showSubscribersSource; }
            set
            {
                if (value == m_showSubscribersSource)
                    return;

                m_showSubscribersSource = value;
                this.OnPropertyChanged("ShowSubscribersSource");
            }
        }

        /// <summary>
        /// ShowRadios and ShowSubscribersSource both put SubscribersSourceVm into SetCanReset and
        /// GetActualFilterChanged; either one being on is enough.
        /// </summary>
        private bool m_showRadios = false;
        public bool ShowRadios
        {
            get { return m_showRadios;}
            set
            {
                if (value == m_showRadios)
                    return;

                m_showRadios = value;
                this.OnPropertyChanged("ShowRadios");
            }
        }

        private bool m_showSubscribersTarget = false;
        public bool ShowSubscribersTarget
        {
            get { return m_showSubscribersTarget; }
            set
            {
                if (value == m_showSubscribersTarget)
                    return;

                m_showSubscribersTarget = value;
                this.OnPropertyChanged("ShowSubscribersTarget");
            }
        }

        private bool m_showRssiLevel;
        public bool ShowRssiLevel
        {
            get { return m_showRssiLevel; }
            set
            {
                if (value == m_showRssiLevel)
                    return;

                m_showRssiLevel = value;
                this.OnPropertyChanged("ShowRssiLevel");
            }
        }

        private bool m_showAcVoltageVm;
        public bool ShowAcVoltageVm
        {
            get { return m_showAcVoltageVm; }
            set
            {
                if (value == m_showAcVoltageVm)
                    return;

                m_showAcVoltageVm = value;
                this.OnPropertyChanged("ShowAcVoltageVm");
            }
        }

        /// <summary>
        /// This one flag gates ThresholdVm and TimeSpanVm in SetCanReset, and QuantityVm and
        /// TimeSpanVm in GetActualFilterChanged. In SetCanReset, QuantityVm is gated by
        /// ShowQuantity instead.
        /// </summary>
        private bool m_showTimeThreshold;
        public bool ShowTimeThreshold
        {
            get { return m_showTimeThreshold; }
            set
            {
                if (value == m_showTimeThreshold)
                    return;

                m_showTimeThreshold = value;
                this.OnPropertyChanged("ShowTimeThreshold");
            }
        }

        private bool m_showMessages;
        public bool ShowMessages
        {
            get { return m_showMessages; }
            set
            {
                if (value == m_showMessages)
                    return;

                m_showMessages = value;
                this.OnPropertyChanged("ShowMessages");
            }
        }

        private bool m_showLongDateTimeCondition = false;
        /// <summary>
        /// Set to true by the constructor and afterwards recomputed by RefreshVisibility from the
        /// measured widths.
        /// </summary>
        public bool ShowLongDateTimeCondition
        {
            get { return m_showLongDateTimeCondition; }
            set
            {
                if (value == m_showLongDateTimeCondition)
                    return;

                m_showLongDateTimeCondition = value;
                this.OnPropertyChanged("ShowLongDateTimeCondition");
            }
        }

        private bool m_showRcmMessages;
        public bool ShowRcmMessages
        {
            get { return m_showRcmMessages; }
            set
            {
                if (value == m_showRcmMessages)
                    return;

                m_showRcmMessages = value;
                this.OnPropertyChanged("ShowRcmMessages");
            }
        }

        private bool m_showWorkHours;
        public bool ShowWorkHours
        {
            get { return m_showWorkHours; }
            set
            {
                if (value == m_showWorkHours)
                    return;

                m_showWorkHours = value;
                this.OnPropertyChanged("ShowWorkHours");
            }
        }

        private bool m_showQuantity;
        public bool ShowQuantity
        {
            get { return m_showQuantity; }
            set
            {
                if (value == m_showQuantity)
                    return;

                m_showQuantity = value;
                this.OnPropertyChanged("ShowQuantity");
            }
        }

        private bool m_showDesiredScreenFrames;
        public bool ShowDesiredScreenFrames
        {
            get { return m_showDesiredScreenFrames; }
            set
            {
                if (value == m_showDesiredScreenFrames)
                    return;
                m_showDesiredScreenFrames = value;
                this.OnPropertyChanged("ShowDesiredScreenFrames");
            }
        }

        private bool m_showMiscOptions;
        public bool ShowMiscOptions
        {
            get { return m_showMiscOptions; }
            set
            {
                if (value == m_showMiscOptions)
                    return;

                m_showMiscOptions = value;
                this.OnPropertyChanged("ShowMiscOptions");
                // The group view model and ShowMiscOptionsGroup follow this flag only once
                // MiscOptionsGroupVm exists. Before GetConditions has run, changing this flag
                // leaves the group flag untouched.
                if (MiscOptionsGroupVm != null)
                {
                    MiscOptionsGroupVm.ShowmOptionsCallSource = ShowMiscOptions;
                    ShowMiscOptionsGroup = ShowMiscOptions;
                }
            }
        }
        
        private bool m_showRules;
        public bool ShowRules
        {
            get { return m_showRules; }
            set
            {
                if (value == m_showRules)
                    return;

                m_showRules = value;
                this.OnPropertyChanged("ShowRules");
            }
        }

        private bool m_showMiscOptionsGroup;
        public bool ShowMiscOptionsGroup
        {
            get { return m_showMiscOptionsGroup; }
            set
            {
                if (value == m_showMiscOptionsGroup) 
                    return;
                
                m_showMiscOptionsGroup = value;
                this.OnPropertyChanged("ShowMiscOptionsGroup");
            }
            
        }

        private bool m_showEventTypes;
        public bool ShowEventTypes
        {
            get { return m_showEventTypes; }
            set
            {
                if (value == m_showEventTypes)
                    return;

                m_showEventTypes = value;
                this.OnPropertyChanged("ShowEventTypes");
            }
        }

        /// <summary>
        /// Has no backing field and stores its value in the date range condition. It reads false
        /// when there is no DateTimeRangeVm, a set before one exists is dropped, and this setter
        /// raises no PropertyChanged of its own.
        /// </summary>
        public bool ShowTimeFrame
        {
            get => DateTimeRangeVm?.ShowTimeFrame == true;
            set
            {
                if (DateTimeRangeVm != null)
                {
                    DateTimeRangeVm.ShowTimeFrame = value;
                }
            }
        }

        /// <summary>
        /// Starts true. Toggling it adds or removes the last-15-minutes preset on the date range
        /// whenever that condition exists. The flag and the notification still change when the
        /// condition does not exist, so the preset list can then disagree with the flag.
        /// </summary>
        private bool m_Show15Min = true;
        public bool Show15Min
        {
            get { return m_Show15Min; }
            set
            {
                if (value == m_Show15Min)
                    return;
                m_Show15Min = value;

                if (value && DateTimeRangeVm != null)
                {
                    DateTimeRangeVm.AddPreset(Objects.Filter.Conditions.Models.Time.Presets.Relative.RelativeTimePreset.Last15Minutes);
                }
                else if (DateTimeRangeVm != null)
                {
                    DateTimeRangeVm.RemovePreset(Objects.Filter.Conditions.Models.Time.Presets.Relative.RelativeTimePreset.Last15Minutes);
                }

                OnPropertyChanged("Show15Min");
            }
        }

        private bool m_showCategoriesIM = false;
        public bool ShowCategoriesIM
        {
            get { return m_showCategoriesIM; }
            set
            {
                if (value == m_showCategoriesIM) 
                    return;

                m_showCategoriesIM = value;
                this.OnPropertyChanged("ShowCategoriesIM");
            }
        }

        public CategoriesIMParamsVm CategoriesIMParamsVm { get; set; }

        private bool m_showStatusesIncident = false;
        public bool ShowStatusesIncident
        {
            get { return m_showStatusesIncident; }
            set
            {
                if (value == m_showStatusesIncident) 
                    return;

                m_showStatusesIncident = value;
                this.OnPropertyChanged("ShowStatusesIncident");
            }
        }

        private bool m_showStatusesSlaIncident = false;
        public bool ShowStatusesSlaIncident
        {
            get { return m_showStatusesSlaIncident; }
            set
            {
                if (value == m_showStatusesSlaIncident) 
                    return;

                m_showStatusesSlaIncident = value;
                this.OnPropertyChanged("ShowStatusesSlaIncident");
            }
        }

        public StatusesIMVm StatusesIncidentVm { get; set; }
        public StatusesIMVm StatusesSlaIMVm { get; set; }
        public PrioritiesIMVm PrioritiesIMVm { get; set; }

        private bool m_showPriorities = false;
        public bool ShowPriorities
        {
            get { return m_showPriorities; }
            set
            {
                if (value == m_showPriorities)
                    return;

                m_showPriorities = value;
                this.OnPropertyChanged("ShowPriorities");
            }
        }

        private bool m_showOwnerUsers;
        public bool ShowOwnerUsers
        {
            get { return m_showOwnerUsers; }
            set
            {
                if (value == m_showOwnerUsers) 
                    return;

                m_showOwnerUsers = value;
                this.OnPropertyChanged("ShowOwnerUsers");
            }
        }

        private bool m_showDateRange;
        public bool ShowDateRange
        {
            get { return m_showDateRange; }
            set
            {
                if (value == m_showDateRange)
                    return;

                m_showDateRange = value;
                this.OnPropertyChanged("ShowDateRange");
            }
        }

        #endregion Reports properties

        #region Reports view methods

        /// <summary>
        /// Asks every condition to reload its UI state from its model. It goes through Conditions,
        /// which SetUsersFilter also extends via m_conditions.
        /// </summary>
        public void UpdateUiFromModel()
        {
            foreach (var condition in Conditions)
            {
                condition.UpdateUiFromModel();
            }
        }

        /// <summary>
        /// Resets the panel to a baseline: every condition flag is off and the 15-minute preset is
        /// on. ShowDateRange is not touched, and ShowMiscOptionsGroup changes only through
        /// ShowMiscOptions, which needs MiscOptionsGroupVm. The structure flags each end with the
        /// model's structure type at Unset.
        /// </summary>
        public void HideAll()
        {
            ShowObjects = false;
            ShowPeers = false;
            ShowSystem = false;
            ShowCapacityMax = false;
            ShowSystemAndPeers = false;
            ShowSubscribersSource = false;
            ShowRadios = false;
            ShowSubscribersTarget = false;
            ShowTimeThreshold = false;
            ShowMessages = false;
            ShowRcmMessages = false;
            ShowWorkHours = false;
            ShowQuantity = false;
            ShowDesiredScreenFrames = false;
            ShowMiscOptions = false;
            ShowRules = false;
            ShowRssiLevel = false;
            ShowAcVoltageVm = false;
            ShowEventTypes = false;
            ShowTimeFrame = false;
            Show15Min = true;
            ShowCategoriesIM = false;
            ShowStatusesSlaIncident = false;
            ShowStatusesIncident = false;
            ShowOwnerUsers = false;
            ShowPriorities = false;
            // DateTimeRangeVm is used without a null check, so HideAll needs GetConditions to have
            // built the date range condition.
            DateTimeRangeVm.DegradationMode = false;
        }

        /// <summary>
        /// Reports whether this filter differs from actualVm in any visible condition, comparing
        /// each pair of models with Equals. A null actualVm gives false, and the first difference
        /// found ends the evaluation with true. The date range is compared regardless of flags, so
        /// with every flag off, a different period alone gives true.
        /// </summary>
        public bool GetActualFilterChanged(FilterAnalyticsViewModel actualVm)
        {
            return !(actualVm is null) && (
                       ((ShowMiscOptions || ShowMiscOptionsGroup) &&
                        !OptionsCallSourceVm.Model.Equals(actualVm.OptionsCallSourceVm.Model)) ||
                       (ShowMessages && !MessagesVm.Model.Equals(actualVm.MessagesVm.Model)) ||
                       (ShowSubscribersTarget && !SubscribersTargetVm.Model.Equals(actualVm.SubscribersTargetVm.Model)) ||
                       (ShowWorkHours && !WorkHoursVm.Model.Equals(actualVm.WorkHoursVm.Model)) ||
                       ((ShowSubscribersSource || ShowRadios) && !SubscribersSourceVm.Model.Equals(actualVm.SubscribersSourceVm.Model)) ||
                       (ShowTimeThreshold && !QuantityVm.Model.Equals(actualVm.QuantityVm.Model)) ||
                       (ShowEventTypes && !EventTypesParamsVm.Model.Equals(actualVm.EventTypesParamsVm.Model)) ||
                       (ShowTimeThreshold && !TimeSpanVm.Model.Equals(actualVm.TimeSpanVm.Model)) || 
                       (ShowRssiLevel && !RssiLevelParamsVm.Model.Equals(actualVm.RssiLevelParamsVm.Model)) ||
                       (ShowAcVoltageVm && !AcVoltageVm.Model.Equals(actualVm.AcVoltageVm.Model)) ||
                       !DateTimeRangeVm.Model.Equals(actualVm.DateTimeRangeVm.Model));
        }
        
        /// <summary>
        /// CanReset becomes true when at least one visible condition reports HasChanged. Hidden
        /// conditions are never asked, so their edits cannot enable reset. OwnerUsersIMVm is read
        /// only when ShowOwnerUsers is on, and it exists only after SetUsersFilter.
        /// </summary>
        public override void SetCanReset()
        {
            CanReset = (ShowPeers && PeersVm.HasChanged()) ||
                       (ShowObjects && ChannelsVm.HasChanged()) ||
                       (ShowSystem && SystemVm.HasChanged()) ||
                       (ShowSystemAndPeers && SystemAndPeersVm.HasChanged()) ||
                       (ShowCapacityMax && CapacityMaxVm.HasChanged()) ||
                       ((ShowSubscribersSource || ShowRadios) && SubscribersSourceVm.HasChanged()) ||
                       (ShowSubscribersTarget && SubscribersTargetVm.HasChanged()) ||
                       (ShowMessages && MessagesVm.HasChanged()) ||
                       (ShowRcmMessages && MessagesRcmVm.HasChanged()) ||
                       (ShowWorkHours && WorkHoursVm.HasChanged()) ||
                       (ShowQuantity && QuantityVm.HasChanged()) ||
                       (ShowDesiredScreenFrames && DesiredScreenFramesVm.HasChanged()) ||
                       ((ShowMiscOptions || ShowMiscOptionsGroup) && OptionsCallSourceVm.HasChanged()) ||
                       (ShowTimeThreshold && ThresholdVm.HasChanged()) ||
                       (ShowTimeThreshold && TimeSpanVm.HasChanged()) ||
                       (ShowRssiLevel && RssiLevelParamsVm.HasChanged()) ||
                       (ShowAcVoltageVm && AcVoltageVm.HasChanged()) ||
                       (ShowEventTypes && EventTypesParamsVm.HasChanged()) ||
                       (ShowStatusesIncident && StatusesIncidentVm.HasChanged()) ||
                       (ShowStatusesSlaIncident && StatusesSlaIMVm.HasChanged()) ||
                       (ShowCategoriesIM && CategoriesIMParamsVm.HasChanged()) ||
                       (ShowPriorities && PrioritiesIMVm.HasChanged()) ||
                       (ShowOwnerUsers && OwnerUsersIMVm.HasChanged());
        }

        #endregion Reports view methods

        #region Conditions

        /// <summary>
        /// Builds every condition view model from the filter model and stores each in its property
        /// so the Show flags, SetCanReset and GetActualFilterChanged can reach them. The returned
        /// list sets the order in which the conditions are held.
        /// </summary>
        protected override List<ExpandableItemVm> GetConditions(FilterModel model, ITree<IData> tree)
        {
            ChannelsVm = new StructureViewModel(() => Watch.UI.WPF.Properties.Resources.Instance.Filtering_Channels,
                                                model.ChannelLevelParamsV2, tree);
            PeersVm = new StructureViewModel(() => Watch.UI.WPF.Properties.Resources.Instance.Filtering_Peers, model.PeerLevelParamsV2, tree);
            SystemVm = new StructureViewModel(() => Watch.UI.WPF.Properties.Resources.Instance.Filtering_Systems, model.SystemLevelParamsV2, tree);
            SystemAndPeersVm = new StructureViewModel(() => Watch.UI.WPF.Properties.Resources.Instance.Filtering_SystemsAndPeers, model.SystemAndPeerLevelParams, tree);
            CapacityMaxVm = new StructureViewModel(() => Properties.Resources.Filtering_CapMaxSystems,
                                                   model.SystemCapacityMaxParams, tree);
            DateTimeRangeVm = new DateTimeRangeVm(model.TimeParams);
            SubscribersSourceVm = new SubscribersParamsVm(() => Watch.UI.WPF.Properties.Resources.Instance.Filtering_SubscribersSource,
                m_model.SubscribersSourceParams);
            SubscribersTargetVm = new SubscribersParamsVm(() => Watch.UI.WPF.Properties.Resources.Instance.Filtering_SubscribersTarget,
                m_model.SubscribersTargetParams);
            MessagesVm = new MessagesParamsVm(() => Watch.UI.WPF.Properties.Resources.Instance.Filtering_Messages, m_model.MessagesParams);
            MessagesRcmVm = new MessagesParamsVm(() => Watch.UI.WPF.Properties.Resources.Instance.Filtering_MessagesRcm, m_model.RcmMessagesParams, true);
            TimeSpanVm = new TimeSpanParamsVm(m_model.TimeSpanParams);
            WorkHoursVm = new WorkHoursParamsVm(m_model.WorkHoursParams);
            QuantityVm = new QuantityParamsVm(m_model.QuantityParams);
            DesiredScreenFramesVm =new DesiredFramesParamsVm(m_model.DesiredScreenFramesParams);
            OptionsCallSourceVm = new OptionsCallSourceVm(m_model.OptionsCallSourceParams);
            // MiscOptionsGroupVm wraps OptionsCallSourceVm, and ThresholdVm wraps TimeSpanVm and
            // QuantityVm. These inner view models are therefore in the list both by themselves and
            // inside their group.
            MiscOptionsGroupVm = new MiscOptionsGroupVm(OptionsCallSourceVm, null);
            ThresholdVm = new ThresholdVm(TimeSpanVm, QuantityVm);
            EventTypesParamsVm = new EventTypesParamsVm(() => Watch.UI.WPF.Properties.Resources.Instance.txtEventType, model.StatusEventsParams, false);
            RssiLevelParamsVm = new RssiLevelParamsVm(model.RssiLevelModel);
            AcVoltageVm = new AcVoltageVm(model.AcVoltageModel);
            CategoriesIMParamsVm = new CategoriesIMParamsVm(() => Watch.UI.WPF.Properties.Resources.Instance.Filtering_MessagesRcm, m_model.CategoryIMParams, true);
            StatusesIncidentVm = new StatusesIMVm(m_model.StatusesParams, true, () => Watch.UI.WPF.Properties.Resources.Instance.txt_im_Status);
            StatusesSlaIMVm = new StatusesIMVm(m_model.StatusesSlaParams, true, () => Watch.UI.WPF.Properties.Resources.Instance.Header_SLA);
            PrioritiesIMVm = new PrioritiesIMVm(m_model.PrioritiesParams);

            // OptionsCallSourceVm and the owner-users condition are not in this list. The
            // owner-users condition joins m_conditions later through SetUsersFilter.
            return new List<ExpandableItemVm>
            {
                AcVoltageVm,
                DateTimeRangeVm,
                ChannelsVm,
                PeersVm,
                SystemAndPeersVm,
                CapacityMaxVm,
                SystemVm,
                SubscribersSourceVm,
                SubscribersTargetVm,
                MessagesVm,
                MessagesRcmVm,
                TimeSpanVm,
                WorkHoursVm,
                QuantityVm,
                DesiredScreenFramesVm,
                MiscOptionsGroupVm,
                ThresholdVm,
                EventTypesParamsVm,
                RssiLevelParamsVm,
                CategoriesIMParamsVm,
                StatusesIncidentVm,
                StatusesSlaIMVm,
                PrioritiesIMVm,
            };
        }

        #endregion

        /// <summary>
        /// Null until SetUsersFilter first runs; after that the same instance is reused and only
        /// its values are refreshed.
        /// </summary>
        public OwnerUsersIMVm OwnerUsersIMVm { get; set; }

        /// <summary>
        /// Starts true and raises PropertyChanged under its own name only when the value actually
        /// changes.
        /// </summary>
        private bool m_commandIsFinished = true;
        public bool CommandIsFinished
        {
            get { return m_commandIsFinished; }
            set
            {
                if ((value == m_commandIsFinished))
                    return;
                m_commandIsFinished = value;
                OnPropertyChanged(nameof(CommandIsFinished));
            }
        }
    }
}
