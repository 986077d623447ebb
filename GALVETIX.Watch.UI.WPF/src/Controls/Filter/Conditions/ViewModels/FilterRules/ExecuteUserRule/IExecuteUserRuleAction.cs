/*
 * Handles an ExecuteUserRuleAction and returns a boolean result.
 */
namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.FilterRules.ExecuteUserRule
{
    public interface IExecuteUserRuleAction
    {
        bool Process(ExecuteUserRuleAction obj);
    }
}
