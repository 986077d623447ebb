/*
 * A default visitor whose Visit overloads do nothing, so a derived visitor overrides only the
 * action kind it handles.
 */
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.FilterRules.CleanFilter;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.FilterRules.ExecuteUserRule;
using System;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.FilterRules.Base
{
    public abstract class ActionVisitorBase : IActionVisitor
    {
        /// <summary>
        /// Ignoring the call here makes a visitor skip processors of kinds it does not override.
        /// </summary>
        public virtual void Visit(Func<IExecuteUserRuleAction> f)
        {
        }

        public virtual void Visit(Func<ICleanFilterAction> f)
        {
        }
    }
}
