using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsActivitiesByGroup;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportActivitiesByGroup
{
    /// <summary>
    /// Класс настроек отчета, отражающего активность пользователей
    /// </summary>
    public class GroupActivityReportRecord : GroupTrafficResultRecord
    {

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="obj">Объект, содержащий результаты построения отчета</param> 
        /// <param name="total">Всего за период</param> 
        public GroupActivityReportRecord(GroupTrafficResultRecord obj, double total)
        {
            TotalVoiceCalls = obj.TotalVoiceCalls;
            AverageVoiceDuration = obj.AverageVoiceDuration;
            GroupAlias = obj.GroupAlias;
            GroupId = obj.GroupId;
            // The value is rounded to two decimals for display only, and the source record keeps
            // the full precision.
            TotalPerc = System.Math.Round(obj.TotalPerc, 2);
            TotalVoiceUsage = obj.TotalVoiceUsage;
            // The share is computed from the raw call count, not the rounded TotalPerc. For
            // example, 37 calls out of a total of 150 gives 24.67. When total is zero, the double
            // division yields Infinity or NaN rather than throwing.
            TotalInterest = System.Math.Round((obj.TotalVoiceCalls / total) * 100, 2);
        }

        /// <summary>
        /// Процент от общего кол-ва
        /// </summary>
        public double TotalInterest { get; set; }
    }
}
