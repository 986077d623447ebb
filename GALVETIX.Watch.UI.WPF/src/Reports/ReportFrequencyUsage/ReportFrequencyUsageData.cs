using GALVETIX.Time;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportFrequencyUsage
{
    /// <summary>
    /// One row of the frequency usage grid: its column names are taken from these members.
    /// </summary>
    public class ReportFrequencyUsageData
    {
        public DateTimeEx Interval { get; set; }
        public ReportFrequencyUsageStatusEnum State { get; set; }
        public string StateId { get; set; }
    }
}
