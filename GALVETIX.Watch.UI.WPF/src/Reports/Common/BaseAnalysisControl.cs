/*
 * Adds drill-down navigation to an analysis view. Each drill-down pushes the current filter onto
 * the Filters stack and swaps in a copy limited to a chosen date range. Going back pops one
 * filter, and RunCommand unwinds the whole stack to the first filter. Chart back buttons are
 * enabled only while the stack holds something. Two helpers open the channel-usage and
 * all-channels-busy reports in new windows, passing along this control's filters and client.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using GALVETIX.Common.WPF.Controls;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Time;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Reports.AnalyticsChannelsUsage;
using GALVETIX.Watch.UI.WPF.Reports.ReportAllChannelsBusy;
using GALVETIX.Watch.UI.WPF.Services;
using GALVETIX.Watch.UI.WPF.ViewModels;

namespace GALVETIX.Watch.UI.WPF.Reports.Common
{
    public class BaseAnalysisControl : BaseStatisticsControl
    {
        public static readonly DependencyProperty TimeFrameProperty = DependencyProperty.Register("TimeFrame", typeof(TimeFrame), typeof(BaseAnalysisControl), new PropertyMetadata(default(TimeFrame)));
        public static readonly DependencyProperty RangeProperty = DependencyProperty.Register("Range", typeof(Period), typeof(BaseAnalysisControl), new PropertyMetadata());
        protected List<BaseChartControl> Charts = new List<BaseChartControl>();

        public BaseAnalysisControl()
        {
            // Holds the filters replaced by drill-downs, newest on top; it starts empty.
            Filters = new Stack<FilterAnalyticsViewModel>();
        }

        #region Dependency Properties
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Removing the handler before adding it keeps a single subscription even if OnLoad
            // runs more than once, so one theme change calls InstanceOnThemeChanged once.
            GlobalThemeHelper.Instance.ThemeChanged -= InstanceOnThemeChanged;
            GlobalThemeHelper.Instance.ThemeChanged += InstanceOnThemeChanged;
        }      

        public TimeFrame TimeFrame
        {
            get { return (TimeFrame)GetValue(TimeFrameProperty); }
            set { SetValue(TimeFrameProperty, value); }
        }
        public Period Range
        {
            get { return (Period) GetValue(RangeProperty); }
            set { SetValue(RangeProperty, value); }
        }

        #endregion

        #region Navigation Methods
                    public virtual void SettingsCommand()
        {
        }

        public virtual void HelpCommand()
        {
        }

        /// <summary>
        /// Does nothing without a client; otherwise restores the previous filter, or keeps the
        /// current one when the stack is empty. It does not refresh the back buttons itself.
        /// </summary>
        public virtual void BackCommand(object e)
        {
            if (Client == null)
            {
                return;
            }

            SetLastFilter();
        }

        protected void GoToLoadingLevels(object sender, PeriodEventArgs e, CancelEventHandler closing)
        {
            // The new control gets this control's filter, actual filter and title, and its query
            // starts through RunCommand, with the splash screen visible, before its window is
            // shown; the closing handler is passed through to the window.
            var loadingLevelsControl = new AnalyticsChannelsUsageControl();
            loadingLevelsControl.SplashScreenVisible = true;
            loadingLevelsControl.SetFilter(Filter);
            loadingLevelsControl.ActualFilter = ActualFilter;
            loadingLevelsControl.Title = Title;
            loadingLevelsControl.HeaderText = Properties.Resources.ChannelUsage;
            loadingLevelsControl.RunCommand(Client);
            Windows.ShowWindow(loadingLevelsControl, Services.Windows.WindowType.ANALYSIS, loadingLevelsControl, Window.GetWindow(this), closing);
        }

        protected void OnGoToBlackouts(object sender, PeriodEventArgs e, CancelEventHandler closing)
        {
            // Follows the same steps as GoToLoadingLevels but opens a reports window, and its
            // title is set after the query has started.
            var blackouts = new ReportAllChannelsBusyControl();
            blackouts.SplashScreenVisible = true;
            blackouts.SetFilter(Filter);
            blackouts.ActualFilter = ActualFilter;
            blackouts.HeaderText = Properties.Resources.Blackout_ReportName;
            blackouts.OnStart = () =>
            {
            };
            blackouts.OnComplete = (hasConditions, hasFilter) =>
            {
            };
            blackouts.OnError = (blackout) =>
            {
            };

            blackouts.RunCommand(Client);
            blackouts.Title = Title;
            Windows.ShowWindow(blackouts, Services.Windows.WindowType.REPORTS, blackouts, Window.GetWindow(this), closing);
        }

        protected void SetIsEnabledBackwardBtn()
        {
            if (Charts != null)
            {
                foreach (var chart in Charts)
                {
                    chart.IsEnabledBackwardBtn = Filters.Any();
                }
            }
        }

        /// <summary>
        /// Precondition: Filter is not null; otherwise InvalidOperationException is thrown before
        /// anything changes.
        /// </summary>
        protected void SetNewFilter(DateTimeEx start, DateTimeEx finish, TimeFrame? frame = null)
        {
            if (Filter == null)
            {
                throw new InvalidOperationException();
            }
            // The current filter is saved before the copy is built, so BackCommand can return to
            // it.
            Filters.Push(Filter);

            // Only the time parameters of the current model are deep-copied into the new view
            // model.
            var newFilter = new FilterAnalyticsViewModel(FilterModel.CopyDeepOnlyTimeParameters(Filter.Model), null);
            if (newFilter.Model == null)
            {
                return;
            }
            // The copy becomes an explicit Between range from start to finish, whatever time mode
            // it had before.
            newFilter.Model.TimeParams.Type = TimeParamsType.DateRange;
            newFilter.Model.TimeParams.DateRange.Begin = start;
            newFilter.Model.TimeParams.DateRange.End = finish;
            newFilter.Model.TimeParams.DateRange.Type = GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.DateRange.DateRangeType.Between;

            if (frame != null)
            {
                // An auto frame is worked out from the range itself through TimeFrame.From(start,
                // finish), and a concrete frame is used as given. With no frame, the copied
                // timeframe is kept.
                newFilter.Model.TimeParams.DateRange.Timeframe = frame.Value.IsAuto ? TimeFrame.From(start, finish) : frame.Value;
            }

            Filter = newFilter;
        }
        protected void SetLastFilter()
        {
            if (!Filters.Any())
            {
                return;
            }
            Filter = Filters.Pop();
        }
        #endregion

        #region Server Commands

        public override void RunCommand(Client client)
        {
            // сброс фильтра до исходного состояния
            while (Filters.Any())
            {
                // Each pop assigns Filter, so the last assignment is the bottom of the stack,
                // which is the filter that was in place before the first drill-down.
                Filter = Filters.Pop();
            }

            // The stack is now empty, so the back button on every chart in Charts is disabled.
            SetIsEnabledBackwardBtn();
        }

        #endregion

        protected virtual void InstanceOnThemeChanged()
        {

        }
    }
}
