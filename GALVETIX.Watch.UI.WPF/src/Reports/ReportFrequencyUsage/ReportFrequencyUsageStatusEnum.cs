namespace GALVETIX.Watch.UI.WPF.Reports.ReportFrequencyUsage
{
    public enum ReportFrequencyUsageStatusEnum
    {
        Activity, // Дії оператора
        Connection, // Канал зв'язку
    }
}
