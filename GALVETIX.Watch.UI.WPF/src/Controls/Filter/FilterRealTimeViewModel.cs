/*
 * Real-time filter view model that builds its condition view models and adapts the layout to the
 * available width. The base constructor calls GetConditions, which creates subscriber source and
 * target, messages, call-source options, RCM visibility, a misc options group and real-time
 * presets. The view reports each section's measured width. RefreshFilterWidth sums those widths,
 * and RefreshVisibility compares the sums with the free space. It then either shows RCM and
 * call-source options on their own or folds them into the misc group, and collapses the presets
 * when even that does not fit. Radio tags loaded from a server fill both subscriber lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Watch.Objects.Commands.Aliasing;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.UI.WPF.Controls.ExpandableCurvedComboBox;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Messages;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.OptionsCallSource;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.ShowRCM;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Subscribers;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Time;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Properties;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter
{
    public class FilterRealTimeViewModel : FilterViewModel
    {
        /// <summary>
        /// The base constructor has already run GetConditions, so the condition properties are set
        /// when this body runs.
        /// </summary>
        public FilterRealTimeViewModel(FilterModel model, ITree<IData> tree = null) : base(model, tree)
        {
            ShowMiscOptions = true;
            ShowRcmMessages = true;
            if (MessagesVm != null && RcmShowVm != null)
            {
                // The messages condition's RCM selection starts as the inverse of the RCM
                // condition's Hide flag.
                MessagesVm.ShowRcmSelected = !RcmShowVm.Hide;
            }

            // A change to RCM visibility refreshes the misc options group summary, which also
            // holds the RCM option.
            RcmShowVm.ValueChanged += RcmShowVmOnValueChanged;
        }

        private void RcmShowVmOnValueChanged(object sender, PropertyChangedEventArgs e)
        {
            MiscOptionsGroupVm.UpdateInfo();
        }


        #region Commands

        /// <summary>
        /// With a null server, an empty list is passed on, so both subscriber lists are updated
        /// with no tags. The load cannot be cancelled.
        /// </summary>
        public async void SetTagsFilter(DeviceServerWatch server)
        {
            var list = new List<RadioTag>();
            if (server != null)
            {
                list = await server.ServerApi.LoadRadioTags(CancellationToken.None);
            }

            SetTagsFilter(list);
        }

        public void SetTagsFilter(List<RadioTag> tags)
        {
            // Source and target subscriber lists receive the same tag list; a missing condition is
            // skipped.
            SubscribersSourceVm?.UpdateValues(tags);
            SubscribersTargetVm?.UpdateValues(tags);
        }

        #endregion

        #region Properties

        private bool m_IsDropDownOpen;

        /// <summary>
        /// Stored without raising PropertyChanged.
        /// </summary>
        public bool IsDropDownOpen
        {
            get
            {
                return m_IsDropDownOpen;
            }

            set
            {
                m_IsDropDownOpen = value;
            }
        }

        public bool IsApplyForAllTabs { get; set; }

        private string m_applyText;

        public string ApplyText
        {
            get
            {
                return m_applyText;
            }
            set
            {
                m_applyText = value;
                OnPropertyChanged(nameof(ApplyText));
            }
        }

        private string m_applyHideText;

        public string ApplyHideText
        {
            get
            {
                return m_applyHideText;
            }
            set
            {
                m_applyHideText = value;
                OnPropertyChanged(nameof(ApplyHideText));
            }
        }

        public SubscribersParamsVm SubscribersSourceVm { get; set; }

        public SubscribersParamsVm SubscribersTargetVm { get; set; }

        public MessagesParamsVm MessagesVm { get; set; }

        public MiscOptionsGroupVm MiscOptionsGroupVm { get; set; }

        public OptionsCallSourceVm OptionsCallSourceVm { get; set; }

        public ShowRcmVm RcmShowVm { get; set; }

        public RealTimePresetsVm RealTimePresetsVm { get; set; }

        #endregion

        #region DynamicWidth

        private int m_realTimeWidthFull;
        private int m_realTimeWidthWithoutMiscOptions;
        private bool m_filterMeasured;

        private int m_filterSubscriberWidth;
        /// <summary>
        /// Unchanged values and values below 2 are ignored, so a section not yet laid out does not
        /// count as measured. Each accepted width recomputes the totals.
        /// </summary>
        public int FilterSubscriberWidth
        {
            get
            {
                return m_filterSubscriberWidth;
            }
            set
            {
                if (value == m_filterSubscriberWidth || value < 2)
                {
                    return;
                }

                m_filterSubscriberWidth = value;
                RefreshFilterWidth();
            }
        }

        private int m_filterMessagesWidth;
        public int FilterMessagesWidth
        {
            get
            {
                return m_filterMessagesWidth;
            }
            set
            {
                if (value == m_filterMessagesWidth || value < 2)
                {
                    return;
                }

                m_filterMessagesWidth = value;
                RefreshFilterWidth();
            }
        }

        private int m_filterMiscOptionsWidth;
        public int FilterMiscOptionsWidth
        {
            get
            {
                return m_filterMiscOptionsWidth;
            }
            set
            {
                if (value == m_filterMiscOptionsWidth || value < 2)
                {
                    return;
                }

                m_filterMiscOptionsWidth = value;
                RefreshFilterWidth();
            }
        }

        private int m_filterRealTimeWidth;
        public int FilterRealTimeWidth
        {
            get
            {
                return m_filterRealTimeWidth;
            }
            set
            {
                if (value == m_filterRealTimeWidth || value < 2)
                {
                    return;
                }

                // Width of the real-time presets is only kept, and only triggers a refresh, while
                // the presets are expanded, since a collapsed presets group reports a smaller width.
                if (RealTimePresetsVm != null && !RealTimePresetsVm.Collapsed)
                {
                    m_filterRealTimeWidth = value;
                    RefreshFilterWidth();
                }
            }
        }

        private int m_filterWidth;
        /// <summary>
        /// Total width available to the filter; a change re-evaluates the layout directly, because
        /// the section sums are already stored.
        /// </summary>
        public int FilterWidth
        {
            get
            {
                return m_filterWidth;
            }
            set
            {
                if (value != m_filterWidth)
                {
                    m_filterWidth = value;
                    RefreshVisibility();
                }
            }
        }

        private int m_filterButtonWidth;
        /// <summary>
        /// Width kept free for the filter buttons and subtracted from FilterWidth when fitting.
        /// Setting it triggers no refresh, so it takes effect on the next width change.
        /// </summary>
        public int FilterButtonWidth
        {
            get
            {
                return m_filterButtonWidth;
            }
            set
            {
                if (value == m_filterButtonWidth)
                {
                    return;
                }

                m_filterButtonWidth = value;
            }
        }

        private bool m_showCheckBtn;
        public bool ShowCheckBtn
        {
            get
            {
                return m_showCheckBtn;
            }
            set
            {
                if (value != m_showCheckBtn)
                {
                    m_showCheckBtn = value;
                    OnPropertyChanged(nameof(ShowCheckBtn));
                }
            }
        }

        private bool m_showMiscOptions;
        public bool ShowMiscOptions
        {
            get
            {
                return m_showMiscOptions;
            }
            set
            {
                if (value == m_showMiscOptions)
                {
                    return;
                }

                m_showMiscOptions = value;
                OnPropertyChanged(nameof(ShowMiscOptions));
            }
        }

        private bool m_showRcmMessages;
        public bool ShowRcmMessages
        {
            get
            {
                return m_showRcmMessages;
            }
            set
            {
                if (value == m_showRcmMessages)
                {
                    return;
                }

                m_showRcmMessages = value;
                OnPropertyChanged(nameof(ShowRcmMessages));
            }
        }

        private bool m_showMiscOptionsGroup;
        public bool ShowMiscOptionsGroup
        {
            get
            {
                return m_showMiscOptionsGroup;
            }
            set
            {
                if (value != m_showMiscOptionsGroup)
                {
                    m_showMiscOptionsGroup = value;
                    OnPropertyChanged(nameof(ShowMiscOptionsGroup));
                }
            }
        }

        private bool m_canExecuteCmd;
        public bool CanExecuteCmd
        {
            get
            {
                return m_canExecuteCmd;
            }
            set
            {
                if (value != m_canExecuteCmd)
                {
                    m_canExecuteCmd = value;
                    OnPropertyChanged(nameof(CanExecuteCmd));
                }
            }
        }

        /// <summary>
        /// Change events from conditions hidden in the current layout are dropped, so they neither
        /// raise FilterChanged nor update CanReset. The misc group counts only while it is shown.
        /// RCM and call-source options count only while shown on their own. After RefreshVisibility
        /// these two states are always the inverse of each other.
        /// </summary>
        protected override void ModelChangedListener(object sender, PropertyChangedEventArgs e)
        {
            if (sender is MiscOptionsGroupVm && !ShowMiscOptionsGroup)
            {
                return;
            }

            if (sender is ShowRcmVm && !ShowRcmMessages)
            {
                return;
            }

            if (sender is OptionsCallSourceVm && !ShowMiscOptions)
            {
                return;
            }

            base.ModelChangedListener(sender, e);
        }

        /// <summary>
        /// Runs from the base constructor. Labels are passed as functions, so resource text is read
        /// each time it is needed. The call-source and RCM view models are also handed to the misc
        /// group, so the same instances appear both in the list and inside the group. The list
        /// order is the order in which the base class begins editing and subscribes.
        /// </summary>
        protected override List<ExpandableItemVm> GetConditions(FilterModel model, ITree<IData> tree = null)
        {
            SubscribersSourceVm = new SubscribersParamsVm(() => Resources.Instance.Filtering_SubscribersSource, model.SubscribersSourceParams);
            SubscribersTargetVm = new SubscribersParamsVm(() => Resources.Instance.Filtering_SubscribersTarget, model.SubscribersTargetParams);
            OptionsCallSourceVm = new OptionsCallSourceVm(model.OptionsCallSourceParams);
            RealTimePresetsVm = new RealTimePresetsVm(model.TimeParams);
            MessagesVm = new MessagesParamsVm(() => Resources.Instance.Filtering_Messages, model.MessagesParams, false, true);
            RcmShowVm = new ShowRcmVm(model.ShowRcmParams);
            MiscOptionsGroupVm = new MiscOptionsGroupVm(OptionsCallSourceVm, RcmShowVm)
                {ShowRcmMessages = true, ShowmOptionsCallSource = true};

            var condition = new List<ExpandableItemVm>
            {
                SubscribersSourceVm,
                SubscribersTargetVm,
                MessagesVm,
                OptionsCallSourceVm,
                RcmShowVm,
                MiscOptionsGroupVm,
                RealTimePresetsVm
            };

            return condition;
        }
        #endregion

        /// <summary>
        /// Example: subscriber 200, messages 150, misc 120 and real-time 180 give a full width of
        /// 650, or 530 without misc options.
        /// </summary>
        protected override void RefreshFilterWidth()
        {
            m_realTimeWidthFull = FilterSubscriberWidth + FilterMessagesWidth + FilterMiscOptionsWidth + FilterRealTimeWidth;
            m_realTimeWidthWithoutMiscOptions = FilterSubscriberWidth + FilterMessagesWidth + FilterRealTimeWidth;

            // The setters reject values below 2, so all four sections must have reported a width
            // before layout decisions start. Once set, the flag stays true.
            if (FilterSubscriberWidth > 0 && FilterMessagesWidth > 0 && FilterMiscOptionsWidth > 0 && FilterRealTimeWidth > 0)
            {
                m_filterMeasured = true;
                RefreshVisibility();
            }
        }

        /// <summary>
        /// Example with the sums above, FilterWidth 700 and FilterButtonWidth 100: 600 is free.
        /// Because 650 &gt; 600, the group is shown and the standalone RCM and call-source options
        /// are hidden. Because 530 ≤ 600, the presets stay expanded. At FilterWidth 600, only 500
        /// is free, so the presets collapse too.
        /// </summary>
        protected override void RefreshVisibility()
        {
            if (FilterWidth <= 0 || !m_filterMeasured)
            {
                return;
            }
            ShowMiscOptionsGroup = m_realTimeWidthFull > FilterWidth - FilterButtonWidth;
            // While the presets are collapsed, FilterRealTimeWidth ignores new values, so these
            // sums keep the expanded width and the presets expand again once that width fits.
            RealTimePresetsVm.Collapsed = m_realTimeWidthWithoutMiscOptions > FilterWidth - FilterButtonWidth;
            ShowRcmMessages = !ShowMiscOptionsGroup;
            ShowMiscOptions = !ShowMiscOptionsGroup;
            if (ShowMiscOptionsGroup)
            {
                MiscOptionsGroupVm.UpdateInfo();
            }
        }
    }
}
