/*
 * Visitor with one overload per action kind; each overload receives a factory delegate that
 * produces the action interface.
 */
using System;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.FilterRules.CleanFilter;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.FilterRules.ExecuteUserRule;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.FilterRules.Base
{
    public interface IActionVisitor
    {
        void Visit(Func<IExecuteUserRuleAction> f);

        void Visit(Func<ICleanFilterAction> f);
    }
}
