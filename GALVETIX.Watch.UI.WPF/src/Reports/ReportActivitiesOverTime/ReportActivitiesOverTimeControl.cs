using System;
using System.Windows;
using DevExpress.Xpf.Grid;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Reports.Common;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportActivitiesOverTime
{
    /// <summary>
    /// All data report: every log record the filter passes, shown in the generic log records view.
    /// </summary>
    public class ReportActivitiesOverTimeControl : LogRecordsReportControl
    {
        public static readonly DependencyProperty FilterInfoProperty =
            DependencyProperty.Register(nameof(FilterInfo), typeof(string), typeof(ReportActivitiesOverTimeControl),
                new PropertyMetadata(null));

        private bool m_groupBySource;

        public ReportActivitiesOverTimeControl()
            : base()
        {
        }

        /// <summary>
        /// A line that tells which part of the data the report shows, for a report opened from
        /// another screen.
        /// </summary>
        public string FilterInfo
        {
            get => (string)GetValue(FilterInfoProperty);
            set => SetValue(FilterInfoProperty, value);
        }

        /// <summary>
        /// When set, the rows are grouped by their source radio.
        /// </summary>
        public bool GroupBySource
        {
            get => m_groupBySource;
            set
            {
                m_groupBySource = value;
                GroupGridBySource();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            GroupGridBySource();
        }

        public override void SetFilter(FilterAnalyticsViewModel filter)
        {
            base.SetFilter(filter);
            filter.ShowObjects = true;
            filter.ShowMessages = true;
            filter.ShowSubscribersSource = true;
            filter.ShowSubscribersTarget = true;
            filter.ShowWorkHours = true;
            filter.ShowRssiLevel = true;
            filter.SetCanReset();
            XmlFileName = "ReportActivitiesOverTimeControl";
        }

        public override void RunCommand(Client client)
        {
            base.RunCommand(client);
            var commandFilter = TargetParams;
            ActualFilter = new FilterAnalyticsViewModel(commandFilter);
            CurrentCommand = new ReportActivitiesOverTimeCommand(client, commandFilter, this, OnStart, OnComplete, OnError);
            CurrentCommand.Execute();
        }

        private void GroupGridBySource()
        {
            if (m_groupBySource && Grid is GridControl grid)
            {
                grid.GroupBy(nameof(LogRecord.SourceAlias));
            }
        }
    }
}
