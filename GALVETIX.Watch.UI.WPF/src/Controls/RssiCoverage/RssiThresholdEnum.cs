namespace GALVETIX.Watch.UI.WPF.Controls.RssiCoverage
{
    public enum RssiThresholdEnum
    {
        /// <summary>
        /// Declared best to worst, giving underlying values 0 to 4.
        /// </summary>
        VeryGood,
        Good,
        Satisfactory,
        Poor,
        Bad
    }
}
