/*
 * Date range modes with explicit values from 0 to 5, where None is zero.
 */
namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Time
{
    public enum DateRangeIndex
    {
        None = 0,
        Day = 1,
        Between = 2,
        Since = 3,
        Before = 4,
        PredefinedValues = 5,
    }
}
