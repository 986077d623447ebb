namespace GALVETIX.Watch.UI.WPF.Reports.Common
{
    /// <summary>
    /// Diagram1 is 0 and therefore the default view when no value is set.
    /// </summary>
    public enum StatisticsControlTypes
    {
        /// <summary>
        /// Забезпечує відображення типу графіка 1
        /// </summary>
        Diagram1, 

        /// <summary>
        /// Забезпечує відображення типу графіка 2
        /// </summary>
        Diagram2,

        /// <summary>
        /// Забезпечує відображення типу статистики - Звіт
        /// </summary>
        Report, 
    }
}
