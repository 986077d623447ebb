/*
 * Handles a CleanFilterAction and returns a boolean result.
 */
namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.FilterRules.CleanFilter
{
    public interface ICleanFilterAction
    {
        bool Process(CleanFilterAction obj);
    }
}
